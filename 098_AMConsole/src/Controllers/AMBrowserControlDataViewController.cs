/*
 * Drives a rule's browser-control page, which has two grids. One holds URL redirection items,
 * bound straight to the rule's URLRedirectionURLs array view. The other holds web installations
 * and elevated hosts, bound through a BindableURMRuleItemsCollection and grouped by item type.
 * WireRibbon creates the command objects and context menus that CreateView and OnLoadView later
 * enable or disable, so it has to run before them. OnLoadView hooks up grid events and binds both
 * data sources, and DestroyView unhooks handlers and disposes the view. Add, edit, remove, policy
 * changes and pastes each run inside a transaction that is committed, or rolled back when nothing
 * changed or a key clash raises AomMapClashingKeyException. Cut, copy and paste serialise the
 * selection to XML inside an AMClipboardObject, drags wrap live items in an AMDragObject, and both
 * route by the selected tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;

using AM;
using AM.Dialogs;
using AM.Dialogs.Helper_Classes;
using AM.Language;
using AM.Utilities;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Transactions;

using UIFramework.Controllers;
using Command = UIFramework.Ribbons.Command;

using AMConsole.Controllers;
using AMConsole.Help;
using AMConsole.Utilities;
using AMConsole.Views;
using AMConsole.Properties;
using Resources = AMConsole.Properties.Resources;

namespace AMConsole.Controllers
{
	/// <summary>
	/// The AMBrowserControlDataViewController class.
	/// </summary>
	public class AMBrowserControlDataViewController : BaseGridViewController, ISetItemFocus, IHelpTopicSource
	{
		/// <summary>
		/// HelpIdForSelectedTab chooses between these topic IDs. Both per-tab IDs are defined as
		/// HelpIdBrowserControl, so every tab resolves to the same topic; only the redirection
		/// dialog's help uses the separate value.
		/// </summary>
		private const int HelpIdBrowserControl = 617;

		private const int HelpIdBrowserControlUrlRedirection = HelpIdBrowserControl;
		private const int HelpIdBrowserControlUrlRedirectionDialog = 621;
		private const int HelpIdBrowserControlWebInstallation = HelpIdBrowserControl;

		/// <summary>
		/// Supplies the TransactionManager used when adding items, and the rule collections
		/// searched when a paste has to find its source rule by name.
		/// </summary>
		readonly Configuration config;
		private AMBrowserControlDataView m_view;
		readonly AMNavBarController parentController;
		/// <summary>
		/// The rule being edited. CreateView assigns it and almost every handler below reads it, so
		/// they all assume CreateView has already been given a Rule.
		/// </summary>
		private Rule data = null;

		#region RuleItemGridController.cs

		/// <summary>
		/// Header area of the web installation grid: captured on the first header draw, widened to
		/// the full control width, and kept at that width when the control resizes.
		/// </summary>
		Rectangle WebInstallColumnHeaderRegion = Rectangle.Empty;
		/// <summary>
		/// Makes sure only the first CustomDrawColumnHeader call records the header bounds; every
		/// later draw just leaves the flag false.
		/// </summary>
		bool WebInstallFirstColumnHeader = true;
		/// <summary>
		/// Created in OnLoadView over the rule's URM web installation items. It is the web grid's
		/// DataSource, and grid row handles are mapped back into it with GetDataSourceRowIndex.
		/// </summary>
		BindableURMRuleItemsCollection webInstallBindableSource;

		// URM WebInstallations Controller
		private Command.SimpleCommand cmdAddURMWebInstallation;
		private Command.SimpleCommand cmdImportWebInstallation;
		private Command.SimpleCommand editURMWebInstallation;

		// URM Elevated Host
		private Command.SimpleCommand cmdAddURMElevatedHost;

		// URM General
		private Command.SimpleCommand cmdRemoveURMItem;
		/// <summary>
		/// A submenu whose children are produced by EnumerateURMBuiltinPolicies each time it is
		/// built. It is created in WireContextMenus rather than WireRibbon, and it appears only in
		/// the web installation menus.
		/// </summary>
		private Command.DynamicCommandSet cmdChangeBuiltinPolicy;

		// Context Menu
		private Command.ContextCommandSet webInstallGeneralContextMenu;
		private Command.ContextCommandSet webInstallSingleSelectContextMenu;
		private Command.ContextCommandSet webInstallMultiSelectContextMenu;

		/// <summary>
		/// Blank editor handed to the policy cells of elevated host rows, so those cells get no
		/// combo box.
		/// </summary>
		RepositoryItem EmptyEditor { get; set; }

		/// <summary>
		/// Set of custom redirection URLs, shared with the caller through the constructor. It is
		/// passed to every redirection dialog as UrlList and grows whenever a saved item redirects
		/// to a custom URL; adding a URL that is already present leaves the set unchanged.
		/// </summary>
		readonly System.Collections.Generic.HashSet<string> customUrlsBrowserControl;

		#endregion

		#region RuleItemGridController.cs (for Url Redirection Grid View)

		readonly Rectangle columnHeaderRegion = Rectangle.Empty;
		/// <summary>
		/// Mouse-down hit shared by both grids' drag handlers. It is set only on a left press
		/// inside a row and cleared at the next press or once a drag starts; while it is non-null,
		/// mouse moves can start a drag.
		/// </summary>
		private GridHitInfo downHitInfo = null;

		// Url Redirect Controller
		private Command.SimpleCommand cmdAddURLRedirection;
		private Command.SimpleCommand cmdEditURLRedirection;
		private Command.SimpleCommand cmdAddURLRedirectionItem;
		private Command.SimpleCommand cmdRemoveURLRedirectionItem;

		// Context Menu
		private Command.ContextCommandSet generalContextMenu;
		private Command.ContextCommandSet urlRedirectionContextMenu;
		private Command.ContextCommandSet multiselectUrlRedirectionGridMenu;

		/// <summary>
		/// Cut, copy and paste are single instances shared by the ribbon and every context menu, so
		/// enabling one for a menu enables it everywhere.
		/// </summary>
		private Command.SimpleCommand copyCommand;
		private Command.SimpleCommand cutCommand;
		private Command.SimpleCommand pasteCommand;

		#endregion

		/// <summary>
		/// Only stores references; the view, commands and bindings are created later by WireRibbon,
		/// CreateView and OnLoadView.
		/// </summary>
		public AMBrowserControlDataViewController(Configuration inputConfig, AMNavBarController inputParent, System.Collections.Generic.HashSet<string> urlList)
		{
			config = inputConfig;
			parentController = inputParent;
			customUrlsBrowserControl = urlList;
		}

		#region UIFramework.Controllers.BaseViewController Members

		public override UserControl View
		{
			get { return m_view; }
		}

		public override string AutomationName
		{
			get { return "BrowserRule"; }
		}

		/// <summary>
		/// Rejects anything that is not a Rule by throwing ArgumentNullException. The view is built
		/// only on the first call and reused afterwards, but data is replaced on every call.
		/// </summary>
		public override object CreateView(object obj)
		{
			data = obj as Rule;
			if (data == null)
			{
				throw new ArgumentNullException("obj");
			}

			if (m_view == null)
			{
				m_view = new AMBrowserControlDataView();

				// On first creation, the remove command starts disabled when the rule has no
				// redirection URLs, because there is nothing to select.
				if (data.URLRedirectionURLs.Count == 0)
				{
					cmdRemoveURLRedirectionItem.Enabled = false;
				}
			}
			return m_view;
		}

		/// <summary>
		/// Detaches these handlers from the view's controls before disposing it, then clears m_view
		/// so a later CreateView builds a fresh view.
		/// </summary>
		public override void DestroyView()
		{
			if (m_view != null)
			{
				m_view.OnGridControlMouseUp -= View_OnGridControlMouseUp;
				m_view.UrlRedirectionGridView.SelectionChanged -= UrlRedirectionView_SelectionChanged;
				m_view.UrlRedirectionGridViewControl.KeyDown -= UrlRedirectionGridViewControl_KeyDown;
				m_view.UrlRedirectionGridViewControl.KeyUp -= UrlRedirectionGridViewControl_KeyUp;
				m_view.WebInstallGridView.SelectionChanged -= WebInstallGridView_SelectionChanged;
				m_view.WebInstallGridViewControl.KeyDown -= WebInstallGridViewControl_KeyDown;
				m_view.WebInstallGridViewControl.KeyUp -= WebInstallGridViewControl_KeyUp;
				m_view.WebInstallGridViewControl.Resize -= WebInstallGridViewControl_Resize;

				ColumnView colView = m_view.WebInstallGridViewControl.MainView as ColumnView;
				if (colView != null)
				{
					colView.CustomUnboundColumnData -= WebInstallColumnView_CustomUnboundColumnData;
				}
				
				m_view.Dispose();
				m_view = null;
			}
		}

		#endregion

		/// <summary>
		/// Runs once the view exists. It hooks up events for both grids, builds the web
		/// installation data source, sets the initial command states, announces itself to the
		/// parent controller, and finally binds both grids.
		/// </summary>
		public override void OnLoadView(object sender, EventArgs e)
		{
			string ruleName = data.Name;

			m_view.BannerCaption = Phrase.BrowserControlBannerText(ruleName);

			m_view.HelpRequested += view_HelpRequested;
			m_view.OnTabPageChangedEventHandler += view_OnTabPageChanged;
			m_view.OnGridControlMouseDown += view_OnGridControlMouseDown;
			m_view.OnGridControlMouseMove += view_OnGridControlMouseMove;
			m_view.OnGridControlMouseUp += View_OnGridControlMouseUp;

			// Url Redirection GridView
			m_view.UrlRedirectionGridView.SelectionChanged += UrlRedirectionView_SelectionChanged;
			m_view.UrlRedirectionGridViewControl.KeyDown += UrlRedirectionGridViewControl_KeyDown;
			m_view.UrlRedirectionGridViewControl.KeyUp += UrlRedirectionGridViewControl_KeyUp;
			m_view.UrlRedirectionGridViewControl.DoubleClick += UrlRedirectionGridViewControl_DoubleClick;

			// Web Installation GridView
			m_view.WebInstallGridView.SelectionChanged += WebInstallGridView_SelectionChanged;
			m_view.WebInstallGridViewControl.KeyDown += WebInstallGridViewControl_KeyDown;
			m_view.WebInstallGridViewControl.KeyUp += WebInstallGridViewControl_KeyUp;
			m_view.WebInstallGridViewControl.DoubleClick += WebInstallGridViewControl_DoubleClick;
			m_view.OnWebInstallGridControlMouseMove += view_OnWebInstallGridControlMouseMove;
			m_view.OnWebInstallGridControlMouseDown += view_OnWebInstallGridControlMouseDown;
			m_view.OnWebInstallGridControlMouseUp += view_OnWebInstallGridControlMouseUp;

			// The unbound redirection columns get their text from
			// UrlRedirectionGridView_CustomUnboundColumnData; if MainView is not a ColumnView,
			// those columns get no values.
			ColumnView colView = m_view.UrlRedirectionGridViewControl.MainView as ColumnView;
			if (colView != null)
			{
				colView.CustomUnboundColumnData += UrlRedirectionGridView_CustomUnboundColumnData;
			}

			// Has to exist before SetupWebInstallGrid assigns it as DataSource and before any
			// selection helper reads it; those helpers check it for null.
			webInstallBindableSource = new BindableURMRuleItemsCollection(data, APItemListType.URMWebInstallationItems);

			// Cut and copy wait for a selection, while paste depends on whether the clipboard
			// already holds an AMClipboardObject from any source.
			copyCommand.Enabled = false;
			cutCommand.Enabled = false;
			pasteCommand.Enabled = ClipboardHasData();
			cmdImportWebInstallation.Enabled = true;

			// Notify the parent about our existence.
			if (parentController != null)
			{
				parentController.ControllerChanged(this);
			}

			// Binding to ArrayView means grid row handles must go through GetDataSourceRowIndex to
			// reach the matching item, as the selection helpers do.
			m_view.UrlRedirectionGridViewControl.DataSource = data.URLRedirectionURLs.ArrayView;
			SetupWebInstallGrid();
		}

		/// <summary>
		/// Creates every ribbon command, each bound to its handler by name. The add-item command is
		/// created with a null handler. WireContextMenus then places these same instances into the
		/// context menus.
		/// </summary>
		public override void WireRibbon()
		{
			commandSet = new Command.SimpleCommandSet(GetType().Name + "RibbonCommands");

			// URL Redirection
			cmdAddURLRedirectionItem = new Command.SimpleCommand("bbiBCAddItem", (EventHandler<Command.CommandExecuteEventArgs>)null);
			cmdRemoveURLRedirectionItem = new Command.SimpleCommand("bbiBCRemoveItem", OnRemoveURLRedirectionItem);

			cutCommand = new Command.SimpleCommand("bbiCut", OnCut);
			copyCommand = new Command.SimpleCommand("bbiCopy", OnCopy);
			pasteCommand = new Command.SimpleCommand("bbiPaste", OnPaste);

			// URM
			cmdRemoveURMItem = new Command.SimpleCommand("bbiRemoveURMItem", OnRemoveItemClick);

			cmdAddURLRedirection = new Command.SimpleCommand("bbiAddUrlToRedirect", OnAddURLRedirectionItem);
			cmdEditURLRedirection = new Command.SimpleCommand("bbiEditUrlToRedirect", OnEditURLRedirectionItem);
			cmdImportWebInstallation = new Command.SimpleCommand("bbiImportActiveXTemplate", OnImportWebInstallationCommand);
			cmdAddURMWebInstallation = new Command.SimpleCommand("bbiAddURMWebInstallation", On_bbiAddWebInstallation_Click);
			editURMWebInstallation = new Command.SimpleCommand("bbiEditURMWebInstallation", OnEditWebInstallation);
			cmdAddURMElevatedHost = new Command.SimpleCommand("bbiAddURMElevatedHost", On_bbiAddElevatedHost_Click);

			commandSet.AddRange(new Command.CommandNode[] 
			{
				// url
				cmdAddURLRedirectionItem, cmdRemoveURLRedirectionItem, cmdEditURLRedirection,

				// cut, copy, paste
				cutCommand, copyCommand, pasteCommand, cmdAddURLRedirection, 
				cmdRemoveURMItem,
				cmdAddURMWebInstallation, cmdAddURMElevatedHost, cmdImportWebInstallation,
				editURMWebInstallation
		});

			// Any previous ribbons are cleared before the browser-control page is made active.
			Ribbons.Clear();
			ActiveRibbonPage = "browserControlPage";

			WireContextMenus();
		}

		/// <summary>
		/// Walks grid rows 0 to Count-1, maps each to its data index, and selects the row whose
		/// item is the very same object as searchResult.ItemObject, unselecting all others.
		/// Example: with three items where the match has data index 2 but is shown at row 0, row 0
		/// is selected and focused, rows 1 and 2 are unselected, and the method returns true. A
		/// null searchResult matches nothing, so every row is unselected.
		/// </summary>
		public bool SetItemFocus(SearchResult searchResult)
		{
			bool itemFound = false;

			// Find the menu items
			for (int i = 0; i < data.URLRedirectionURLs.ArrayView.Count; i++)
			{
				int dataIndex = m_view.UrlRedirectionGridView.GetDataSourceRowIndex(i);
				if (dataIndex > -1)
				{
					// Compares references, not values, so a copy of an item with identical fields
					// does not count as a match.
					if ((object)data.URLRedirectionURLs.ArrayView[dataIndex] == (object)searchResult?.ItemObject)
					{
						m_view.UrlRedirectionGridView.SelectRow(i);
						m_view.UrlRedirectionGridView.FocusedRowHandle = i;
						itemFound = true;
					}
					else
					{
						m_view.UrlRedirectionGridView.UnselectRow(i);
					}
				}
			}

			// Keyboard focus moves to the grid only when a match was found.
			if (itemFound)
			{
				m_view.UrlRedirectionGridControl.Select();
				m_view.Focus();
			}

			return itemFound;
		}

		/// <summary>
		/// Rebuilds the policy combo with exactly two entries whose values are
		/// ControlPanelURMPolicy members. Clearing first stops duplicates when this runs again
		/// after an import, and BeginUpdate/EndUpdate apply the change as one batch.
		/// </summary>
		private void AddComboItems()
		{
			// Apply dynamic comboboxes
			ImageComboBoxItemCollection comboItems = m_view.WebInstallBuiltinPolicyItems;
			comboItems.BeginUpdate();
			comboItems.Clear();

			comboItems.Add(new ImageComboBoxItem(Phrase.BuiltinElevate, ControlPanelURMPolicy.BuiltinElevate));
			comboItems.Add(new ImageComboBoxItem(Phrase.BuiltinRestrict, ControlPanelURMPolicy.BuiltinRestrict));

			comboItems.EndUpdate();
		}

		/// <summary>
		/// Opens the redirection dialog's own help topic, and Handled stops the request from
		/// reaching parent controls.
		/// </summary>
		private void UrlRedirectionDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpController.ShowHelp(HelpIdBrowserControlUrlRedirectionDialog);
			hlpevent.Handled = true;
		}

		/// <summary>
		/// DoubleClick supplies no coordinates, so the current mouse position is converted into
		/// grid coordinates for a hit test. A double-click on a column header best-fits that column
		/// and stops there, because only hits inside a row go on to edit.
		/// </summary>
		private void EditSelectedURLRedirectionItem()
		{
			GridControl controlGrid = m_view.UrlRedirectionGridViewControl;
			if (controlGrid != null && controlGrid.MainView is GridView gridView)
			{
				Point location = m_view.UrlRedirectionGridViewControl.PointToClient(Control.MousePosition);

				// Handle double click on column header
				GridHitInfo hitInfo = gridView.CalcHitInfo(location);
				if (hitInfo.InColumnPanel && hitInfo.Column != null)
				{
					hitInfo.Column.BestFit();
				}

				if (!hitInfo.InRow && !hitInfo.InRowCell)
				{
					return;
				}
			}

			// Edits only when exactly one item is selected and it really is a URLRedirectionItem.
			GetUrlRedirectionSelectedItems(out var selectedItems);
			if (selectedItems.Count == 1 && selectedItems[0] is URLRedirectionItem)
			{
				InternalEditURLRedirectionItem();
			}
		}

		/// <summary>
		/// Yields two new commands on each enumeration, each named with a fresh GUID, so the
		/// generated command names never clash between rebuilds of the submenu.
		/// </summary>
		System.Collections.IEnumerator EnumerateURMBuiltinPolicies()
		{
			yield return new Command.SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinElevate, OnChangeToBuiltinElevatePolicy);
			yield return new Command.SimpleCommand(Guid.NewGuid().ToString(), Phrase.BuiltinRestrict, OnChangeToBuiltinRestrictPolicy);
		}

		/// <summary>
		/// Returns the selected redirection items in the order the grid reports them, each mapped
		/// through its data source index. Negative row handles are skipped. If the main view is not
		/// a ColumnView, the list is empty.
		/// </summary>
		private void GetUrlRedirectionSelectedItems(out List<RuleItem> selectedItems)
		{
			selectedItems = new List<RuleItem>();

			ColumnView colView = m_view.UrlRedirectionGridViewControl.MainView as ColumnView;
			if (colView != null)
			{
				int[] rows = colView.GetSelectedRows();
				foreach (int index in rows)
				{
					if (index > -1)
					{
						int dataIndex = colView.GetDataSourceRowIndex(index);
						selectedItems.Add(data.URLRedirectionURLs.ArrayView[dataIndex]);
					}
				}
			}
		}

		/// <summary>
		/// The dialog edits a newly made item directly. Nothing touches the rule unless the user
		/// presses OK; the item is then added inside a transaction named after its path. A
		/// duplicate key shows an error and rolls back.
		/// </summary>
		private void InternalAddURLRedirectionItem()
		{
			URLRedirectionItem item = URLRedirectionItem.ManufactureInstance();

			using (UrlRedirectionDialog dlg = new UrlRedirectionDialog(false) { Settings = item, UrlList = customUrlsBrowserControl })
			{
				dlg.HelpRequested += UrlRedirectionDialog_HelpRequested;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string transactionName = Phrase.AddUrlRedirectionForText(dlg.Settings.Path, Phrase.FeatureNameUrlRedirectionSingular);
					config.TransactionManager.BeginTransaction(transactionName);

					try
					{
						data.URLRedirectionURLs.Add(dlg.Settings, true);
						if (dlg.Settings.RedirectToCustomUrl)
						{
							// Runs only after the collection Add succeeded, so a URL from a
							// rejected duplicate does not enter the shared set.
							customUrlsBrowserControl.Add(dlg.Settings.CustomRedirectionUrl);
						}
						config.TransactionManager.Commit();
					}
					catch (AomMapClashingKeyException)
					{
						XtraMessageBox.Show(m_view, Phrase.APItemAlreadyExists, Resources.APItemDuplicateFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						config.TransactionManager.Rollback();
					}
				}
			}
		}

		/// <summary>
		/// Works on one selected URLRedirectionItem and does nothing otherwise. The dialog gets a
		/// fresh copy of the item's fields, so Cancel leaves the real item untouched. On OK, the
		/// fields are copied back inside a monitored transaction.
		/// </summary>
		private void InternalEditURLRedirectionItem()
		{
			GetUrlRedirectionSelectedItems(out var items);
			if (items.Count != 1)
			{
				return;
			}

			URLRedirectionItem item = items[0] as URLRedirectionItem;
			if (item == null)
			{
				return;
			}

			using (UrlRedirectionDialog dlg = new UrlRedirectionDialog(true))
			{

				dlg.Settings = URLRedirectionItem.ManufactureInstance();
				dlg.Settings.Path = item.Path;
				dlg.Settings.Description = item.Description;
				dlg.Settings.UseRegularExpression = item.UseRegularExpression;
				dlg.Settings.Action = item.Action;
				dlg.Settings.RedirectToCustomUrl = item.RedirectToCustomUrl;
				dlg.Settings.CustomRedirectionUrl = item.CustomRedirectionUrl;
				dlg.UrlList = customUrlsBrowserControl;

				dlg.HelpRequested += UrlRedirectionDialog_HelpRequested;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string transactionName = Phrase.EditUrlRedirectionTransaction(item.Path);

					using (Transaction t = item.TransactionManager.BeginMonitoredTransaction(transactionName))
					{

						try
						{

							// Don't save any changes
							if (item.Path == dlg.Settings.Path && item.UseRegularExpression == dlg.Settings.UseRegularExpression
								&& item.Action == dlg.Settings.Action && item.RedirectToCustomUrl == dlg.Settings.RedirectToCustomUrl
								&& item.CustomRedirectionUrl == dlg.Settings.CustomRedirectionUrl
								&& dlg.Settings.Description == item.Description)
							{
								t.Rollback();
							}
							else
							{
								// The shared URL set is updated before the item's fields are
								// assigned.
								if (dlg.Settings.RedirectToCustomUrl)
								{
									customUrlsBrowserControl.Add(dlg.Settings.CustomRedirectionUrl);
								}
								item.Path = dlg.Settings.Path;
								item.Description = dlg.Settings.Description;
								item.UseRegularExpression = dlg.Settings.UseRegularExpression;
								item.Action = dlg.Settings.Action;
								item.RedirectToCustomUrl = dlg.Settings.RedirectToCustomUrl;
								item.CustomRedirectionUrl = dlg.Settings.CustomRedirectionUrl;
								t.Commit();
							}
						}
						catch (AomMapClashingKeyException)
						{
							// A key clash raised while assigning the new path shows an error and
							// rolls back the whole edit.
							XtraMessageBox.Show(m_view, Phrase.APItemEditCommandlineAlreadyExists, Resources.APItemDuplicateFoundCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
							t.Rollback();
						}
					}
				}
			}
		}

		/// <summary>
		/// ImportSnippetHelper does the import; the policy combo is rebuilt afterwards.
		/// </summary>
		private void InternalImportTemplate()
		{
			ImportSnippetHelper.Import(config, data);
			AddComboItems();
		}

		/// <summary>
		/// Asks for confirmation before doing anything else. The message names the path when
		/// exactly one item is selected and uses the plural text otherwise. Only a No answer
		/// aborts. Removal happens in one transaction whose name depends on the count; the grid is
		/// then refreshed, the first remaining row is selected, and the remove command is enabled
		/// only if items remain.
		/// </summary>
		private void InternalRemoveURLRedirectionItem()
		{
			GetUrlRedirectionSelectedItems(out var items);
			string dlgMessage;
			if (items.Count == 1)
			{
				dlgMessage = Phrase.RemoveSelectedUrlText(items[0].Path);
			}
			else
			{
				dlgMessage = Phrase.RemoveSelectedUrlsText;
			}

			// Show confirmation message
			DialogResult result = XtraMessageBox.Show(m_view, dlgMessage
					, Phrase.ConfirmRemoveCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (result == DialogResult.No)
				return;

			// If no item, return
			if (items.Count > 0)
			{
				if (items.Count == 1)
				{
					data.TransactionManager.BeginTransaction(Phrase.RemoveUrlRedirectionTransaction);
				}
				else
				{
					data.TransactionManager.BeginTransaction(Phrase.RemoveUrlRedirectionMultipleTransaction);
				}

				// Remove selected items from collection
				foreach (RuleItem item in items)
				{
					data.URLRedirectionURLs.Remove(item);
				}
				data.TransactionManager.Commit();

				// Select after removing item from the item list.
				ColumnView view = m_view.UrlRedirectionGridViewControl.MainView
					as ColumnView;
				// Reselecting the focused row before the refresh keeps a row highlighted; if items
				// remain, the block below replaces this with row 0.
				if (view != null)
				{
					int focusIndex = view.FocusedRowHandle;
					view.SelectRow(focusIndex);
				}

				// Refresh the grid
				m_view.UrlRedirectionGridViewControl.RefreshDataSource();

				// Select the 1st item if any remaining
				if (data.URLRedirectionURLs.Count > 0)
				{
					m_view.UrlRedirectionGridView.ClearSelection();
					m_view.UrlRedirectionGridView.SelectRow(0);
					m_view.UrlRedirectionGridView.FocusedRowHandle = 0;
				}

				cmdRemoveURLRedirectionItem.Enabled = data.URLRedirectionURLs.Count > 0;
			}
		}

		private void On_bbiAddElevatedHost_Click(object sender, EventArgs e)
		{
			InternalAddElevatedHost();
		}

		private void On_bbiAddWebInstallation_Click(object sender, EventArgs e)
		{
			InternalAddWebInstallation();
		}

		private void OnAddURLRedirectionItem(object sender, EventArgs e)
		{
			InternalAddURLRedirectionItem();
		}

		/// <summary>
		/// Acts only while the web installations tab is showing. Every selected item whose
		/// application is a WebInstallation gets the elevate policy, all in one transaction;
		/// elevated hosts in the selection are skipped. RefreshData then redraws the policy column.
		/// </summary>
		private void OnChangeToBuiltinElevatePolicy(object sender, EventArgs e)
		{
			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
			{
				GetWebInstallSelectedItems(out var selectedItems);
				if (selectedItems.Count > 0)
				{
					string displayNameElevate = Phrase.BuiltinElevate;
					string transactionName = Phrase.URMChangePolicy(displayNameElevate);
					data.TransactionManager.BeginTransaction(transactionName);

					foreach (URMRuleItem item in selectedItems)
					{
						if (item.Application is WebInstallation webInstallation)
						{
							webInstallation.PolicyAction = ControlPanelURMPolicy.BuiltinElevate;
						}
					}
					data.TransactionManager.Commit();
					m_view.WebInstallGridView.RefreshData();
				}
			}
		}

		/// <summary>
		/// Same as the elevate handler, but sets the restrict policy on the selected
		/// WebInstallation items.
		/// </summary>
		private void OnChangeToBuiltinRestrictPolicy(object sender, EventArgs e)
		{
			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
			{
				GetWebInstallSelectedItems(out var selectedItems);
				if (selectedItems.Count > 0)
				{
					string displayNameRestrict = Phrase.BuiltinRestrict;
					string transactionName = Phrase.URMChangePolicy(displayNameRestrict);
					data.TransactionManager.BeginTransaction(transactionName);

					foreach (URMRuleItem item in selectedItems)
					{
						if (item.Application is WebInstallation webInstallation)
						{
							webInstallation.PolicyAction = ControlPanelURMPolicy.BuiltinRestrict;
						}
					}
					data.TransactionManager.Commit();
					m_view.WebInstallGridView.RefreshData();
				}
			}
		}

		private void OnEditURLRedirectionItem(object sender, EventArgs e)
		{
			InternalEditURLRedirectionItem();
		}

		/// <summary>
		/// When the sender is a GridControl, the current mouse point has to land in a row; any
		/// other sender skips that check. One selected item is then sent to the editor that matches
		/// its application type.
		/// </summary>
		private void OnEditWebInstallation(object sender, EventArgs e)
		{
			// To prevent keyboard being used for editing
			GridControl controlGrid = sender as GridControl;
			if (controlGrid != null && controlGrid.MainView is GridView gridView)
			{
				Point location = m_view.WebInstallGridViewControl.PointToClient(Control.MousePosition);
				GridHitInfo hitInfo = gridView.CalcHitInfo(location);

				if (!hitInfo.InRow && !hitInfo.InRowCell)
				{
					return;
				}
			}

			GetWebInstallSelectedItems(out var selectedItems);
			if (selectedItems.Count == 1)
			{
				if (selectedItems[0].Application is WebInstallation)
				{
					InternalEditWebInstallation();
				}
				if (selectedItems[0].Application is ElevatedHost)
				{
					InternalEditElevatedHost();
				}
			}
		}

		private void OnImportWebInstallationCommand(object sender, EventArgs e)
		{
			InternalImportTemplate();
		}

		/// <summary>
		/// Removes only while the web installation grid has focus; right-clicks and tab changes
		/// move focus there so this check passes.
		/// </summary>
		private void OnRemoveItemClick(object sender, EventArgs e)
		{
			if (this.m_view.WebInstallGridViewControl.Focused)
			{
				InternalRemoveWebInstallationItem();
			}
		}

		/// <summary>
		/// Removes only while the redirection grid has focus, which View_OnGridControlMouseUp
		/// arranges before it shows the menu.
		/// </summary>
		private void OnRemoveURLRedirectionItem(object sender, EventArgs e)
		{
			if (this.m_view.UrlRedirectionGridViewControl.Focused)
			{
				InternalRemoveURLRedirectionItem();
			}
		}

		// Refresh the Ribbon
		private void RefreshBrowserControlRibbon()
		{
			// Remove, cut and copy are enabled when anything is selected. Edit is enabled only for
			// a single URLRedirectionItem. An empty selection disables remove.
			GetUrlRedirectionSelectedItems(out var items);
			if (items.Count > 0)
			{
				cmdRemoveURLRedirectionItem.Enabled = true;
				copyCommand.Enabled = true;
				cutCommand.Enabled = true;

				// Can only edit the item if 1 item is selected
				if (items.Count == 1 && items[0] is URLRedirectionItem)
				{
					cmdEditURLRedirection.Enabled = true;
					return;
				}
			}
			else
			{
				cmdRemoveURLRedirectionItem.Enabled = false;
			}
		}

		#region RuleItemGridController.cs

		/// <summary>
		/// Column 0 of the web grid. SetupWebInstallGrid sorts and groups by it, and its value is
		/// the item's type order.
		/// </summary>
		static APItemColumnDefinition CreateRuleItemTypeColumn()
		{
			return new APItemColumnDefinition("RuleItemType", "RuleItemType", 80, false);
		}

		/// <summary>
		/// Builds the web installation grid from scratch. It registers the blank editor, defines
		/// three unbound columns, fills the policy combo, attaches the cell-edit and unbound-data
		/// handlers, groups by the type column, and only then binds the data source and expands the
		/// groups.
		/// </summary>
		private void SetupWebInstallGrid()
		{
			EmptyEditor = new RepositoryItem();
			// The editor has to be in the grid's repository before
			// WebInstallGridView_CustomRowCellEdit can assign it to a cell.
			m_view.WebInstallGridViewControl.RepositoryItems.Add(EmptyEditor);

			ColumnView mainView = m_view.WebInstallGridViewControl.MainView as ColumnView;
			if (mainView == null)
				return;

			// Main grid control
			mainView.Columns.Clear();

			// Setup columns. This is keyed by fieldname
			APItemColumnDefinitionCollection columns = new APItemColumnDefinitionCollection();
			// The unbound-data and cell-edit handlers find these columns by the names
			// colCustomPath and colURMPolicy, and treat any other column as the type column.
			columns.Add(CreateRuleItemTypeColumn());
			columns.Add(new APItemColumnDefinition("CustomPath", Phrase.ItemText, 300, false));
			columns.Add(new APItemColumnDefinition("URMPolicy", Phrase.Policy, 100, true));

			// ComboBox
			AddComboItems();

			// Cell Editor
			m_view.WebInstallGridView.CustomRowCellEdit += WebInstallGridView_CustomRowCellEdit;

			// Setup GridView columns
			foreach (var colDef in columns)
			{
				GridColumn gridCol = mainView.Columns.AddField(colDef.FieldName);
				// The type column holds integers so grouping sorts by type order. Path is
				// read-only here. Only the policy column is editable, and its dropdown button is
				// always shown.
				if (string.Equals(colDef.FieldName, "RuleItemType", StringComparison.OrdinalIgnoreCase))
				{
					gridCol.UnboundType = UnboundColumnType.Integer;
					colDef.AllowEdit = false;
				}
				else if (string.Equals(colDef.FieldName, "URMPolicy", StringComparison.OrdinalIgnoreCase))
				{
					gridCol.UnboundType = UnboundColumnType.String;
					gridCol.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
					colDef.AllowEdit = true;
				}
				else if (string.Equals(colDef.FieldName, "CustomPath", StringComparison.OrdinalIgnoreCase))
				{
					gridCol.UnboundType = UnboundColumnType.String;
					colDef.AllowEdit = false;
				}

				// The display position follows the list order: type at 0, path at 1, policy at 2.
				gridCol.VisibleIndex = columns.IndexOf(colDef);
				gridCol.Caption = colDef.Caption;
				gridCol.Width = colDef.Width;
				gridCol.OptionsColumn.AllowEdit = colDef.AllowEdit;
				gridCol.Fixed = colDef.Fixed ? FixedStyle.Left : FixedStyle.None;

				gridCol.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			}

			// Attach to the unbound column data handler
			mainView.CustomUnboundColumnData += WebInstallColumnView_CustomUnboundColumnData;

			GridView gridView = m_view.WebInstallGridViewControl.MainView as GridView;
			if (gridView == null)
				return;

			// Enable grouping
			gridView.GroupCount = 1;
			gridView.SortInfo.AddRange(new[] { new GridColumnSortInfo(mainView.Columns[0], DevExpress.Data.ColumnSortOrder.Ascending) });
			gridView.CustomDrawGroupRow += WebInstallGridView_CustomDrawGroupRow;
			gridView.CustomDrawColumnHeader += WebInstallGridView_CustomDrawColumnHeader;

			// Use custom data source
			m_view.WebInstallGridViewControl.DataSource = webInstallBindableSource;
			gridView.OptionsView.ColumnAutoWidth = true;

			m_view.WebInstallGridViewControl.Resize += WebInstallGridViewControl_Resize;

			gridView.ExpandAllGroups();
		}

		/// <summary>
		/// Coordinates are in the grid's client space. Clicks on headers show no menu. Empty space
		/// gets the general menu with cut and copy disabled. A row gets the multi-select menu when
		/// more than one item is selected, and the single-item menu otherwise.
		/// </summary>
		private void ShowUrlRedirectionContextMenu(int xPosition, int yPosition)
		{
			GridHitInfo hitInfo = m_view.UrlRedirectionGridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition))
				as GridHitInfo;

			if (hitInfo != null && !hitInfo.InColumn)  // Prevent grid cell context menu appearing in header
			{
				//Have to enable/disable the paste button because of the way these context menus are built.
				pasteCommand.Enabled = ClipboardHasData();
				if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
				{
					generalContextMenu.Show(m_view.UrlRedirectionGridViewControl, new Point(xPosition, yPosition));
					cutCommand.Enabled = false;
					copyCommand.Enabled = false;
				}
				else
				{
					cutCommand.Enabled = true;
					copyCommand.Enabled = true;

					GetUrlRedirectionSelectedItems(out var selectedItems);
					if (selectedItems.Count > 1)
						multiselectUrlRedirectionGridMenu.Show(m_view.UrlRedirectionGridViewControl, new Point(xPosition, yPosition));
					else
						urlRedirectionContextMenu.Show(m_view.UrlRedirectionGridViewControl, new Point(xPosition, yPosition));
				}
			}
		}

		/// <summary>
		/// Only fills values for display; set requests are ignored. ListSourceRowIndex indexes the
		/// same ArrayView the grid is bound to. The redirection column is blank for Allow items;
		/// otherwise it shows the custom URL when RedirectToCustomUrl is set, or a default page
		/// phrase if not.
		/// </summary>
		private void UrlRedirectionGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			if (e.IsSetData)
				return;

			URLRedirectionItem item = data.URLRedirectionURLs.ArrayView[e.ListSourceRowIndex];

			if (string.CompareOrdinal(e.Column.Name, "redirectionURLGridColumn") == 0)
			{
				if (item.Action == URLRedirectionAction.Allow)
				{
					// An allowed URL has no redirection target, so the cell is left blank.
					e.Value = string.Empty;
				}
				else
				{
					e.Value = item.RedirectToCustomUrl ? item.CustomRedirectionUrl :
						Phrase.ConfigReportDefaultValroTroPage;
				}
			}
			else if (string.CompareOrdinal(e.Column.Name, "urlActionGridColumn") == 0)
			{
				// The action column's text is chosen by whether Action equals Redirect; any other
				// action gets the second phrase.
				e.Value = (item.Action == URLRedirectionAction.Redirect ? Phrase.URLRedirectionActionDeny : Phrase.URLRedirectionAction);
			}
		}

		private void UrlRedirectionGridViewControl_DoubleClick(object sender, EventArgs e)
		{
			EditSelectedURLRedirectionItem();
		}

		/// <summary>
		/// Delete goes through the same confirm-and-remove path as the command. Handled keeps the
		/// grid from also handling the key.
		/// </summary>
		private void UrlRedirectionGridViewControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				InternalRemoveURLRedirectionItem();
				e.Handled = true;
			}
		}

		/// <summary>
		/// The Apps key opens the menu at the centre of the first selected row that is visible, or
		/// at (5,5) if none is. Example: a row with bounds Left 0, Right 400, Top 40, Bottom 60
		/// gives (200, 50); integer division rounds odd sums down.
		/// </summary>
		private void UrlRedirectionGridViewControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Apps)
			{
				ColumnView colView = m_view.UrlRedirectionGridViewControl.MainView as ColumnView;
				const int defaultPositionX = 5;
				const int defaultPositionY = 5;
				int positionX = defaultPositionX;
				int positionY = defaultPositionY;

				if (colView != null)
				{
					int[] rows = colView.GetSelectedRows();
					foreach (int itemIndex in rows)
					{
						if (RowVisibleState.Visible == m_view.UrlRedirectionGridView.IsRowVisible(itemIndex))
						{
							GridViewInfo gridInfo = m_view.UrlRedirectionGridView.GetViewInfo() as GridViewInfo;
							if (gridInfo == null)
							{
								break;
							}
							GridRowInfo rowInfo = gridInfo.GetGridRowInfo(itemIndex);

							// Calculate the middle of the rule row item
							positionX = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
							positionY = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;

							break;
						}
					}
				}

				ShowUrlRedirectionContextMenu(positionX, positionY);
				e.Handled = true;
			}
		}

		private void UrlRedirectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Refresh the Ribbon
			RefreshBrowserControlRibbon();
		}

		/// <summary>
		/// Passes this controller, which supplies the help topic through IHelpTopicSource.Topic.
		/// </summary>
		private void view_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(this);
		}

		/// <summary>
		/// Acts on right-button release only.
		/// </summary>
		private void View_OnGridControlMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Focus the URM gridview before the context menu showing 
				// so that the selected row is highlighted else the
				// last used gridview will be highlighted in the context menu.
				m_view.UrlRedirectionGridViewControl.Focus();
				ShowUrlRedirectionContextMenu(e.X, e.Y);
			}
		}

		/// <summary>
		/// Moves focus into the grid of the new tab, so the focus-gated remove commands and the
		/// keyboard shortcuts work without an extra click.
		/// </summary>
		private void view_OnTabPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (ReferenceEquals(e.Page, m_view.TabPageUrlRedirection))
			{
				m_view.UrlRedirectionGridViewControl.Focus();
			}
			else if (ReferenceEquals(e.Page, m_view.TabPageWebInstallations))
			{
				m_view.WebInstallGridViewControl.Focus();
			}
		}

		/// <summary>
		/// Handles reads and writes for the web grid's unbound columns. The path column reads
		/// KeyPath. Writing the path renames the WebInstallation or ElevatedHost and its KeyPath
		/// inside a transaction; a key clash rolls back and shows an error. The policy column reads
		/// and writes only WebInstallation policies. Any other column returns the item's type
		/// order, which is used for grouping.
		/// </summary>
		private void WebInstallColumnView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			URMRuleItem item = webInstallBindableSource[e.ListSourceRowIndex] as URMRuleItem;

			if (string.Equals(e.Column.Name, "colCustomPath", StringComparison.OrdinalIgnoreCase))
			{
				if (item == null)
					return;

				// Enable custom source setup
				if (e.IsGetData)
				{
					e.Value = item.KeyPath;
				}
				else
				{
					string featureName = Phrase.FeatureNameWebInstallationSingular;
					item.TransactionManager.BeginTransaction(Phrase.EditWebInstallationTransaction(item.KeyPath, featureName));
					try
					{
						if (item.Application is WebInstallation)
						{
							WebInstallation webInstallation = (item.Application) as WebInstallation;

							webInstallation.Path = e.Value.ToString();
							item.KeyPath = webInstallation.Path;

							item.TransactionManager.Commit();
						}
						else if (item.Application is ElevatedHost)
						{
							ElevatedHost elevatedHost = (item.Application) as ElevatedHost;

							elevatedHost.Path = e.Value.ToString();
							item.KeyPath = elevatedHost.Path;

							item.TransactionManager.Commit();
						}
					}
					catch (AomMapClashingKeyException)
					{
						item.TransactionManager.Rollback();
						string dlgMessage = Phrase.WebInstallationErrorNameAlreadyExists;
						string dlgCaption = Resources.APItemDuplicateFoundCaption;
						XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else if (string.Equals(e.Column.Name, "colURMPolicy", StringComparison.OrdinalIgnoreCase))
			{
				if (item == null)
					return;

				if (e.IsGetData)
				{
					// Elevated hosts leave Value unset, so their policy cell stays empty.
					if (item.Application is WebInstallation webInstallation)
					{
						e.Value = webInstallation.PolicyAction;
					}
				}
				else if (item.Application is WebInstallation webInstallation2)
				{
					// Converts the cell value back by enum name. The combo items carry
					// ControlPanelURMPolicy values, so ToString yields a name such as
					// BuiltinElevate, which Parse accepts.
					ControlPanelURMPolicy policyAction = (ControlPanelURMPolicy)Enum.Parse(typeof(ControlPanelURMPolicy), e.Value.ToString());
					webInstallation2.PolicyAction = policyAction;
				}
			}
			else
			{
				e.Value = RuleItemGridController.RuleItemTypeToRuleItemOrder(item);
			}
		}

		/// <summary>
		/// Records the header bounds on the first draw only, widened to the whole control.
		/// </summary>
		private void WebInstallGridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
		{
			if (WebInstallFirstColumnHeader)
			{
				WebInstallColumnHeaderRegion = e.Bounds;
				WebInstallColumnHeaderRegion.Width = m_view.WebInstallGridViewControl.Width;
			}
			WebInstallFirstColumnHeader = false;
		}

		/// <summary>
		/// EditValue is the grouped type-order integer from the type column; it is cast back to
		/// RuleItemOrder to get readable group text.
		/// </summary>
		private void WebInstallGridView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
		{
			GridGroupRowInfo info = e.Info as GridGroupRowInfo;
			info.GroupText = RuleItemGridController.RuleItemOrderToPhrase((RuleItemGridController.RuleItemOrder)info.EditValue);
		}

		/// <summary>
		/// Picks an editor for each policy cell: the builtin policy combo for WebInstallation rows,
		/// the blank editor for ElevatedHost rows, and the column's default for any other row.
		/// </summary>
		private void WebInstallGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.Column.Name.Equals("colURMPolicy"))
			{
				GridView gridView = sender as GridView;
				URMRuleItem item = gridView?.GetRow(e.RowHandle) as URMRuleItem;
				if (item != null)
				{
					if (item.Application is WebInstallation)
					{
						e.RepositoryItem = m_view.WebInstallBuiltinPolicyCombo;
					}
					else if (item.Application is ElevatedHost)
					{
						e.RepositoryItem = EmptyEditor;
					}
				}
			}
		}

		private void WebInstallGridViewControl_Resize(object sender, EventArgs e)
		{
			WebInstallColumnHeaderRegion.Width = m_view.WebInstallGridViewControl.Width;
		}

		/// <summary>
		/// Builds five context menus that share the same command instances. The three redirection
		/// menus reuse one cut/copy/paste array; each web menu builds its own equal array. The
		/// single-select web menu adds edit and the policy submenu, and the multi-select one leaves
		/// out edit.
		/// </summary>
		private void WireContextMenus()
		{
			// General context menu
			var generalCommands = new Command.CommandNode[]
				{
					cutCommand,
					copyCommand,
					pasteCommand,
					new Command.CommandSeparator()
				};

			generalContextMenu = new Command.ContextCommandSet(GetType().Name + "generalContextMenu");
			generalContextMenu.AddRange(generalCommands);
			generalContextMenu.AddRange(new Command.CommandNode[]
			{
				new Command.CommandSeparator(),
				cmdAddURLRedirection
			});


			// Url Redirection Context Menu
			urlRedirectionContextMenu = new Command.ContextCommandSet(GetType().Name + "urlRedirectionContextMenu");
			urlRedirectionContextMenu.AddRange(generalCommands);
			urlRedirectionContextMenu.Add(new Command.CommandSeparator());
			urlRedirectionContextMenu.Add(cmdEditURLRedirection);
			urlRedirectionContextMenu.Add(new Command.CommandSeparator());
			urlRedirectionContextMenu.Add(cmdRemoveURLRedirectionItem);
			urlRedirectionContextMenu.Add(new Command.CommandSeparator());
			urlRedirectionContextMenu.Add(cmdAddURLRedirection);

			// The third argument's meaning is set by DynamicCommandSet. Its children come from
			// EnumerateURMBuiltinPolicies, and ShowWebInstallContextMenu enables or disables the
			// whole submenu.
			cmdChangeBuiltinPolicy = new Command.DynamicCommandSet(GetType().Name + "cmdChangeBuiltinPolicy", EnumerateURMBuiltinPolicies, true)
			{ Caption = Phrase.ContextChangePolicy };


			// Url Redirection Multiselect Context Menu
			multiselectUrlRedirectionGridMenu = new Command.ContextCommandSet(GetType().Name + "multiselectUrlRedirectionGridMenu");

			multiselectUrlRedirectionGridMenu.AddRange(generalCommands);
			multiselectUrlRedirectionGridMenu.Add(new Command.CommandSeparator());
			multiselectUrlRedirectionGridMenu.Add(cmdRemoveURLRedirectionItem);
			multiselectUrlRedirectionGridMenu.Add(new Command.CommandSeparator());
			multiselectUrlRedirectionGridMenu.Add(cmdAddURLRedirection);

			// Web Installation General Context Menu
			webInstallGeneralContextMenu = new Command.ContextCommandSet(GetType().Name + "webInstallGeneralContextMenu");
			webInstallGeneralContextMenu.AddRange(new Command.CommandNode[]
				{
					cutCommand,
					copyCommand,
					pasteCommand,
					new Command.CommandSeparator()
				});

			webInstallGeneralContextMenu.Add(cmdAddURMWebInstallation);
			webInstallGeneralContextMenu.Add(cmdAddURMElevatedHost);
			webInstallGeneralContextMenu.Add(cmdImportWebInstallation);

			// Web Installation Context Menu (Single Select)
			webInstallSingleSelectContextMenu = new Command.ContextCommandSet(GetType().Name + "webInstallSingleSelectContextMenu");
			webInstallSingleSelectContextMenu.AddRange(new Command.CommandNode[]
				{
					cutCommand,
					copyCommand,
					pasteCommand,
					new Command.CommandSeparator()
				});

			webInstallSingleSelectContextMenu.Add(cmdAddURMWebInstallation);
			webInstallSingleSelectContextMenu.Add(cmdAddURMElevatedHost);
			webInstallSingleSelectContextMenu.Add(editURMWebInstallation);
			webInstallSingleSelectContextMenu.Add(cmdChangeBuiltinPolicy);
			webInstallSingleSelectContextMenu.Add(cmdImportWebInstallation);
			webInstallSingleSelectContextMenu.Add(new Command.CommandSeparator());
			webInstallSingleSelectContextMenu.Add(cmdRemoveURMItem);

			// Web Installation Context Menu (Multiple Select)
			webInstallMultiSelectContextMenu = new Command.ContextCommandSet(GetType().Name + "webInstallMultiSelectContextMenu");
			webInstallMultiSelectContextMenu.AddRange(new Command.CommandNode[]
				{
					cutCommand,
					copyCommand,
					pasteCommand,
					new Command.CommandSeparator()
				});

			webInstallMultiSelectContextMenu.Add(cmdAddURMWebInstallation);
			webInstallMultiSelectContextMenu.Add(cmdChangeBuiltinPolicy);
			webInstallMultiSelectContextMenu.Add(cmdImportWebInstallation);
			webInstallMultiSelectContextMenu.Add(cmdAddURMElevatedHost);
			webInstallMultiSelectContextMenu.Add(new Command.CommandSeparator());
			webInstallMultiSelectContextMenu.Add(cmdRemoveURMItem);
		}

		/// <summary>
		/// A drag starts only once the pointer leaves a DragSize box centred on the press point.
		/// Example: with a 4x4 drag size and a press at (100,50), the box spans (98,48) to
		/// (102,52), so moving to (103,50) starts the drag. Holding only Ctrl copies; otherwise the
		/// items move. downHitInfo is cleared so one press starts at most one drag.
		/// </summary>
		private void view_OnWebInstallGridControlMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && downHitInfo != null)
			{
				// Select the row that the mouse down was actually on rather than the currently selected rows.
				ColumnView colView = m_view.WebInstallGridViewControl.MainView as ColumnView;
				// Selects the pressed row even if another row was focused, so the row under the
				// press is among the dragged rows.
				colView?.SelectRow(downHitInfo.RowHandle);

				Size dragSize = SystemInformation.DragSize;
				Rectangle dragRect = new Rectangle(
					new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2),
					dragSize);

				if (!dragRect.Contains(new Point(e.X, e.Y)))
				{
					// If holding down the ctrl key, only copy, else move, This overrides the default 
					// for dragging between controls.
					bool deleteFromThisCollection = !(Control.ModifierKeys == Keys.Control);
					DoWebInstallationDrag(deleteFromThisCollection);
					downHitInfo = null;
				}
			}
		}

		/// <summary>
		/// Only a left press inside a row arms a drag; any other press clears it.
		/// </summary>
		private void view_OnWebInstallGridControlMouseDown(object sender, MouseEventArgs e)
		{
			downHitInfo = null;
			GridHitInfo hitInfo = m_view.WebInstallGridView.CalcHitInfo(new Point(e.X, e.Y));
			if (e.Button == MouseButtons.Left && hitInfo.InRow)
			{
				downHitInfo = hitInfo;
			}
		}

		private void view_OnWebInstallGridControlMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ShowWebInstallContextMenu(e.X, e.Y);
			}
		}

		/// <summary>
		/// Move is requested when the source should lose the items, and Copy otherwise. DoDragDrop
		/// does not return until the drop finishes or is cancelled.
		/// </summary>
		private void DoWebInstallationDrag(bool deleteFromThisCollection)
		{
			AMDragObject<URMRuleItem> dragObject = CreateURMRuleItemSelectionDataObject(deleteFromThisCollection);

			if (dragObject != null)
			{
				DragDropEffects effect = DragDropEffects.Copy;
				if (deleteFromThisCollection)
				{
					effect = DragDropEffects.Move;
				}
				m_view.WebInstallGridViewControl.DoDragDrop(dragObject, effect);
			}
		}

		/// <summary>
		/// Returns null when nothing is selected. FromSourceList is set only while the web
		/// installations tab is showing. The drag carries the live items, the source rule and this
		/// controller so the drop target can remove them from the source.
		/// </summary>
		private AMDragObject<URMRuleItem> CreateURMRuleItemSelectionDataObject(bool deleteFromThisCollection)
		{
			GetSelectedItems(out var items); // for web installations and elevated hosts
			AMDragObject<URMRuleItem> dragObject = null;
			if (items.Count > 0)
			{
				dragObject = new AMDragObject<URMRuleItem> { DragObjects = items };

				if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
				{
					dragObject.FromSourceList = AMDragObject<URMRuleItem>.DraggingFromSourceList.URMWebInstallations;
				}

				dragObject.SourceRule = data;
				dragObject.DeleteFromSource = deleteFromThisCollection;
				dragObject.SourceController = this;
			}

			return dragObject;
		}

		/// <summary>
		/// Shares the header best-fit and row-only rules with the redirection double-click, then
		/// sends a single selected item to the editor that matches its application type.
		/// </summary>
		private void WebInstallGridViewControl_DoubleClick(object sender, EventArgs e)
		{
			// To prevent keyboard being used for editing
			GridControl controlGrid = sender as GridControl;
			if (controlGrid != null && controlGrid.MainView is GridView gridView)
			{
				Point location = m_view.WebInstallGridViewControl.PointToClient(Control.MousePosition);


				// Handle double click on column header
				GridHitInfo hitInfo = gridView.CalcHitInfo(location);

				if (hitInfo.InColumnPanel && hitInfo.Column != null)
				{
					hitInfo.Column.BestFit();
				}

				if (!hitInfo.InRow && !hitInfo.InRowCell)
				{
					return;
				}
			}

			GetWebInstallSelectedItems(out var items);
			if (items.Count == 1)
			{
				if (items[0].Application is WebInstallation)
				{
					InternalEditWebInstallation();
				}
				if (items[0].Application is ElevatedHost)
				{
					InternalEditElevatedHost();
				}

			}
		}

		/// <summary>
		/// Fixed help topic paths for the elevated host and web installation dialogs; Handled stops
		/// the request from bubbling to the owner.
		/// </summary>
		internal static void dlg_ElevatedHostHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(@"\AM\Configuration\Views\Rules\URM\ElevatedHost");
			hlpevent.Handled = true;
		}

		internal static void dlg_WebInstallationtHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			HelpLinkResolver.Launch(@"\AM\Configuration\Views\Rules\URM\WebInstallations");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Starts the dialog from a new host's default values and passes it the key paths already
		/// in the elevated host collection. On OK, the host is wrapped in a URMRuleItem whose
		/// KeyPath equals the host path and which applies to child processes, then added inside a
		/// transaction; a key clash shows an error and rolls back.
		/// </summary>
		private void InternalAddElevatedHost()
		{
			ElevatedHost item = ElevatedHost.ManufactureInstance();

			// List of current elevated hosts added
			List<string> tempList = new List<string>();
			foreach (URMRuleItem temp in data.UserRightsRules.URMElevatedHost)
			{
				tempList.Add(temp.KeyPath);
			}

			using (ElevatedHostDialog dlg = new ElevatedHostDialog(true, tempList))
			{

				//Name property is mapped to Path
				dlg.Name = item.Path;
				dlg.SimpleURL = item.URL;
				dlg.UseRegularExpression = item.UseRegularExpression;

				dlg.HelpRequested += dlg_ElevatedHostHelpRequested;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string featureName = Phrase.FeatureNameElevatedHostSingle;
					config.TransactionManager.BeginTransaction(Phrase.AddWebInstallationForText(dlg.Name, featureName));

					try
					{
						URMRuleItem URMElevatedHostItem = URMRuleItem.ManufactureInstance();

						item.Path = dlg.Name;
						item.URL = dlg.SimpleURL;
						item.UseRegularExpression = dlg.UseRegularExpression;

						URMElevatedHostItem.Application = item;
						URMElevatedHostItem.KeyPath = item.Path;
						URMElevatedHostItem.ApplyToChildProcesses = true;

						data.UserRightsRules.URMElevatedHost.Add(URMElevatedHostItem, true);
						config.TransactionManager.Commit();
					}
					catch (AomMapClashingKeyException)
					{
						string dlgMessage = Phrase.APItemAlreadyExists;
						string dlgCaption = Resources.APItemDuplicateFoundCaption;
						XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						config.TransactionManager.Rollback();
					}
				}
			}
		}

		/// <summary>
		/// Works like InternalAddElevatedHost, but copies the full set of web installation fields
		/// both ways between a new WebInstallation and the dialog, and adds the wrapper to the web
		/// installation collection.
		/// </summary>
		private void InternalAddWebInstallation()
		{
			WebInstallation item = WebInstallation.ManufactureInstance();

			// List of current WebInstallations added
			List<string> tempList = new List<string>();
			foreach (URMRuleItem temp in data.UserRightsRules.URMWebInstallations)
			{
				tempList.Add(temp.KeyPath);
			}

			using (WebInstallationDialog dlg = new WebInstallationDialog(true, tempList))
			{

				//Name property is mapped to Path
				dlg.Name = item.Path;
				dlg.OnlySignedApps = item.SignedControlsOnly;
				dlg.SimpleData = item.SimpleSettings;
				dlg.SimpleURL = item.URL;
				dlg.UseRegularExpressionURL = item.UseRegularExpressionURL;
				dlg.AdvancedURL = item.SourceURL;
				dlg.UseRegularExpressionAdvancedURL = item.UseRegularExpressionInstallerURL;
				dlg.ClassID = item.ClassID;
				dlg.MinimumVersion = item.MinimumVersion;
				dlg.MaximumVersion = item.MaximumVersion;

				dlg.HelpRequested += dlg_WebInstallationtHelpRequested;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					string featureName = Phrase.FeatureNameWebInstallationSingular;
					config.TransactionManager.BeginTransaction(Phrase.AddWebInstallationForText(dlg.Name, featureName));

					try
					{
						URMRuleItem urmItem = URMRuleItem.ManufactureInstance();

						item.Path = dlg.Name;
						item.SignedControlsOnly = dlg.OnlySignedApps;
						item.SimpleSettings = dlg.SimpleData;
						item.URL = dlg.SimpleURL;
						item.UseRegularExpressionURL = dlg.UseRegularExpressionURL;
						item.SourceURL = dlg.AdvancedURL;
						item.UseRegularExpressionInstallerURL = dlg.UseRegularExpressionAdvancedURL;
						item.ClassID = dlg.ClassID;
						item.MinimumVersion = dlg.MinimumVersion;
						item.MaximumVersion = dlg.MaximumVersion;

						urmItem.Application = item;
						urmItem.KeyPath = item.Path;
						urmItem.ApplyToChildProcesses = true;

						data.UserRightsRules.URMWebInstallations.Add(urmItem, true);
						config.TransactionManager.Commit();
					}
					catch (AomMapClashingKeyException)
					{
						string dlgMessage = Phrase.APItemAlreadyExists;
						string dlgCaption = Resources.APItemDuplicateFoundCaption;
						XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						config.TransactionManager.Rollback();
					}
				}
			}
		}

		/// <summary>
		/// Edits the single selected elevated host. The list of existing key paths passed to the
		/// dialog leaves out the host's own key, so keeping its current name is not seen as a
		/// clash. The transaction opens before the comparison, and an unchanged host rolls it back.
		/// </summary>
		private void InternalEditElevatedHost()
		{
			GetWebInstallSelectedItems(out var items);
			if (items.Count == 1)
			{
				URMRuleItem urmRuleItem = items[0];

				ElevatedHost item = items[0].Application as ElevatedHost;

				if (item == null)
					return;

				// List of current elevated hosts in collection
				List<string> tempList = new List<string>();
				foreach (URMRuleItem temp in data.UserRightsRules.URMElevatedHost)
				{
					tempList.Add(temp.KeyPath);
				}

				// remove currently selected item from the list
				tempList.Remove(urmRuleItem.KeyPath);


				using (ElevatedHostDialog dlg = new ElevatedHostDialog(false, tempList))
				{
					//Name property is mapped to Path
					dlg.Name = item.Path;
					dlg.SimpleURL = item.URL;
					dlg.UseRegularExpression = item.UseRegularExpression;

					dlg.HelpRequested += dlg_ElevatedHostHelpRequested;
					if (dlg.ShowDialog(this.m_view) == DialogResult.OK)
					{
						//Name property is mapped to Path
						string featureName = Phrase.FeatureNameElevatedHostSingle;
						item.TransactionManager.BeginTransaction(Phrase.EditWebInstallationTransaction(item.Path, featureName));

						// Ordinal comparison is case-sensitive, so renaming Host to host counts as
						// a change and is saved.
						if (!item.Path.Equals(dlg.Name, StringComparison.Ordinal) ||
								!item.URL.Equals(dlg.SimpleURL, StringComparison.Ordinal) ||
								item.UseRegularExpression != dlg.UseRegularExpression)
						{
							try
							{
								item.Path = dlg.Name;
								item.URL = dlg.SimpleURL;
								item.UseRegularExpression = dlg.UseRegularExpression;
								// KeyPath is kept equal to the new path, so the path column and
								// the collection key stay in step.
								urmRuleItem.KeyPath = item.Path;

								item.TransactionManager.Commit();
							}
							catch (AomMapClashingKeyException)
							{
								item.TransactionManager.Rollback();
								string dlgMessage = Phrase.APItemEditCommandlineAlreadyExists;
								string dlgCaption = Resources.APItemDuplicateFoundCaption;
								XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							// Rollback if nothing has been changed
							item.TransactionManager.Rollback();
						}
					}
				}
			}
		}

		/// <summary>
		/// Same flow as InternalEditElevatedHost, comparing all ten web installation fields
		/// ordinally, and committing only if at least one differs.
		/// </summary>
		private void InternalEditWebInstallation()
		{
			GetWebInstallSelectedItems(out var items);
			if (items.Count == 1)
			{
				URMRuleItem urmRuleItem = items[0];

				WebInstallation item = items[0].Application as WebInstallation;

				if (item == null)
					return;

				// List of current web installations in collection
				List<string> tempList = new List<string>();
				foreach (URMRuleItem temp in data.UserRightsRules.URMWebInstallations)
				{
					tempList.Add(temp.KeyPath);
				}

				// remove currently selected item from the list
				tempList.Remove(urmRuleItem.KeyPath);


				using (WebInstallationDialog dlg = new WebInstallationDialog(false, tempList))
				{
					//Name property is mapped to Path
					dlg.Name = item.Path;
					dlg.OnlySignedApps = item.SignedControlsOnly;
					dlg.SimpleURL = item.URL;
					dlg.UseRegularExpressionURL = item.UseRegularExpressionURL;
					dlg.SimpleData = item.SimpleSettings;
					dlg.AdvancedURL = item.SourceURL;
					dlg.UseRegularExpressionAdvancedURL = item.UseRegularExpressionInstallerURL;
					dlg.ClassID = item.ClassID;
					dlg.MinimumVersion = item.MinimumVersion;
					dlg.MaximumVersion = item.MaximumVersion;

					dlg.HelpRequested += dlg_WebInstallationtHelpRequested;
					if (dlg.ShowDialog(this.m_view) == DialogResult.OK)
					{
						//Name property is mapped to Path
						string featureName = Phrase.FeatureNameWebInstallationSingular;
						item.TransactionManager.BeginTransaction(Phrase.EditWebInstallationTransaction(item.Path, featureName));

						if (!item.Path.Equals(dlg.Name, StringComparison.Ordinal) ||
								item.SignedControlsOnly != dlg.OnlySignedApps ||
								!item.URL.Equals(dlg.SimpleURL, StringComparison.Ordinal) ||
								item.UseRegularExpressionURL != dlg.UseRegularExpressionURL ||
								item.SimpleSettings != dlg.SimpleData ||
								!item.SourceURL.Equals(dlg.AdvancedURL, StringComparison.Ordinal) ||
								item.UseRegularExpressionInstallerURL != dlg.UseRegularExpressionAdvancedURL ||
								!item.ClassID.Equals(dlg.ClassID, StringComparison.Ordinal) ||
								!item.MinimumVersion.Equals(dlg.MinimumVersion, StringComparison.Ordinal) ||
								!item.MaximumVersion.Equals(dlg.MaximumVersion, StringComparison.Ordinal))
						{
							try
							{
								item.Path = dlg.Name;
								item.SignedControlsOnly = dlg.OnlySignedApps;
								item.URL = dlg.SimpleURL;
								item.UseRegularExpressionURL = dlg.UseRegularExpressionURL;
								item.SimpleSettings = dlg.SimpleData;
								item.SourceURL = dlg.AdvancedURL;
								item.UseRegularExpressionInstallerURL = dlg.UseRegularExpressionAdvancedURL;
								item.ClassID = dlg.ClassID;
								item.MinimumVersion = dlg.MinimumVersion;
								item.MaximumVersion = dlg.MaximumVersion;
								urmRuleItem.KeyPath = item.Path;

								item.TransactionManager.Commit();
							}
							catch (AomMapClashingKeyException)
							{
								item.TransactionManager.Rollback();
								string dlgMessage = Phrase.APItemEditCommandlineAlreadyExists;
								string dlgCaption = Resources.APItemDuplicateFoundCaption;
								XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							// Rollback if nothing has been changed
							item.TransactionManager.Rollback();
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing when the selection is empty. After a Yes answer, it names the transaction
		/// by the single item's type, or uses the web installation plural text for several items
		/// even if hosts are mixed in. It removes through the bindable source, commits, refreshes,
		/// and selects the first remaining row.
		/// </summary>
		private void InternalRemoveWebInstallationItem()
		{
			GetWebInstallSelectedItems(out var selectedItems);
			if (selectedItems.Count > 0)
			{
				string dlgMessage;
				string dlgCaption = Phrase.RemoveItemsCaption;
				if (selectedItems.Count == 1)
				{
					dlgMessage = Phrase.RemoveSelectedItemText(selectedItems[0].KeyPath);
				}
				else
				{
					dlgMessage = Phrase.RemoveSelectedItemsText;
				}

				// Show confirmation message
				DialogResult result = XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					// Start the transaction
					int itemCount = selectedItems.Count;
					if (itemCount == 1)
					{
						RuleItem tmpObject = selectedItems[0].Application;
						if (tmpObject is WebInstallation)
						{
							string featureName = Phrase.FeatureNameWebInstallationSingular;
							string transactionName = Phrase.RemoveWebInstallationText(tmpObject.Path, featureName);
							data.TransactionManager.BeginTransaction(transactionName);
						}
						else if (tmpObject is ElevatedHost)
						{
							string featureName = Phrase.FeatureNameElevatedHostSingle;
							string transactionName = Phrase.RemoveWebInstallationText(tmpObject.Path, featureName);
							data.TransactionManager.BeginTransaction(transactionName);
						}
						else
						{
							data.TransactionManager.BeginTransaction();
						}
					}
					else
					{
						string featureName = Phrase.FeatureNameWebInstallationSingular;
						data.TransactionManager.BeginTransaction(Phrase.RemoveURMWebInstallationItemsTransaction(featureName));
					}

					// Remove selected items from collection
					for (int i = 0; i < itemCount; i++)
					{
						webInstallBindableSource.Remove(selectedItems[i]);
					}

					data.TransactionManager.Commit();

					// Refresh the grid
					m_view.WebInstallGridViewControl.RefreshDataSource();

					// Select the 1st item if any remaining
					if (webInstallBindableSource.Count > 0)
					{
						m_view.WebInstallGridView.ClearSelection();
						m_view.WebInstallGridView.SelectRow(0);
						m_view.WebInstallGridView.FocusedRowHandle = 0;
					}
				}
			}
		}

		/// <summary>
		/// Empty space gets the general web menu with cut and copy disabled. Over a row, the policy
		/// submenu is disabled as soon as any selected item is an elevated host. Exactly one
		/// selected item gets the single-select menu; any other count, including zero, gets the
		/// multi-select menu.
		/// </summary>
		private void ShowWebInstallContextMenu(int xPosition, int yPosition)
		{
			GridHitInfo hitInfo = m_view.WebInstallGridViewControl.MainView.CalcHitInfo(new Point(xPosition, yPosition))
				as GridHitInfo;

			if (hitInfo != null && !hitInfo.InColumn)  // Prevent grid cell context menu appearing in header
			{
				if (hitInfo.RowHandle == GridControl.InvalidRowHandle)
				{
					webInstallGeneralContextMenu.Show(m_view.WebInstallGridViewControl, new Point(xPosition, yPosition));
					copyCommand.Enabled = false;
					cutCommand.Enabled = false;
					pasteCommand.Enabled = ClipboardHasData();
				}
				else
				{
					cmdChangeBuiltinPolicy.Enabled = true;
					copyCommand.Enabled = true;
					cutCommand.Enabled = true;
					pasteCommand.Enabled = ClipboardHasData();

					GetSelectedItems(out var selectedItems);
					if (AreHostedWebsiteTypesSelected(selectedItems))
					{
						cmdChangeBuiltinPolicy.Enabled = false;
					}

					if (selectedItems.Count == 1)
					{
						webInstallSingleSelectContextMenu.Show(m_view.WebInstallGridViewControl, new Point(xPosition, yPosition));
					}
					else
					{
						webInstallMultiSelectContextMenu.Show(m_view.WebInstallGridViewControl, new Point(xPosition, yPosition));
					}
				}
			}
		}

		/// <summary>
		/// Same mapping as GetWebInstallSelectedItems, but it returns an empty list unless the web
		/// installations tab is showing; the drag and clipboard paths use this version.
		/// </summary>
		private void GetSelectedItems(out List<URMRuleItem> selectedItems)
		{
			selectedItems = new List<URMRuleItem>();

			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
			{
				ColumnView colView = m_view.WebInstallGridViewControl.MainView as ColumnView;
				if (colView != null && webInstallBindableSource != null && webInstallBindableSource.Count > 0)
				{
					int[] rows = colView.GetSelectedRows();
					foreach (int index in rows)
					{
						if (index > -1)
						{
							int dataIndex = colView.GetDataSourceRowIndex(index);
							selectedItems.Add(webInstallBindableSource[dataIndex]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true at the first ElevatedHost found; an empty list gives false.
		/// </summary>
		private static bool AreHostedWebsiteTypesSelected(List<URMRuleItem> selectedItems)
		{
			bool result = false;
			foreach (URMRuleItem item in selectedItems)
			{
				if (item.Application is ElevatedHost)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Works like the redirection grid's Apps key handler: the menu opens at the centre of the
		/// first visible selected row, or at (5,5).
		/// </summary>
		private void WebInstallGridViewControl_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Apps)
			{
				ColumnView colView = m_view.WebInstallGridViewControl.MainView as ColumnView;
				const int defaultPositionX = 5;
				const int defaultPositionY = 5;
				int positionX = defaultPositionX;
				int positionY = defaultPositionY;

				if (colView != null)
				{
					int[] rows = colView.GetSelectedRows();
					foreach (int itemIndex in rows)
					{
						if (RowVisibleState.Visible == m_view.WebInstallGridView.IsRowVisible(itemIndex))
						{
							GridViewInfo gridInfo = m_view.WebInstallGridView.GetViewInfo() as GridViewInfo;
							if (gridInfo == null)
							{
								break;
							}
							GridRowInfo rowInfo = gridInfo.GetGridRowInfo(itemIndex);

							// Calculate the middle of the rule row item
							positionX = (rowInfo.Bounds.Left + rowInfo.Bounds.Right) / 2;
							positionY = (rowInfo.Bounds.Top + rowInfo.Bounds.Bottom) / 2;

							break;
						}
					}
				}

				ShowWebInstallContextMenu(positionX, positionY);
				e.Handled = true;
			}
		}

		private void WebInstallGridViewControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				InternalRemoveWebInstallationItem();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Import stays enabled. A non-empty selection enables remove, cut and copy. Edit is
		/// enabled for one WebInstallation or ElevatedHost and disabled for several. An empty
		/// selection disables remove and edit.
		/// </summary>
		private void WebInstallGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			cmdImportWebInstallation.Enabled = true;

			GetWebInstallSelectedItems(out var items);
			if (items.Count > 0)
			{
				cmdRemoveURMItem.Enabled = true;
				copyCommand.Enabled = true;
				cutCommand.Enabled = true;

				// Can only edit the item if 1 item is selected
				if (items.Count == 1 && items[0].Application is WebInstallation)
				{
					editURMWebInstallation.Enabled = true;
				}
				if (items.Count == 1 && items[0].Application is ElevatedHost)
				{
					editURMWebInstallation.Enabled = true;
				}
				if (items.Count > 1)
				{
					editURMWebInstallation.Enabled = false;
				}
			}
			else
			{
				cmdRemoveURMItem.Enabled = false;
				editURMWebInstallation.Enabled = false;
			}
		}

		/// <summary>
		/// Checking Count first avoids indexing into an empty source. Negative handles, which are
		/// group rows, are skipped, so clicking a group header selects no items.
		/// </summary>
		private void GetWebInstallSelectedItems(out List<URMRuleItem> selectedItems)
		{
			selectedItems = new List<URMRuleItem>();

			ColumnView colView = m_view.WebInstallGridViewControl.MainView as ColumnView;
			if (colView != null && webInstallBindableSource != null && webInstallBindableSource.Count > 0)
			{
				int[] rows = colView.GetSelectedRows();
				foreach (int index in rows)
				{
					if (index > -1)
					{
						int dataIndex = colView.GetDataSourceRowIndex(index);
						selectedItems.Add(webInstallBindableSource[dataIndex]);
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Cut only marks the clipboard payload with DeleteFromSource; the items leave this rule
		/// when the paste removes them from the source. On any other tab, the clipboard is cleared.
		/// </summary>
		private void OnCut(object sender, EventArgs e)
		{
			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageUrlRedirection ||
				m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
			{
				DoClipboardAction(true);
			}
			else
			{
				Clipboard.Clear();
			}
		}

		private void OnCopy(object sender, EventArgs e)
		{
			DoClipboardAction(false);
		}

		/// <summary>
		/// Reads the AMClipboardObject back by its type; a clipboard holding other data or none
		/// does nothing.
		/// </summary>
		private void OnPaste(object sender, EventArgs e)
		{
			if (ClipboardHasData())
			{
				IDataObject dataObject = Clipboard.GetDataObject();

				AMClipboardObject dropObject = dataObject?.GetData(typeof(AMClipboardObject)) as AMClipboardObject;

				if (dropObject != null)
				{
					PerformPaste(dropObject);
				}
			}
		}

		/// <summary>
		/// Routes by the tab that is showing. The redirection tab rejects payloads from a group
		/// collection and any payload that is not RuleItem type. Duplicates are reported before the
		/// invalid-item message, so when both occur only the duplicates dialog is shown.
		/// </summary>
		private void PerformPaste(AMClipboardObject clipboardObj)
		{
			if (clipboardObj == null)
			{
				return;
			}
			PasteResult pasteResult = new PasteResult();

			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageUrlRedirection)
			{
				if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.GroupCollection)
				{
					// Another context but from the url redirect page, e.g. from the browser control application group,
					// cannot support mixed rule items.
					pasteResult.m_bContainsInvalidItems = true;
				}
				else
				{
					if (clipboardObj.ItemType == AMClipboardObject.EItemType.RuleItem)
					{
						PasteToUrlRedirection(clipboardObj, ref pasteResult);
					}
					else
					{
						pasteResult.m_bContainsInvalidItems = true;
					}
				}
			}
			else if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
			{
				PasteToWebInstallation(clipboardObj, ref pasteResult);
			}

			if (pasteResult.m_duplicateItems.Count > 0)
			{
				using (DragAndDropDuplicatesDialog dlg = new DragAndDropDuplicatesDialog(pasteResult.m_duplicateItems))
				{
					dlg.ShowDialog(View);
				}
			}
			else if (pasteResult.m_bContainsInvalidItems)
			{
				string dlgMessage = Phrase.NavBarUnableToDropText;
				string dlgCaption = Phrase.NavBarUnableToDropCaption;
				XtraMessageBox.Show(m_view, dlgMessage, dlgCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only payloads copied from a URM web installation list are accepted here.
		/// </summary>
		private void PasteToWebInstallation(AMClipboardObject clipboardObj, ref PasteResult result)
		{
			if (clipboardObj.FromSourceList == AMClipboardObject.DraggingFromSourceList.URMWebInstallations)
			{
				PasteToWebInstallationFromURMWebInstallations(clipboardObj, ref result);
			}
			else
			{
				result.m_bContainsInvalidItems = true;
			}
		}


		/// <summary>
		/// Finds the live source rule by name and parses the copied items. Each item is cloned into
		/// the collection that matches its application type; on a cut, the original is removed from
		/// the live source rule by KeyPath. Everything shares one transaction, which is committed
		/// only if at least one item was added. Example: three items where one clashes gives two
		/// adds, a commit, and one entry in the duplicates dialog.
		/// </summary>
		private void PasteToWebInstallationFromURMWebInstallations(AMClipboardObject clipboardObj, ref PasteResult result)
		{
			Rule sourceRuleCopy;

			Rule sourceRule = GetSourceRuleFromClipboardObject(clipboardObj);
			CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleCopy);
			sourceRuleCopy.ParseXml(clipboardObj.SourceRule);

			if (clipboardObj.ItemType == AMClipboardObject.EItemType.URMItem)
			{
				URMRuleItemDictionary addItems = URMRuleItemDictionary.ManufactureInstance();
				addItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

				string transactionName = Phrase.PasteIntoURM;
				data.TransactionManager.BeginTransaction(transactionName);
				int numberItemsAdded = 0;

				bool deleteAfterRemoving = clipboardObj.DeleteFromSource;

				foreach (URMRuleItem item in addItems)
				{
					try
					{
						if (item.Clone() is URMRuleItem newItem)
						{
							if (item.Application is WebInstallation)
							{
								data.UserRightsRules.URMWebInstallations.Add(newItem, true);
								numberItemsAdded++;
								if (deleteAfterRemoving)
								{
									sourceRule.UserRightsRules.URMWebInstallations.Remove(item.KeyPath);
								}
							}
							else if (item.Application is ElevatedHost)
							{
								data.UserRightsRules.URMElevatedHost.Add(newItem, true);
								numberItemsAdded++;
								if (deleteAfterRemoving)
								{
									sourceRule.UserRightsRules.URMElevatedHost.Remove(item.KeyPath);
								}
							}
							else
							{
								result.m_bContainsInvalidItems = true;
							}
						}
					}
					catch (AomMapClashingKeyException camknExp)
					{
						if (camknExp.ClashingObject is URMRuleItem clashingItem)
						{
							// Records the clashing item's application, not the wrapper, for the
							// duplicates dialog.
							result.m_duplicateItems.Add(clashingItem.Application);
						}
					}
					catch (NullReferenceException) { } // thrown when sourceRule was null, when sourceRuleAvailable is set to false.
					catch (ArgumentException) { } //Only applicable for pasting into an authorisation.
				}
				if (numberItemsAdded > 0)
				{
					data.TransactionManager.Commit();
				}
				else
				{
					data.TransactionManager.Rollback();
				}
			}
			else
			{
				result.m_bContainsInvalidItems = true;
			}
		}

		/// <summary>
		/// Parses the serialised rule into a fresh instance of its type just to read its key: Name
		/// for the rule types, Path for ApplicationGroup. Any other type gives an empty string.
		/// </summary>
		private static string FindSourceRuleKey(Type ruleType, string xml)
		{
			string sourceRuleKey = string.Empty;

			if (ruleType == typeof(UserRule))
			{
				UserRule tmpRule = UserRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(GroupRule))
			{
				GroupRule tmpRule = GroupRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(ScriptedRule))
			{
				ScriptedRule tmpRule = ScriptedRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(DeviceRule))
			{
				DeviceRule tmpRule = DeviceRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(CustomRule))
			{
				CustomRule tmpRule = CustomRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(ProcessRule))
			{
				ProcessRule tmpRule = ProcessRule.ManufactureInstance(); tmpRule.ParseXml(xml);
				sourceRuleKey = tmpRule.Name;
			}
			else if (ruleType == typeof(ApplicationGroup))
			{
				ApplicationGroup tmpRuleItem = ApplicationGroup.ManufactureInstance(); tmpRuleItem.ParseXml(xml);
				sourceRuleKey = tmpRuleItem.Path;
			}

			return sourceRuleKey;
		}

		/// <summary>
		/// Looks up the live rule in the matching config collection by the key from
		/// FindSourceRuleKey. ApplicationGroup and any unlisted type return null, since no lookup
		/// branch matches.
		/// </summary>
		private Rule GetSourceRuleFromClipboardObject(AMClipboardObject clipboardObj)
		{
			Rule sourceRule = null;

			string sourceRuleKey = FindSourceRuleKey(clipboardObj.SourceRuleType, clipboardObj.SourceRule);

			if (clipboardObj.SourceRuleType == typeof(UserRule))
			{
				sourceRule = config.UserRules.Item(sourceRuleKey);
			}
			else if (clipboardObj.SourceRuleType == typeof(GroupRule))
			{
				sourceRule = config.GroupRules.Item(sourceRuleKey);
			}
			else if (clipboardObj.SourceRuleType == typeof(ScriptedRule))
			{
				sourceRule = config.ScriptedRules.Item(sourceRuleKey);
			}
			else if (clipboardObj.SourceRuleType == typeof(DeviceRule))
			{
				sourceRule = config.DeviceRules.Item(sourceRuleKey);
			}
			else if (clipboardObj.SourceRuleType == typeof(CustomRule))
			{
				sourceRule = config.CustomRules.Item(sourceRuleKey);
			}
			else if (clipboardObj.SourceRuleType == typeof(ProcessRule))
			{
				sourceRule = config.ProcessRules.Item(sourceRuleKey);
			}

			return sourceRule;
		}

		/// <summary>
		/// Checks the clipboard again, then follows the same flow as the web paste. Only
		/// URLRedirectionItem entries are cloned in; other entries mark the result invalid but do
		/// not stop the loop. A cut removes originals from the source rule by Path, and the
		/// transaction is committed only if something was added.
		/// </summary>
		private void PasteToUrlRedirection(AMClipboardObject clipboardObj, ref PasteResult result)
		{
			if (!ClipboardHasData())
			{
				return;
			}

			Rule sourceRuleCopy;
			Rule sourceRule = GetSourceRuleFromClipboardObject(clipboardObj);
			CopyPasteHelper.CreateSourceRuleCopy(sourceRule, out sourceRuleCopy);
			sourceRuleCopy.ParseXml(clipboardObj.SourceRule);

			// Obtain a collection of the items that are on the clipboard object source.
			RuleItemCollection addItems = RuleItemCollection.ManufactureInstance();
			addItems.ParseXml(clipboardObj.SourceObjectsCollectionXml);

			string transactionName = Phrase.PasteIntoURM;
			data.TransactionManager.BeginTransaction(transactionName);
			int numberItemsAdded = 0;

			bool deleteAfterRemoving = clipboardObj.DeleteFromSource;

			// Step through each item and add to the target list.
			foreach (RuleItem item in addItems)
			{
				try
				{
					if (item is URLRedirectionItem)
					{
						data.URLRedirectionURLs.Add(item.Clone() as URLRedirectionItem, true);

						numberItemsAdded++;
						if (deleteAfterRemoving)
						{
							sourceRule.URLRedirectionURLs.Remove(item.Path);
						}
					}
					else
					{
						result.m_bContainsInvalidItems = true;
					}
				}
				catch (AomMapClashingKeyException camknExp)
				{
					if (camknExp.ClashingObject is URLRedirectionItem clashingItem)
					{
						result.m_duplicateItems.Add(clashingItem);
					}
				}
				catch (NullReferenceException)
				{
				}// thrown when sourceRule was null, when sourceRuleAvailable is set to false.
				catch (ArgumentException)
				{
				} //Only applicable for pasting into an authorisation.
			}
			if (numberItemsAdded > 0)
			{
				data.TransactionManager.Commit();
			}
			else
			{
				data.TransactionManager.Rollback();
			}
		}

		/// <summary>
		/// Stores the payload under a format named after AMClipboardObject's full type name, which
		/// is the same name ClipboardHasData checks, then refreshes the paste command to match.
		/// </summary>
		private void DoClipboardAction(bool isCutAction)
		{
			AMClipboardObject clipboardObj = CreateRuleItemSelectionClipboardObject(isCutAction);

			var format = DataFormats.GetFormat(typeof(AMClipboardObject).FullName);

			DataObject dataObject = new DataObject();

			dataObject.SetData(format.Name, true, clipboardObj);

			Clipboard.SetDataObject(dataObject);

			pasteCommand.Enabled = ClipboardHasData();
		}

		/// <summary>
		/// Clones the selected items into a RuleItemCollection and stores its XML, so the clipboard
		/// holds text rather than live objects. The source rule's XML and runtime type are recorded
		/// so a paste can find that rule by name.
		/// </summary>
		private AMClipboardObject PopulateClipboardObject(List<RuleItem> selectedItems, bool deleteFromThisCollection, AMClipboardObject.DraggingFromSourceList sourceList)
		{
			// Create a clone of the selected items for the dictionary
			AMClipboardObject clipboardObj = new AMClipboardObject();

			RuleItemCollection tmpItems = RuleItemCollection.ManufactureInstance();

			foreach (RuleItem item in selectedItems)
			{
				if (item.Clone() is RuleItem newItem)
				{
					tmpItems.Add(newItem); //duplicates will be ignored and not added, also if source item is invalid RuleItem, the duplicate is null.
				}
			}

			clipboardObj.SourceObjectsCollectionXml = tmpItems.Xml;
			clipboardObj.ItemType = AMClipboardObject.EItemType.RuleItem;
			clipboardObj.FromSourceList = sourceList;
			clipboardObj.SourceRule = data.Xml;
			clipboardObj.DeleteFromSource = deleteFromThisCollection;
			clipboardObj.SourceRuleType = data.GetType();
			return clipboardObj;
		}

		/// <summary>
		/// The redirection tab uses the RuleItem payload; any other tab goes to the URM overload,
		/// which returns null unless the web installations tab is showing.
		/// </summary>
		private AMClipboardObject CreateRuleItemSelectionClipboardObject(bool deleteFromThisCollection)
		{
			AMClipboardObject clipboardObj = null;

			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageUrlRedirection)
			{
				GetUrlRedirectionSelectedItems(out var selectedItems);
				if (selectedItems.Count > 0)
				{
					clipboardObj = PopulateClipboardObject(selectedItems, deleteFromThisCollection, AMClipboardObject.DraggingFromSourceList.UrlRedirection);
				}
			}
			else
			{
				clipboardObj = PopulateClipboardObject(deleteFromThisCollection);
			}

			return clipboardObj;
		}

		/// <summary>
		/// Builds a URMItem payload, which is the only item type
		/// PasteToWebInstallationFromURMWebInstallations accepts. It returns null for an empty
		/// selection or when the web installations tab is not showing.
		/// </summary>
		private AMClipboardObject PopulateClipboardObject(bool deleteFromThisCollection)
		{
			AMClipboardObject clipboardObj = null;
			// for web installations and elevated hosts
			GetSelectedItems(out var selectedItems);
			if (selectedItems.Count > 0)
			{
				clipboardObj = new AMClipboardObject();

				URMRuleItemDictionary tmpItems = URMRuleItemDictionary.ManufactureInstance();
				foreach (URMRuleItem item in selectedItems)
				{
					tmpItems.Add(item.Clone() as URMRuleItem);
				}

				AMClipboardObject.DraggingFromSourceList sourceList;

				if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageWebInstallations)
				{
					sourceList = AMClipboardObject.DraggingFromSourceList.URMWebInstallations;
				}

				else
				{
					return null;
				}

				clipboardObj.SourceObjectsCollectionXml = tmpItems.Xml;
				clipboardObj.ItemType = AMClipboardObject.EItemType.URMItem;
				clipboardObj.FromSourceList = sourceList;
				clipboardObj.SourceRule = data.Xml;
				clipboardObj.DeleteFromSource = deleteFromThisCollection;
				clipboardObj.SourceRuleType = data.GetType();
			}

			return clipboardObj;
		}

		/// <summary>
		/// Only checks that the format is present; the payload itself is not read.
		/// </summary>
		private static bool ClipboardHasData()
		{
			var iData = Clipboard.GetDataObject();
			var format = typeof(AMClipboardObject).FullName;
			bool dataPresent = iData != null && iData.GetDataPresent(format);

			return dataPresent;
		}

		/// <summary>
		/// Same drag threshold and Ctrl-for-copy rule as the web installation grid, applied to the
		/// redirection grid.
		/// </summary>
		private void view_OnGridControlMouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && downHitInfo != null)
			{
				// Select the row that the mouse down was actually on rather than the currently selected rows.

				ColumnView colView = m_view.UrlRedirectionGridControl.MainView as ColumnView;
				colView?.SelectRow(downHitInfo.RowHandle);

				Size dragSize = SystemInformation.DragSize;
				Rectangle dragRect = new Rectangle(
					new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2),
					dragSize);

				if (!dragRect.Contains(new Point(e.X, e.Y)))
				{
					// If holding down the ctrl key, only copy, else move, This overrides the default 
					// for dragging between controls.
					bool deleteFromThisCollection = !(Control.ModifierKeys == Keys.Control);
					DoDrag(deleteFromThisCollection);
					downHitInfo = null;
				}
			}
		}

		/// <summary>
		/// Only a left press inside a redirection row arms a drag.
		/// </summary>
		private void view_OnGridControlMouseDown(object sender, MouseEventArgs e)
		{
			downHitInfo = null;
			GridHitInfo hitInfo = m_view.UrlRedirectionGridView.CalcHitInfo(new Point(e.X, e.Y));
			if (e.Button == MouseButtons.Left && hitInfo.InRow)
			{
				downHitInfo = hitInfo;
			}
		}

		/// <summary>
		/// Builds a drag payload only on the redirection tab with a non-empty selection, and
		/// returns null otherwise.
		/// </summary>
		private AMDragObject<RuleItem> CreateRuleItemSelectionDataObject(bool deleteFromThisCollection)
		{
			AMDragObject<RuleItem> dragObject = null;
			if (m_view.TabControlFeatures.SelectedTabPage == m_view.TabPageUrlRedirection)
			{
				GetUrlRedirectionSelectedItems(out var selectedItems);
				if (selectedItems.Count > 0)
				{
					dragObject = new AMDragObject<RuleItem>
					{
						DragObjects = selectedItems,
						FromSourceList = AMDragObject<RuleItem>.DraggingFromSourceList.UrlRedirection,
						SourceRule = data,
						DeleteFromSource = deleteFromThisCollection,
						SourceController = this
					};
				}
				return dragObject;
			}
			return null;
		}

		private void DoDrag(bool deleteFromThisCollection)
		{
			AMDragObject<RuleItem> dragObject = CreateRuleItemSelectionDataObject(deleteFromThisCollection);

			if (dragObject != null)
			{
				DragDropEffects effect = DragDropEffects.Copy;
				if (deleteFromThisCollection)
				{
					effect = DragDropEffects.Move;
				}
				m_view.UrlRedirectionGridViewControl.DoDragDrop(dragObject, effect);
			}
		}

		/// <summary>
		/// Because both per-tab constants equal HelpIdBrowserControl, every branch returns the same
		/// ID; the branches only differ if those constants do.
		/// </summary>
		private int HelpIdForSelectedTab()
		{
			if (ReferenceEquals(m_view.TabControlFeatures.SelectedTabPage, m_view.TabPageUrlRedirection))
			{
				return HelpIdBrowserControlUrlRedirection;
			}
			if (ReferenceEquals(m_view.TabControlFeatures.SelectedTabPage, m_view.TabPageWebInstallations))
			{
				return HelpIdBrowserControlWebInstallation;
			}
			return HelpIdBrowserControl;
		}

		string IHelpTopicSource.Topic
		{
			get
			{
				// Invariant culture keeps the topic string as plain digits whatever the user's
				// locale.
				return HelpIdForSelectedTab().ToString(CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Collects the outcome of one paste so PerformPaste can decide which message to show.
		/// </summary>
		private sealed class PasteResult
		{
			//either if clipboard item references FM/WF/URM which aren't available or if pasting into an authorisation an invalid item was pasted.
			public bool m_bContainsInvalidItems = false;

			/// <summary>
			/// Filled from key clash exceptions: redirection pastes add the clashing item, and web
			/// installation pastes add the clashing item's application.
			/// </summary>
			public readonly List<RuleItem> m_duplicateItems = new List<RuleItem>();
		}
	}
}
