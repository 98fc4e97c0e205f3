/*
 * Shows three tree views in one navigator panel: patch scan templates, deployment templates and
 * patch groups. Each list is fetched through its controller and turned into a folder tree by
 * splitting each item's backslash-separated Path. Right-click menus, double-clicks and
 * drag-and-drop then edit, copy, delete, rename or move items, mostly by publishing messages on
 * StateEventAggregator or saving through presenters, and then reloading the affected tree.
 * RestrictByLicenseAndRole creates the root nodes that every Show and Replace method fills, so it
 * must run before any load. MouseUp handlers store the right-clicked item in fields that the menu
 * handlers read afterwards.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Licensing.Protect;
using MELRERO.Protect.Forms.Deploy;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
   public sealed class NavigatorPatchTemplatesAndGroups : STUserControl
   {
      /// <summary>
      /// Distinct non-null paths of user (non-system) deployment templates, compared
      /// case-insensitively. ShowDeploymentTemplatesAsync rebuilds it on every load. It is offered
      /// as lookup choices in the path dialogs and passed, sorted, with EditItemMessage.
      /// </summary>
      private readonly HashSet<string> _deployPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      /// <summary>
      /// Distinct non-null paths of all patch groups, rebuilt on every ShowPatchGroupsAsync and
      /// used the same way as _deployPaths.
      /// </summary>
      private readonly HashSet<string> _groupPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      /// <summary>
      /// Distinct non-null paths of all scan templates, including system ones, rebuilt on every
      /// ShowScanTemplatesAsync.
      /// </summary>
      private readonly HashSet<string> _scanPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      /// <summary>
      /// Root of the patch group tree, tagged NamedItem.PatchGroup. RestrictByLicenseAndRole
      /// creates it once, and ShowPatchGroups refills its children on each load.
      /// </summary>
      private TreeNode _patchGroups;
      /// <summary>
      /// Tree item under the last right-click in the deployment tree. It is null when that click
      /// hit a folder, a root or empty space. Menu handlers read it after the popup closes, and the
      /// delete callback clears it.
      /// </summary>
      private TreeViewItem _rightClickDeploymentTemplate;
      private TreeViewItem _rightClickPatchGroup;
      private TreeViewItem _rightClickScanTemplate;
      /// <summary>
      /// True until the first ShowDeploymentTemplates call. That first call takes the collapsed
      /// folders from saved configuration, and later calls keep whatever is collapsed in the live
      /// tree.
      /// </summary>
      private bool _initialRestoreDeploy = true;
      private bool _initialRestorePatchGroups = true;
      private bool _initialRestoreScanTemplates = true;
      /// <summary>
      /// The system roots are tagged DragAction.Cancel and the user roots are tagged with a
      /// NamedItem. MouseUp handlers use these tags to tell roots apart from folders (null Tag) and
      /// items (TreeViewItem Tag).
      /// </summary>
      private TreeNode _systemDeployTemplates;
      private TreeNode _systemPatchScanTemplates;
      private TreeNode _userDeployTemplates;
      private TreeNode _userPatchScanTemplates;

      // UI

      private IContainer components;
      /// <summary>
      /// Icons shared by all three trees. TryToMatchDevExpressStyle fills it, and the order of
      /// insertion fixes the image indices used throughout.
      /// </summary>
      private ImageList treeImages;
      private STTreeView tvPatchScanTemplates;
      /// <summary>
      /// Menu for a right-clicked patch group or for the patch group root. Its BeforePopup handler
      /// cancels it when configuration may not be modified.
      /// </summary>
      private PopupMenu cmPatchGroups;
      private BarButtonItem miPatchGroupCopy;
      private BarButtonItem miPatchGroupDelete;
      private BarButtonItem miPatchGroupRename;
      private BarButtonItem miPatchGroupExport;
      private STBarManager bm;
      private BarDockControl barDockControl1;
      private BarDockControl barDockControl2;
      private BarDockControl barDockControl3;
      private BarDockControl barDockControl4;
      private BarButtonItem miPatchScanTemplateCopy;
      private BarButtonItem miPatchScanTemplateDelete;
      private BarButtonItem miPatchScanTemplateMakeDefault;
      private BarButtonItem miPatchScanTemplateRename;
      /// <summary>
      /// Menu for a right-clicked scan template, or for a scan template root with every item
      /// command disabled.
      /// </summary>
      private PopupMenu cmPatchScanTemplates;
      private PopupMenu cmDeploymentTemplates;
      private BarButtonItem miDeploymentTemplatesCopy;
      private BarButtonItem miDeploymentTemplatesDelete;
      private BarButtonItem miDeploymentTemplatesMakeDefault;
      private BarButtonItem miDeploymentTemplatesRename;
      private BarButtonItem miPatchGroupEditPath;
      private BarButtonItem miPatchScanTemplateEditPath;
      private BarButtonItem miDeploymentTemplatesEditPath;
      private STTreeView tvPatchGroups;
      private STTreeView tvDeploymentTemplates;
      private STLayoutControl pnlPatchTemplatesAndGroups;
      private STLayoutControlGroup root;
      private STLayoutControlGroup grpPatchScanTemplates;
      private DevExpress.XtraLayout.LayoutControlItem lcPatchScanTemplates;
      private STLayoutControlGroup grpDeploymentTemplates;
      private DevExpress.XtraLayout.LayoutControlItem lcDeploymentTemplates;
      private STLayoutControlGroup grpPatchGroups;
      private DevExpress.XtraLayout.LayoutControlItem lcPatchGroups;
      private DevExpress.XtraLayout.SplitterItem splitterPatchAndScan;
      private DevExpress.XtraLayout.SplitterItem splitterScanAndDeploy;
      /// <summary>
      /// Menu shown when a patch group folder node is right-clicked. It holds the path rename and
      /// new commands.
      /// </summary>
      private PopupMenu cmPatchGroupsPath;
      private BarButtonItem miPatchGroupPathRename;
      private PopupMenu cmPatchScanTemplatesPath;
      private BarButtonItem miPatchScanTemplatesPathRename;
      private BarButtonItem miDeploymentTemplatesPathRename;
      private PopupMenu cmDeploymentTemplatesPath;
      private BarButtonItem miPatchGroupNew;
      private BarButtonItem miPatchGroupPathNew;
      private BarButtonItem miDeploymentTemplatesNew;
      private BarButtonItem miDeploymentTemplatesPathNew;
      private BarButtonItem miPatchScanTemplatePathNew;
      private BarButtonItem miPatchScanTemplateNew;
      private BarButtonItem miPatchGroupEdit;
      private BarButtonItem miPatchScanTemplateEdit;
      private BarButtonItem miDeploymentTemplatesEdit;

      /// <summary>
      /// Builds the controls, then turns on AllowDrop on each tree so the DragEnter and DragDrop
      /// handlers wired in OnLoadAsync can fire.
      /// </summary>
      public NavigatorPatchTemplatesAndGroups()
      {
         InitializeComponent();

         // Required for drag and drop to work
         tvPatchScanTemplates.AllowDrop = true;
         tvDeploymentTemplates.AllowDrop = true;
         tvPatchGroups.AllowDrop = true;
      }

      /// <summary>
      /// Restores the saved splitter and group layout under the NavigatorPatchTemplatesAndGroups
      /// key. SaveLayout writes it back.
      /// </summary>
      protected override void LoadLayout()
      {
         pnlPatchTemplatesAndGroups.LoadLayout(LayoutConfigurationStore.NavigatorPatchTemplatesAndGroups);
      }

      /// <summary>
      /// Wires the event handlers that InitializeComponent leaves out. All three trees share the
      /// AfterSelect, collapse, expand, ItemDrag and DragEnter handlers, but each has its own
      /// double-click, MouseUp and DragDrop handler. The method does no asynchronous work, so it
      /// returns a completed task.
      /// </summary>
      protected override Task OnLoadAsync()
      {
         // Subscribes to a static event, so Dispose unsubscribes to keep the default look-and-feel
         // from holding this control. The call after it builds the icons once for the current
         // skin.
         UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
         TryToMatchDevExpressStyle();

         tvPatchScanTemplates.NodeMouseDoubleClick += TvPatchScanTemplatesDoubleClick;
         tvPatchScanTemplates.MouseUp += TvPatchScanTemplatesMouseUp;
         // The shared selection handler lives on NavigatorPresenter. The drag-drop handlers detach
         // it while they move a node and reattach it afterwards.
         tvPatchScanTemplates.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         tvPatchScanTemplates.AfterCollapse += TvAfterCollapse;
         tvPatchScanTemplates.AfterExpand += TvAfterExpand;

         tvDeploymentTemplates.NodeMouseDoubleClick += TvDeploymentTemplatesDoubleClick;
         tvDeploymentTemplates.MouseUp += TvDeploymentTemplatesMouseUp;
         tvDeploymentTemplates.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         tvDeploymentTemplates.AfterCollapse += TvAfterCollapse;
         tvDeploymentTemplates.AfterExpand += TvAfterExpand;

         tvPatchGroups.NodeMouseDoubleClick += TvPatchGroupsDoubleClick;
         tvPatchGroups.MouseUp += TvPatchGroupsMouseUp;
         tvPatchGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         tvPatchGroups.AfterCollapse += TvAfterCollapse;
         tvPatchGroups.AfterExpand += TvAfterExpand;

         // Any tree node can start a move drag. The tree-specific DragDrop handler decides whether
         // the drop is accepted and how paths change.
         tvPatchScanTemplates.ItemDrag += TvItemDrag;
         tvPatchScanTemplates.DragEnter += TvDragEnter;
         tvPatchScanTemplates.DragDrop += TvPatchScanTemplatesDragDrop;

         tvDeploymentTemplates.ItemDrag += TvItemDrag;
         tvDeploymentTemplates.DragEnter += TvDragEnter;
         tvDeploymentTemplates.DragDrop += TvDeploymentTemplatesDragDrop;

         tvPatchGroups.ItemDrag += TvItemDrag;
         tvPatchGroups.DragEnter += TvDragEnter;
         tvPatchGroups.DragDrop += TvPatchGroupsDragDrop;

         // These four patch group item commands are wired here. The other menu commands are wired
         // in InitializeComponent.
         miPatchGroupCopy.ItemClick += MiPatchGroupsCopyClick;
         miPatchGroupDelete.ItemClick += MiPatchGroupsDeleteClick;
         miPatchGroupRename.ItemClick += MiPatchGroupsRenameClick;
         miPatchGroupExport.ItemClick += MiPatchGroupExportClick;

         // Only the patch group item menu has this extra permission gate. The MouseUp handlers
         // already refuse to open any menu without modify permission.
         cmPatchGroups.BeforePopup += CmBeforePopup;
         return Task.CompletedTask;
      }

      protected override void SaveLayout()
      {
         pnlPatchTemplatesAndGroups.SaveLayout();
      }

      /// <summary>
      /// Points all three trees at the same ImageList, so the image indices given to nodes and to
      /// TreeViewItem refer to the order set in TryToMatchDevExpressStyle.
      /// </summary>
      protected override void SetResources()
      {
         tvPatchGroups.ImageList = tvPatchScanTemplates.ImageList = tvDeploymentTemplates.ImageList = treeImages;

         miPatchGroupNew.SetImage(SvgImages.PlusSquare);
         miPatchGroupPathNew.SetImage(SvgImages.PlusSquare);
         miDeploymentTemplatesNew.SetImage(SvgImages.PlusSquare);
         miDeploymentTemplatesPathNew.SetImage(SvgImages.PlusSquare);
         miPatchScanTemplateNew.SetImage(SvgImages.PlusSquare);
         miPatchScanTemplatePathNew.SetImage(SvgImages.PlusSquare);
      }

      /// <summary>
      /// Registers this panel as a navigator view. LoadPatchTemplatesAndGroupsAsync is the callback
      /// handed to ViewItem for loading its data.
      /// </summary>
      internal ViewItem CreateViewItem() =>
         new ViewItem(SvgImages.Windows,
                      FormResources.TitlePatchTemplatesAndGroups,
                      this,
                      NamedItem.PatchTemplatesAndGroups,
                      LoadPatchTemplatesAndGroupsAsync);

      /// <summary>
      /// On the first call it creates the five root nodes. On every call it empties each tree,
      /// re-attaches the same root objects, and shows or hides each section according to
      /// PermittedViews. Root icons use indices 9 (scan), 10 (deploy) and 5 (groups).
      /// </summary>
      internal void RestrictByLicenseAndRole()
      {
         // All five roots are created together, so testing one of them is enough to know whether
         // they exist.
         if (_systemPatchScanTemplates == null)
         {
            _systemPatchScanTemplates = new TreeNode(FormResources.DefaultPatchScanTemplates, 9, 9) {Tag = DragAction.Cancel};
            _userPatchScanTemplates = new TreeNode(FormResources.MyPatchScanTemplates, 9, 9) {Tag = NamedItem.PatchScanTemplate};
            _systemDeployTemplates = new TreeNode(FormResources.DefaultPatchDeploymentTemplates, 10, 10) {Tag = DragAction.Cancel};
            _userDeployTemplates = new TreeNode(FormResources.MyDeploymentTemplates, 10, 10) {Tag = NamedItem.PatchDeploymentTemplate};
            _patchGroups = new TreeNode(FormResources.PatchGroups, 5, 5) {Tag = NamedItem.PatchGroup};
         }

         tvPatchScanTemplates.BeginUpdate();
         // Clearing the tree detaches the roots but keeps their children. Re-adding the same node
         // objects keeps any folders and items loaded earlier.
         tvPatchScanTemplates.Nodes.Clear();
         tvPatchScanTemplates.Nodes.Add(_systemPatchScanTemplates);
         tvPatchScanTemplates.Nodes.Add(_userPatchScanTemplates);
         tvPatchScanTemplates.EndUpdate();
         grpPatchScanTemplates.SetVisibility(PermittedViews.IsPatchScanTemplatesSectionVisible);

         tvDeploymentTemplates.BeginUpdate();
         tvDeploymentTemplates.Nodes.Clear();
         tvDeploymentTemplates.Nodes.Add(_systemDeployTemplates);
         tvDeploymentTemplates.Nodes.Add(_userDeployTemplates);
         tvDeploymentTemplates.EndUpdate();
         grpDeploymentTemplates.SetVisibility(PermittedViews.IsDeploymentTemplatesSectionVisible);

         // The splitter between the scan and deploy sections is shown or hidden together with the
         // deploy section, so no splitter is left dangling.
         splitterScanAndDeploy.SetVisibility(PermittedViews.IsDeploymentTemplatesSectionVisible);

         tvPatchGroups.BeginUpdate();
         tvPatchGroups.Nodes.Clear();
         tvPatchGroups.Nodes.Add(_patchGroups);
         tvPatchGroups.EndUpdate();
         grpPatchGroups.SetVisibility(PermittedViews.IsPatchGroupsSectionVisible);
      }

      /// <summary>
      /// Stores the names of collapsed nodes for each tree in configuration. The first Show call
      /// per tree reads them back through the _initialRestore flags.
      /// </summary>
      internal void SaveUserSettings()
      {
         Configuration.Protect.PatchGroupCollapsedNodes = tvPatchGroups.SelectCollapsedNodes();
         Configuration.Protect.PatchScanTemplateCollapsedNodes = tvPatchScanTemplates.SelectCollapsedNodes();
         Configuration.Protect.PatchDeployTemplateCollapsedNodes = tvDeploymentTemplates.SelectCollapsedNodes();
      }

      #region Event Handlers

      /// <summary>
      /// Walks the subtree depth-first and collects the patch group of every item node. Folder
      /// nodes get their path segment as Name in ReplacePatchGroupNodesWithPaths, so a node with a
      /// Name is descended into and one without a Name is treated as an item. Example: Servers
      /// holding Web (group X) plus group Y yields X from the recursion and Y directly. GetItem
      /// returns null for a node whose data is not a PatchGroupSummary.
      /// </summary>
      private static void AccumulateGroups(TreeNode currentRoot, ICollection<PatchGroupSummary> groups)
      {
         foreach (TreeNode node in currentRoot.Nodes)
         {
            if (string.IsNullOrEmpty(node.Name))
               groups.Add(GetItem<PatchGroupSummary>(node));
            else
               AccumulateGroups(node, groups);
         }
      }

      /// <summary>
      /// Same depth-first collection as AccumulateGroups, but for deployment templates. The
      /// overload is chosen by the element type of the target collection.
      /// </summary>
      private static void AccumulateTemplates(TreeNode currentRoot, ICollection<PatchDeployTemplate> groups)
      {
         foreach (TreeNode node in currentRoot.Nodes)
         {
            if (string.IsNullOrEmpty(node.Name))
               groups.Add(GetItem<PatchDeployTemplate>(node));
            else
               AccumulateTemplates(node, groups);
         }
      }

      /// <summary>
      /// Scan template overload of the same walk. It is used by FindScanTemplatesUnder for path
      /// renames and folder drags.
      /// </summary>
      private static void AccumulateTemplates(TreeNode currentRoot, ICollection<PatchScanTemplate> groups)
      {
         foreach (TreeNode node in currentRoot.Nodes)
         {
            if (string.IsNullOrEmpty(node.Name))
               groups.Add(GetItem<PatchScanTemplate>(node));
            else
               AccumulateTemplates(node, groups);
         }
      }

      /// <summary>
      /// Rebuilds the tree icons when the skin changes, so glyph size follows the active
      /// look-and-feel.
      /// </summary>
      private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
      {
         TryToMatchDevExpressStyle();
      }

      /// <summary>
      /// Cancels the patch group popup when the client lacks modify permission, even if it was
      /// opened some other way.
      /// </summary>
      private void CmBeforePopup(object sender, CancelEventArgs e)
      {
         e.Cancel = !ClientPermissions.CanModifyConfiguration;
      }

      /// <summary>
      /// Patch groups have no system or default distinction. Every item goes to UserItems with
      /// image 5.
      /// </summary>
      private static NavigatorGroup CreateNavigatorGroup(IEnumerable<PatchGroupItem> items)
      {
         NavigatorGroup group = new NavigatorGroup();
         foreach (PatchGroupItem item in items)
            group.UserItems.Add(new TreeViewItem(5, item.Name, item));

         return group;
      }

      /// <summary>
      /// Splits deployment templates into system and user lists. The template whose Id equals the
      /// stored default gets FormResources.Default appended to its display text only, while the
      /// TreeViewItem data keeps the original item.
      /// </summary>
      private static NavigatorGroup CreateNavigatorGroup(IEnumerable<PatchDeploymentTemplateItem> items)
      {
         NavigatorGroup group = new NavigatorGroup();
         foreach (PatchDeploymentTemplateItem item in items)
         {
            // Default detection compares Ids against the user registry setting, so a rename does
            // not lose the marker.
            TreeViewItem treeItem = item.Id == UserRegistryConfigurationSettings.DefaultPatchDeploymentTemplateId
                                       ? new TreeViewItem(DetermineImageIndex(item), item.Name + FormResources.Default, item)
                                       : new TreeViewItem(DetermineImageIndex(item), item.Name, item);
            if (item.IsSystem)
               group.SystemItems.Add(treeItem);
            else
               group.UserItems.Add(treeItem);
         }

         return group;
      }

      /// <summary>
      /// Scan template version of the same split. The stored DefaultPatchScanTemplateId picks which
      /// template shows the Default suffix.
      /// </summary>
      private static NavigatorGroup CreateNavigatorGroup(IEnumerable<PatchScanTemplateItem> items)
      {
         NavigatorGroup group = new NavigatorGroup();
         foreach (PatchScanTemplateItem item in items)
         {
            TreeViewItem treeItem = item.Id == UserRegistryConfigurationSettings.DefaultPatchScanTemplateId
                                       ? new TreeViewItem(DetermineImageIndex(item), item.Name + FormResources.Default, item)
                                       : new TreeViewItem(DetermineImageIndex(item), item.Name, item);
            if (item.IsSystem)
               group.SystemItems.Add(treeItem);
            else
               group.UserItems.Add(treeItem);
         }

         return group;
      }

      /// <summary>
      /// System deployment templates use icon 11 and user ones use icon 10. Both indices hold the
      /// same deployment template glyph.
      /// </summary>
      private static int DetermineImageIndex(PatchDeploymentTemplateItem item)
      {
         return item.IsSystem ? 11 : 10;
      }

      /// <summary>
      /// User scan templates use icon 9. A system template whose name equals the localized Windows
      /// all-patches name, ignoring case, uses icon 7, and every other system template uses icon 6.
      /// </summary>
      private static int DetermineImageIndex(PatchScanTemplateItem item)
      {
         if (!item.IsSystem)
            return 9;

         return string.Equals(item.Name, DataLocalizedResources.WindowsAllPatchesScanTemplateName, StringComparison.OrdinalIgnoreCase) ? 7 : 6;
      }

      /// <summary>
      /// Acts on the selected node, not on the right-clicked one, so double-click and the Edit menu
      /// share it. Folders and roots have no TreeViewItem tag, so nothing is published for them.
      /// The editor receives the known paths, sorted.
      /// </summary>
      private void EditDeploymentTemplate()
      {
         var selectedNode = tvDeploymentTemplates.SelectedNode?.Tag as TreeViewItem;
         if (selectedNode?.Summary is PatchDeployTemplate editTemplate)
            StateEventAggregator.Publish(new EditItemMessage(editTemplate, NamedItem.PatchDeploymentTemplate) {Paths = _deployPaths.ToSortedArray()});
      }

      /// <summary>
      /// Patch groups open through ShowPatchGroupMessage, which carries no path list, unlike the
      /// template editors.
      /// </summary>
      private void EditPatchGroup()
      {
         var selectedNode = tvPatchGroups.SelectedNode?.Tag as TreeViewItem;
         if (selectedNode?.Summary is PatchGroupSummary editGroup)
            StateEventAggregator.Publish(new ShowPatchGroupMessage(editGroup));
      }

      private void EditPatchScanTemplate()
      {
         var selectedNode = tvPatchScanTemplates.SelectedNode?.Tag as TreeViewItem;
         if (selectedNode?.Summary is PatchScanTemplate editTemplate)
            StateEventAggregator.Publish(new EditItemMessage(editTemplate, NamedItem.PatchScanTemplate) {Paths = _scanPaths.ToSortedArray()});
      }

      /// <summary>
      /// Returns a new list of every deployment template below the given node at any depth. The
      /// list is empty for a folder with no items.
      /// </summary>
      private static List<PatchDeployTemplate> FindDeployTemplatesUnder(TreeNode selectedNode)
      {
         List<PatchDeployTemplate> deployTemplates = new List<PatchDeployTemplate>();
         AccumulateTemplates(selectedNode, deployTemplates);
         return deployTemplates;
      }

      private static List<PatchGroupSummary> FindPatchGroupsUnder(TreeNode selectedNode)
      {
         List<PatchGroupSummary> groups = new List<PatchGroupSummary>();
         AccumulateGroups(selectedNode, groups);
         return groups;
      }

      private static List<PatchScanTemplate> FindScanTemplatesUnder(TreeNode selectedNode)
      {
         List<PatchScanTemplate> scanTemplates = new List<PatchScanTemplate>();
         AccumulateTemplates(selectedNode, scanTemplates);
         return scanTemplates;
      }

      /// <summary>
      /// Returns null when the node's Tag is not a TreeViewItem or its Data is not TItem. Callers
      /// use this to tell item nodes from folders and roots.
      /// </summary>
      private static TItem GetItem<TItem>(TreeNode node) where TItem : class
      {
         return (node.Tag as TreeViewItem)?.Data as TItem;
      }

      /// <summary>
      /// Reloads only the deployment tree. A hidden section gets an empty list, which clears the
      /// tree's folders and items. ConfigureAwait(true) resumes on the captured context before the
      /// tree is rebuilt.
      /// </summary>
      private async Task LoadDeploymentTemplatesAsync()
      {
         IReadOnlyList<PatchDeploymentTemplateItem> deploymentTemplates = PermittedViews.IsDeploymentTemplatesSectionVisible
                                                                             ? await DeploymentTemplatesController.FindAllPatchDeploymentTemplateItemsAsync()
                                                                                                                  .ConfigureAwait(true)
                                                                             : await ThreadingExtensions.EmptyList<PatchDeploymentTemplateItem>();

         await ShowDeploymentTemplatesAsync(deploymentTemplates).ConfigureAwait(true);
      }

      /// <summary>
      /// Reloads only the patch group tree. It is used after a path edit or a drag so the other two
      /// trees are left untouched.
      /// </summary>
      private async Task LoadPatchGroupsAsync()
      {
         IReadOnlyList<PatchGroupItem> patchGroups = PermittedViews.IsPatchGroupsSectionVisible
                                                        ? await PatchGroupController.FindAllSummariesAsync().ConfigureAwait(true)
                                                        : await ThreadingExtensions.EmptyList<PatchGroupItem>();
         await ShowPatchGroupsAsync(patchGroups).ConfigureAwait(true);
      }

      /// <summary>
      /// Starts all three queries before awaiting any of them, so they run concurrently. Each
      /// hidden section gets an empty list instead of a query.
      /// </summary>
      private async Task LoadPatchTemplatesAndGroupsAsync()
      {
         Task<IReadOnlyList<PatchGroupItem>> patchGroups = PermittedViews.IsPatchGroupsSectionVisible
                                                              ? PatchGroupController.FindAllSummariesAsync()
                                                              : ThreadingExtensions.EmptyList<PatchGroupItem>();

         Task<IReadOnlyList<PatchScanTemplateItem>> patchScanTemplates = PermittedViews.IsPatchScanTemplatesSectionVisible
                                                                            ? PatchScanTemplateController.FindAllAsync()
                                                                            : ThreadingExtensions.EmptyList<PatchScanTemplateItem>();

         Task<IReadOnlyList<PatchDeploymentTemplateItem>> deploymentTemplates =
            PermittedViews.IsDeploymentTemplatesSectionVisible
               ? DeploymentTemplatesController.FindAllPatchDeploymentTemplateItemsAsync()
               : ThreadingExtensions.EmptyList<PatchDeploymentTemplateItem>();

         // If any query faults, WhenAll throws and none of the three trees is refreshed.
         // ConfigureAwait(false) means the continuation can run off the UI context.
         await Task.WhenAll(patchGroups, patchScanTemplates, deploymentTemplates).ConfigureAwait(false);
         // Reading Result is non-blocking here because WhenAll has already completed every task.
         await ShowPatchTemplatesAndGroupsAsync(patchGroups.Result, patchScanTemplates.Result, deploymentTemplates.Result).ConfigureAwait(true);
      }

      /// <summary>
      /// Reloads only the scan template tree after a path change made from this panel.
      /// </summary>
      private async Task LoadScanTemplatesAsync()
      {
         IReadOnlyList<PatchScanTemplateItem> scanTemplates = PermittedViews.IsPatchScanTemplatesSectionVisible
                                                                 ? await PatchScanTemplateController.FindAllAsync().ConfigureAwait(true)
                                                                 : await ThreadingExtensions.EmptyList<PatchScanTemplateItem>();

         await ShowScanTemplatesAsync(scanTemplates).ConfigureAwait(true);
      }

      /// <summary>
      /// PublishCopyItemMessageIfValid receives the tree, not the item, so the right-clicked node
      /// is selected first.
      /// </summary>
      private void MiDeploymentTemplatesCopyClick(object sender, ItemClickEventArgs e)
      {
         tvDeploymentTemplates.SelectedNode = tvDeploymentTemplates.FindNode(_rightClickDeploymentTemplate);
         NavigatorPresenter.PublishCopyItemMessageIfValid(tvDeploymentTemplates, NamedItem.PatchDeploymentTemplate);
      }

      /// <summary>
      /// The Delete entry is enabled only for non-system templates, so the right-clicked item is
      /// expected to be set. The delete callback clears the right-click field before deleting on a
      /// worker task. Both related-policy lookups are passed to the prompt.
      /// </summary>
      private async void MiDeploymentTemplatesDeleteClick(object sender, ItemClickEventArgs e)
      {
         PatchDeployTemplate deploymentTemplate = (PatchDeployTemplate)_rightClickDeploymentTemplate.Summary;
         tvDeploymentTemplates.SelectedNode = tvDeploymentTemplates.FindNode(_rightClickDeploymentTemplate);

         await UserPrompt.PromptAndDeleteSummaryAsync(this,
                                                      deploymentTemplate,
                                                      () =>
                                                      {
                                                         _rightClickDeploymentTemplate = null;
                                                         return Task.Run(() => deploymentTemplate.DeleteAsync());
                                                      },
                                                      c => DeploymentTemplatesController.FindRelatedPoliciesAsync(deploymentTemplate.UniqueId, c),
                                                      FormResources.PatchDeploymentTemplateTitle,
                                                      FormResources.ScanTemplates,
                                                      StateEventAggregator.Publish,
                                                      () => DeploymentTemplatesController.FindRelatedPoliciesAsync(deploymentTemplate.UniqueId))
                                                .ConfigureAwait(true);
      }

      private void MiDeploymentTemplatesEditClick(object sender, ItemClickEventArgs e)
      {
         EditDeploymentTemplate();
      }

      /// <summary>
      /// Edits the path of one deployment template. The dialog is prefilled with the current path
      /// and offers the known paths. A cancel or a change that only differs in case does nothing,
      /// for example "Servers" to "servers". A fresh copy is loaded before saving, and a null copy
      /// stops the edit.
      /// </summary>
      private async void MiDeploymentTemplatesEditPathItemClick(object sender, ItemClickEventArgs e)
      {
         // Repeats the permission check made when the menu opened, because the handler can still
         // run later.
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         tvDeploymentTemplates.SelectedNode = tvDeploymentTemplates.FindNode(_rightClickDeploymentTemplate);
         PatchDeployTemplate existingTemplate = (PatchDeployTemplate)_rightClickDeploymentTemplate.Summary;

         string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, existingTemplate.Name);

         InputBoxResult result = LookupInputBox.ShowDialog(this,
                                                           message,
                                                           FormResources.EditPatchDeploymentTemplatePath,
                                                           existingTemplate.Path,
                                                           _deployPaths.ToArray());
         if (!result.Canceled && !string.Equals(existingTemplate.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            PatchDeployTemplate template = await MultiUserPresenter.TryLoadDeployTemplateAsync(this, existingTemplate).ConfigureAwait(true);
            if (template != null)
            {
               // The typed path goes through TrimDirectories and Chop(500) before it is stored.
               template.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));
               // The tree is reloaded only if the save reports success. Otherwise it keeps showing
               // the previous path.
               if (MultiUserPresenter.TrySave(this, template.Save, FormResources.ScanTemplate, template.Name))
                  await LoadDeploymentTemplatesAsync().ConfigureAwait(true);
            }
         }
      }

      /// <summary>
      /// Publishes a request to make this template the default. An item whose Summary is not a
      /// PatchDeployTemplate is ignored.
      /// </summary>
      private void MiDeploymentTemplatesMakeDefaultClick(object sender, ItemClickEventArgs e)
      {
         if (_rightClickDeploymentTemplate.Summary is PatchDeployTemplate deploymentTemplate)
            StateEventAggregator.Publish(new MakeDefaultDeploymentTemplateMessage(deploymentTemplate));
      }

      /// <summary>
      /// Opens the editor on a blank template. Its starting path is the right-clicked template's
      /// own path, or, when a folder or root was clicked (field null), the path of the selected
      /// node.
      /// </summary>
      private void MiDeploymentTemplatesNewItemClick(object sender, ItemClickEventArgs e)
      {
         PatchDeployTemplate newTemplate = new PatchDeployTemplate(string.Empty);
         newTemplate.SetPath(_rightClickDeploymentTemplate == null
                                ? STTreeView.GetPath(tvDeploymentTemplates.SelectedNode)
                                : ((PatchDeployTemplate)_rightClickDeploymentTemplate.Data).Path);

         StateEventAggregator.Publish(new EditItemMessage(newTemplate, NamedItem.PatchDeploymentTemplate) {Paths = _deployPaths.ToSortedArray()});
      }

      /// <summary>
      /// Moves every deployment template under the selected folder to a new root path. It does
      /// nothing for a folder without items, a cancelled dialog, or a case-only change. Each
      /// template is saved in turn through UpdatePathAsync, and the tree is reloaded once at the
      /// end.
      /// </summary>
      private async void MiDeploymentTemplatesPathRenameItemClick(object sender, ItemClickEventArgs e)
      {
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         // Collects templates at every depth below the folder, not just its direct children.
         List<PatchDeployTemplate> selectedTemplates = FindDeployTemplatesUnder(tvDeploymentTemplates.SelectedNode);
         if (selectedTemplates.Count == 0)
            return;

         string originalPath = STTreeView.GetPath(tvDeploymentTemplates.SelectedNode);
         InputBoxResult result = LookupInputBox.ShowDialog(this,
                                                           FormResources.ChangeGroupPaths,
                                                           FormResources.EditPatchDeploymentTemplatePath,
                                                           originalPath,
                                                           _deployPaths.ToArray());
         if (!result.Canceled && !string.Equals(originalPath, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            // The entered path is trimmed. It becomes null only if the dialog returns null text.
            string newPathRoot = result.UserText?.Trim();

            foreach (PatchDeployTemplate existingPolicy in selectedTemplates)
            {
               // BuildNewPath receives the template's own path, the folder path being replaced,
               // and the new root, so deeper subfolders keep their relative position.
               string newPath = NavigatorPresenter.BuildNewPath(existingPolicy.Path, originalPath, newPathRoot);
               await DeploymentTemplateEditorPresenter.UpdatePathAsync(this, existingPolicy, newPath).ConfigureAwait(true);
            }

            await LoadDeploymentTemplatesAsync().ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Renames a deployment template. The new name must not be blank, is limited to 255
      /// characters and must not be in the forbidden deployment template names. RenameAndSave runs
      /// on a worker task.
      /// </summary>
      private async void MiDeploymentTemplatesRenameClick(object sender, ItemClickEventArgs e)
      {
         tvDeploymentTemplates.SelectedNode = tvDeploymentTemplates.FindNode(_rightClickDeploymentTemplate);
         PatchDeployTemplate deploymentTemplate = (PatchDeployTemplate)_rightClickDeploymentTemplate.Summary;

         await UserPrompt.PromptAndRenameSummaryAsync(this,
                                                      deploymentTemplate,
                                                      c => Task.Run(() => { deploymentTemplate.RenameAndSave(c); }),
                                                      s => !string.IsNullOrWhiteSpace(s),
                                                      NameLengths.Max255,
                                                      ForbiddenItemNames.DeploymentTemplates,
                                                      FormResources.PatchDeploymentTemplateTitle,
                                                      StateEventAggregator.Publish)
                         .ConfigureAwait(true);
      }

      private void MiPatchGroupEditClick(object sender, ItemClickEventArgs e)
      {
         EditPatchGroup();
      }

      /// <summary>
      /// Changes a patch group's path by loading its full detail by Id. A null result stops the
      /// edit. The change is saved through PatchGroupPresenter inside
      /// MultiUserPresenter.TrySaveAsync, and only the patch group tree is reloaded on success.
      /// </summary>
      private async void MiPatchGroupEditPathItemClick(object sender, ItemClickEventArgs e)
      {
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         tvPatchGroups.SelectedNode = tvPatchGroups.FindNode(_rightClickPatchGroup);
         PatchGroupSummary pg = (PatchGroupSummary)_rightClickPatchGroup.Summary;

         string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, pg.Name);

         InputBoxResult result = LookupInputBox.ShowDialog(this, message, FormResources.EditPatchGroupPath, pg.Path, _groupPaths.ToArray());
         // A cancelled dialog or a change that only differs in case leaves the group unchanged.
         if (!result.Canceled && !string.Equals(pg.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            PatchGroupDetail existingGroup = await PatchGroupController.FindPatchGroupAsync(pg.Id).ConfigureAwait(true);
            if (existingGroup != null)
            {
               // Same path normalisation as the template path edits: TrimDirectories, then
               // Chop(500).
               existingGroup.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));

               if (await MultiUserPresenter.TrySaveAsync(this,
                                                         () => PatchGroupPresenter.SavePatchGroupAsync(this,
                                                                                                       existingGroup,
                                                                                                       existingGroup.Name,
                                                                                                       pg.Id,
                                                                                                       true),
                                                         FormResources.PatchGroups,
                                                         existingGroup.Name)
                                            .ConfigureAwait(true))
               {
                  await LoadPatchGroupsAsync().ConfigureAwait(true);
               }
            }
         }
      }

      /// <summary>
      /// Selects the right-clicked group and exports it. The `as` cast hands over null when the
      /// item's data is not a PatchGroupSummary.
      /// </summary>
      private async void MiPatchGroupExportClick(object sender, ItemClickEventArgs e)
      {
         tvPatchGroups.SelectedNode = tvPatchGroups.FindNode(_rightClickPatchGroup);
         await PatchGroupPresenter.ExportGroupAsync(this, _rightClickPatchGroup.Data as PatchGroupSummary).ConfigureAwait(true);
      }

      /// <summary>
      /// Starts a new, unnamed patch group. Its path comes from the right-clicked group, or from
      /// the selected folder when no group was under the cursor.
      /// </summary>
      private void MiPatchGroupNewItemClick(object sender, ItemClickEventArgs e)
      {
         PatchGroupDetail newScanTemplate = new PatchGroupDetail(string.Empty);
         newScanTemplate.SetPath(_rightClickPatchGroup == null
                                    ? STTreeView.GetPath(tvPatchGroups.SelectedNode)
                                    : ((PatchGroupSummary)_rightClickPatchGroup.Data).Path);

         StateEventAggregator.Publish(new EditItemMessage(newScanTemplate, NamedItem.PatchGroup) {Paths = _groupPaths.ToSortedArray()});
      }

      /// <summary>
      /// Patch group version of the folder path rename. Every group below the selected folder is
      /// re-pathed one by one, then the group tree is reloaded once.
      /// </summary>
      private async void MiPatchGroupPathRenameItemClick(object sender, ItemClickEventArgs e)
      {
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         List<PatchGroupSummary> selectedGroups = FindPatchGroupsUnder(tvPatchGroups.SelectedNode);
         if (selectedGroups.Count == 0)
            return;

         string originalPath = STTreeView.GetPath(tvPatchGroups.SelectedNode);
         InputBoxResult result = LookupInputBox.ShowDialog(this, FormResources.ChangeGroupPaths, FormResources.EditPatchGroupPath, originalPath, _groupPaths.ToArray());
         if (!result.Canceled && !string.Equals(originalPath, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            string newPathRoot = result.UserText?.Trim();

            foreach (PatchGroupSummary existingPatchGroup in selectedGroups)
            {
               string newPath = NavigatorPresenter.BuildNewPath(existingPatchGroup.Path, originalPath, newPathRoot);
               await PatchGroupPresenter.UpdatePathAsync(this, existingPatchGroup, newPath).ConfigureAwait(true);
            }

            await LoadPatchGroupsAsync().ConfigureAwait(true);
         }
      }

      private void MiPatchGroupsCopyClick(object sender, ItemClickEventArgs e)
      {
         tvPatchGroups.SelectedNode = tvPatchGroups.FindNode(_rightClickPatchGroup);
         NavigatorPresenter.PublishCopyItemMessageIfValid(tvPatchGroups, NamedItem.PatchGroup);
      }

      /// <summary>
      /// First asks which entities depend on the group. If any do, it shows an error listing their
      /// names separated by ", " (for example "P1, P2") and does not delete. Otherwise it runs the
      /// normal confirm-and-delete prompt, whose callback clears the right-click field before
      /// deleting.
      /// </summary>
      private async void MiPatchGroupsDeleteClick(object sender, ItemClickEventArgs e)
      {
         PatchGroupSummary patchGroup = (PatchGroupSummary)_rightClickPatchGroup.Summary;
         tvPatchGroups.SelectedNode = tvPatchGroups.FindNode(_rightClickPatchGroup);

         IReadOnlyList<INamedEntity> entitiesAffectedByDelete = await PatchGroupController.FindEntitiesAffectedByDeleteAsync(patchGroup.Id)
                                                                                          .ConfigureAwait(true);

         if (entitiesAffectedByDelete.AnyFast())
         {
            string message = string.Format(CultureInfo.CurrentCulture,
                                           FormResources.DeletePatchGroupComponentMessage_2,
                                           entitiesAffectedByDelete.Select(f => f.Name).JoinNonNull(", "),
                                           Environment.NewLine);
            string caption = string.Format(CultureInfo.CurrentCulture, FormResources.DeleteAgentComponentErrorTitle_1, FormResources.PatchGroupText);
            STMessageBox.ShowError(this, message, caption);
         }
         else
         {
            await UserPrompt.PromptAndDeleteSummaryAsync(this,
                                                         patchGroup,
                                                         () =>
                                                         {
                                                            _rightClickPatchGroup = null;
                                                            return PatchGroupController.DeleteAsync(patchGroup);
                                                         },
                                                         c => PatchGroupController.FindEntitiesAffectedByDeleteAsync(patchGroup.Id, c),
                                                         FormResources.PatchGroupText,
                                                         FormResources.ScanTemplates,
                                                         StateEventAggregator.Publish,
                                                         () => PatchGroupController.FindRelatedPoliciesAsync(patchGroup.UniqueId))
                            .ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Patch group rename has a 255-character limit but no blank-name validator or forbidden-name
      /// list, unlike the template renames.
      /// </summary>
      private async void MiPatchGroupsRenameClick(object sender, ItemClickEventArgs e)
      {
         tvPatchGroups.SelectedNode = tvPatchGroups.FindNode(_rightClickPatchGroup);
         PatchGroupSummary patchGroup = (PatchGroupSummary)_rightClickPatchGroup.Summary;
         await UserPrompt.PromptAndRenameSummaryAsync(this,
                                                      patchGroup,
                                                      c => patchGroup.RenameAsync(c),
                                                      NameLengths.Max255,
                                                      FormResources.PatchGroupText,
                                                      StateEventAggregator.Publish)
                         .ConfigureAwait(true);
      }

      private void MiPatchScanTemplateEditClick(object sender, ItemClickEventArgs e)
      {
         EditPatchScanTemplate();
      }

      /// <summary>
      /// Scan template version of the single path edit. A fresh copy is loaded, its path is set
      /// after TrimDirectories and Chop(500), and the scan tree is reloaded only if TrySave
      /// succeeds.
      /// </summary>
      private async void MiPatchScanTemplateEditPathItemClick(object sender, ItemClickEventArgs e)
      {
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         tvPatchScanTemplates.SelectedNode = tvPatchScanTemplates.FindNode(_rightClickScanTemplate);
         PatchScanTemplate existingTemplate = (PatchScanTemplate)_rightClickScanTemplate.Summary;

         string message = string.Format(CultureInfo.CurrentCulture, FormResources.EditThePathFor_1, existingTemplate.Name);

         InputBoxResult result = LookupInputBox.ShowDialog(this, message, FormResources.EditPatchScanTemplatePath, existingTemplate.Path, _scanPaths.ToArray());
         if (!result.Canceled && !string.Equals(existingTemplate.Path, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            PatchScanTemplate template = await MultiUserPresenter.TryLoadPatchScanTemplateAsync(this, existingTemplate).ConfigureAwait(true);
            if (template != null)
            {
               template.SetPath(ViewExtensions.TrimDirectories(result.UserText).Chop(500));
               if (MultiUserPresenter.TrySave(this, template.Save, FormResources.ScanTemplate, template.Name))
                  await LoadScanTemplatesAsync().ConfigureAwait(true);
            }
         }
      }

      /// <summary>
      /// Opens the editor on a blank scan template. The path is taken from the right-clicked
      /// template, or from the selected node when a folder or root was clicked.
      /// </summary>
      private void MiPatchScanTemplateNewItemClick(object sender, ItemClickEventArgs e)
      {
         PatchScanTemplate newTemplate = new PatchScanTemplate(string.Empty);
         newTemplate.SetPath(_rightClickScanTemplate == null
                                ? STTreeView.GetPath(tvPatchScanTemplates.SelectedNode)
                                : ((PatchScanTemplate)_rightClickScanTemplate.Data).Path);

         StateEventAggregator.Publish(new EditItemMessage(newTemplate, NamedItem.PatchScanTemplate) {Paths = _scanPaths.ToSortedArray()});
      }

      /// <summary>
      /// Selects the right-clicked scan template so the presenter, which is given the tree, copies
      /// that node.
      /// </summary>
      private void MiPatchScanTemplatesCopyClick(object sender, ItemClickEventArgs e)
      {
         tvPatchScanTemplates.SelectedNode = tvPatchScanTemplates.FindNode(_rightClickScanTemplate);
         NavigatorPresenter.PublishCopyItemMessageIfValid(tvPatchScanTemplates, NamedItem.PatchScanTemplate);
      }

      /// <summary>
      /// Deletes a user scan template after confirmation. The callback clears the right-click field
      /// and runs DeleteAsync on a worker task. Related policies are looked up through the scan
      /// template controller.
      /// </summary>
      private async void MiPatchScanTemplatesDeleteClick(object sender, ItemClickEventArgs e)
      {
         tvPatchScanTemplates.SelectedNode = tvPatchScanTemplates.FindNode(_rightClickScanTemplate);
         PatchScanTemplate scanTemplate = (PatchScanTemplate)_rightClickScanTemplate.Summary;

         await UserPrompt.PromptAndDeleteSummaryAsync(this,
                                                      scanTemplate,
                                                      () =>
                                                      {
                                                         _rightClickScanTemplate = null;
                                                         return Task.Run(() => scanTemplate.DeleteAsync());
                                                      },
                                                      c => PatchScanTemplateController.FindRelatedPoliciesAsync(scanTemplate.UniqueId, c),
                                                      FormResources.PatchScanTemplateTitle,
                                                      FormResources.ScanTemplate,
                                                      StateEventAggregator.Publish,
                                                      () => PatchScanTemplateController.FindRelatedPoliciesAsync(scanTemplate.UniqueId))
                                                .ConfigureAwait(true);
      }

      /// <summary>
      /// Publishes a request to make the right-clicked scan template the default. Any other item
      /// type is ignored.
      /// </summary>
      private void MiPatchScanTemplatesMakeDefaultClick(object sender, ItemClickEventArgs e)
      {
         if (_rightClickScanTemplate.Summary is PatchScanTemplate scanTemplate)
            StateEventAggregator.Publish(new MakeDefaultScanTemplateMessage(scanTemplate));
      }

      /// <summary>
      /// Moves every scan template below the selected folder to a new root path, one save per
      /// template, then reloads the scan tree once.
      /// </summary>
      private async void MiPatchScanTemplatesPathRenameItemClick(object sender, ItemClickEventArgs e)
      {
         if (!ClientPermissions.CanModifyConfiguration)
            return;

         List<PatchScanTemplate> selectedTemplates = FindScanTemplatesUnder(tvPatchScanTemplates.SelectedNode);
         if (selectedTemplates.Count == 0)
            return;

         string originalPath = STTreeView.GetPath(tvPatchScanTemplates.SelectedNode);
         InputBoxResult result = LookupInputBox.ShowDialog(this, FormResources.ChangeGroupPaths, FormResources.EditPatchScanTemplatePath, originalPath, _scanPaths.ToArray());
         if (!result.Canceled && !string.Equals(originalPath, result.UserText, StringComparison.OrdinalIgnoreCase))
         {
            string newPathRoot = result.UserText?.Trim();

            foreach (PatchScanTemplate existingPolicy in selectedTemplates)
            {
               string newPath = NavigatorPresenter.BuildNewPath(existingPolicy.Path, originalPath, newPathRoot);
               await PatchScanTemplatePresenter.UpdatePathAsync(this, existingPolicy, newPath).ConfigureAwait(true);
            }

            await LoadScanTemplatesAsync().ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Renames a scan template. The name must not be blank, may be at most 255 characters and
      /// must avoid the forbidden scan template names. The save runs on a worker task.
      /// </summary>
      private async void MiPatchScanTemplatesRenameClick(object sender, ItemClickEventArgs e)
      {
         tvPatchScanTemplates.SelectedNode = tvPatchScanTemplates.FindNode(_rightClickScanTemplate);
         PatchScanTemplate scanTemplate = (PatchScanTemplate)_rightClickScanTemplate.Summary;

         await UserPrompt.PromptAndRenameSummaryAsync(this,
                                                      scanTemplate,
                                                      c => Task.Run(() => scanTemplate.RenameAndSave(c)),
                                                      s => !string.IsNullOrWhiteSpace(s),
                                                      NameLengths.Max255,
                                                      ForbiddenItemNames.PatchScanTemplates,
                                                      FormResources.PatchScanTemplateTitle,
                                                      StateEventAggregator.Publish)
                         .ConfigureAwait(true);
      }

      /// <summary>
      /// Rebuilds one root's children from scratch. Items are sorted by Path, then Name, with
      /// LogicalStringComparer. Each path is split on backslashes, one folder node per segment is
      /// reused or created, and the item node is appended under the deepest folder. Example:
      /// "Servers\Web" and "Servers\Db" share a single Servers folder holding Db and Web. A null,
      /// empty or all-backslash path puts the item straight under the root.
      /// </summary>
      private static void ReplaceDeployTemplateNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
      {
         node.Nodes.Clear();
         if (items == null || items.IsEmpty())
            return;

         // Sorting before insertion fixes both the order in which folders are created and the
         // order of items inside each folder. ToArray takes a snapshot of that order.
         foreach (TreeViewItem item in items.OrderBy(mg => ((PatchDeployTemplate)mg.Data).Path, LogicalStringComparer.Default)
                                            .ThenBy(mg => ((PatchDeployTemplate)mg.Data).Name, LogicalStringComparer.Default)
                                            .ToArray())
         {
            string path = ((PatchDeployTemplate)item.Data).Path ?? string.Empty;
            TreeNode subNode = node;
            // RemoveEmptyEntries makes "\Servers\" and "Servers" produce the same single folder.
            string[] nodes = path.Split(new[] {"\\"}, StringSplitOptions.RemoveEmptyEntries);
            if (nodes.Length == 0)
               subNode.Nodes.Add(item.CreateTreeNode());
            else
            {
               foreach (string childNode in nodes)
               {
                  TreeNode[] existingNode = subNode.Nodes.Find(childNode, false);
                  // Folders are searched by Name among direct children only. A new folder gets the
                  // segment as both Name and Text, plus icon 1. That Name is what
                  // AccumulateTemplates and TvAfterCollapse use to recognise folders.
                  subNode = existingNode.Length == 0 ? subNode.Nodes.Add(childNode, childNode, 1, 1) : existingNode[0];
               }

               subNode.Nodes.Add(item.CreateTreeNode());
            }
         }
      }

      /// <summary>
      /// Same path-to-folder build as ReplaceDeployTemplateNodesWithPaths, casting each item's data
      /// to PatchGroupSummary.
      /// </summary>
      private static void ReplacePatchGroupNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
      {
         node.Nodes.Clear();
         if (items == null || items.IsEmpty())
            return;

         foreach (TreeViewItem item in items.OrderBy(mg => ((PatchGroupSummary)mg.Data).Path, LogicalStringComparer.Default)
                                            .ThenBy(mg => ((PatchGroupSummary)mg.Data).Name, LogicalStringComparer.Default)
                                            .ToArray())
         {
            string path = ((PatchGroupSummary)item.Data).Path ?? string.Empty;
            TreeNode subNode = node;
            string[] nodes = path.Split(new[] {"\\"}, StringSplitOptions.RemoveEmptyEntries);
            if (nodes.Length == 0)
               subNode.Nodes.Add(item.CreateTreeNode());
            else
            {
               foreach (string childNode in nodes)
               {
                  TreeNode[] existingNode = subNode.Nodes.Find(childNode, false);
                  subNode = existingNode.Length == 0 ? subNode.Nodes.Add(childNode, childNode, 1, 1) : existingNode[0];
               }

               subNode.Nodes.Add(item.CreateTreeNode());
            }
         }
      }

      /// <summary>
      /// Same path-to-folder build for scan templates, casting each item's data to
      /// PatchScanTemplate.
      /// </summary>
      private static void ReplaceScanTemplateNodesWithPaths(TreeNode node, IReadOnlyCollection<TreeViewItem> items)
      {
         node.Nodes.Clear();
         if (items == null || items.IsEmpty())
            return;

         foreach (TreeViewItem item in items.OrderBy(mg => ((PatchScanTemplate)mg.Data).Path, LogicalStringComparer.Default)
                                            .ThenBy(mg => ((PatchScanTemplate)mg.Data).Name, LogicalStringComparer.Default)
                                            .ToArray())
         {
            string path = ((PatchScanTemplate)item.Data).Path ?? string.Empty;
            TreeNode subNode = node;
            string[] nodes = path.Split(new[] {"\\"}, StringSplitOptions.RemoveEmptyEntries);
            if (nodes.Length == 0)
               subNode.Nodes.Add(item.CreateTreeNode());
            else
            {
               foreach (string childNode in nodes)
               {
                  TreeNode[] existingNode = subNode.Nodes.Find(childNode, false);
                  subNode = existingNode.Length == 0 ? subNode.Nodes.Add(childNode, childNode, 1, 1) : existingNode[0];
               }

               subNode.Nodes.Add(item.CreateTreeNode());
            }
         }
      }

      /// <summary>
      /// Saves a drag in the deployment tree. A dragged node with a null Tag is a folder, so every
      /// template under it gets a new path from BuildNewFolderPath and the tree is reloaded after
      /// the loop. A dragged item gets newPathRoot directly, and the tree reloads only if
      /// UpdatePathAsync returns true. A folder with no templates returns without a reload.
      /// </summary>
      private async Task SaveNewDeploymentTemplatePathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
      {
         if (draggedNode.Tag == null)
         {
            List<PatchDeployTemplate> selectedTemplates = FindDeployTemplatesUnder(draggedNode);
            if (selectedTemplates.Count == 0)
               return;

            foreach (PatchDeployTemplate existingTemplate in selectedTemplates)
            {
               string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, existingTemplate.Path);
               await DeploymentTemplateEditorPresenter.UpdatePathAsync(this, existingTemplate, newPath).ConfigureAwait(true);
            }

            await LoadDeploymentTemplatesAsync().ConfigureAwait(true);
         }
         else
         {
            PatchDeployTemplate deploymentTemplate = (PatchDeployTemplate)((TreeViewItem)draggedNode.Tag).Data;
            if (await DeploymentTemplateEditorPresenter.UpdatePathAsync(this, deploymentTemplate, newPathRoot).ConfigureAwait(true))
               await LoadDeploymentTemplatesAsync().ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Patch group version of the drag save. A folder drag re-paths all groups under it, and an
      /// item drag re-paths one group.
      /// </summary>
      private async Task SaveNewPatchGroupPathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
      {
         if (draggedNode.Tag == null)
         {
            List<PatchGroupSummary> groups = FindPatchGroupsUnder(draggedNode);
            if (groups.Count == 0)
               return;

            foreach (PatchGroupSummary pg in groups)
            {
               string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, pg.Path);
               await PatchGroupPresenter.UpdatePathAsync(this, pg, newPath).ConfigureAwait(true);
            }

            await LoadPatchGroupsAsync().ConfigureAwait(true);
         }
         else
         {
            PatchGroupSummary pg = (PatchGroupSummary)((TreeViewItem)draggedNode.Tag).Data;
            if (await PatchGroupPresenter.UpdatePathAsync(this, pg, newPathRoot).ConfigureAwait(true))
               await LoadPatchGroupsAsync().ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Scan template version of the drag save, with the same folder and single-item branches.
      /// </summary>
      private async Task SaveNewScanTemplatePathAsync(string draggedOriginalPath, string newPathRoot, TreeNode draggedNode, bool folderToFolder)
      {
         if (draggedNode.Tag == null)
         {
            List<PatchScanTemplate> selectedTemplates = FindScanTemplatesUnder(draggedNode);
            if (selectedTemplates.Count == 0)
               return;

            foreach (PatchScanTemplate existingTemplate in selectedTemplates)
            {
               string newPath = NavigatorPresenter.BuildNewFolderPath(draggedOriginalPath, newPathRoot, folderToFolder, existingTemplate.Path);
               await PatchScanTemplatePresenter.UpdatePathAsync(this, existingTemplate, newPath).ConfigureAwait(true);
            }

            await LoadScanTemplatesAsync().ConfigureAwait(true);
         }
         else
         {
            PatchScanTemplate scanTemplate = (PatchScanTemplate)((TreeViewItem)draggedNode.Tag).Data;
            if (await PatchScanTemplatePresenter.UpdatePathAsync(this, scanTemplate, newPathRoot).ConfigureAwait(true))
               await LoadScanTemplatesAsync().ConfigureAwait(true);
         }
      }

      /// <summary>
      /// Takes the collapsed set before rebuilding: saved configuration on the first call,
      /// otherwise the tree's current state. The selection is cleared because the selected node is
      /// about to be removed. The finally block resets the scroll position and always ends the
      /// update, even if the rebuild throws.
      /// </summary>
      private void ShowDeploymentTemplates(NavigatorGroup deployTemplates)
      {
         try
         {
            ISet<string> collapsedNodes = _initialRestoreDeploy ? Configuration.Protect.PatchDeployTemplateCollapsedNodes : tvDeploymentTemplates.SelectCollapsedNodes();
            _initialRestoreDeploy = false;

            tvDeploymentTemplates.BeginUpdate();
            tvDeploymentTemplates.SelectedNode = null;

            ReplaceDeployTemplateNodesWithPaths(_systemDeployTemplates, deployTemplates.SystemItems);
            ReplaceDeployTemplateNodesWithPaths(_userDeployTemplates, deployTemplates.UserItems);
            tvDeploymentTemplates.CollapseNodes(_systemDeployTemplates, collapsedNodes);
            tvDeploymentTemplates.CollapseNodes(_userDeployTemplates, collapsedNodes);
         }
         finally
         {
            tvDeploymentTemplates.ScrollToTop();
            tvDeploymentTemplates.ScrollToLeft();
            tvDeploymentTemplates.EndUpdate();
         }
      }

      /// <summary>
      /// Builds the navigator group and refreshes _deployPaths on the calling thread, leaving out
      /// system templates and null paths. The tree itself is rebuilt inside SendAsync.
      /// </summary>
      private Task ShowDeploymentTemplatesAsync(IReadOnlyCollection<PatchDeploymentTemplateItem> deploymentTemplates)
      {
         NavigatorGroup dts = CreateNavigatorGroup(deploymentTemplates);

         _deployPaths.Clear();
         _deployPaths.UnionWith(deploymentTemplates.Where(dt => !dt.IsSystem).Select(dt => dt.Path).Where(item => item != null));

         return SendAsync(() =>
         {
            ShowDeploymentTemplates(dts);
         });
      }

      private void ShowPatchGroups(NavigatorGroup patchGroups)
      {
         try
         {
            // Same collapsed-state rule as the deploy tree: configuration on the first call, the
            // live tree afterwards.
            ISet<string> collapsedNodes = _initialRestorePatchGroups ? Configuration.Protect.PatchGroupCollapsedNodes : tvPatchGroups.SelectCollapsedNodes();
            _initialRestorePatchGroups = false;

            tvPatchGroups.BeginUpdate();
            tvPatchGroups.SelectedNode = null;

            ReplacePatchGroupNodesWithPaths(_patchGroups, patchGroups.UserItems);

            if (_patchGroups != null)
               tvPatchGroups.CollapseNodes(_patchGroups, collapsedNodes);
         }
         finally
         {
            tvPatchGroups.ScrollToTop();
            tvPatchGroups.ScrollToLeft();
            tvPatchGroups.EndUpdate();
         }
      }

      /// <summary>
      /// Every patch group path goes into _groupPaths, since groups have no system flag.
      /// </summary>
      private Task ShowPatchGroupsAsync(IReadOnlyCollection<PatchGroupItem> patchGroups)
      {
         NavigatorGroup groups = CreateNavigatorGroup(patchGroups);

         _groupPaths.Clear();
         _groupPaths.UnionWith(patchGroups.Select(g => g.Path).Where(item => item != null));

         return SendAsync(() =>
         {
            ShowPatchGroups(groups);
         });
      }

      /// <summary>
      /// Scan tree rebuild. The collapsed set is captured first, both roots are refilled, then the
      /// saved or current collapsed folders are collapsed again.
      /// </summary>
      private void ShowPatchScanTemplates(NavigatorGroup scanTemplates)
      {
         try
         {
            ISet<string> collapsedNodes = _initialRestoreScanTemplates ? Configuration.Protect.PatchScanTemplateCollapsedNodes : tvPatchScanTemplates.SelectCollapsedNodes();
            _initialRestoreScanTemplates = false;

            tvPatchScanTemplates.BeginUpdate();
            tvPatchScanTemplates.SelectedNode = null;

            ReplaceScanTemplateNodesWithPaths(_systemPatchScanTemplates, scanTemplates.SystemItems);
            ReplaceScanTemplateNodesWithPaths(_userPatchScanTemplates, scanTemplates.UserItems);

            if (_systemPatchScanTemplates != null)
               tvPatchScanTemplates.CollapseNodes(_systemPatchScanTemplates, collapsedNodes);
            if (_userPatchScanTemplates != null)
               tvPatchScanTemplates.CollapseNodes(_userPatchScanTemplates, collapsedNodes);
         }
         finally
         {
            tvPatchScanTemplates.ScrollToTop();
            tvPatchScanTemplates.ScrollToLeft();
            tvPatchScanTemplates.EndUpdate();
         }
      }

      /// <summary>
      /// Shows the three trees one after another (scan, deploy, groups). Each call awaits its own
      /// SendAsync before the next starts.
      /// </summary>
      private async Task ShowPatchTemplatesAndGroupsAsync(IReadOnlyCollection<PatchGroupItem> patchGroups,
                                                          IReadOnlyCollection<PatchScanTemplateItem> patchScanTemplates,
                                                          IReadOnlyCollection<PatchDeploymentTemplateItem> deploymentTemplates)
      {
         await ShowScanTemplatesAsync(patchScanTemplates).ConfigureAwait(true);
         await ShowDeploymentTemplatesAsync(deploymentTemplates).ConfigureAwait(true);
         await ShowPatchGroupsAsync(patchGroups).ConfigureAwait(true);
      }

      /// <summary>
      /// System scan template paths are included in _scanPaths, unlike the deploy path set.
      /// </summary>
      private Task ShowScanTemplatesAsync(IReadOnlyCollection<PatchScanTemplateItem> scanTemplates)
      {
         NavigatorGroup group = CreateNavigatorGroup(scanTemplates);
         _scanPaths.Clear();
         _scanPaths.UnionWith(scanTemplates.Select(g => g.Path).Where(item => item != null));

         return SendAsync(() =>
         {
            ShowPatchScanTemplates(group);
         });
      }

      /// <summary>
      /// Recreates every icon at the current default glyph size. Positions matter: 0 is the
      /// collapsed folder, 1 is the open folder, 5 is a patch group, 6 and 7 are system scan
      /// templates, 9 is a user scan template, and 10 and 11 are user and system deployment
      /// templates.
      /// </summary>
      private void TryToMatchDevExpressStyle()
      {
         treeImages.Images.Clear();
         var size = STUserLookAndFeel.DefaultGlyphSize;
         treeImages.ImageSize = size;
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Folder, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.FolderBlue, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchWindows, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchBandageGreen, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.Blank, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchWindows, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.SecurityGreen, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchesAll, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PlusSquare, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchScanTemplate, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchDeployTemplate, size));
         treeImages.Images.Add(SvgImages.ConvertToImage(SvgImages.PatchDeployTemplate, size));
      }

      /// <summary>
      /// Only nodes with a Name, meaning folders, switch to the closed-folder icon. Roots and items
      /// have no Name and keep their own icons.
      /// </summary>
      private void TvAfterCollapse(object sender, TreeViewEventArgs e)
      {
         if (!string.IsNullOrEmpty(e.Node.Name))
            e.Node.SelectedImageIndex = e.Node.ImageIndex = 0;
      }

      /// <summary>
      /// Folders switch to the open-folder icon 1, the same index that newly created folders start
      /// with.
      /// </summary>
      private void TvAfterExpand(object sender, TreeViewEventArgs e)
      {
         if (!string.IsNullOrEmpty(e.Node.Name))
            e.Node.SelectedImageIndex = e.Node.ImageIndex = 1;
      }

      private void TvDeploymentTemplatesDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
      {
         EditDeploymentTemplate();
      }

      /// <summary>
      /// Handles a drop in the deployment tree. The drop is refused onto a system template. The
      /// node is moved visually before the new path is saved, with the shared AfterSelect handler
      /// detached during the move so the Remove and Add do not trigger it. The finally block
      /// reattaches the handler even if saving throws.
      /// </summary>
      private async void TvDeploymentTemplatesDragDrop(object sender, DragEventArgs e)
      {
         if (!tvDeploymentTemplates.IsDragDropReady(e, out TreeNode draggedNode, out TreeNode selectedNode))
            return;

         // GetItem returns null for folders and roots, so only a drop onto a system template item
         // is refused here.
         PatchDeployTemplate policyPart = GetItem<PatchDeployTemplate>(selectedNode);
         if (policyPart != null && policyPart.IsSystem)
            return;

         // DeterminePaths returns the new path and also reports the dragged node's original path
         // and whether a folder is being moved into a folder. The save step needs both.
         string newPath = NavigatorPresenter.DeterminePaths(selectedNode, draggedNode, out string draggedOriginalPath, out bool folderToFolder);

         try
         {
            tvDeploymentTemplates.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
            draggedNode.Remove();
            selectedNode.Nodes.Add(draggedNode);
            selectedNode.Expand();

            await SaveNewDeploymentTemplatePathAsync(draggedOriginalPath, newPath, draggedNode, folderToFolder).ConfigureAwait(true);
         }
         finally
         {
            tvDeploymentTemplates.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         }
      }

      /// <summary>
      /// Opens a context menu on right-click, only with modify permission. A folder opens the path
      /// menu, with rename enabled only when the node has a parent. An item opens the item menu,
      /// with Delete, Rename and Edit Path limited to user templates. A root opens the item menu
      /// with every item command off, leaving New. A click on empty space only clears the stored
      /// item.
      /// </summary>
      private void TvDeploymentTemplatesMouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button != MouseButtons.Right)
            return;

         if (!ClientPermissions.CanModifyConfiguration)
            return;

         TreeNode selectedNode = tvDeploymentTemplates.GetRightClickNode(e);
         // Stored before any menu opens, because the chosen menu command runs later and reads this
         // field.
         _rightClickDeploymentTemplate = selectedNode?.Tag as TreeViewItem;

         // Roots carry a DragAction or NamedItem tag, so this branch sees only folders (null Tag)
         // and items (TreeViewItem Tag).
         if (selectedNode != null
             && !(selectedNode.Tag is DragAction)
             && !(selectedNode.Tag is NamedItem item && item == NamedItem.PatchDeploymentTemplate))
         {
            if (_rightClickDeploymentTemplate == null)
            {
               miDeploymentTemplatesPathRename.Enabled = selectedNode.Parent != null;
               cmDeploymentTemplatesPath.ShowPopup(Control.MousePosition);
            }
            else
            {
               PatchDeployTemplate p = _rightClickDeploymentTemplate?.Data as PatchDeployTemplate;
               miDeploymentTemplatesEdit.Enabled = miDeploymentTemplatesCopy.Enabled = miDeploymentTemplatesMakeDefault.Enabled = true;
               // System templates can be edited, copied or made default, but they cannot be
               // deleted, renamed or moved.
               miDeploymentTemplatesDelete.Enabled = miDeploymentTemplatesRename.Enabled = miDeploymentTemplatesEditPath.Enabled = p != null && !p.IsSystem;

               cmDeploymentTemplates.ShowPopup(Control.MousePosition);
            }
         }
         else if (selectedNode == _systemDeployTemplates || selectedNode == _userDeployTemplates)
         {
            // On a root every item command is disabled. New is never disabled here, so it stays
            // available.
            miDeploymentTemplatesCopy.Enabled = miDeploymentTemplatesEdit.Enabled = miDeploymentTemplatesDelete.Enabled = miDeploymentTemplatesRename.Enabled = miDeploymentTemplatesEditPath.Enabled
                                                   = miDeploymentTemplatesMakeDefault.Enabled = false;

            cmDeploymentTemplates.ShowPopup(Control.MousePosition);
         }
      }

      /// <summary>
      /// Every drag into a tree is accepted as a move. IsDragDropReady in the drop handler performs
      /// the real validation.
      /// </summary>
      private void TvDragEnter(object sender, DragEventArgs e)
      {
         e.Effect = DragDropEffects.Move;
      }

      private void TvItemDrag(object sender, ItemDragEventArgs e)
      {
         // Drags the node itself, so the drop handler receives the same TreeNode instance.
         DoDragDrop(e.Item, DragDropEffects.Move);
      }

      private void TvPatchGroupsDoubleClick(object sender, EventArgs e)
      {
         EditPatchGroup();
      }

      /// <summary>
      /// Patch group drop. Unlike the template trees it has no system-item check, because patch
      /// groups carry no system flag.
      /// </summary>
      private async void TvPatchGroupsDragDrop(object sender, DragEventArgs e)
      {
         if (!tvPatchGroups.IsDragDropReady(e, out TreeNode draggedNode, out TreeNode selectedNode))
            return;

         string newPath = NavigatorPresenter.DeterminePaths(selectedNode, draggedNode, out string draggedOriginalPath, out bool folderToFolder);

         try
         {
            tvPatchGroups.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
            draggedNode.Remove();
            selectedNode.Nodes.Add(draggedNode);
            selectedNode.Expand();

            await SaveNewPatchGroupPathAsync(draggedOriginalPath, newPath, draggedNode, folderToFolder).ConfigureAwait(true);
         }
         finally
         {
            tvPatchGroups.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         }
      }

      /// <summary>
      /// Patch group right-click. Folders get the path menu and groups get the full item menu, all
      /// enabled because no group is system. The root gets the item menu with all item commands
      /// off.
      /// </summary>
      private void TvPatchGroupsMouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button != MouseButtons.Right)
            return;

         if (!ClientPermissions.CanModifyConfiguration)
            return;

         TreeNode selectedNode = tvPatchGroups.GetRightClickNode(e);
         _rightClickPatchGroup = selectedNode?.Tag as TreeViewItem;

         if (selectedNode != null
             && !(selectedNode.Tag is DragAction)
             && !(selectedNode.Tag is NamedItem item && item == NamedItem.PatchGroup))
         {
            if (_rightClickPatchGroup == null)
            {
               miPatchGroupPathRename.Enabled = selectedNode.Parent != null;
               cmPatchGroupsPath.ShowPopup(Control.MousePosition);
            }
            else
            {
               miPatchGroupCopy.Enabled = miPatchGroupEdit.Enabled = miPatchGroupDelete.Enabled = miPatchGroupRename.Enabled = miPatchGroupEditPath.Enabled = miPatchGroupExport.Enabled
                                             = true;
               cmPatchGroups.ShowPopup(Control.MousePosition);
            }
         }
         else if (selectedNode == _patchGroups)
         {
            miPatchGroupCopy.Enabled = miPatchGroupEdit.Enabled = miPatchGroupDelete.Enabled = miPatchGroupRename.Enabled = miPatchGroupEditPath.Enabled = miPatchGroupExport.Enabled
                                          = false;
            cmPatchGroups.ShowPopup(Control.MousePosition);
         }
      }

      private void TvPatchScanTemplatesDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
      {
         EditPatchScanTemplate();
      }

      /// <summary>
      /// Scan template drop. It moves the node and then saves the new path, without the
      /// system-target check that the deployment tree applies.
      /// </summary>
      private async void TvPatchScanTemplatesDragDrop(object sender, DragEventArgs e)
      {
         if (!tvPatchScanTemplates.IsDragDropReady(e, out TreeNode draggedNode, out TreeNode selectedNode))
            return;

         string newPath = NavigatorPresenter.DeterminePaths(selectedNode, draggedNode, out string draggedOriginalPath, out bool folderToFolder);

         try
         {
            tvPatchScanTemplates.AfterSelect -= NavigatorPresenter.TvConfigurationsAfterSelect;
            draggedNode.Remove();
            selectedNode.Nodes.Add(draggedNode);
            selectedNode.Expand();

            await SaveNewScanTemplatePathAsync(draggedOriginalPath, newPath, draggedNode, folderToFolder).ConfigureAwait(true);
         }
         finally
         {
            tvPatchScanTemplates.AfterSelect += NavigatorPresenter.TvConfigurationsAfterSelect;
         }
      }

      /// <summary>
      /// Scan template right-click. It follows the same folder, item and root rules as the
      /// deployment tree, with Delete, Rename and Edit Path limited to user templates.
      /// </summary>
      private void TvPatchScanTemplatesMouseUp(object sender, MouseEventArgs e)
      {
         if (e.Button != MouseButtons.Right)
            return;

         if (!ClientPermissions.CanModifyConfiguration)
            return;

         TreeNode selectedNode = tvPatchScanTemplates.GetRightClickNode(e);
         _rightClickScanTemplate = selectedNode?.Tag as TreeViewItem;

         if (selectedNode != null
             && !(selectedNode.Tag is DragAction)
             && !(selectedNode.Tag is NamedItem item && item == NamedItem.PatchScanTemplate))
         {
            if (_rightClickScanTemplate == null)
            {
               miPatchScanTemplatesPathRename.Enabled = selectedNode.Parent != null;
               cmPatchScanTemplatesPath.ShowPopup(Control.MousePosition);
            }
            else
            {
               PatchScanTemplate p = _rightClickScanTemplate?.Data as PatchScanTemplate;
               miPatchScanTemplateEdit.Enabled = miPatchScanTemplateCopy.Enabled = miPatchScanTemplateMakeDefault.Enabled = true;
               miPatchScanTemplateDelete.Enabled = miPatchScanTemplateRename.Enabled = miPatchScanTemplateEditPath.Enabled = p != null && !p.IsSystem;
               cmPatchScanTemplates.ShowPopup(Control.MousePosition);
            }
         }
         else if (selectedNode == _systemPatchScanTemplates || selectedNode == _userPatchScanTemplates)
         {
            miPatchScanTemplateCopy.Enabled = miPatchScanTemplateEdit.Enabled = miPatchScanTemplateDelete.Enabled = miPatchScanTemplateRename.Enabled = miPatchScanTemplateEditPath.Enabled
                                                 = miPatchScanTemplateMakeDefault.Enabled = false;
            cmPatchScanTemplates.ShowPopup(Control.MousePosition);
         }
      }

      #endregion

      #region Component Designer generated code

      /// <summary>
      /// Calls SetCanceled before releasing components, then unsubscribes from the static style
      /// event so the look-and-feel no longer references this control.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         SetCanceled();

         if (disposing && components != null)
            components.Dispose();

         UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates the trees, popup menus, bar manager and layout groups, and sets their resources.
      /// It wires most menu commands here, while the patch group Copy, Delete, Rename and Export
      /// commands are wired in OnLoadAsync.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorPatchTemplatesAndGroups));
         this.treeImages = new System.Windows.Forms.ImageList();
         this.tvPatchScanTemplates = new MELRERO.Protect.Forms.STTreeView();
         this.cmPatchGroups = new DevExpress.XtraBars.PopupMenu();
         this.miPatchGroupCopy = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupDelete = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupEdit = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupRename = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupEditPath = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupExport = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupNew = new DevExpress.XtraBars.BarButtonItem();
         this.bm = new MELRERO.UI.UserControls.STBarManager();
         this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
         this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
         this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
         this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
         this.miPatchScanTemplateCopy = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateDelete = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateMakeDefault = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateRename = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesCopy = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesDelete = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesMakeDefault = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesRename = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateEditPath = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesEditPath = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupPathRename = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplatesPathRename = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesPathRename = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchGroupPathNew = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesNew = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesPathNew = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplatePathNew = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateNew = new DevExpress.XtraBars.BarButtonItem();
         this.miPatchScanTemplateEdit = new DevExpress.XtraBars.BarButtonItem();
         this.miDeploymentTemplatesEdit = new DevExpress.XtraBars.BarButtonItem();
         this.cmPatchScanTemplates = new DevExpress.XtraBars.PopupMenu();
         this.cmDeploymentTemplates = new DevExpress.XtraBars.PopupMenu();
         this.tvPatchGroups = new MELRERO.Protect.Forms.STTreeView();
         this.tvDeploymentTemplates = new MELRERO.Protect.Forms.STTreeView();
         this.pnlPatchTemplatesAndGroups = new MELRERO.UI.UserControls.STLayoutControl();
         this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.splitterPatchAndScan = new DevExpress.XtraLayout.SplitterItem();
         this.splitterScanAndDeploy = new DevExpress.XtraLayout.SplitterItem();
         this.grpPatchScanTemplates = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.lcPatchScanTemplates = new DevExpress.XtraLayout.LayoutControlItem();
         this.grpDeploymentTemplates = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.lcDeploymentTemplates = new DevExpress.XtraLayout.LayoutControlItem();
         this.grpPatchGroups = new MELRERO.UI.UserControls.STLayoutControlGroup();
         this.lcPatchGroups = new DevExpress.XtraLayout.LayoutControlItem();
         this.cmPatchGroupsPath = new DevExpress.XtraBars.PopupMenu();
         this.cmPatchScanTemplatesPath = new DevExpress.XtraBars.PopupMenu();
         this.cmDeploymentTemplatesPath = new DevExpress.XtraBars.PopupMenu();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchScanTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmDeploymentTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlPatchTemplatesAndGroups)).BeginInit();
         this.pnlPatchTemplatesAndGroups.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitterPatchAndScan)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitterScanAndDeploy)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpPatchScanTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPatchScanTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpDeploymentTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentTemplates)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpPatchGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroups)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchGroupsPath)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchScanTemplatesPath)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmDeploymentTemplatesPath)).BeginInit();
         this.SuspendLayout();
         // 
         // treeImages
         // 
         this.treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         resources.ApplyResources(this.treeImages, "treeImages");
         this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
         // 
         // tvPatchScanTemplates
         // 
         this.tvPatchScanTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.tvPatchScanTemplates.DidRightClick = false;
         this.tvPatchScanTemplates.FullRowSelect = true;
         this.tvPatchScanTemplates.HideSelection = false;
         resources.ApplyResources(this.tvPatchScanTemplates, "tvPatchScanTemplates");
         this.tvPatchScanTemplates.Name = "tvPatchScanTemplates";
         this.tvPatchScanTemplates.ShowLines = false;
         // 
         // cmPatchGroups
         // 
         this.cmPatchGroups.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupEditPath, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupExport),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miPatchGroupNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
         this.cmPatchGroups.Manager = this.bm;
         this.cmPatchGroups.Name = "cmPatchGroups";
         // 
         // miPatchGroupCopy
         // 
         resources.ApplyResources(this.miPatchGroupCopy, "miPatchGroupCopy");
         this.miPatchGroupCopy.Id = 9;
         this.miPatchGroupCopy.Name = "miPatchGroupCopy";
         // 
         // miPatchGroupDelete
         // 
         resources.ApplyResources(this.miPatchGroupDelete, "miPatchGroupDelete");
         this.miPatchGroupDelete.Id = 10;
         this.miPatchGroupDelete.Name = "miPatchGroupDelete";
         // 
         // miPatchGroupEdit
         // 
         resources.ApplyResources(this.miPatchGroupEdit, "miPatchGroupEdit");
         this.miPatchGroupEdit.Id = 38;
         this.miPatchGroupEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miPatchGroupEdit.ItemAppearance.Normal.FontStyleDelta")));
         this.miPatchGroupEdit.ItemAppearance.Normal.Options.UseFont = true;
         this.miPatchGroupEdit.Name = "miPatchGroupEdit";
         this.miPatchGroupEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchGroupEditClick);
         // 
         // miPatchGroupRename
         // 
         resources.ApplyResources(this.miPatchGroupRename, "miPatchGroupRename");
         this.miPatchGroupRename.Id = 11;
         this.miPatchGroupRename.Name = "miPatchGroupRename";
         // 
         // miPatchGroupEditPath
         // 
         resources.ApplyResources(this.miPatchGroupEditPath, "miPatchGroupEditPath");
         this.miPatchGroupEditPath.Id = 26;
         this.miPatchGroupEditPath.Name = "miPatchGroupEditPath";
         this.miPatchGroupEditPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchGroupEditPathItemClick);
         // 
         // miPatchGroupExport
         // 
         resources.ApplyResources(this.miPatchGroupExport, "miPatchGroupExport");
         this.miPatchGroupExport.Id = 12;
         this.miPatchGroupExport.Name = "miPatchGroupExport";
         // 
         // miPatchGroupNew
         // 
         resources.ApplyResources(this.miPatchGroupNew, "miPatchGroupNew");
         this.miPatchGroupNew.Id = 32;
         this.miPatchGroupNew.Name = "miPatchGroupNew";
         this.miPatchGroupNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchGroupNewItemClick);
         // 
         // bm
         // 
         this.bm.DockControls.Add(this.barDockControl1);
         this.bm.DockControls.Add(this.barDockControl2);
         this.bm.DockControls.Add(this.barDockControl3);
         this.bm.DockControls.Add(this.barDockControl4);
         this.bm.Form = this;
         this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.miPatchGroupCopy,
            this.miPatchGroupDelete,
            this.miPatchGroupRename,
            this.miPatchGroupExport,
            this.miPatchScanTemplateCopy,
            this.miPatchScanTemplateDelete,
            this.miPatchScanTemplateMakeDefault,
            this.miPatchScanTemplateRename,
            this.miDeploymentTemplatesCopy,
            this.miDeploymentTemplatesDelete,
            this.miDeploymentTemplatesMakeDefault,
            this.miDeploymentTemplatesRename,
            this.miPatchGroupEditPath,
            this.miPatchScanTemplateEditPath,
            this.miDeploymentTemplatesEditPath,
            this.miPatchGroupPathRename,
            this.miPatchScanTemplatesPathRename,
            this.miDeploymentTemplatesPathRename,
            this.miPatchGroupNew,
            this.miPatchGroupPathNew,
            this.miDeploymentTemplatesNew,
            this.miDeploymentTemplatesPathNew,
            this.miPatchScanTemplatePathNew,
            this.miPatchScanTemplateNew,
            this.miPatchGroupEdit,
            this.miPatchScanTemplateEdit,
            this.miDeploymentTemplatesEdit});
         this.bm.MaxItemId = 41;
         // 
         // barDockControl1
         // 
         this.barDockControl1.CausesValidation = false;
         resources.ApplyResources(this.barDockControl1, "barDockControl1");
         this.barDockControl1.Manager = this.bm;
         // 
         // barDockControl2
         // 
         this.barDockControl2.CausesValidation = false;
         resources.ApplyResources(this.barDockControl2, "barDockControl2");
         this.barDockControl2.Manager = this.bm;
         // 
         // barDockControl3
         // 
         this.barDockControl3.CausesValidation = false;
         resources.ApplyResources(this.barDockControl3, "barDockControl3");
         this.barDockControl3.Manager = this.bm;
         // 
         // barDockControl4
         // 
         this.barDockControl4.CausesValidation = false;
         resources.ApplyResources(this.barDockControl4, "barDockControl4");
         this.barDockControl4.Manager = this.bm;
         // 
         // miPatchScanTemplateCopy
         // 
         resources.ApplyResources(this.miPatchScanTemplateCopy, "miPatchScanTemplateCopy");
         this.miPatchScanTemplateCopy.Id = 16;
         this.miPatchScanTemplateCopy.Name = "miPatchScanTemplateCopy";
         this.miPatchScanTemplateCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplatesCopyClick);
         // 
         // miPatchScanTemplateDelete
         // 
         resources.ApplyResources(this.miPatchScanTemplateDelete, "miPatchScanTemplateDelete");
         this.miPatchScanTemplateDelete.Id = 17;
         this.miPatchScanTemplateDelete.Name = "miPatchScanTemplateDelete";
         this.miPatchScanTemplateDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplatesDeleteClick);
         // 
         // miPatchScanTemplateMakeDefault
         // 
         resources.ApplyResources(this.miPatchScanTemplateMakeDefault, "miPatchScanTemplateMakeDefault");
         this.miPatchScanTemplateMakeDefault.Id = 19;
         this.miPatchScanTemplateMakeDefault.Name = "miPatchScanTemplateMakeDefault";
         this.miPatchScanTemplateMakeDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplatesMakeDefaultClick);
         // 
         // miPatchScanTemplateRename
         // 
         resources.ApplyResources(this.miPatchScanTemplateRename, "miPatchScanTemplateRename");
         this.miPatchScanTemplateRename.Id = 20;
         this.miPatchScanTemplateRename.Name = "miPatchScanTemplateRename";
         this.miPatchScanTemplateRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplatesRenameClick);
         // 
         // miDeploymentTemplatesCopy
         // 
         resources.ApplyResources(this.miDeploymentTemplatesCopy, "miDeploymentTemplatesCopy");
         this.miDeploymentTemplatesCopy.Id = 21;
         this.miDeploymentTemplatesCopy.Name = "miDeploymentTemplatesCopy";
         this.miDeploymentTemplatesCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesCopyClick);
         // 
         // miDeploymentTemplatesDelete
         // 
         resources.ApplyResources(this.miDeploymentTemplatesDelete, "miDeploymentTemplatesDelete");
         this.miDeploymentTemplatesDelete.Id = 22;
         this.miDeploymentTemplatesDelete.Name = "miDeploymentTemplatesDelete";
         this.miDeploymentTemplatesDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesDeleteClick);
         // 
         // miDeploymentTemplatesMakeDefault
         // 
         resources.ApplyResources(this.miDeploymentTemplatesMakeDefault, "miDeploymentTemplatesMakeDefault");
         this.miDeploymentTemplatesMakeDefault.Id = 24;
         this.miDeploymentTemplatesMakeDefault.Name = "miDeploymentTemplatesMakeDefault";
         this.miDeploymentTemplatesMakeDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesMakeDefaultClick);
         // 
         // miDeploymentTemplatesRename
         // 
         resources.ApplyResources(this.miDeploymentTemplatesRename, "miDeploymentTemplatesRename");
         this.miDeploymentTemplatesRename.Id = 25;
         this.miDeploymentTemplatesRename.Name = "miDeploymentTemplatesRename";
         this.miDeploymentTemplatesRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesRenameClick);
         // 
         // miPatchScanTemplateEditPath
         // 
         resources.ApplyResources(this.miPatchScanTemplateEditPath, "miPatchScanTemplateEditPath");
         this.miPatchScanTemplateEditPath.Id = 27;
         this.miPatchScanTemplateEditPath.Name = "miPatchScanTemplateEditPath";
         this.miPatchScanTemplateEditPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplateEditPathItemClick);
         // 
         // miDeploymentTemplatesEditPath
         // 
         resources.ApplyResources(this.miDeploymentTemplatesEditPath, "miDeploymentTemplatesEditPath");
         this.miDeploymentTemplatesEditPath.Id = 28;
         this.miDeploymentTemplatesEditPath.Name = "miDeploymentTemplatesEditPath";
         this.miDeploymentTemplatesEditPath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesEditPathItemClick);
         // 
         // miPatchGroupPathRename
         // 
         resources.ApplyResources(this.miPatchGroupPathRename, "miPatchGroupPathRename");
         this.miPatchGroupPathRename.Id = 29;
         this.miPatchGroupPathRename.Name = "miPatchGroupPathRename";
         this.miPatchGroupPathRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchGroupPathRenameItemClick);
         // 
         // miPatchScanTemplatesPathRename
         // 
         resources.ApplyResources(this.miPatchScanTemplatesPathRename, "miPatchScanTemplatesPathRename");
         this.miPatchScanTemplatesPathRename.Id = 30;
         this.miPatchScanTemplatesPathRename.Name = "miPatchScanTemplatesPathRename";
         this.miPatchScanTemplatesPathRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplatesPathRenameItemClick);
         // 
         // miDeploymentTemplatesPathRename
         // 
         resources.ApplyResources(this.miDeploymentTemplatesPathRename, "miDeploymentTemplatesPathRename");
         this.miDeploymentTemplatesPathRename.Id = 31;
         this.miDeploymentTemplatesPathRename.Name = "miDeploymentTemplatesPathRename";
         this.miDeploymentTemplatesPathRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesPathRenameItemClick);
         // 
         // miPatchGroupPathNew
         // 
         resources.ApplyResources(this.miPatchGroupPathNew, "miPatchGroupPathNew");
         this.miPatchGroupPathNew.Id = 33;
         this.miPatchGroupPathNew.Name = "miPatchGroupPathNew";
         this.miPatchGroupPathNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchGroupNewItemClick);
         // 
         // miDeploymentTemplatesNew
         // 
         resources.ApplyResources(this.miDeploymentTemplatesNew, "miDeploymentTemplatesNew");
         this.miDeploymentTemplatesNew.Id = 34;
         this.miDeploymentTemplatesNew.Name = "miDeploymentTemplatesNew";
         this.miDeploymentTemplatesNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesNewItemClick);
         // 
         // miDeploymentTemplatesPathNew
         // 
         resources.ApplyResources(this.miDeploymentTemplatesPathNew, "miDeploymentTemplatesPathNew");
         this.miDeploymentTemplatesPathNew.Id = 35;
         this.miDeploymentTemplatesPathNew.Name = "miDeploymentTemplatesPathNew";
         this.miDeploymentTemplatesPathNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesNewItemClick);
         // 
         // miPatchScanTemplatePathNew
         // 
         resources.ApplyResources(this.miPatchScanTemplatePathNew, "miPatchScanTemplatePathNew");
         this.miPatchScanTemplatePathNew.Id = 36;
         this.miPatchScanTemplatePathNew.Name = "miPatchScanTemplatePathNew";
         this.miPatchScanTemplatePathNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplateNewItemClick);
         // 
         // miPatchScanTemplateNew
         // 
         resources.ApplyResources(this.miPatchScanTemplateNew, "miPatchScanTemplateNew");
         this.miPatchScanTemplateNew.Id = 37;
         this.miPatchScanTemplateNew.Name = "miPatchScanTemplateNew";
         this.miPatchScanTemplateNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplateNewItemClick);
         // 
         // miPatchScanTemplateEdit
         // 
         resources.ApplyResources(this.miPatchScanTemplateEdit, "miPatchScanTemplateEdit");
         this.miPatchScanTemplateEdit.Id = 39;
         this.miPatchScanTemplateEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miPatchScanTemplateEdit.ItemAppearance.Normal.FontStyleDelta")));
         this.miPatchScanTemplateEdit.ItemAppearance.Normal.Options.UseFont = true;
         this.miPatchScanTemplateEdit.Name = "miPatchScanTemplateEdit";
         this.miPatchScanTemplateEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiPatchScanTemplateEditClick);
         // 
         // miDeploymentTemplatesEdit
         // 
         resources.ApplyResources(this.miDeploymentTemplatesEdit, "miDeploymentTemplatesEdit");
         this.miDeploymentTemplatesEdit.Id = 40;
         this.miDeploymentTemplatesEdit.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("miDeploymentTemplatesEdit.ItemAppearance.Normal.FontStyleDelta")));
         this.miDeploymentTemplatesEdit.ItemAppearance.Normal.Options.UseFont = true;
         this.miDeploymentTemplatesEdit.Name = "miDeploymentTemplatesEdit";
         this.miDeploymentTemplatesEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MiDeploymentTemplatesEditClick);
         // 
         // cmPatchScanTemplates
         // 
         this.cmPatchScanTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateEditPath, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplateMakeDefault),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miPatchScanTemplateNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
         this.cmPatchScanTemplates.Manager = this.bm;
         this.cmPatchScanTemplates.Name = "cmPatchScanTemplates";
         // 
         // cmDeploymentTemplates
         // 
         this.cmDeploymentTemplates.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesEditPath, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesMakeDefault),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miDeploymentTemplatesNew, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
         this.cmDeploymentTemplates.Manager = this.bm;
         this.cmDeploymentTemplates.Name = "cmDeploymentTemplates";
         // 
         // tvPatchGroups
         // 
         this.tvPatchGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.tvPatchGroups.DidRightClick = false;
         this.tvPatchGroups.FullRowSelect = true;
         this.tvPatchGroups.HideSelection = false;
         resources.ApplyResources(this.tvPatchGroups, "tvPatchGroups");
         this.tvPatchGroups.Name = "tvPatchGroups";
         this.tvPatchGroups.ShowLines = false;
         // 
         // tvDeploymentTemplates
         // 
         this.tvDeploymentTemplates.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.tvDeploymentTemplates.DidRightClick = false;
         this.tvDeploymentTemplates.FullRowSelect = true;
         this.tvDeploymentTemplates.HideSelection = false;
         resources.ApplyResources(this.tvDeploymentTemplates, "tvDeploymentTemplates");
         this.tvDeploymentTemplates.Name = "tvDeploymentTemplates";
         this.tvDeploymentTemplates.ShowLines = false;
         // 
         // pnlPatchTemplatesAndGroups
         // 
         this.pnlPatchTemplatesAndGroups.AllowCustomization = false;
         this.pnlPatchTemplatesAndGroups.Controls.Add(this.tvPatchGroups);
         this.pnlPatchTemplatesAndGroups.Controls.Add(this.tvDeploymentTemplates);
         this.pnlPatchTemplatesAndGroups.Controls.Add(this.tvPatchScanTemplates);
         resources.ApplyResources(this.pnlPatchTemplatesAndGroups, "pnlPatchTemplatesAndGroups");
         this.pnlPatchTemplatesAndGroups.Name = "pnlPatchTemplatesAndGroups";
         this.pnlPatchTemplatesAndGroups.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(662, 178, 815, 362);
         this.pnlPatchTemplatesAndGroups.Root = this.root;
         // 
         // root
         // 
         resources.ApplyResources(this.root, "root");
         this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
         this.root.GroupBordersVisible = false;
         this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.splitterPatchAndScan,
            this.splitterScanAndDeploy,
            this.grpPatchScanTemplates,
            this.grpDeploymentTemplates,
            this.grpPatchGroups});
         this.root.Name = "Root";
         this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.root.Size = new System.Drawing.Size(307, 544);
         this.root.TextVisible = false;
         // 
         // splitterPatchAndScan
         // 
         this.splitterPatchAndScan.AllowHotTrack = true;
         this.splitterPatchAndScan.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
         this.splitterPatchAndScan.Location = new System.Drawing.Point(0, 179);
         this.splitterPatchAndScan.Name = "splitterPatchAndScan";
         this.splitterPatchAndScan.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
         this.splitterPatchAndScan.Size = new System.Drawing.Size(307, 5);
         // 
         // splitterScanAndDeploy
         // 
         this.splitterScanAndDeploy.AllowHotTrack = true;
         this.splitterScanAndDeploy.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
         this.splitterScanAndDeploy.Location = new System.Drawing.Point(0, 364);
         this.splitterScanAndDeploy.Name = "splitterScanAndDeploy";
         this.splitterScanAndDeploy.ShowSplitGlyph = DevExpress.Utils.DefaultBoolean.True;
         this.splitterScanAndDeploy.Size = new System.Drawing.Size(307, 5);
         // 
         // grpPatchScanTemplates
         // 
         resources.ApplyResources(this.grpPatchScanTemplates, "grpPatchScanTemplates");
         this.grpPatchScanTemplates.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatchScanTemplates});
         this.grpPatchScanTemplates.Location = new System.Drawing.Point(0, 184);
         this.grpPatchScanTemplates.Name = "grpPatchScanTemplates";
         this.grpPatchScanTemplates.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.grpPatchScanTemplates.Size = new System.Drawing.Size(307, 180);
         // 
         // lcPatchScanTemplates
         // 
         this.lcPatchScanTemplates.Control = this.tvPatchScanTemplates;
         this.lcPatchScanTemplates.Location = new System.Drawing.Point(0, 0);
         this.lcPatchScanTemplates.Name = "lcPatchScanTemplates";
         this.lcPatchScanTemplates.Size = new System.Drawing.Size(303, 157);
         this.lcPatchScanTemplates.TextSize = new System.Drawing.Size(0, 0);
         this.lcPatchScanTemplates.TextVisible = false;
         // 
         // grpDeploymentTemplates
         // 
         resources.ApplyResources(this.grpDeploymentTemplates, "grpDeploymentTemplates");
         this.grpDeploymentTemplates.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDeploymentTemplates});
         this.grpDeploymentTemplates.Location = new System.Drawing.Point(0, 369);
         this.grpDeploymentTemplates.Name = "grpDeploymentTemplates";
         this.grpDeploymentTemplates.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.grpDeploymentTemplates.Size = new System.Drawing.Size(307, 175);
         // 
         // lcDeploymentTemplates
         // 
         this.lcDeploymentTemplates.Control = this.tvDeploymentTemplates;
         this.lcDeploymentTemplates.Location = new System.Drawing.Point(0, 0);
         this.lcDeploymentTemplates.Name = "lcDeploymentTemplates";
         this.lcDeploymentTemplates.Size = new System.Drawing.Size(303, 152);
         this.lcDeploymentTemplates.TextSize = new System.Drawing.Size(0, 0);
         this.lcDeploymentTemplates.TextVisible = false;
         // 
         // grpPatchGroups
         // 
         resources.ApplyResources(this.grpPatchGroups, "grpPatchGroups");
         this.grpPatchGroups.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPatchGroups});
         this.grpPatchGroups.Location = new System.Drawing.Point(0, 0);
         this.grpPatchGroups.Name = "grpPatchGroups";
         this.grpPatchGroups.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
         this.grpPatchGroups.Size = new System.Drawing.Size(307, 179);
         // 
         // lcPatchGroups
         // 
         this.lcPatchGroups.Control = this.tvPatchGroups;
         this.lcPatchGroups.Location = new System.Drawing.Point(0, 0);
         this.lcPatchGroups.Name = "lcPatchGroups";
         this.lcPatchGroups.Size = new System.Drawing.Size(303, 156);
         this.lcPatchGroups.TextSize = new System.Drawing.Size(0, 0);
         this.lcPatchGroups.TextVisible = false;
         // 
         // cmPatchGroupsPath
         // 
         this.cmPatchGroupsPath.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchGroupPathRename),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miPatchGroupPathNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
         this.cmPatchGroupsPath.Manager = this.bm;
         this.cmPatchGroupsPath.Name = "cmPatchGroupsPath";
         // 
         // cmPatchScanTemplatesPath
         // 
         this.cmPatchScanTemplatesPath.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplatesPathRename),
            new DevExpress.XtraBars.LinkPersistInfo(this.miPatchScanTemplatePathNew)});
         this.cmPatchScanTemplatesPath.Manager = this.bm;
         this.cmPatchScanTemplatesPath.Name = "cmPatchScanTemplatesPath";
         // 
         // cmDeploymentTemplatesPath
         // 
         this.cmDeploymentTemplatesPath.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.miDeploymentTemplatesPathRename),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.miDeploymentTemplatesPathNew, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
         this.cmDeploymentTemplatesPath.Manager = this.bm;
         this.cmDeploymentTemplatesPath.Name = "cmDeploymentTemplatesPath";
         // 
         // NavigatorPatchTemplatesAndGroups
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.pnlPatchTemplatesAndGroups);
         this.Controls.Add(this.barDockControl3);
         this.Controls.Add(this.barDockControl4);
         this.Controls.Add(this.barDockControl2);
         this.Controls.Add(this.barDockControl1);
         this.Name = "NavigatorPatchTemplatesAndGroups";
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchScanTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmDeploymentTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pnlPatchTemplatesAndGroups)).EndInit();
         this.pnlPatchTemplatesAndGroups.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitterPatchAndScan)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.splitterScanAndDeploy)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpPatchScanTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPatchScanTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpDeploymentTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcDeploymentTemplates)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.grpPatchGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lcPatchGroups)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchGroupsPath)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmPatchScanTemplatesPath)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.cmDeploymentTemplatesPath)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion
   }
}
