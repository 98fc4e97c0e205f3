using System.ComponentModel;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// Represents classes to display deploy patch settings.
    /// </summary>
    public sealed class PatchDeploymentInformationItemGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// Customizes the cell paint.
        /// </summary>
        /// <param name="e">The event arguments that provide detailed information for the <see cref="GridView.CustomDrawCell">CustomDrawCell</see> event.</param>
        /// <exclude/>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // Only the Downloaded column is custom painted; every other column uses the default
            // drawing.
            if (e.Column.FieldName == "Downloaded")
            {
                DrawPatchDownloaded(e);
            }
        }

        /// <summary>
        /// Customizes the border painting in the group header for the Standard and Report perspectives.
        /// </summary>
        /// <param name="e">The event arguments that provide detailed information for the <see cref="GridView.CustomDrawGroupRow" /> event.</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, "e");
            // An image is passed only for groups on the Downloaded column; for other groups it is
            // null.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        #region IGridProvider
        /// <exclude />
        int IGridProvider.ColumnCount
        {
            get
            {
                return MainGridView.Columns.Count;
            }
        }

        /// <exclude />
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before the lookup, so out-of-range UI Automation requests
            // fail before they reach the data.
            this.ValidateGetItem(row, column);
            return FindElement<long, PatchDeploymentInformationItem>(row, column);
        }

        /// <exclude />
        int IGridProvider.RowCount
        {
            get
            {
                return MainGridView.RowCount;
            }
        }

        /// <exclude />
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Automation window messages are handled first; base processing runs only for messages
            // the provider did not take.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }
        #endregion

        #region IRawElementProviderSimple
        /// <exclude />
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Only patterns accepted by the peer are served by this grid, and null tells UI
            // Automation that the pattern is not supported.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        /// <exclude />
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed class name given here identifies this grid to automation clients.
            return STGridProviderPeer.GetPropertyValue("PatchDeploymentInformationItemGrid", propertyId);
        }

        /// <exclude />
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = System.IntPtr.Zero;
                // UI Automation may call from a non-UI thread, so the handle is read by
                // marshalling onto the control's thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        /// <exclude />
        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get
            {
                return STGridProviderPeer.ProviderOptions;
            }
        }
        #endregion

        #region ISelectionProvider
        /// <exclude />
        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }


        /// <exclude />
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Each selected row is exposed with the machine name as its automation name; a row
            // that holds no PatchDeploymentInformationItem, such as a group row, is skipped.
            var selection = MainGridView.GetSelectedRows().Where(row => MainGridView.GetRow(row) is PatchDeploymentInformationItem).Select(row => new STGridElement<PatchDeploymentInformationItem>(this, row, ((PatchDeploymentInformationItem)MainGridView.GetRow(row)).ScanMachineName));
            return selection.Cast<IRawElementProviderSimple>().ToArray();
        }

        /// <exclude />
        bool ISelectionProvider.IsSelectionRequired
        {
            get
            {
                return STGridProviderPeer.IsSelectionRequired;
            }
        }
        #endregion

        #region ITableProvider
        /// <exclude />
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <exclude />
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // This grid has no row headers, so an empty set is returned.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <exclude />
        public RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return STGridProviderPeer.RowOrColumnMajor;
            }
        }
        #endregion

        /// <summary>
        /// Draws the patch downloaded.
        /// </summary>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs"/> instance containing the event data.</param>
        private void DrawPatchDownloaded(
            RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<PatchDeploymentInformationItem>(e);
            // A null or empty Downloaded value is drawn as a blank cell with a blank image, not as
            // an icon.
            if (string.IsNullOrEmpty(item.Downloaded))
            {
                STGridView.DrawCell(string.Empty, e, SvgImages.Blank);
                return;
            }

            STGridView.DrawCell(item.Downloaded, e, item.ToDownloadedImage());
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <param name="e">The <see cref="GridGroupRowInfo"/> instance containing the event data.</param>
        /// <returns>
        /// The image.
        /// </returns>
        private DevExpress.Utils.Svg.SvgImage GetImage(GridGroupRowInfo e)
        {
            // Group rows on the Downloaded column take their icon from the group's item; all other
            // groups get none.
            return e.Column.FieldName == "Downloaded" ? GetItem<PatchDeploymentInformationItem>(e).ToDownloadedImage() : null;
        }
    }
}
