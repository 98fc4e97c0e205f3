/*
 * A DevExpress grid of ManagedGroupMemberItem rows that draws an icon beside the text in five
 * columns and exposes itself to UI Automation. CustomDrawCell dispatches on the column's field
 * name, matched by nameof against the item's text properties, to pick the text and image for a
 * cell. CustomDrawGroupRow gets the matching image through GetImage. WndProc offers each window
 * message to the automation provider first. The IGridProvider and ISelectionProvider members
 * delegate most answers to STGridProviderPeer and map cells and selected rows to STGridElement
 * objects.
 */
namespace MELRERO.Protect.Forms.MachineGroup
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.UserControls;

    public sealed class ManagedGroupMemberItemGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Looked up only by BrowseCredentialsToImage. Its keys must match the string literals used
        /// there, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, SvgImage> _credentialImages = new Dictionary<string, SvgImage>
        {
            { "none", SvgImages.KeyGray },
            { "domain", SvgImages.GlobeComputerBlue },
            { "vcenter", SvgImages.VCenter },
            { "hypervisor", SvgImages.Hypervisor },
        };

        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Columns whose field name matches none of these five cases get no action here.
            switch (e.Column.FieldName)
            {
                case nameof(ManagedGroupMemberItem.CategoryText):
                    DrawDiscoveryFilterTypeCells(e);
                    break;

                case nameof(ManagedGroupMemberItem.AdministrativeCredentialsText):
                    DrawAdministrativeCredentials(e);
                    break;

                case nameof(ManagedGroupMemberItem.BrowseCredentialsText):
                    DrawBrowseCredentialsCells(e);
                    break;

                case nameof(ManagedGroupMemberItem.EmailAssociatedText):
                    DrawEmailOptionsCells(e);
                    break;

                case nameof(ManagedGroupMemberItem.ExcludedText):
                    DrawExclusionCells(e);
                    break;
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // Group rows use the same per-column image as the cells. GetImage receives the row's
            // info cast as GridGroupRowInfo.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        protected override void WndProc(ref Message m)
        {
            // AutomationProviderWndProc returns true when it has handled the message. Only
            // otherwise does the base grid process it.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region ISTGridProvider Members

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);
            return FindElement<Guid, ManagedGroupMemberItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // The grid returns itself as the provider only for patterns the peer reports as
            // supported. Null tells UI Automation that the pattern is not supported.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(ManagedGroupMemberItemGrid), propertyId);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Handle is read inside Invoke, which runs the delegate on the control's UI thread
                // and waits for it. The captured hwnd is therefore set before
                // HostProviderFromHandle uses it, even when UI Automation calls this getter from
                // another thread.
                var hwnd = IntPtr.Zero;
                Invoke(new MethodInvoker(() =>
                {
                    hwnd = Handle;
                }));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Collects one element provider per selected data row.
            var rowHandles = new List<IRawElementProviderSimple>();
            foreach (var rowHandle in MainGridView.GetSelectedRows())
            {
                // Group rows hold no member item and are skipped.
                if (!(MainGridView.GetRow(rowHandle) is ManagedGroupMemberItem item))
                {
                    continue;
                }
                // Each element records the grid, the row handle and the item name.
                rowHandles.Add(new STGridElement<ManagedGroupMemberItem>(this, rowHandle, item.Name));
            }

            return rowHandles.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // No row headers are exposed; the peer supplies an empty array.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion

        /// <summary>
        /// Picks the browse credentials icon. A member without browse credentials gets "none", and
        /// VirtualizationTarget gets "vcenter". The Red Hat manager and dedicated hypervisor
        /// categories get "hypervisor", and any other category gets "domain". For example, a member
        /// with credentials and category VirtualizationTargetDedicatedHypervisor has isVCenter
        /// false and isHypervisorOrRHEV true, so it gets the hypervisor image. isHypervisorOrRHEV
        /// also includes isVCenter, but that case returns first.
        /// </summary>
        private static SvgImage BrowseCredentialsToImage(ManagedGroupMemberItem member)
        {
            if (member.BrowseCredentials != null)
            {
                var isVCenter = member.Category == DiscoveryFilterType.VirtualizationTarget;
                var isHypervisorOrRHEV = isVCenter || (member.Category == DiscoveryFilterType.VirtualizationTargetRedHatEnterpriseManager) || (member.Category == DiscoveryFilterType.VirtualizationTargetDedicatedHypervisor);

                if (isVCenter)
                {
                    return _credentialImages["vcenter"];
                }
                else if (isHypervisorOrRHEV)
                {
                    return _credentialImages["hypervisor"];
                }
                else
                {
                    return _credentialImages["domain"];
                }
            }

            return _credentialImages["none"];
        }

        private void DrawAdministrativeCredentials(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<ManagedGroupMemberItem>(e);
            STGridView.DrawCell(item.AdministrativeCredentialsText, e, item.AdministrativeCredentialsImage);
        }

        private void DrawBrowseCredentialsCells(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<ManagedGroupMemberItem>(e);
            STGridView.DrawCell(item.BrowseCredentialsText, e, BrowseCredentialsToImage(item));
        }

        private void DrawDiscoveryFilterTypeCells(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<ManagedGroupMemberItem>(e);
            STGridView.DrawCell(item.CategoryText, e, item.Category.ToImage(null));
        }

        private void DrawEmailOptionsCells(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<ManagedGroupMemberItem>(e);
            STGridView.DrawCell(item.EmailAssociatedText, e, item.EmailAssociatedImage);
        }

        private void DrawExclusionCells(RowCellCustomDrawEventArgs e)
        {
            var item = GetItem<ManagedGroupMemberItem>(e);
            // The excluded image is kept as an ImageDescriptor on the item and is converted to an
            // SvgImage only here.
            STGridView.DrawCell(item.ExcludedText, e, item.ExcludedImage.ToImage());
        }

        /// <summary>
        /// Covers the same five columns as CustomDrawCell, using the item that GetItem returns for
        /// the group row. Any other column returns null, so its group row is drawn with no image.
        /// </summary>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            switch (e.Column.FieldName)
            {
                case nameof(ManagedGroupMemberItem.CategoryText):
                    return GetItem<ManagedGroupMemberItem>(e).Category.ToImage(null);

                case nameof(ManagedGroupMemberItem.AdministrativeCredentialsText):
                    return GetItem<ManagedGroupMemberItem>(e).AdministrativeCredentialsImage;

                case nameof(ManagedGroupMemberItem.BrowseCredentialsText):
                    return BrowseCredentialsToImage(GetItem<ManagedGroupMemberItem>(e));

                case nameof(ManagedGroupMemberItem.EmailAssociatedText):
                    return GetItem<ManagedGroupMemberItem>(e).EmailAssociatedImage;

                case nameof(ManagedGroupMemberItem.ExcludedText):
                    return GetItem<ManagedGroupMemberItem>(e).ExcludedImage.ToImage();

                default:
                    return null;
            }
        }
    }
}
