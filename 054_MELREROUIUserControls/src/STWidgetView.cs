using System.ComponentModel;
using DevExpress.XtraBars.Docking2010.Views.Widget;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
  /// <summary>
  /// Provides extended behavior for use within the SuperTrace UI application.
  /// </summary>
  /// <seealso cref="DevExpress.XtraBars.Docking2010.Views.Widget.WidgetView" />
  public sealed class STWidgetView : WidgetView
  {
    /// <summary>
    /// Holds the path last passed to LoadLayout, which SaveLayout writes back to; it stays null
    /// until a layout is loaded.
    /// </summary>
    private string _layoutFilePath;
    
    /// <summary> 
    /// Initializes a new instance of the STWidgetView class.
    /// </summary>
    public STWidgetView()
    {
    }

    /// <summary> 
    /// Creates a new instance of the STWidgetView class with the specified container.
    /// </summary>
    /// <param name="components">The container of controls required by the View.</param>
    public STWidgetView(IContainer components)
      : base(components)
    {
    }


    /// <summary>
    /// Loads the layout.
    /// </summary>
    /// <param name="layoutFilePath">The layout file.</param>
    public void LoadLayout(string layoutFilePath)
    {
      // The path is stored before loading, so a later SaveLayout targets this file even if loading
      // throws.
      _layoutFilePath = layoutFilePath;

      this.LoadLayoutFromFile(layoutFilePath);
    }

    /// <summary>
    /// Saves the layout.
    /// </summary>
    public void SaveLayout()
    {
      this.SaveLayoutToFile(_layoutFilePath);
    }
  }
}
