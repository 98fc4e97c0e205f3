/*
 * Shows asset-scan, power-state and CalmeRio templates in one tree, each kind under its own root
 * nodes, and offers per-kind context menus that publish edit, create and copy messages or prompt
 * to delete or rename. RestrictByLicenseAndRoleAsync re-adds only the roots that PermittedViews
 * allows. It then runs LoadTemplatesAsync, which fetches the visible lists in parallel, groups
 * them with CreateNavigatorGroup and hands FillTree to SendAsync. TvMouseUp records the
 * right-clicked item in _rightClickTreeViewItem and sets which menu entries are enabled, and the
 * Copy, Delete and Rename handlers read that field afterwards. Collapse state is read from
 * configuration on the first fill, taken from the live tree on later fills and stored by
 * SaveUserSettings. The image indices used throughout must match the order in which
 * TryToMatchDevExpressStyle fills treeImages.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.Main
{
    /// <summary>
    ///     Navigator control for asset scan, power state, IT and scripts templates.
    /// </summary>
    public sealed class NavigatorAssetTemplatesAndOperations : STUserControl
    {
        #region Fields

        /// <summary>
        /// Root nodes for the five groups are created once in the constructor and re-added on every
        /// restriction pass. TvMouseUp compares clicked nodes against these exact instances with
        /// ReferenceEquals.
        /// </summary>
        private readonly TreeNode _assetTemplates;
        private readonly TreeNode _calmeRiosTemplates;
        private readonly TreeNode _powerTemplates;
        private readonly TreeNode _systemAssetTemplates;
        private readonly TreeNode _systemPowerTemplates;

        /// <summary>
        /// Stays true until the first FillTree. It decides whether collapse state comes from saved
        /// configuration (first fill only) or from the live tree (every later refresh).
        /// </summary>
        private bool _initialRestore = true;
        /// <summary>
        /// Holds the tree item under the last qualifying right-click, or null when that click hit a
        /// root node or blank space. Only TvMouseUp sets it, and only for users who may modify
        /// configuration; the Copy, Delete and Rename handlers read it.
        /// </summary>
        private TreeViewItem _rightClickTreeViewItem;

        #endregion Fields

        public NavigatorAssetTemplatesAndOperations()
        {
            InitializeComponent();

            // In the designer the root nodes stay null. At run time, image indices 0, 2 and 4 pick
            // the power, asset-scan and PowerShell-template glyphs, in the order
            // TryToMatchDevExpressStyle fills treeImages.
            if (!this.IsActuallyDesignMode())
            {
                // make control temlpates
                _systemPowerTemplates = new TreeNode(FormResources.DefaultPowerStateTemplates, 0, 0);
                _powerTemplates = new TreeNode(FormResources.MyPowerStateTemplates, 0, 0);
                _systemAssetTemplates = new TreeNode(FormResources.DefaultAssetScanTemplates, 2, 2);
                _assetTemplates = new TreeNode(FormResources.MyAssetScanTemplates, 2, 2);
                _calmeRiosTemplates = new TreeNode(FormResources.MyCalmeRiosTemplates, 4, 4);
            }
        }

        /// <summary>
        ///     Restricts actions with nodes treeview by the license and user's role.
        /// </summary>
        public Task RestrictByLicenseAndRoleAsync()
        {
            // Clearing and then re-adding only the permitted roots makes a hidden section
            // disappear completely. BeginUpdate and EndUpdate suppress repainting between the
            // clear and the adds.
            tvAssetAndOperations.BeginUpdate();
            tvAssetAndOperations.Nodes.Clear();

            if (PermittedViews.IsAssetScanTemplatesSectionVisible)
            {
                tvAssetAndOperations.Nodes.Add(_systemAssetTemplates);
                tvAssetAndOperations.Nodes.Add(_assetTemplates);
            }

            if (PermittedViews.IsPowerStateTemplatesSectionVisible)
            {
                tvAssetAndOperations.Nodes.Add(_systemPowerTemplates);
                tvAssetAndOperations.Nodes.Add(_powerTemplates);
            }

            if (PermittedViews.IsCalmeRiosTemplatesSectionVisible)
            {
                tvAssetAndOperations.Nodes.Add(_calmeRiosTemplates);
            }

            tvAssetAndOperations.EndUpdate();

            // Returns the load so callers can await the refill. LoadTemplatesAsync checks the same
            // PermittedViews flags, so hidden sections get empty lists instead of a fetch.
            return LoadTemplatesAsync();
        }

        protected override Task OnLoadAsync()
        {
            // The style event is global, and Dispose removes this handler so a disposed control is
            // not kept alive by it. Calling TryToMatchDevExpressStyle here fills treeImages before
            // any node is drawn.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged +=
                ActiveLookAndFeelStyleChanged;
            TryToMatchDevExpressStyle();

            tvAssetAndOperations.NodeMouseDoubleClick += TvDoubleClick;

            tvAssetAndOperations.MouseUp += TvMouseUp;
            tvAssetAndOperations.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
            tvAssetAndOperations.AfterCollapse += TvAfterCollapse;
            tvAssetAndOperations.AfterExpand += TvAfterExpand;

            // Both of these menus cancel their popup through CmBeforePopup when the user lacks the
            // modify permission.
            cmAssetScanTemplates.BeforePopup += CmBeforePopup;
            cmPowerTemplates.BeforePopup += CmBeforePopup;
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            // Binds the image list that TryToMatchDevExpressStyle fills. The three New entries get
            // a plus glyph.
            tvAssetAndOperations.ImageList = treeImages;
            miAssetTemplatesNew.SetImage(SvgImages.PlusSquare);
            miPowerTemplatesNew.SetImage(SvgImages.PlusSquare);
            miCalmeRioTemplatesNew.SetImage(SvgImages.PlusSquare);
        }

        internal ViewItem CreateViewItem()
        {
            // Wraps this control as the templates view item, handing over LoadTemplatesAsync as
            // the delegate the view item keeps.
            return new ViewItem(SvgImages.WrenchAndScrewdriver, FormResources.TitleTemplates, this, NamedItem.TemplateView,
                LoadTemplatesAsync);
        }

        internal void SaveUserSettings()
        {
            // Stores the set of currently collapsed nodes. FillTree reads it back on the first
            // fill after the control is created.
            Configuration.Protect.AssetPowerAndCalmeRioTemplateCollapsedNodes =
                tvAssetAndOperations.SelectCollapsedNodes();
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        private void CmBeforePopup(object sender, CancelEventArgs e)
        {
            // Runs before the asset or power popup opens. Setting Cancel suppresses the whole menu
            // when configuration changes are not allowed.
            e.Cancel = !ClientPermissions.CanModifyConfiguration;
        }

        /// <summary>
        /// CalmeRio templates have no system/user split here, so every item goes to UserItems with
        /// image index 4.
        /// </summary>
        private static NavigatorGroup CreateNavigatorGroup(IEnumerable<CalmeRioTemplateDetails> items)
        {
            var group = new NavigatorGroup();
            foreach (CalmeRioTemplateDetails item in items)
            {
                group.UserItems.Add(new TreeViewItem(4, item.Name, item));
            }

            return group;
        }

        /// <summary>
        /// Splits items by IsSystem. For example, one system template and two user templates yield
        /// one SystemItems child with image 3 and two UserItems children with image 2.
        /// </summary>
        private static NavigatorGroup CreateNavigatorGroup(IEnumerable<AssetScanTemplateItem> items)
        {
            var group = new NavigatorGroup();
            foreach (AssetScanTemplateItem item in items)
            {
                var child = new TreeViewItem(DetermineImageIndex(item), item.Name, item);
                if (item.IsSystem)
                {
                    group.SystemItems.Add(child);
                }
                else
                {
                    group.UserItems.Add(child);
                }
            }

            return group;
        }

        private static NavigatorGroup CreateNavigatorGroup(IEnumerable<PowerStateTemplateItem> items)
        {
            var group = new NavigatorGroup();
            foreach (PowerStateTemplateItem item in items)
            {
                var child = new TreeViewItem(DetermineImageIndex(item), item.Name, item);
                if (item.IsSystem)
                {
                    group.SystemItems.Add(child);
                }
                else
                {
                    group.UserItems.Add(child);
                }
            }

            return group;
        }

        private static int DetermineImageIndex(AssetScanTemplateItem item)
        {
            // Indices point into treeImages: 2 and 3 are the asset-scan glyph entries, and 0 and 1
            // (below) are the power glyph entries.
            return item.IsSystem ? 3 : 2;
        }

        private static int DetermineImageIndex(PowerStateTemplateItem item)
        {
            return item.IsSystem ? 1 : 0;
        }

        private void FillTree(NavigatorGroup asset, NavigatorGroup power, NavigatorGroup script)
        {
            try
            {
                // The collapse set is captured before FillTreeNode runs, so on refreshes it
                // reflects the tree as the user left it. On the first fill it comes from the
                // stored configuration instead.
                ISet<string> collapsedNodes = _initialRestore
                    ? Configuration.Protect.AssetPowerAndCalmeRioTemplateCollapsedNodes
                    : tvAssetAndOperations.SelectCollapsedNodes();
                _initialRestore = false;
                tvAssetAndOperations.BeginUpdate();
                // Clears the selection before the nodes are refilled, so no previously selected
                // node stays selected.
                tvAssetAndOperations.SelectedNode = null;
                NavigatorPresenter.FillTreeNode(tvAssetAndOperations, asset, _systemAssetTemplates, _assetTemplates);
                NavigatorPresenter.FillTreeNode(tvAssetAndOperations, power, _systemPowerTemplates, _powerTemplates);
                NavigatorPresenter.FillTreeNode(tvAssetAndOperations, script, _calmeRiosTemplates);
                // All five roots are matched against the same captured set, whichever of them are
                // currently in the tree.
                tvAssetAndOperations.CollapseNodes(_systemAssetTemplates, collapsedNodes);
                tvAssetAndOperations.CollapseNodes(_assetTemplates, collapsedNodes);
                tvAssetAndOperations.CollapseNodes(_systemPowerTemplates, collapsedNodes);
                tvAssetAndOperations.CollapseNodes(_powerTemplates, collapsedNodes);
                tvAssetAndOperations.CollapseNodes(_calmeRiosTemplates, collapsedNodes);
            }
            finally
            {
                // Placed in finally so EndUpdate always balances BeginUpdate, even if a fill step
                // throws; otherwise the tree would stay frozen. The view is also scrolled back to
                // the top-left corner.
                tvAssetAndOperations.ScrollToTop();
                tvAssetAndOperations.ScrollToLeft();
                tvAssetAndOperations.EndUpdate();
            }
        }

        private T GetRightClickItem<T>() where T : class
        {
            // Returns the right-clicked item's Summary cast to T, or null if it is another type.
            // _rightClickTreeViewItem must be non-null; TvMouseUp disables the item entries when
            // the click hits a root node.
            return _rightClickTreeViewItem.Summary as T;
        }

        private async Task LoadTemplatesAsync()
        {
            // The three fetches start immediately and run concurrently. A hidden section gets an
            // already-empty list task, so the WhenAll and the Result reads below treat all three
            // the same way.
            Task<IReadOnlyList<AssetScanTemplateItem>> assetScan = PermittedViews.IsAssetScanTemplatesSectionVisible
                ? AssetScanTemplateController.FindAllAsync(CancellationToken.None)
                : ThreadingExtensions.EmptyList<AssetScanTemplateItem>();

            Task<IReadOnlyList<PowerStateTemplateItem>> powerState =
                PermittedViews.IsPowerStateTemplatesSectionVisible
                    ? PowerTemplateController.FindAllPowerTemplatesAsync(CancellationToken.None)
                    : ThreadingExtensions.EmptyList<PowerStateTemplateItem>();

            Task<IReadOnlyList<CalmeRioTemplateDetails>> calmeRio = PermittedViews.IsCalmeRiosTemplatesSectionVisible
                ? CalmeRioTemplateController.FindAllCalmeRioTemplatesAsync(CancellationToken.None)
                : ThreadingExtensions.EmptyList<CalmeRioTemplateDetails>();

            // ConfigureAwait(false) lets the continuation resume off the UI context. All three
            // tasks are complete at this point, so reading Result does not block.
            await Task.WhenAll(assetScan, powerState, calmeRio).ConfigureAwait(false);

            await ShowTemplatesAsync(assetScan.Result, powerState.Result, calmeRio.Result).ConfigureAwait(true);
        }

        private void MiAssetTemplatesCopyClick(object sender, ItemClickEventArgs e)
        {
            // Copy works on the selected node, so the right-clicked node is made the selected one
            // first.
            SelectLastRightClickedItem(tvAssetAndOperations);
            NavigatorPresenter.PublishCopyItemMessageIfValid(tvAssetAndOperations, NamedItem.AssetScanTemplate);
        }

        private async void MiAssetTemplatesDeleteClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            AssetScanTemplate item = GetRightClickItem<AssetScanTemplate>();
            // Deletion runs on the thread pool. The asset-scan related-policy lookup is passed
            // both in a cancellable form and in an uncancellable form, and
            // StateEventAggregator.Publish is passed as the publisher.
            await UserPrompt.PromptAndDeleteSummaryAsync(this, item, () => Task.Run(() => item.DeleteAsync(CancellationToken.None)),
                c => AssetScanTemplateController.FindRelatedPoliciesAsync(item.UniqueId, c), FormResources.AssetScanTemplate,
                FormResources.AssetScanTemplate, StateEventAggregator.Publish,
                () => AssetScanTemplateController.FindRelatedPoliciesAsync(item.UniqueId, CancellationToken.None)).ConfigureAwait(true);
        }

        private void MiAssetTemplatesEditClick(object sender, ItemClickEventArgs e)
        {
            // Edit uses the current selection, not the right-clicked item. If nothing is selected,
            // or the selection is a root node without a TreeViewItem tag, nothing is published.
            if (!(tvAssetAndOperations.SelectedNode?.Tag is TreeViewItem item))
            {
                return;
            }

            StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.AssetScanTemplate));
        }

        private void MiAssetTemplatesNewItemClick(object sender, ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AssetScanTemplate));
        }

        private async void MiAssetTemplatesRenameClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            AssetScanTemplate item = GetRightClickItem<AssetScanTemplate>();
            // Accepts any non-blank name with the length limit 255, excluding names in
            // ForbiddenItemNames.AssetScanTemplates. Saving runs on the thread pool.
            await UserPrompt.PromptAndRenameSummaryAsync(this, item, c => Task.Run(() => item.RenameAndSave(c)),
                s =>
                    !string.IsNullOrWhiteSpace(s), 255, ForbiddenItemNames.AssetScanTemplates, FormResources.AssetScanTemplate,
                StateEventAggregator.Publish).ConfigureAwait(true);
        }

        private void MiCalmeRioTemplatesCopyClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            NavigatorPresenter.PublishCopyItemMessageIfValid(tvAssetAndOperations, NamedItem.CalmeRioTemplate);
        }

        private async void MiCalmeRioTemplatesDeleteClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            CalmeRioTemplateDetails item = GetRightClickItem<CalmeRioTemplateDetails>();
            // For CalmeRio templates, null is passed for both related-policy lookups and an empty
            // string for the second caption.
            await UserPrompt.PromptAndDeleteSummaryAsync<INamedEntity>(
                this,
                item,
                () => Task.Run(() => item.Delete()),
                null,
                FormResources.CalmeRiosTemplateTitle,
                string.Empty,
                StateEventAggregator.Publish,
                null).ConfigureAwait(true);
        }

        private void MiCalmeRioTemplatesEditClick(object sender, ItemClickEventArgs e)
        {
            if (!(tvAssetAndOperations.SelectedNode?.Tag is TreeViewItem item))
            {
                return;
            }

            StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.CalmeRioTemplate));
        }

        private void MiCalmeRioTemplatesNewItemClick(object sender, ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.CalmeRioTemplate));
        }

        private async void MiCalmeRioTemplatesRenameClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            CalmeRioTemplateDetails item = GetRightClickItem<CalmeRioTemplateDetails>();
            // Here the validator itself also caps the length at 100, matching the 100 passed as
            // the maximum, and no names are forbidden.
            await UserPrompt.PromptAndRenameSummaryAsync(
                this,
                item,
                c => Task.Run(() => item.Rename(c)),
                s => !string.IsNullOrWhiteSpace(s) && s.Length <= 100,
                100, ForbiddenItemNames.None, FormResources.CalmeRiosTemplateTitle,
                StateEventAggregator.Publish).ConfigureAwait(true);
        }

        private void MiPowerTemplatesCopyClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            NavigatorPresenter.PublishCopyItemMessageIfValid(tvAssetAndOperations, NamedItem.PowerStateTemplate);
        }

        private async void MiPowerTemplatesDeleteClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvAssetAndOperations);
            PowerRebootOptionsPart item = GetRightClickItem<PowerRebootOptionsPart>();
            await UserPrompt.PromptAndDeleteSummaryAsync(this, item, () => Task.Run(() => item.DeleteAsync(CancellationToken.None)),
                c => PowerTemplateController.FindRelatedPoliciesAsync(item.UniqueId, c), FormResources.PowerStateTemplate, FormResources.PowerStateTemplate,
                StateEventAggregator.Publish, () => PowerTemplateController.FindRelatedPoliciesAsync(item.UniqueId, CancellationToken.None)).ConfigureAwait(true);
        }

        private void MiPowerTemplatesEditClick(object sender, ItemClickEventArgs e)
        {
            if (!(tvAssetAndOperations.SelectedNode?.Tag is TreeViewItem item))
            {
                return;
            }

            StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.PowerStateTemplate));
        }

        private void MiPowerTemplatesNewItemClick(object sender, ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.PowerStateTemplate));
        }

        private async void MiPowerTemplatesRenameClick(object sender, ItemClickEventArgs e)
        {
            // Starting the fetch of all power templates before the selection step lets it overlap
            // with that step. It is awaited only when the forbidden set is built.
            Task<IReadOnlyList<PowerStateTemplateItem>> templates =
                PowerTemplateController.FindAllPowerTemplatesAsync(CancellationToken.None);

            SelectLastRightClickedItem(tvAssetAndOperations);
            PowerRebootOptionsPart item = GetRightClickItem<PowerRebootOptionsPart>();

            HashSet<string> forbidden = ForbiddenItemNames.PowerTemplates;
            // Adds the names of every other power template to the forbidden set, skipping the
            // template whose Id matches the one being renamed. For templates A (Id 1) and B (Id
            // 2), renaming A forbids "B" but not "A", so A may keep its own name.
            forbidden.UnionWith((await templates).Where(template => item.Id != template.Id)
                .Select(template => template.Name));

            await UserPrompt.PromptAndRenameSummaryAsync(this, item, c => Task.Run(() => item.RenameAndSave(c)),
                s => !string.IsNullOrWhiteSpace(s), 255, forbidden, FormResources.PowerStateTemplate, StateEventAggregator.Publish).ConfigureAwait(true);
        }

        private void SelectLastRightClickedItem(STTreeView treeView)
        {
            // FindNode locates the node holding _rightClickTreeViewItem. Selecting it makes
            // selection-based helpers such as PublishCopyItemMessageIfValid act on the
            // right-clicked item.
            treeView.SelectedNode = treeView.FindNode(_rightClickTreeViewItem);
        }

        private Task ShowTemplatesAsync(IEnumerable<AssetScanTemplateItem> assetScan, IEnumerable<PowerStateTemplateItem> powerState,
            IEnumerable<CalmeRioTemplateDetails> calmeRio)
        {
            // The compiler picks the CreateNavigatorGroup overload from each argument's element
            // type.
            var power = CreateNavigatorGroup(powerState);
            var script = CreateNavigatorGroup(calmeRio);
            var asset = CreateNavigatorGroup(assetScan);
            return SendAsync(() => FillTree(asset, power, script));
        }

        private void TryToMatchDevExpressStyle()
        {
            // The order of the Images.Add calls fixes the indices used elsewhere: 0 and 1 power, 2
            // and 3 asset scan, 4 PowerShell template. Clearing first keeps the list at exactly
            // five entries after each style change. ImageSize follows the current default glyph
            // size.
            Size glyphSize = STUserLookAndFeel.DefaultGlyphSize;
            treeImages.ImageSize = glyphSize;
            treeImages.Images.Clear();
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PowerGray, glyphSize));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PowerGray, glyphSize));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.AssetScanTemplate, glyphSize));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.AssetScanTemplate, glyphSize));
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PowerShellTemplate, glyphSize));
        }

        private void TvAfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Only nodes with a non-empty Name change image. Index 0 is shown after a collapse,
            // and index 1 after an expand (below).
            if (!string.IsNullOrEmpty(e.Node.Name))
            {
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 0;
            }
        }

        private void TvAfterExpand(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name))
            {
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 1;
            }
        }

        private void TvDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-click opens the selected item for editing. Root nodes have no TreeViewItem
            // tag, and summary types not listed below are ignored.
            if (!(tvAssetAndOperations.SelectedNode?.Tag is TreeViewItem item))
            {
                return;
            }

            switch (item.Summary.SummaryType)
            {
                case SummaryType.AssetScanTemplate:
                    {
                        StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.AssetScanTemplate));
                        break;
                    }

                case SummaryType.PowerRebootOptions:
                    {
                        StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.PowerStateTemplate));
                        break;
                    }

                case SummaryType.CalmeRioTemplate:
                    {
                        StateEventAggregator.Publish(new EditItemMessage(item.Summary, NamedItem.CalmeRioTemplate));
                        break;
                    }
            }
        }

        private void TvMouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release by a user allowed to change configuration reaches the
            // menu logic. Otherwise _rightClickTreeViewItem keeps its previous value.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            if (!ClientPermissions.CanModifyConfiguration)
            {
                return;
            }

            TreeNode node = tvAssetAndOperations.GetNodeAt(e.Location);
            _rightClickTreeViewItem = node?.Tag as TreeViewItem;

            // A null item means a root node or blank space. On a known root only New stays
            // enabled, because the other entries need an item; on blank space no menu opens.
            if (_rightClickTreeViewItem == null)
            {
                if (ReferenceEquals(node, _assetTemplates) || ReferenceEquals(node, _systemAssetTemplates))
                {
                    miAssetTemplatesDelete.Enabled = miAssetTemplatesEdit.Enabled = miAssetTemplatesRename.Enabled =
                        miAssetTemplatesCopy.Enabled = false;
                    cmAssetScanTemplates.ShowPopup(Control.MousePosition);
                }
                else if (ReferenceEquals(node, _powerTemplates) || ReferenceEquals(node, _systemPowerTemplates))
                {
                    miPowerTemplatesDelete.Enabled = miPowerTemplatesEdit.Enabled = miPowerTemplatesRename.Enabled =
                        miPowerTemplatesCopy.Enabled = false;
                    cmPowerTemplates.ShowPopup(Control.MousePosition);
                }
                else if (ReferenceEquals(node, _calmeRiosTemplates))
                {
                    miCalmeRioTemplatesDelete.Enabled = miCalmeRioTemplatesEdit.Enabled = miCalmeRioTemplatesRename.Enabled =
                        miCalmeRioTemplatesCopy.Enabled = false;
                    cmCalmeRiosTemplates.ShowPopup(Control.MousePosition);
                }

                return;
            }

            // For asset and power items, Data is cast to the concrete template type to read
            // IsSystem. System templates can be edited and copied but not deleted or renamed.
            // CalmeRio items enable all four entries.
            switch (_rightClickTreeViewItem.Summary.SummaryType)
            {
                case SummaryType.AssetScanTemplate:
                    {
                        var item = (AssetScanTemplate)_rightClickTreeViewItem.Data;
                        miAssetTemplatesEdit.Enabled = miAssetTemplatesCopy.Enabled = true;
                        miAssetTemplatesDelete.Enabled = miAssetTemplatesRename.Enabled = !item.IsSystem;
                        cmAssetScanTemplates.ShowPopup(Control.MousePosition);
                        break;
                    }

                case SummaryType.PowerRebootOptions:
                    {
                        var item = (PowerRebootOptionsPart)_rightClickTreeViewItem.Data;
                        miPowerTemplatesEdit.Enabled = miPowerTemplatesCopy.Enabled = true;
                        miPowerTemplatesDelete.Enabled = miPowerTemplatesRename.Enabled = !item.IsSystem;
                        cmPowerTemplates.ShowPopup(Control.MousePosition);
                        break;
                    }

                case SummaryType.CalmeRioTemplate:
                    {
                        miCalmeRioTemplatesEdit.Enabled = miCalmeRioTemplatesCopy.Enabled = miCalmeRioTemplatesDelete.Enabled =
                            miCalmeRioTemplatesRename.Enabled = true;
                        cmCalmeRiosTemplates.ShowPopup(Control.MousePosition);
                        break;
                    }
            }
        }

        #region MELRERO autogenerated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true. The global style handler is
            // removed on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree, the bar manager and three popup menus. Each menu lists Edit, Copy,
        /// Delete and Rename, followed by New drawn with caption and glyph. Item Ids run from 0 to
        /// 14 within bm, and MaxItemId is one past the highest.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorAssetTemplatesAndOperations));
            this.treeImages = new System.Windows.Forms.ImageList();
            this.tvAssetAndOperations = new STTreeView();
            this.bm = new MELRERO.UI.UserControls.STBarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.miAssetTemplatesCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miAssetTemplatesDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miAssetTemplatesRename = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerTemplatesCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerTemplatesDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerTemplatesRename = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRioTemplatesCopy = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRioTemplatesDelete = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRioTemplatesRename = new DevExpress.XtraBars.BarButtonItem();
            this.miAssetTemplatesNew = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerTemplatesNew = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRioTemplatesNew = new DevExpress.XtraBars.BarButtonItem();
            this.miCalmeRioTemplatesEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miPowerTemplatesEdit = new DevExpress.XtraBars.BarButtonItem();
            this.miAssetTemplatesEdit = new DevExpress.XtraBars.BarButtonItem();
            this.cmAssetScanTemplates = new DevExpress.XtraBars.PopupMenu();
            this.cmPowerTemplates = new DevExpress.XtraBars.PopupMenu();
            this.cmCalmeRiosTemplates = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAssetScanTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPowerTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCalmeRiosTemplates)).BeginInit();
            this.SuspendLayout();
            // 
            // treeImages
            // 
            this.treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.treeImages, "treeImages");
            this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tvAssetAndOperations
            // 
            this.tvAssetAndOperations.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvAssetAndOperations.DidRightClick = false;
            resources.ApplyResources(this.tvAssetAndOperations, "tvAssetAndOperations");
            this.tvAssetAndOperations.FullRowSelect = true;
            this.tvAssetAndOperations.HideSelection = false;
            this.tvAssetAndOperations.Name = "tvAssetAndOperations";
            this.tvAssetAndOperations.ShowLines = false;
            // 
            // bm
            // 
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miAssetTemplatesCopy,
            this.miAssetTemplatesDelete,
            this.miAssetTemplatesRename,
            this.miPowerTemplatesCopy,
            this.miPowerTemplatesDelete,
            this.miPowerTemplatesRename,
            this.miCalmeRioTemplatesCopy,
            this.miCalmeRioTemplatesDelete,
            this.miCalmeRioTemplatesRename,
            this.miAssetTemplatesNew,
            this.miPowerTemplatesNew,
            this.miCalmeRioTemplatesNew,
            this.miCalmeRioTemplatesEdit,
            this.miPowerTemplatesEdit,
            this.miAssetTemplatesEdit});
            this.bm.MaxItemId = 15;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // miAssetTemplatesCopy
            // 
            resources.ApplyResources(this.miAssetTemplatesCopy, "miAssetTemplatesCopy");
            this.miAssetTemplatesCopy.Id = 0;
            this.miAssetTemplatesCopy.Name = "miAssetTemplatesCopy";
            this.miAssetTemplatesCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAssetTemplatesCopyClick);
            // 
            // miAssetTemplatesDelete
            // 
            resources.ApplyResources(this.miAssetTemplatesDelete, "miAssetTemplatesDelete");
            this.miAssetTemplatesDelete.Id = 1;
            this.miAssetTemplatesDelete.Name = "miAssetTemplatesDelete";
            this.miAssetTemplatesDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAssetTemplatesDeleteClick);
            // 
            // miAssetTemplatesRename
            // 
            resources.ApplyResources(this.miAssetTemplatesRename, "miAssetTemplatesRename");
            this.miAssetTemplatesRename.Id = 2;
            this.miAssetTemplatesRename.Name = "miAssetTemplatesRename";
            this.miAssetTemplatesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAssetTemplatesRenameClick);
            // 
            // miPowerTemplatesCopy
            // 
            resources.ApplyResources(this.miPowerTemplatesCopy, "miPowerTemplatesCopy");
            this.miPowerTemplatesCopy.Id = 3;
            this.miPowerTemplatesCopy.Name = "miPowerTemplatesCopy";
            this.miPowerTemplatesCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerTemplatesCopyClick);
            // 
            // miPowerTemplatesDelete
            // 
            resources.ApplyResources(this.miPowerTemplatesDelete, "miPowerTemplatesDelete");
            this.miPowerTemplatesDelete.Id = 4;
            this.miPowerTemplatesDelete.Name = "miPowerTemplatesDelete";
            this.miPowerTemplatesDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerTemplatesDeleteClick);
            // 
            // miPowerTemplatesRename
            // 
            resources.ApplyResources(this.miPowerTemplatesRename, "miPowerTemplatesRename");
            this.miPowerTemplatesRename.Id = 5;
            this.miPowerTemplatesRename.Name = "miPowerTemplatesRename";
            this.miPowerTemplatesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerTemplatesRenameClick);
            // 
            // miCalmeRioTemplatesCopy
            // 
            resources.ApplyResources(this.miCalmeRioTemplatesCopy, "miCalmeRioTemplatesCopy");
            this.miCalmeRioTemplatesCopy.Id = 6;
            this.miCalmeRioTemplatesCopy.Name = "miCalmeRioTemplatesCopy";
            this.miCalmeRioTemplatesCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRioTemplatesCopyClick);
            // 
            // miCalmeRioTemplatesDelete
            // 
            resources.ApplyResources(this.miCalmeRioTemplatesDelete, "miCalmeRioTemplatesDelete");
            this.miCalmeRioTemplatesDelete.Id = 7;
            this.miCalmeRioTemplatesDelete.Name = "miCalmeRioTemplatesDelete";
            this.miCalmeRioTemplatesDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRioTemplatesDeleteClick);
            // 
            // miCalmeRioTemplatesRename
            // 
            resources.ApplyResources(this.miCalmeRioTemplatesRename, "miCalmeRioTemplatesRename");
            this.miCalmeRioTemplatesRename.Id = 8;
            this.miCalmeRioTemplatesRename.Name = "miCalmeRioTemplatesRename";
            this.miCalmeRioTemplatesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRioTemplatesRenameClick);
            // 
            // miAssetTemplatesNew
            // 
            resources.ApplyResources(this.miAssetTemplatesNew, "miAssetTemplatesNew");
            this.miAssetTemplatesNew.Id = 9;
            this.miAssetTemplatesNew.Name = "miAssetTemplatesNew";
            this.miAssetTemplatesNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAssetTemplatesNewItemClick);
            // 
            // miPowerTemplatesNew
            // 
            resources.ApplyResources(this.miPowerTemplatesNew, "miPowerTemplatesNew");
            this.miPowerTemplatesNew.Id = 10;
            this.miPowerTemplatesNew.Name = "miPowerTemplatesNew";
            this.miPowerTemplatesNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerTemplatesNewItemClick);
            // 
            // miCalmeRioTemplatesNew
            // 
            resources.ApplyResources(this.miCalmeRioTemplatesNew, "miCalmeRioTemplatesNew");
            this.miCalmeRioTemplatesNew.Id = 11;
            this.miCalmeRioTemplatesNew.Name = "miCalmeRioTemplatesNew";
            this.miCalmeRioTemplatesNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRioTemplatesNewItemClick);
            // 
            // miCalmeRioTemplatesEdit
            // 
            resources.ApplyResources(this.miCalmeRioTemplatesEdit, "miCalmeRioTemplatesEdit");
            this.miCalmeRioTemplatesEdit.Id = 12;
            this.miCalmeRioTemplatesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miCalmeRioTemplatesEdit.ItemAppearance.Normal.FontStyleDelta")));
            this.miCalmeRioTemplatesEdit.ItemAppearance.Normal.Options.UseFont = true;
            this.miCalmeRioTemplatesEdit.Name = "miCalmeRioTemplatesEdit";
            this.miCalmeRioTemplatesEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiCalmeRioTemplatesEditClick);
            // 
            // miPowerTemplatesEdit
            // 
            resources.ApplyResources(this.miPowerTemplatesEdit, "miPowerTemplatesEdit");
            this.miPowerTemplatesEdit.Id = 13;
            this.miPowerTemplatesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miPowerTemplatesEdit.ItemAppearance.Normal.FontStyleDelta")));
            this.miPowerTemplatesEdit.ItemAppearance.Normal.Options.UseFont = true;
            this.miPowerTemplatesEdit.Name = "miPowerTemplatesEdit";
            this.miPowerTemplatesEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPowerTemplatesEditClick);
            // 
            // miAssetTemplatesEdit
            // 
            resources.ApplyResources(this.miAssetTemplatesEdit, "miAssetTemplatesEdit");
            this.miAssetTemplatesEdit.Id = 14;
            this.miAssetTemplatesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miAssetTemplatesEdit.ItemAppearance.Normal.FontStyleDelta")));
            this.miAssetTemplatesEdit.ItemAppearance.Normal.Options.UseFont = true;
            this.miAssetTemplatesEdit.Name = "miAssetTemplatesEdit";
            this.miAssetTemplatesEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiAssetTemplatesEditClick);
            // 
            // cmAssetScanTemplates
            // 
            this.cmAssetScanTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetTemplatesEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetTemplatesCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetTemplatesDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miAssetTemplatesRename),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miAssetTemplatesNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.cmAssetScanTemplates.Manager = this.bm;
            this.cmAssetScanTemplates.Name = "cmAssetScanTemplates";
            // 
            // cmPowerTemplates
            // 
            this.cmPowerTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerTemplatesEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerTemplatesCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerTemplatesDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPowerTemplatesRename),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miPowerTemplatesNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.cmPowerTemplates.Manager = this.bm;
            this.cmPowerTemplates.Name = "cmPowerTemplates";
            // 
            // cmCalmeRiosTemplates
            // 
            this.cmCalmeRiosTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRioTemplatesEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRioTemplatesCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRioTemplatesDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miCalmeRioTemplatesRename),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miCalmeRioTemplatesNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.cmCalmeRiosTemplates.Manager = this.bm;
            this.cmCalmeRiosTemplates.Name = "cmCalmeRiosTemplates";
            // 
            // NavigatorAssetTemplatesAndOperations
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvAssetAndOperations);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "NavigatorAssetTemplatesAndOperations";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmAssetScanTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmPowerTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmCalmeRiosTemplates)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts without images from the designer code; TryToMatchDevExpressStyle fills it and
        /// SetResources assigns it to the tree.
        /// </summary>
        private System.Windows.Forms.ImageList treeImages;
        /// <summary>
        /// Carries the root nodes added by RestrictByLicenseAndRoleAsync, and the template nodes
        /// filled beneath them through NavigatorPresenter.
        /// </summary>
        private STTreeView tvAssetAndOperations;
        private MELRERO.UI.UserControls.STBarManager bm;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem miAssetTemplatesCopy;
        private DevExpress.XtraBars.BarButtonItem miAssetTemplatesDelete;
        private DevExpress.XtraBars.BarButtonItem miAssetTemplatesRename;
        /// <summary>
        /// The three popup menus are opened by TvMouseUp at the mouse position after it sets which
        /// of their entries are enabled.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu cmAssetScanTemplates;
        private DevExpress.XtraBars.BarButtonItem miPowerTemplatesCopy;
        private DevExpress.XtraBars.BarButtonItem miPowerTemplatesDelete;
        private DevExpress.XtraBars.BarButtonItem miPowerTemplatesRename;
        private DevExpress.XtraBars.PopupMenu cmPowerTemplates;
        private DevExpress.XtraBars.BarButtonItem miCalmeRioTemplatesCopy;
        private DevExpress.XtraBars.BarButtonItem miCalmeRioTemplatesDelete;
        private DevExpress.XtraBars.BarButtonItem miCalmeRioTemplatesRename;
        private DevExpress.XtraBars.PopupMenu cmCalmeRiosTemplates;
        private DevExpress.XtraBars.BarButtonItem miAssetTemplatesNew;
        private DevExpress.XtraBars.BarButtonItem miPowerTemplatesNew;
        private DevExpress.XtraBars.BarButtonItem miCalmeRioTemplatesNew;
        private DevExpress.XtraBars.BarButtonItem miCalmeRioTemplatesEdit;
        private DevExpress.XtraBars.BarButtonItem miPowerTemplatesEdit;
        private DevExpress.XtraBars.BarButtonItem miAssetTemplatesEdit;

        #endregion
    }
}
