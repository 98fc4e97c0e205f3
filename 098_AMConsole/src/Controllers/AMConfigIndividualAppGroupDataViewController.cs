using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AMConsole.Help;
using AMConsole.Utilities;
using AMConsole.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;
using ValroTro.Aom;

namespace AMConsole.Controllers
{
	/// <summary>
	/// Edits one application group (a rule collection): the files, folders, signatures, drives,
	/// network connections and store entries it holds, and its description. The view is built in
	/// CreateView and filled in OnLoadView; ribbon commands are built in WireRibbon; event
	/// subscriptions are undone in DestroyView.
	/// </summary>
	public class AMConfigIndividualAppGroupDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource
	{
		/// <summary>
		/// How files dropped from Explorer are added: as files, as signatures, folders only, or
		/// each path as what it is.
		/// </summary>
		public enum SpecialPasteType
		{
			File,
			SignatureFile,
			FoldersOnly,
			NoSpecial
		}

		#region Private Data Members

		private readonly Configuration m_config;
		private ApplicationGroup m_group;
		private readonly AMNavBarController m_parentController;
		private readonly LanguageSupport m_language = new LanguageSupport();

		private AMConfigIndividualAppGroupDataView m_view;
		private RuleItemGridController m_ruleItemGridController;
		private readonly BindingList<RuleItem> m_items = new BindingList<RuleItem>();
		private List<string> m_specialDragDropFileList;
		private ContextCommandSet m_contextMenuDragDropSpecial;

		// Ribbon commands
		private SimpleCommand cmdRemoveItem;
		private SimpleCommand cmdEditItem;
		private SimpleCommand cmdRescanItem;
		private SimpleCommand cmdRescanAll;

		#endregion Private Data Members

		public AMConfigIndividualAppGroupDataViewController(Configuration config, ApplicationGroup group, AMNavBarController parent)
		{
			m_config = config;
			m_group = group;
			m_parentController = parent;
		}

		#region Properties

		public override UserControl View
		{
			get { return m_view; }
		}

		public override string AutomationName
		{
			get { return m_group.Path; }
		}

		/// <summary>True when the group holds signatures that a rescan can refresh.</summary>
		public bool HasSignatures
		{
			get { return m_group != null && m_group.SignatureFiles.Count > 0; }
		}

		string IHelpTopicSource.Topic
		{
			get { return 610.ToString(CultureInfo.InvariantCulture); }
		}

		#endregion Properties

		#region View life cycle

		public override object CreateView(object obj)
		{
			ApplicationGroup group = obj as ApplicationGroup;
			if (group != null)
				m_group = group;

			if (m_view == null)
			{
				m_view = new AMConfigIndividualAppGroupDataView();
				m_ruleItemGridController = new RuleItemGridController(m_view.GridView, APItemListType.ApplicationGroup);
				m_view.TooltipGetActiveObject += m_ruleItemGridController.TooltipGetActiveObject;
			}

			return m_view;
		}

		public override void OnLoadView(object sender, EventArgs e)
		{
			UpdateBanner(m_group.Path);
			m_view.DescriptionText = m_group.Description;
			m_parentController.ControllerChanged(this);

			SetupGrid();
			RefreshItems();

			m_group.PropertyChanged += Group_PropertyChanged;
			m_group.Files.ArrayView.ListChanged += Items_ListChanged;
			m_group.Folders.ArrayView.ListChanged += Items_ListChanged;
			m_group.SignatureFiles.ArrayView.ListChanged += Items_ListChanged;
			m_group.Drives.ArrayView.ListChanged += Items_ListChanged;
			m_group.NetworkConnections.ArrayView.ListChanged += Items_ListChanged;
			m_group.WindowsStoreApps.ArrayView.ListChanged += Items_ListChanged;
			m_group.WindowsStorePublishers.ArrayView.ListChanged += Items_ListChanged;

			m_view.OnDescriptionChanged += View_OnDescriptionChanged;
			m_view.OnFileDropped += View_OnFileDropped;
			m_view.GridView.SelectionChanged += GridView_SelectionChanged;
			m_view.GridViewControl.DoubleClick += GridViewControl_DoubleClick;
			m_view.HelpRequested += View_HelpRequested;

			UpdateCommandStates();
		}

		public override void DestroyView()
		{
			if (m_view == null)
				return;

			m_group.PropertyChanged -= Group_PropertyChanged;
			m_group.Files.ArrayView.ListChanged -= Items_ListChanged;
			m_group.Folders.ArrayView.ListChanged -= Items_ListChanged;
			m_group.SignatureFiles.ArrayView.ListChanged -= Items_ListChanged;
			m_group.Drives.ArrayView.ListChanged -= Items_ListChanged;
			m_group.NetworkConnections.ArrayView.ListChanged -= Items_ListChanged;
			m_group.WindowsStoreApps.ArrayView.ListChanged -= Items_ListChanged;
			m_group.WindowsStorePublishers.ArrayView.ListChanged -= Items_ListChanged;

			m_view.OnDescriptionChanged -= View_OnDescriptionChanged;
			m_view.OnFileDropped -= View_OnFileDropped;
			m_view.GridView.SelectionChanged -= GridView_SelectionChanged;
			m_view.GridViewControl.DoubleClick -= GridViewControl_DoubleClick;
			m_view.HelpRequested -= View_HelpRequested;
			m_view.TooltipGetActiveObject -= m_ruleItemGridController.TooltipGetActiveObject;

			m_ruleItemGridController.Dispose();
			m_ruleItemGridController = null;

			m_view.Dispose();
			m_view = null;
		}

		public override void WireRibbon()
		{
			commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

			commandSet.Add(new SimpleCommand("bbiAppItemAddFile", OnAddFile));
			commandSet.Add(new SimpleCommand("bbiAppItemAddFolder", OnAddFolder));
			commandSet.Add(new SimpleCommand("bbiAppItemAddDrive", OnAddDrive));
			commandSet.Add(new SimpleCommand("bbiAppItemAddSignature", OnAddSignature));
			commandSet.Add(new SimpleCommand("bbiAppItemAddWindowsStoreApp", OnAddWindowsStoreApp));
			commandSet.Add(new SimpleCommand("bbiAppItemAddWindowsStorePublisher", OnAddWindowsStorePublisher));

			cmdRemoveItem = new SimpleCommand("groupsRemoveItem", OnRemoveItems);
			cmdEditItem = new SimpleCommand("groupsEditItem", OnEditItem);
			cmdRescanItem = new SimpleCommand("groupsRescanItem", OnRescanSelected);
			cmdRescanAll = new SimpleCommand("groupsScanAll", OnRescanAll);
			commandSet.Add(cmdRemoveItem);
			commandSet.Add(cmdEditItem);
			commandSet.Add(cmdRescanItem);
			commandSet.Add(cmdRescanAll);

			m_contextMenuDragDropSpecial = new ContextCommandSet(GetType().Name + "specialContextMenu");
			m_contextMenuDragDropSpecial.Add(m_language.GetString("ContextAddFile"), (s, e) => AddItemFromSpecialDragDrop(SpecialPasteType.File));
			m_contextMenuDragDropSpecial.Add(m_language.GetString("ContextAddSignature"), (s, e) => AddItemFromSpecialDragDrop(SpecialPasteType.SignatureFile));

			ActiveRibbonPage = "groupsPage";
		}

		#endregion View life cycle

		#region Public Methods

		public void UpdateBanner(string text)
		{
			if (m_view != null)
				m_view.BannerCaption = string.Format(CultureInfo.CurrentCulture, m_language.GetString("AppGroupBannerText"), text);
		}

		/// <summary>
		/// Selects the row of the item a configuration search found, and only that row. False when
		/// the item is not in this group (or the view is not loaded).
		/// </summary>
		public bool SetItemFocus(SearchResult searchResult)
		{
			if (m_view == null || searchResult == null)
				return false;

			int index = m_items.IndexOf(searchResult.ItemObject as RuleItem);
			m_view.GridView.ClearSelection();
			if (index < 0)
				return false;

			int rowHandle = m_view.GridView.GetRowHandle(index);
			m_view.GridView.FocusedRowHandle = rowHandle;
			m_view.GridView.SelectRow(rowHandle);
			return true;
		}

		#endregion Public Methods

		#region Grid

		private void SetupGrid()
		{
			ColumnView view = m_view.GridViewControl.MainView as ColumnView;
			view.Columns.Clear();

			GridColumn pathColumn = view.Columns.AddField("Path");
			pathColumn.Caption = (string)Phrase.ProcessText;
			pathColumn.Visible = true;
			pathColumn.OptionsColumn.AllowEdit = false;

			GridColumn descriptionColumn = view.Columns.AddField("Description");
			descriptionColumn.Caption = (string)Phrase.DescriptionText;
			descriptionColumn.Visible = true;
			descriptionColumn.OptionsColumn.AllowEdit = false;

			m_view.GridViewControl.DataSource = m_items;
		}

		/// <summary>
		/// Lists the group's items in the grid, one kind after the other.
		/// </summary>
		private void RefreshItems()
		{
			m_items.RaiseListChangedEvents = false;
			m_items.Clear();
			foreach (File file in m_group.Files) m_items.Add(file);
			foreach (Folder folder in m_group.Folders) m_items.Add(folder);
			foreach (SignatureFile signature in m_group.SignatureFiles) m_items.Add(signature);
			foreach (Drive drive in m_group.Drives) m_items.Add(drive);
			foreach (NetworkConnection connection in m_group.NetworkConnections) m_items.Add(connection);
			foreach (WindowsStoreApp app in m_group.WindowsStoreApps) m_items.Add(app);
			foreach (WindowsStorePublisher publisher in m_group.WindowsStorePublishers) m_items.Add(publisher);
			m_items.RaiseListChangedEvents = true;
			m_items.ResetBindings();
			UpdateCommandStates();
		}

		private List<RuleItem> GetSelectedItems()
		{
			List<RuleItem> selected = new List<RuleItem>();
			if (m_view == null)
				return selected;

			foreach (int rowHandle in m_view.GridView.GetSelectedRows())
			{
				RuleItem item = m_view.GridView.GetRow(rowHandle) as RuleItem;
				if (item != null)
					selected.Add(item);
			}
			return selected;
		}

		private void SelectRuleItem(RuleItem item)
		{
			int index = m_items.IndexOf(item);
			if (index < 0)
				return;

			int rowHandle = m_view.GridView.GetRowHandle(index);
			m_view.GridView.ClearSelection();
			m_view.GridView.FocusedRowHandle = rowHandle;
			m_view.GridView.SelectRow(rowHandle);
		}

		private void UpdateCommandStates()
		{
			if (cmdRemoveItem == null)
				return;

			List<RuleItem> selected = GetSelectedItems();
			cmdRemoveItem.Enabled = selected.Count > 0;
			cmdEditItem.Enabled = selected.Count == 1;
			cmdRescanItem.Enabled = selected.Exists(item => item is SignatureFile);
			cmdRescanAll.Enabled = HasSignatures;
		}

		#endregion Grid

		#region Event handlers

		private void Group_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (string.Equals(e.PropertyName, "Path", StringComparison.Ordinal))
				UpdateBanner(m_group.Path);
			else if (string.Equals(e.PropertyName, "Description", StringComparison.Ordinal) && m_view != null)
				m_view.DescriptionText = m_group.Description;
		}

		private void Items_ListChanged(object sender, ListChangedEventArgs e)
		{
			RefreshItems();
		}

		private void GridView_SelectionChanged(object sender, EventArgs e)
		{
			UpdateCommandStates();
		}

		private void GridViewControl_DoubleClick(object sender, EventArgs e)
		{
			OnEditItem(sender, EventArgs.Empty);
		}

		private void View_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(this);
		}

		private void View_OnDescriptionChanged(object sender, DescriptionChangedArgs args)
		{
			if (string.Equals(m_group.Description, args.Description, StringComparison.Ordinal))
				return;

			using (var transaction = m_config.TransactionManager.BeginMonitoredTransaction(m_language.GetString("ChangeGroupDescriptionTransaction")))
			{
				m_group.Description = args.Description;
				transaction.Commit();
			}
		}

		/// <summary>
		/// Files dropped from Explorer: a right-button drop of files asks how to add them, any
		/// other drop adds each path as what it is.
		/// </summary>
		private void View_OnFileDropped(object sender, FileDroppedEventArgs args)
		{
			m_specialDragDropFileList = args.Files;

			if (m_view.DragMouseButton == MouseButtons.Right)
			{
				bool foldersOnly = !args.Files.Exists(System.IO.File.Exists);
				if (!foldersOnly)
				{
					System.Drawing.Point mousePosition = m_view.PointToClient(new System.Drawing.Point(args.XPosition, args.YPosition));
					m_contextMenuDragDropSpecial.Show(m_view, mousePosition);
				}
				else
				{
					AddItemFromSpecialDragDrop(SpecialPasteType.FoldersOnly);
				}
			}
			else
			{
				AddItemFromSpecialDragDrop(SpecialPasteType.NoSpecial);
			}
		}

		#endregion Event handlers

		#region Commands

		private void OnAddFile(object sender, EventArgs e)
		{
			File file = APItemHelpers.AddFiles(m_view, APItemListType.ApplicationGroup, m_group.Files);
			if (file != null)
				SelectRuleItem(file);
		}

		private void OnAddFolder(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				if (dialog.ShowDialog(m_view) != DialogResult.OK)
					return;

				Folder folder = Folder.ManufactureInstance();
				folder.Path = dialog.SelectedPath;
				AddInTransaction(new List<RuleItem> { folder }, m_language.GetString("AddFolderTransaction"));
			}
		}

		private void OnAddDrive(object sender, EventArgs e)
		{
			Drive drive = APItemHelpers.AddDrive(m_view, APItemListType.ApplicationGroup, m_group.Drives);
			if (drive != null)
				SelectRuleItem(drive);
		}

		private void OnAddSignature(object sender, EventArgs e)
		{
			SignatureFile signature = APItemHelpers.AddSignatureFiles(APItemListType.ApplicationGroup, m_group.SignatureFiles, m_config);
			if (signature != null)
				SelectRuleItem(signature);
		}

		private void OnAddWindowsStoreApp(object sender, EventArgs e)
		{
			WindowsStoreApp app = APItemHelpers.AddWindowsStoreApps(m_view, m_group.WindowsStoreApps);
			if (app != null)
				SelectRuleItem(app);
		}

		private void OnAddWindowsStorePublisher(object sender, EventArgs e)
		{
			WindowsStorePublisher publisher = APItemHelpers.AddWindowsStorePublisher(m_group.WindowsStorePublishers);
			if (publisher != null)
				SelectRuleItem(publisher);
		}

		private void OnEditItem(object sender, EventArgs e)
		{
			List<RuleItem> selected = GetSelectedItems();
			if (selected.Count != 1)
				return;

			RuleItem item = selected[0];
			if (item is SignatureFile)
				APItemHelpers.EditSignatureFile(APItemListType.ApplicationGroup, selected, RuleItemDialogTab.Default, m_config);
			else if (item is Drive)
				APItemHelpers.EditDrive(m_view, APItemListType.ApplicationGroup, selected, m_group.Drives);
			else if (item is WindowsStorePublisher)
				APItemHelpers.EditWindowsStorePublisher(selected);
			else if (item is WindowsStoreApp)
				APItemHelpers.EditWindowsStoreApps(m_view, m_group.WindowsStoreApps);
			else
				APItemHelpers.EditFiles(m_view, APItemListType.ApplicationGroup, selected, RuleItemDialogTab.Default);
		}

		/// <summary>
		/// Removes the selected items from the group in one transaction.
		/// </summary>
		private void OnRemoveItems(object sender, EventArgs e)
		{
			List<RuleItem> selected = GetSelectedItems();
			if (selected.Count == 0)
				return;

			using (var transaction = m_config.TransactionManager.BeginMonitoredTransaction(m_language.GetString("RemoveItemsTransaction")))
			{
				foreach (RuleItem item in selected)
				{
					if (item is File) m_group.Files.Remove(item);
					else if (item is Folder) m_group.Folders.Remove(item);
					else if (item is SignatureFile) m_group.SignatureFiles.Remove(item);
					else if (item is Drive) m_group.Drives.Remove(item);
					else if (item is NetworkConnection) m_group.NetworkConnections.Remove(item);
					else if (item is WindowsStoreApp) m_group.WindowsStoreApps.Remove(item);
					else if (item is WindowsStorePublisher) m_group.WindowsStorePublishers.Remove(item);
				}
				transaction.Commit();
			}
		}

		private void OnRescanSelected(object sender, EventArgs e)
		{
			Rescan(GetSelectedItems().FindAll(item => item is SignatureFile).ConvertAll(item => (SignatureFile)item));
		}

		private void OnRescanAll(object sender, EventArgs e)
		{
			List<SignatureFile> all = new List<SignatureFile>();
			foreach (SignatureFile signature in m_group.SignatureFiles)
				all.Add(signature);
			Rescan(all);
		}

		/// <summary>
		/// Recalculates the hash of each signature whose file is still on disk, with the
		/// configuration's default algorithm.
		/// </summary>
		private void Rescan(List<SignatureFile> signatures)
		{
			if (signatures.Count == 0)
				return;

			using (var transaction = m_config.TransactionManager.BeginMonitoredTransaction(m_language.GetString("RescanSignatureGroupTransaction")))
			{
				foreach (SignatureFile signature in signatures)
				{
					if (!System.IO.File.Exists(signature.Path))
						continue;

					string hash = SignatureGeneratorHelpers.CalculateHash(signature.Path, m_config.DefaultRules.SignatureAlgorithmDefault);
					if (hash.Length > 0)
						signature.SHA1Hash = hash;
				}
				transaction.Commit();
			}
		}

		#endregion Commands

		#region Adding

		private void AddInTransaction(List<RuleItem> items, string description)
		{
			List<RuleItem> duplicateItems = new List<RuleItem>();
			using (var transaction = m_config.TransactionManager.BeginMonitoredTransaction(description))
			{
				foreach (RuleItem item in items)
				{
					try
					{
						if (item is File) m_group.Files.Add((File)item, true);
						else if (item is Folder) m_group.Folders.Add((Folder)item, true);
						else if (item is SignatureFile) m_group.SignatureFiles.Add((SignatureFile)item, true);
					}
					catch (AomMapClashingKeyException ex)
					{
						duplicateItems.Add(ex.ClashingObject as RuleItem ?? item);
					}
				}
				transaction.Commit();
			}

			if (duplicateItems.Count > 0)
			{
				using (DragAndDropDuplicatesDialog dialog = new DragAndDropDuplicatesDialog(duplicateItems))
				{
					dialog.ShowDialog(m_view);
				}
			}
		}

		/// <summary>
		/// Adds the paths last dropped from Explorer: existing files as files or signatures,
		/// existing directories as folders.
		/// </summary>
		private void AddItemFromSpecialDragDrop(SpecialPasteType pasteType)
		{
			if (m_specialDragDropFileList == null)
				return;

			List<RuleItem> newItems = new List<RuleItem>();
			foreach (string droppedItem in m_specialDragDropFileList)
			{
				if (System.IO.File.Exists(droppedItem))
				{
					if (pasteType == SpecialPasteType.SignatureFile)
					{
						SignatureFile newItem = SignatureFile.ManufactureInstance();
						newItem.Path = droppedItem;
						FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(droppedItem);
						newItem.Description = versionInfo.FileDescription;
						newItem.Version = versionInfo.FileVersion;
						newItem.SHA1Hash = SignatureGeneratorHelpers.CalculateHash(newItem.Path, m_config.DefaultRules.SignatureAlgorithmDefault);
						if (newItem.SHA1Hash.Length > 0)
							newItems.Add(newItem);
					}
					else if (pasteType == SpecialPasteType.File || pasteType == SpecialPasteType.NoSpecial)
					{
						File newItem = File.ManufactureInstance();
						newItem.Path = droppedItem;
						newItem.Description = FileVersionInfo.GetVersionInfo(droppedItem).FileDescription;
						newItems.Add(newItem);
					}
				}
				else if (System.IO.Directory.Exists(droppedItem))
				{
					Folder newItem = Folder.ManufactureInstance();
					newItem.Path = droppedItem;
					newItems.Add(newItem);
				}
			}

			if (newItems.Count > 0)
				AddInTransaction(newItems, m_language.GetString("AddItemsTransaction"));
		}

		#endregion Adding
	}
}
