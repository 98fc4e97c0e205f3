/*
 * A grid control that answers UI Automation requests itself. Window messages go first to an
 * automation hook. The grid, table, selection and simple-provider members forward to a shared peer
 * or to the main grid view. Each selected row holding a script parameter item is reported as one
 * element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.CalmeRios
{
   public sealed class ScriptParameterGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
   {
      protected override void WndProc(ref Message m)
      {
         // Messages that the automation hook handles stop here, and only the rest reach the base
         // grid's handling.
         if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            base.WndProc(ref m);
      }

      #region IGridProvider

      IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
      {
         // The indices are checked first, and then the element is looked up among the script
         // parameter view items.
         this.ValidateGetItem(row, column);
         return FindElement<Guid, ScriptParameterViewItem>(row, column);
      }

      int IGridProvider.RowCount => MainGridView.RowCount;

      int IGridProvider.ColumnCount => MainGridView.Columns.Count;

      #endregion

      #region IRawElementProviderSimple

      object IRawElementProviderSimple.GetPatternProvider(int patternId)
         => !STGridProviderPeer.IsPatternProvider(patternId) ? null : this;

      object IRawElementProviderSimple.GetPropertyValue(int propertyId)
         => STGridProviderPeer.GetPropertyValue(nameof(ScriptParameterGrid), propertyId);

      ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

      [Browsable(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
      {
         get
         {
            var hwnd = System.IntPtr.Zero;
            // Invoke runs the lambda on the control's UI thread and blocks until it finishes, so
            // automation calls arriving on other threads can still read the window handle.
            Invoke(new MethodInvoker(() => hwnd = Handle));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
         }
      }

      #endregion

      #region ISelectionProvider

      IRawElementProviderSimple[] ISelectionProvider.GetSelection()
      {
         var selectedRows = new List<IRawElementProviderSimple>();
         foreach (var row in MainGridView.GetSelectedRows())
         {
            // Selected rows whose data is not a script parameter item are skipped, so the result
            // can be shorter than the selection.
            if (!(MainGridView.GetRow(row) is ScriptParameterViewItem viewItem))
            {
               continue;
            }
            // The element text joins the parameter, its default value and its current value with
            // commas; for example, "Timeout", "30" and "60" give "Timeout,30,60".
            selectedRows.Add(new STGridElement<MELRERO.UI.Controllers.Patches.PatchComposite>(this, row, string.Format(CultureInfo.CurrentCulture, "{0},{1},{2}", viewItem.Parameter, viewItem.DefaultValue, viewItem.Value)));
         }
         return selectedRows.ToArray();
      }

      bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

      bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

      #endregion

      #region ITableProvider

      public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

      /// <summary>
      /// Row headers are always empty, while column headers come from the peer using this grid.
      /// </summary>
      public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

      public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

      #endregion
   }
}
