using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.Core;
using ColumnElement = AM.Controls.ColumnElement;
using EmptyElement = AM.Controls.EmptyElement;

namespace MELRERO.UI.UserControls
{
  /// <summary>
  /// Shared table, grid, selection and expand-collapse answers for grid automation peers, which
  /// delegate to these static members.
  /// </summary>
  public static class STGridProviderPeer
  {
    public static bool CanSelectMultiple
    {
      get { return true; }
    }


    public static bool IsSelectionRequired
    {
      get { return false; }
    }


    public static ProviderOptions ProviderOptions
    {
      get { return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading; }
    }


    public static RowOrColumnMajor RowOrColumnMajor
    {
      // Column major tells clients that column headers, not row headers, describe the cells.
      get { return RowOrColumnMajor.ColumnMajor; }
    }


    /// <summary>
    /// Returns the headers for columns in the order in which they appear in the grid
    /// </summary>
    /// <param name="grid">The grid.</param>
    /// <returns>The column headers</returns>
    public static IRawElementProviderSimple[] GetColumnHeaders(STGrid grid)
    {
      Argument.NotNull(grid, "grid");

      var columnProviders = new System.Collections.Generic.List<IRawElementProviderSimple>();
      // Columns are read on the UI thread; hidden columns are skipped, and the rest are ordered by
      // VisibleIndex so headers match on-screen order.
      grid.Invoke(
        new MethodInvoker(
          () =>
          columnProviders.AddRange(
            grid.MainGridView.Columns.Where(column => column.Visible).OrderBy(column => column.VisibleIndex)
            .Select(column => new ColumnElement(grid, column)))));

      return columnProviders.ToArray();
    }
    

    /// <summary>
    /// Returns a dummy element as the list will always be empty 
    /// </summary>
    /// <returns>Dummy element</returns>
    public static IRawElementProviderSimple[] GetEmptyRowHeaders()
    {
      // A single placeholder element is returned rather than an empty array.
      return new IRawElementProviderSimple[] { new EmptyElement() };
    }


    /// <summary>
    /// Returns null for any property not listed here, which leaves the value to the default.
    /// </summary>
    public static object GetPropertyValue(string className, int propertyId)
    {
      Argument.NotNullOrEmpty(className, "className");

      if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
      {
        return className;
      }
      if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
      {
        return true;
      }
      if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
      {
        return ControlType.Table.Id;
      }
      if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
      {
        return true;
      }
      if (propertyId == AutomationElementIdentifiers.IsTablePatternAvailableProperty.Id)
      {
        return true;
      }
      if (propertyId == AutomationElementIdentifiers.IsGridPatternAvailableProperty.Id)
      {
        return true;
      }
      if (propertyId == AutomationElementIdentifiers.IsSelectionPatternAvailableProperty.Id)
      {
        return true;
      }
      if (propertyId == AutomationElementIdentifiers.IsExpandCollapsePatternAvailableProperty.Id)
      {
        return true;
      }

      return null;
    }
 

    /// <summary>
    /// Indicates whether the grid hosted by this STGridProviderPeer implements the specified pattern.
    /// </summary>
    /// <param name="patternId">Value returned by the AutomationPattern.Id property for a specified ControlPattern.</param>
    /// <returns>True if the specified pattern is implemented.</returns>
    public static bool IsPatternProvider(int patternId)
    {
      if (patternId == TablePatternIdentifiers.Pattern.Id)
      {
        return true;
      }
      if (patternId == GridPatternIdentifiers.Pattern.Id)
      {
        return true;
      }
      if (patternId == SelectionPatternIdentifiers.Pattern.Id)
      {
        return true;
      }
      if (patternId == ExpandCollapsePatternIdentifiers.Pattern.Id)
      {
        return true;
      }
      return false;
    }
  }
}
