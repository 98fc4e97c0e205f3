/*
 * Shows patch-scan machine summaries in a grid and makes the same control its own UI Automation
 * provider. Window messages go to AutomationProvider first. The grid, selection and header members
 * answer from MainGridView's rows and columns or delegate fixed answers to STGridProviderPeer. The
 * internal CustomColumnSort, CustomDrawCell and CustomDrawGroupRow methods take the grid view's
 * event arguments: PatchPercent sorts by its numeric value and draws as a breakdown, and
 * MachineName cells and group rows get the machine type's image.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using Image = DevExpress.Utils.Svg.SvgImage;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
   public sealed class PatchScanMachineGrid :
      STGrid, ISTGridProvider
   {
      protected override void WndProc(
            ref System.Windows.Forms.Message m)
      {
         // Only a false result passes the message on to the base window procedure.
         if (!AutomationProvider.AutomationProviderWndProc(
               this, ref m))
         {
            base.WndProc(ref m);
         }
      }

      int IGridProvider.ColumnCount
      {
         get
         {
            return MainGridView.Columns.Count;
         }
      }
      [SuppressMessage(
         "Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormatting")]
      IRawElementProviderSimple IGridProvider.GetItem(
         int row, int column)
      {
         // The coordinates are checked before FindElement builds the element for that cell.
         this.ValidateGetItem(row, column);

         return FindElement<int, PatchScanMachineSummaryItem>(row, column);
      }
      int IGridProvider.RowCount
      {
         get
         {
            return MainGridView.RowCount;
         }
      }
      [SuppressMessage(
         "Microsoft.Usage", "CA2241:ProvideCorrectArgumentsToFormatting")]
      object IRawElementProviderSimple.GetPatternProvider(int patternId)
      {
         // Supported patterns are served by the grid itself, which implements the provider
         // interfaces; any other pattern gets null.
         if (!STGridProviderPeer.IsPatternProvider(patternId))
         {
            return null;
         }
         return this;
      }
      object IRawElementProviderSimple.GetPropertyValue(int propertyId)
      {
         return STGridProviderPeer.GetPropertyValue(
            "PatchScanMachineGrid", propertyId);
      }
      [EditorBrowsable(EditorBrowsableState.Never)]
      [Browsable(false)]
      IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
      {
         get
         {
            // Handle is read through Invoke so it is taken on the control's own thread, even when
            // an automation client calls from another thread. Invoke waits for the delegate, so
            // hwnd is set before it is used.
            var hwnd = IntPtr.Zero;
            Invoke(
               new System.Windows.Forms.MethodInvoker(
                     () => hwnd = Handle));
            return AutomationInteropProvider.HostProviderFromHandle(hwnd);
         }
      }
      ProviderOptions IRawElementProviderSimple.ProviderOptions
      {
         get { return STGridProviderPeer.ProviderOptions; }
      }
      bool ISelectionProvider.CanSelectMultiple
      {
         get { return STGridProviderPeer.CanSelectMultiple; }
      }
      IRawElementProviderSimple[] ISelectionProvider.GetSelection()
      {
         return this.GetSelectionForAutomation<PatchScanMachineSummaryItem>(
               "MachineName");
      }
      bool ISelectionProvider.IsSelectionRequired
      {
         get { return STGridProviderPeer.IsSelectionRequired; }
      }


      public IRawElementProviderSimple[] GetColumnHeaders()
      {
         return STGridProviderPeer.GetColumnHeaders(this);
      }
      public IRawElementProviderSimple[] GetRowHeaders()
      {
         return STGridProviderPeer.GetEmptyRowHeaders();
      }
      public RowOrColumnMajor RowOrColumnMajor
      {
         get { return STGridProviderPeer.RowOrColumnMajor; }
      }


      /// <summary>
      /// Only the PatchPercent column is sorted here; other columns keep Handled false and use the
      /// grid's default order. Nullable.Compare puts null before any value, so an ascending sort
      /// runs null, 40, 75.
      /// </summary>
      internal void CustomColumnSort(
            CustomColumnSortEventArgs e)
      {
         if (string.Equals(
                  e.Column.FieldName, "PatchPercent",
                  StringComparison.OrdinalIgnoreCase))
         {
            e.Handled = true;
            var first = (PatchScanMachineSummaryItem)e.RowObject1;
            var second = (PatchScanMachineSummaryItem)e.RowObject2;
            e.Handled = true;
            e.Result = Nullable.Compare(first.PatchPercentValue, second.PatchPercentValue);
         }
      }
      internal void CustomDrawCell(
            RowCellCustomDrawEventArgs e)
      {
         Argument.NotNull(e, nameof(e));

         // Only MachineName and PatchPercent cells are drawn here; other columns, and rows without
         // a summary item, fall back to default drawing.
         if (string.Equals(
               e.Column.FieldName, "MachineName", StringComparison.OrdinalIgnoreCase))
         {
            var item = GetItem<PatchScanMachineSummaryItem>(e);
            if (item == null)
            {
               e.Handled = false;
               return;
            }
            STGridView.DrawCell(item.MachineName, e, item.MachineType.ToImage());
         }
         else if (string.Equals(
            e.Column.FieldName, "PatchPercent", StringComparison.OrdinalIgnoreCase))
         {
            DrawPatchBreakdown(e);
         }
      }
      internal void CustomDrawGroupRow(
            RowObjectCustomDrawEventArgs e)
      {
         Argument.NotNull(e, nameof(e));

         // GetImage supplies a machine-type icon only when rows are grouped by MachineName, and
         // null otherwise.
         STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(
            e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
      }



      private void DrawPatchBreakdown(
            RowCellCustomDrawEventArgs e)
      {
         var item = GetItem<PatchScanMachineSummaryItem>(e);
         if (item == null)
         {
            e.Handled = false;
            return;
         }

         var breakdown = item.PatchBreakdown;
         // Rows without a breakdown value are left to default drawing instead of a breakdown.
         if (!breakdown.HasValue)
         {
            e.Handled = false;
            return;
         }

         e.DrawPatchBreakdown(breakdown.Value, item);
      }
      private Image GetImage(
            GridGroupRowInfo e)
      {
         if (!string.Equals(e.Column.FieldName, "MachineName", StringComparison.OrdinalIgnoreCase))
         {
            return null;
         }

         var item = GetItem<PatchScanMachineSummaryItem>(e);
         return item.MachineType.ToImage();
      }
   }
}
