/*
 * Shows the user's favorites as children of one header node in a tree, and turns double-clicks and
 * context-menu choices into messages on StateEventAggregator or into delete and rename operations.
 * Loading runs through the ViewItem from CreateViewItem, whose LoadFavoritesAsync callback fetches
 * summaries from FavoritesController and fills the header node through SendAsync. A right mouse
 * release records the item under the cursor in _rightClickTreeViewItem, and the menu handlers then
 * act on that recorded item, so they depend on TvMouseUp having run first. The image list is
 * rebuilt whenever the DevExpress look-and-feel style changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    public sealed partial class NavigatorFavorites : STUserControl
    {
        /// <summary>
        /// Parent node that every favorite is filled under; it is created in SetResources, which
        /// must therefore run before favorites are shown.
        /// </summary>
        private TreeNode _favorites;
        /// <summary>
        /// Set only in TvMouseUp and read by every context-menu handler, so it holds the item from
        /// the last permitted right-click.
        /// </summary>
        private TreeViewItem _rightClickTreeViewItem;

        public NavigatorFavorites()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            // The event belongs to a static default object, so Dispose unsubscribes it to stop the
            // static event from keeping this control alive.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;

            // Builds the image list for the current style before any change event arrives.
            TryToMatchDevExpressStyle();

            tvFavorites.NodeMouseDoubleClick += TvDoubleClick;
            tvFavorites.MouseUp += TvMouseUp;
            tvFavorites.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
            tvFavorites.AfterCollapse += TvAfterCollapse;
            tvFavorites.AfterExpand += TvAfterExpand;
            // Cancelling here blocks the menu for users who cannot modify configuration, the same
            // check TvMouseUp makes before showing it.
            cmFavorites.BeforePopup += CmBeforePopup;

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            tvFavorites.ImageList = treeImages;
            // Image index 0 is the single favorite glyph that TryToMatchDevExpressStyle loads into
            // treeImages.
            _favorites = new TreeNode(FormResources.FavoritesHeader, 0, 0);
            tvFavorites.Nodes.Add(_favorites);

            miFavoritesNew.SetImage(SvgImages.PlusSquare);
            miFavoritesScan.SetImage(SvgImages.OperationsMonitor);
        }

        internal ViewItem CreateViewItem()
        {
            // LoadFavoritesAsync is handed over as the view's loader, so favorites are fetched
            // when the view item calls it, not when this control loads.
            return new ViewItem(SvgImages.Favorite, FormResources.TitleFavorites, this, NamedItem.Favorite, LoadFavoritesAsync);
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        private void CmBeforePopup(object sender, CancelEventArgs e)
        {
            e.Cancel = !ClientPermissions.CanModifyConfiguration;
        }

        private static NavigatorGroup CreateNavigatorGroup(IEnumerable<FavoriteItem> items)
        {
            var group = new NavigatorGroup();
            // Each favorite becomes a tree item with image index 0 and its name as text, keeping
            // the FavoriteItem itself on the item.
            foreach (var item in items)
                group.UserItems.Add(new TreeViewItem(0, item.Name, item));
            return group;
        }

        private void EditFavorites()
        {
            // Does nothing when no node is selected or the selected node's Tag is not a
            // TreeViewItem, such as the header node, whose Tag is not set here.
            if (!(tvFavorites.SelectedNode?.Tag is TreeViewItem selected))
                return;

            StateEventAggregator.Publish(new EditItemMessage(selected.Summary, NamedItem.Favorite));
        }

        private FavoriteSummary GetRightClickItem()
        {
            // Yields null when the recorded summary is not a FavoriteSummary.
            return _rightClickTreeViewItem.Summary as FavoriteSummary;
        }

        private async Task LoadFavoritesAsync()
        {
            // Without permission for the favorites section, nothing is fetched and the tree is
            // left as it is.
            if (PermittedViews.IsFavoritesSectionVisible)
            {
                // ConfigureAwait(true) resumes on the captured UI context before the tree is
                // filled.
                var items = await FavoritesController.FindSummariesAsync(CancellationToken.None).ConfigureAwait(true);
                await ShowFavoritesAsync(items).ConfigureAwait(true);
            }
        }

        private void MiFavoritesCopyClick(object sender, ItemClickEventArgs e)
        {
            // Moves the selection to the node the menu was opened on before the presenter reads
            // the tree.
            SelectLastRightClickedItem(tvFavorites);
            NavigatorPresenter.PublishCopyItemMessageIfValid(tvFavorites, NamedItem.Favorite);
        }

        private async void MiFavoritesDeleteClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvFavorites);

            // Captured once so the delete delegate, run later on a thread-pool thread, works on
            // this item even if another right-click replaces the field.
            var item = GetRightClickItem();
            await UserPrompt.PromptAndDeleteSummaryAsync<INamedEntity>(this, item, () => Task.Run(() => item.Delete()), null,
                FormResources.Favorite, string.Empty, StateEventAggregator.Publish, null).ConfigureAwait(true);
        }

        private void MiFavoritesEditClick(object sender, ItemClickEventArgs e)
        {
            EditFavorites();
        }

        private void MiFavoritesNewItemClick(object sender, ItemClickEventArgs e)
        {
            StateEventAggregator.Publish(new CreateNewItemMessage(NewItem.Favorite));
        }

        private async void MiFavoritesRenameClick(object sender, ItemClickEventArgs e)
        {
            SelectLastRightClickedItem(tvFavorites);

            var item = GetRightClickItem();
            // The rename delegate receives the value c from the prompt and runs item.Rename off
            // the UI thread.
            await UserPrompt.PromptAndRenameSummaryAsync(this, item, c => Task.Run(() => item.Rename(c)), 255,
                FormResources.Favorite, StateEventAggregator.Publish).ConfigureAwait(true);
        }

        private void MiFavoritesScanClick(object sender, ItemClickEventArgs e)
        {
            // Unlike the other commands, no node is reselected; the recorded summary is published
            // directly and may be null.
            StateEventAggregator.Publish(new ScanFavoriteMessage(GetRightClickItem()));
        }

        private void SelectLastRightClickedItem(STTreeView treeView)
        {
            treeView.SelectedNode = treeView.FindNode(_rightClickTreeViewItem);
        }

        private void SetRightClickItem(MouseEventArgs e, STTreeView selectedTreeView)
        {
            _rightClickTreeViewItem = selectedTreeView.GetRightClickItem(e);
        }

        private Task ShowFavoritesAsync(IEnumerable<FavoriteItem> summaries)
        {
            var group = CreateNavigatorGroup(summaries);
            // The fill goes through SendAsync so the tree is changed on the UI thread.
            return SendAsync(() => NavigatorPresenter.FillTreeNode(tvFavorites, group, _favorites));
        }

        private void TryToMatchDevExpressStyle()
        {
            var size = STUserLookAndFeel.DefaultGlyphSize;
            treeImages.ImageSize = size;
            // Clearing before adding keeps exactly one image, at index 0, sized to the current
            // style's glyph size.
            treeImages.Images.Clear();
            treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Favorite, size));
        }

        private void TvAfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Nodes with an empty Name keep their images.
            if (!string.IsNullOrEmpty(e.Node.Name))
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 0;
        }

        private void TvAfterExpand(object sender, TreeViewEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Node.Name))
                e.Node.SelectedImageIndex = e.Node.ImageIndex = 1;
        }

        private void TvDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            EditFavorites();
        }

        private void TvMouseUp(object sender, MouseEventArgs e)
        {
            // Other buttons, or users lacking permission, leave _rightClickTreeViewItem unchanged
            // and show no menu.
            if (e.Button != MouseButtons.Right)
                return;

            if (!ClientPermissions.CanModifyConfiguration)
                return;

            SetRightClickItem(e, tvFavorites);
            // Item commands are enabled only when the cursor is over an item carrying Data; New
            // stays enabled so a favorite can be created from empty space.
            miFavoritesCopy.Enabled = miFavoritesDelete.Enabled = miFavoritesEdit.Enabled = miFavoritesRename.Enabled = miFavoritesScan.Enabled = !(_rightClickTreeViewItem?.Data is null);
            cmFavorites.ShowPopup(MousePosition);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Unsubscribed on every call, disposing or not, because the handler hangs on a static
            // object.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;

            base.Dispose(disposing);
        }
    }
}
