/*
 * Lists application-control configurations in a tree under a single root node, loading them
 * through AppControlConfigurationController and rebuilding the tree on each load. Most menu and
 * double-click actions only publish a message on StateEventAggregator carrying the selected
 * ConfigurationListItem, while delete, compare, export and manage call the controller or
 * ACConfigurationManager directly. The root node is created only in SetResources, so that must
 * have run before RestrictByLicenseAndRoleAsync or FillTree use it. OnLoadAsync subscribes to the
 * look-and-feel style event that Dispose unsubscribes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using FormResources = MELRERO.Protect.Forms.FormResources;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.AgentPolicy.ApplicationControl;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    public sealed partial class NavigatorAppControlConfigurations : STUserControl
    {
        /// <summary>
        /// Root of the tree; re-added by RestrictByLicenseAndRoleAsync and passed to FillTree as
        /// the parent for every configuration node.
        /// </summary>
        private TreeNode _appControlConfigs;
        /// <summary>
        /// Set on each right-click and read only to decide whether the item commands are enabled;
        /// the handlers themselves act on the selected node.
        /// </summary>
        private TreeViewItem _rightClickTreeViewItem;

        public NavigatorAppControlConfigurations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears and re-adds the root only when the section is visible, then reloads; the returned
        /// load task does nothing when the section is hidden.
        /// </summary>
        public Task RestrictByLicenseAndRoleAsync()
        {
            tvAppControlConfigs.BeginUpdate();
            tvAppControlConfigs.Nodes.Clear();

            if (PermittedViews.IsAppControlSectionVisible)
                tvAppControlConfigs.Nodes.Add(_appControlConfigs);

            tvAppControlConfigs.EndUpdate();

            return LoadAppControlConfigsAsync();
        }

        protected override Task OnLoadAsync()
        {
            // UserLookAndFeel.Default is static, so this subscription would keep the control
            // referenced if Dispose did not remove it.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
            // Builds the image list now, since the event only fires on later style changes.
            TryToMatchDevExpressStyle();

            tvAppControlConfigs.NodeMouseDoubleClick += TvAppControlConfigurationsDoubleClick;
            tvAppControlConfigs.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
            tvAppControlConfigs.MouseUp += TvAppControlConfigurationsMouseUp;
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            tvAppControlConfigs.ImageList = treeImages;
            // Image index 0 is the single image that TryToMatchDevExpressStyle keeps in
            // treeImages.
            _appControlConfigs = new TreeNode(FormResources.TitleAppControlConfigs, 0, 0);
            miAppControlConfigurationNew.SetImage(SvgImages.PlusSquare);
        }

        internal ViewItem CreateViewItem()
        {
            // Gives LoadAppControlConfigsAsync as the reload callback for this view.
            return new ViewItem(SvgImages.ApplicationControlRedBorder, FormResources.TitleAppControlConfigs, this, NamedItem.AppControlConfiguration, LoadAppControlConfigsAsync);
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        private static NavigatorGroup CreateNavigatorGroup(System.Collections.Generic.IEnumerable<ConfigurationListItem> items)
        {
            var navGroup = new NavigatorGroup();

            // The handlers expect a node's Tag to hold a TreeViewItem whose Data is the
            // ConfigurationListItem; image index 0 matches the root's icon.
            foreach (var item in items)
                navGroup.UserItems.Add(new TreeViewItem(0, item.Name, item));

            return navGroup;
        }

        private void EditAppControlConfiguration()
        {
            // Does nothing when no node is selected or the node, like the root, holds no
            // configuration.
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem acConfiguration})
                StateEventAggregator.Publish(new EditItemMessage(acConfiguration));
        }

        private void FillTree(NavigatorGroup configs)
        {
            try
            {
                // The finally block makes sure EndUpdate runs even if FillTreeNode throws, so the
                // tree is not left with redrawing suspended.
                tvAppControlConfigs.BeginUpdate();

                NavigatorPresenter.FillTreeNode(tvAppControlConfigs, configs, _appControlConfigs);
            }
            finally
            {
                tvAppControlConfigs.ScrollToTop();
                tvAppControlConfigs.ScrollToLeft();
                tvAppControlConfigs.EndUpdate();
            }
        }

        private async Task LoadAppControlConfigsAsync()
        {
            if (PermittedViews.IsAppControlSectionVisible)
            {
                // ConfigureAwait(true) keeps the continuation on the UI context; no cancellation
                // is possible here.
                var configs = await AppControlConfigurationController.FindConfigurationsAsync(CancellationToken.None).ConfigureAwait(true);
                await ShowAppControlConfigsAsync(configs).ConfigureAwait(true);
            }
        }

        private async void MiAppControlCompareConfigurationsItemClick(object sender, ItemClickEventArgs e)
        {
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem configItem})
            {
                // The full configuration is fetched by Uid; if it is missing or has no
                // SpecificVersion the command returns without showing anything.
                var config = await AppControlConfigurationController.FindConfigurationByIdAsync(configItem.Configuration.Uid).ConfigureAwait(true);

                if (config?.SpecificVersion == null)
                    return;

                // The tool is disposed as soon as the modal dialog closes.
                using var tool = new ACComparisonTool(config.SpecificVersion);
                tool.ShowDialog(this);
            }
        }

        private void MiAppControlConfigurationCopyClick(object sender, ItemClickEventArgs e)
        {
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem configItem})
                StateEventAggregator.Publish(new CopyItemMessage(configItem));
        }

        private async void MiAppControlConfigurationDeleteClick(object sender, ItemClickEventArgs e)
        {
            var selectedItem = tvAppControlConfigs.SelectedNode?.Tag as TreeViewItem;

            if (selectedItem?.Data is ConfigurationListItem itemToDelete)
            {
                // Deletion is only offered when no policy refers to the configuration; otherwise
                // the user sees the referring policy names instead.
                var policies = await AppControlConfigurationController.FindAllRelatedPoliciesAsync(itemToDelete.Configuration.Uid).ConfigureAwait(true);

                if (policies.Count > 0)
                {
                    // For policies named A and B the text is "A, B", and OK in the dialog copies
                    // exactly that text to the clipboard.
                    var policyNames = policies.Select(f => f.Name).JoinNonNull(", ");
                    var message = string.Format(FormResources.DeleteAgentComponentMessage_3, FormResources.ACConfiguration, policyNames, Environment.NewLine);
                    var title = FormResources.UnableToDeleteACConfiguration;

                    if (STMessageBox.ShowDeleteFailedWithCopyOption(this, message, title) == DialogResult.OK)
                        Clipboard.SetText(policyNames);
                }
                else
                {
                    var question = string.Format(FormResources.DeleteACPrompt_2, FormResources.ACConfiguration, itemToDelete.Configuration.Name);

                    // Any answer other than Yes cancels the delete.
                    if (STMessageBox.ShowDeleteQuestion(this, question, FormResources.DeleteQuestion) != DialogResult.Yes)
                        return;

                    await AppControlConfigurationController.DeleteConfigurationAsync(itemToDelete.Configuration).ConfigureAwait(true);
                    // The tree is not edited here; the refresh message makes it reload from the
                    // controller.
                    StateEventAggregator.Publish(new RefreshItemsMessage(NamedItem.AppControlConfiguration));
                }
            }
        }

        private void MiAppControlConfigurationEditClick(object sender, ItemClickEventArgs e)
        {
            EditAppControlConfiguration();
        }

        private void MiAppControlConfigurationExportClick(object sender, ItemClickEventArgs e)
        {
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem configItem})
            {
                // The export task is started and not awaited, so the handler returns at once.
                _ = ACConfigurationManager.ExportAsync(this, configItem.UniqueId, configItem.Name);
            }
        }

        private void MiAppControlConfigurationManageClick(object sender, ItemClickEventArgs e)
        {
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem configItem})
            {
                ACConfigurationManager.ManageVersions(this, configItem.Configuration);
            }
        }

        private void MiAppControlConfigurationNewItemClick(object sender, ItemClickEventArgs e)
        {
            // Creating does not depend on the selection, so this command stays usable even on the
            // root or empty space.
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.AppControlConfiguration));
        }

        private void MiAppControlConfigurationRenameClick(object sender, ItemClickEventArgs e)
        {
            if (tvAppControlConfigs.SelectedNode?.Tag is TreeViewItem {Data: ConfigurationListItem platformItem})
                StateEventAggregator.Publish(new RenameItemMessage(platformItem));
        }

        private void SetRightClickItem(MouseEventArgs e, STTreeView selectedTreeView)
        {
            _rightClickTreeViewItem = selectedTreeView.GetRightClickItem(e);
        }

        private Task ShowAppControlConfigsAsync(System.Collections.Generic.IEnumerable<ConfigurationListItem> configs)
        {
            var navGroup = CreateNavigatorGroup(configs);
            // The navigator group is built before the call, and only the tree update is handed to
            // SendAsync.
            return SendAsync(() => { FillTree(navGroup); });
        }

        private void TryToMatchDevExpressStyle()
        {
            // Clearing before adding keeps exactly one image, so index 0 always points to the icon
            // at the current glyph size.
            var glyphSize = STUserLookAndFeel.DefaultGlyphSize;
            treeImages.ImageSize = glyphSize;
            treeImages.Images.Clear();
            treeImages.Images.Add(SvgImages.ApplicationControlRedBorder.ConvertToImage(glyphSize));
        }

        private void TvAppControlConfigurationsDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            EditAppControlConfiguration();
        }

        private void TvAppControlConfigurationsMouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-click by a user allowed to modify configurations opens the menu;
            // otherwise nothing happens.
            if (e.Button != MouseButtons.Right)
                return;

            if (!ClientPermissions.CanModifyConfiguration)
                return;

            SetRightClickItem(e, tvAppControlConfigs);

            // All seven item commands share one flag; right-clicking the root or empty space gives
            // null Data, which leaves only New enabled.
            miAppControlConfigurationCopy.Enabled =
                miAppControlConfigurationDelete.Enabled =
                    miAppControlConfigurationEdit.Enabled =
                        miAppControlConfigurationManage.Enabled =
                            miAppControlConfigurationRename.Enabled =
                                miAppControlConfigurationExport.Enabled =
                                    miAppControlCompareConfigurations.Enabled = _rightClickTreeViewItem?.Data != null;

            // MousePosition is in screen coordinates, which the popup expects.
            cmAppControlConfigurations.ShowPopup(MousePosition);
        }
    }
}
