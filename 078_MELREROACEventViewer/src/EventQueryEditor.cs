/*
 * Lets the user edit an event query (user, machine, time range, event type IDs, summary-only) and
 * load, save, rename or delete it as a named view. Choosing an entry in cmbView calls
 * HandleSelectedViewChanged, which copies that view into the controls through SyncDisplayFromView
 * and then raises SelectedViewChanged. Run Query raises RunQueryChosen and turns on the save
 * buttons. Saving copies the controls back with SyncDisplayToView, stores the view through
 * ACEventViewerViewController, and reloads the list with the index-changed handler detached. The
 * view list holds the default views first, then a separator and the custom views sorted by their
 * visible text.
 */
namespace MELRERO.AC.EventViewer
{
	using CommonDialogs;
	using DevExpress.LookAndFeel;
	using DevExpress.Skins;
	using DevExpress.Utils;
	using DevExpress.Utils.Drawing;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using MELRERO.AC.EventViewer.Properties;
	using MELRERO.Data.DbAccessLayer;
	using MELRERO.Data.Protect;
	using MELRERO.Data.Protect.ApplicationControl;
	using MELRERO.Data.Services;
	using MELRERO.UI.Controllers;
	using MELRERO.UI.UserControls;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using Core;

	using ApplicationControl = MELRERO.Data.Protect.ApplicationControl;
	using STComboBox = MELRERO.UI.UserControls.STComboBox;
	using STTextBox = MELRERO.UI.UserControls.STTextBox;

	public sealed partial class EventQueryEditor : STUserControl
	{
		// ------------------------------------------ Fields ------------------------------------------

		private bool _customViewsAvailable;
		/// <summary>
		/// The last custom range the user picked or a view supplied. LoadTimeRangeCombo offers it
		/// as an extra entry, so it can be chosen again after switching to a fixed period.
		/// </summary>
		private QueryTimePeriod _customTimePeriod = new QueryTimePeriod();
		/// <summary>
		/// May be null; SyncDisplayToView then passes null as the grid layout blob.
		/// </summary>
		private IEventGridLayoutController? _eventGridLayoutController;
		/// <summary>
		/// True while LoadTimeRangeCombo refills cmbTimeRange. The handler ignores index changes
		/// during that time; otherwise Fill and SelectIndexWithValue would re-enter the handler,
		/// which itself calls LoadTimeRangeCombo.
		/// </summary>
		private bool _loadingCustomTimeRange;
		/// <summary>
		/// The period the query will use; assign it through TimePeriod so the combo is rebuilt.
		/// </summary>
		private QueryTimePeriod _timePeriod = new QueryTimePeriod();

		// ------------------------------------------ Events ------------------------------------------

		internal event EventHandler? RunQueryChosen;
		/// <summary>
		/// Raised after the controls already show the new view, and also called directly after a
		/// delete moves the selection.
		/// </summary>
		internal event EventHandler? SelectedViewChanged;
		/// <summary>
		/// Carries the SelectedViewUniqueIdString captured before the list was reloaded after a
		/// save.
		/// </summary>
		internal event EventHandler<SelectedViewIdentifierChangedArgs>? SelectedViewIdentifierChanged;

		// ---------------------------------------- Constructor ---------------------------------------
		public EventQueryEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// In the designer only the layout from InitializeComponent is built; no handlers or
			// limits are applied.
			if (IsActuallyDesignMode())
			{
				return;
			}

			// Make sure we limit the length of the user and machine name entry to something a little less
			// ridiculous.
			txtUser.MaxLength = 255;
			txtMachine.MaxLength = 255;

			// Gives Run Query the initial focus.
			btnRunQuery.Select();
			btnRunQuery.Click += BtnRunQueryClick;
			btnSave.Click += BtnSaveClickAsync;
			btnSaveAs.Click += BtnSaveAsClickAsync;
			btnManage.Click += BtnManageClick;

			btnFindMachine.Click += FindMachine;
			btnFindUser.Click += FindUser;
			btnChangeEventIDs.Click += BtnChangeEventIDsClick;
			cmbView.DrawItem += CmbViewDrawItem;
			cmbView.EditValueChanging += CmbViewEditValueChanging;
			// Goes through a helper so UpdateViewListNoChangeEventAsync can detach and reattach
			// the same handler.
			CmbViewSelectedIndexChangeHandlerAdd();
			chkSummaryOnly.CheckedChanged += ChkSummaryOnly_CheckedChanged;
			// Both save buttons start disabled; only a run or a successful save turns them on.
			SaveAsButtonDisable();
			SaveButtonDisable();
		}
		// ------------------------------------------ Properties ------------------------------------------

		internal ApplicationControl.EventCategoryType Category { get; private set; }
		/// <summary>
		/// Stays null until SyncDisplayFromView or the event selection dialog sets it.
		/// </summary>
		internal List<int> EventTypeIds { get; private set; }
		/// <summary>
		/// Set to true here when a view is loaded or summary-only is toggled; nothing in this class
		/// clears it.
		/// </summary>
		internal bool GridColumnsChangePending { get; set; }
		internal bool GridLayoutChangePending { get; set; }
		/// <summary>
		/// The selected view's stored grid layout, copied here whenever GridLayoutChangePending is
		/// raised.
		/// </summary>
		internal byte[]? GridLayoutData { get; set; }

		internal string MachineName
		{
			get { return txtMachine.Text; }
			set { txtMachine.Text = value; }
		}

		/// <summary>
		/// Returns -1 when nothing or a non-view item, such as the separator, is selected.
		/// </summary>
		private int SelectedViewId
		{
			get
			{
				var item = cmbView.SelectedItem as ViewComboItem;
				return item != null ? item.View.Id : -1;
			}
		}

		/// <summary>
		/// Custom views are identified by their Id formatted in the current culture and default
		/// views by their Name; null when no view is selected.
		/// </summary>
		internal string? SelectedViewUniqueIdString
		{
			get
			{
				var item = cmbView.SelectedItem as ViewComboItem;

				if (item != null)
				{
					ApplicationControl.EventViewerView view = item.View;
					return item.IsCustom ? view.Id.ToString(CultureInfo.CurrentCulture) : view.Name;
				}

				return null;
			}
		}

		/// <summary>
		/// Reports false when the checkbox is disabled, even if it is still checked, so a category
		/// without a summary column set never asks for a summary.
		/// </summary>
		internal bool SummaryOnly => chkSummaryOnly.Enabled && chkSummaryOnly.Checked;

		internal QueryTimePeriod TimePeriod
		{
			get { return _timePeriod; }
			// Assigning rebuilds the combo so its selection follows the new period.
			set
			{
				_timePeriod = value;
				LoadTimeRangeCombo();
			}
		}

		internal string UserName
		{
			get { return txtUser.Text; }
			set { txtUser.Text = value; }
		}
		// ---------------------------------------- Methods ---------------------------------------
		protected override Task OnLoadAsync()
		{
			// Fills the view list on load without asking for a particular view.
			return UpdateViewListAsync();
		}

		internal bool CurrentViewIsCustomView()
		{
			var item = cmbView.SelectedItem as ViewComboItem;
			// A null or separator selection yields false.
			return item?.IsCustom == true;
		}

		internal static void NotificationDuplicateName(IWin32Window owner, string itemType, string proposedName)
		{
			// Formats the resource with the item type and name, logs it as a warning, then shows
			// it with the save-failed title.
			string message = string.Format(CultureInfo.CurrentCulture, Resources.DuplicateName_2, itemType, proposedName);
			Trace.Out().Warning(message);

			STMessageBox.ShowError(owner, message, Resources.SaveFailed);
		}

		internal static void NotificationStaleVersion(IWin32Window owner, string itemType, string proposedName)
		{
			string message = string.Format(CultureInfo.CurrentCulture, Resources.StaleVersion_2, itemType, proposedName);
			Trace.Out().Warning(message);

			STMessageBox.ShowError(owner, message, Resources.SaveFailed);
		}

		internal void SetEventGridLayoutController(IEventGridLayoutController controller)
		{
			_eventGridLayoutController = controller;
		}

		internal void TakeFocus()
		{
			// Queues the selection on the control's message loop, so it runs after the current
			// event has finished.
			btnRunQuery.BeginInvoke(new Action(() => btnRunQuery.Select()));
		}

		/// <summary>
		/// Runs saveMethod and maps known store failures to user messages. DuplicateKeyException
		/// reports a duplicate name; NotFoundException and StaleDataException both report a stale
		/// version. Each of these returns false, and any other exception propagates.
		/// ConfigureAwait(true) resumes on the UI thread, which the message boxes need.
		/// </summary>
		internal static async Task<bool> TrySaveAsync(
			IWin32Window owner,
			Func<Task> saveMethod,
			[Localizable(true)] string entityTypeSingular,
			[Localizable(true)] string entityName)
		{
			try
			{
				await saveMethod().ConfigureAwait(true);
				return true;
			}
			catch (DuplicateKeyException duplicateKeyException)
			{
				Trace.Out().Warning("{0}", duplicateKeyException.Message);
				NotificationDuplicateName(owner, entityTypeSingular, entityName);
				return false;
			}
			catch (NotFoundException notFoundException)
			{
				Trace.Out().Warning("{0}", notFoundException.Message);
				NotificationStaleVersion(owner, entityTypeSingular, entityName);
				return false;
			}
			catch (StaleDataException saveFailedException)
			{
				Trace.Out().Warning("{0}", saveFailedException.Message);
				NotificationStaleVersion(owner, entityTypeSingular, entityName);
				return false;
			}
		}



		private void BtnChangeEventIDsClick(object? sender, EventArgs e)
		{
			// The dialog starts from the current IDs. Only OK replaces the list and refreshes the
			// grid.
			using (var eventSelection = new EventSelectionDialog(EventTypeIds))
			{
				if (eventSelection.ShowDialog() == DialogResult.OK)
				{
					EventTypeIds = eventSelection.GetSelectedEventIds();
					UpdateEventTypeIdGrid();
				}
			}
		}

		private void BtnManageClick(object? sender, EventArgs e)
		{
			using (var viewManagement = new ViewManagementDialog())
			{
				// The dialog calls back into these methods, so deletes and renames also refresh
				// this control's view list.
				viewManagement.ViewDeleteAsync = ViewDeleteAsync;
				viewManagement.ViewRenameAsync = ViewRenameAsync;
				viewManagement.ShowDialog();
			}
		}

		private void BtnManageUpdateState()
		{
			// True only when the last UpdateViewListAsync found at least one custom view.
			btnManage.Enabled = _customViewsAvailable;
		}

		private void BtnRunQueryClick(object? sender, EventArgs e)
		{
			// Save As is always enabled after a run, but Save only for a custom view.
			RunQueryChosen?.Invoke(this, e);
			SaveAsButtonEnable();
			SaveButtonEnableIfAllowed();
		}

		private async void BtnSaveAsClickAsync(object? sender, EventArgs e)
		{
			// An empty name means the user canceled the prompt.
			string saveViewName = await GetUniqueNewViewNameAsync(this).ConfigureAwait(true);

			if (string.IsNullOrEmpty(saveViewName))
			{
				return;
			}

			// The new view is empty; SaveViewAsync fills it from the controls before storing it.
			var view = new ApplicationControl.EventViewerView(saveViewName);
			await SaveViewAsync(view).ConfigureAwait(true);
		}

		private async void BtnSaveClickAsync(object? sender, EventArgs e)
		{
			var selectedItem = cmbView.SelectedItem as ViewComboItem;

			// Save is only enabled for custom views, so any other selection here breaks that rule
			// and throws.
			if (selectedItem == null || !selectedItem.IsCustom)
			{
				throw new InvalidOperationException(nameof(selectedItem));
			}

			await SaveViewAsync(selectedItem.View).ConfigureAwait(true);
		}

		private void ChangeEventsButtonEnableIfAllowed()
		{
			// Only the App Log supports the ability to pick Event IDs.
			btnChangeEventIDs.Enabled = Category == ApplicationControl.EventCategoryType.Application;
		}

		private void ChkSummaryOnly_CheckedChanged(object? sender, EventArgs e)
		{
			// While summary-only is on, the user and machine filters are disabled.
			txtUser.Enabled = !chkSummaryOnly.Checked;
			txtMachine.Enabled = !chkSummaryOnly.Checked;
			btnFindUser.Enabled = !chkSummaryOnly.Checked;
			lciBtnFindMachine.Enabled = !chkSummaryOnly.Checked;
			GridColumnsChangePending = true;

			// The selected view's layout is reloaded and both pending flags are raised, so the
			// grid is rebuilt for the other column set.
			var view = cmbView.SelectedItem as ViewComboItem;

			if (view != null)
			{
				GridLayoutData = view.View.GetGridLayoutDataBlob();
				GridLayoutChangePending = true;
			}
		}

		private void cmbTimeRange_SelectedIndexChanged(object? sender, EventArgs e)
		{
			if (_loadingCustomTimeRange)
			{
				return;
			}

			// The last entry is always the specify or change custom period item added by
			// LoadTimeRangeCombo, so picking it opens the dialog.
			if (cmbTimeRange.SelectedIndex == cmbTimeRange.ItemCount - 1)
			{
				PromptForCustomTimeRange();
			}
			else
			{
				var item = cmbTimeRange.SelectedItem as MELRERO.UI.UserControls.ComboBoxItem<FixedTimePeriodType>;

				if (item != null)
				{
					var type = item.Value;

					// A None value on any entry but the last is the remembered custom range entry.
					// It is restored from _customTimePeriod, or falls back to a default period if
					// either bound is missing.
					if (type != FixedTimePeriodType.None)
					{
						TimePeriod = new QueryTimePeriod { FixedTime = type };
					}
					else
					{
						// Preserve the last set of custom fixed time values without knowing the previous
						// state of the query editor.
						if (_customTimePeriod.CustomTimeBegin != null && _customTimePeriod.CustomTimeEnd != null)
						{
							var period = new QueryTimePeriod();
							period.SetCustomTime(_customTimePeriod.CustomTimeBegin.Value, _customTimePeriod.CustomTimeEnd.Value);
							TimePeriod = period;
						}
						else
						{
							TimePeriod = new QueryTimePeriod();
						}
					}
				}
			}

			// Rebuilds the list after every choice, so labels and the remembered custom entry
			// match the new period.
			LoadTimeRangeCombo();
		}

		private void CmbViewDrawItem(object sender, ListBoxDrawItemEventArgs e)
		{
			// Marking the event handled suppresses default drawing, so the separator shows no
			// text.
			if (e.Item is SeparatorComboItem)
			{
				e.Handled = true;
				var comboBox = sender as STComboBox;

				if (comboBox != null && comboBox.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin)
				{
					// Not all skins provide a separator, so we make our own if one isn't provided.
					var popupMenuSkin = BarSkins.GetSkin(comboBox.LookAndFeel)[BarSkins.SkinPopupMenuSeparator];
					// The skin's separator is drawn 3 px high and centered: for a 20 px row it
					// starts at Y + (20 - 3) / 2 = Y + 8.
					var separatorArgs = new SkinElementInfo(popupMenuSkin, Rectangle.Empty)
					{
						Bounds = new Rectangle(
							e.Bounds.X,
							e.Bounds.Y + ((e.Bounds.Height - 3) / 2),
							e.Bounds.Width,
							3)
					};
					ObjectPainter.DrawObject(e.Cache, SkinElementPainter.Default, separatorArgs);
				}
				else
				{
					// Without a skin, a 2 px black bar is drawn, centered the same way.
					var newBounds = new Rectangle(
						e.Bounds.X,
						e.Bounds.Y + ((e.Bounds.Height - 2) / 2),
						e.Bounds.Width,
						2);
					e.Graphics.FillRectangle(Brushes.Black, newBounds);
				}
			}
		}

		private void CmbViewEditValueChanging(object? sender, ChangingEventArgs e)
		{
			var comboBox = sender as STComboBox;

			// The separator cannot be selected. The change is canceled and the selection jumps
			// past it in the direction of travel. For example, from index 5 up onto a separator at
			// 4 it selects 3; from index 2 down onto 4 it selects 5.
			if (e.NewValue is SeparatorComboItem newValue)
			{
				e.Cancel = true;

				if (comboBox != null)
				{
					int oldItemIndex = comboBox.IndexOf(e.OldValue);
					int newItemIndex = comboBox.IndexOf(newValue);

					if (newItemIndex < oldItemIndex)
					{
						comboBox.SelectedIndex = newItemIndex - 1;
					}
					else
					{
						comboBox.SelectedIndex = newItemIndex + 1;
					}
				}
			}
		}

		private void CmbViewSelectedIndexChanged(object? sender, EventArgs e)
		{
			HandleSelectedViewChanged();
		}

		private void CmbViewSelectedIndexChangeHandlerAdd()
		{
			cmbView.SelectedIndexChanged += CmbViewSelectedIndexChanged;
		}

		private void CmbViewSelectedIndexChangeHandlerRemove()
		{
			cmbView.SelectedIndexChanged -= CmbViewSelectedIndexChanged;
		}

		private void FindMachine(object? sender, EventArgs e)
		{
			using (var computerPicker = new ComputerPicker(false))
			{
				// Domain lookup is enabled unless the logon domain equals the computer name, as it
				// does for a local account.
				computerPicker.DomainLookup = !Environment.UserDomainName.Equals(SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase);
				computerPicker.MultipleSelection = false;
				computerPicker.ClearFetchedAttributes();

				// The result is used only when exactly one computer was chosen; its NetBIOS name
				// is trimmed.
				if (computerPicker.DoModal(this) == DialogResult.OK && computerPicker.SelectedComputers.Count == 1)
				{
					Computer selectedComputer = computerPicker.SelectedComputers[0];
					txtMachine.Text = selectedComputer.NetbiosName.Trim();
				}
			}
		}

		private void FindUser(object? sender, EventArgs e)
		{
			using (var userPicker = new UserPicker())
			{
				userPicker.MultipleSelection = false;
				userPicker.UsersChecked = true;
				userPicker.GroupsChecked = false;
				userPicker.BuiltinSecurityPrinciples = false;
				userPicker.LocalLookup = true;

				// If we are in a domain we use the full domain name because that makes it unambiguous
				// when we are in a domain.
				userPicker.DomainLookup = !Environment.UserDomainName.Equals(SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase);

				if (userPicker.DoModal(this) == DialogResult.OK)
				{
					// Only a single selected user is taken; its account name text goes into the
					// box.
					if (userPicker.SelectedUsers.Count == 1)
					{
						if (userPicker.SelectedUsers.Count == 1)
						{
							var user = userPicker.SelectedUsers[0].NTAccount;
							txtUser.Text = user.Value;
						}
					}
				}
			}
		}

		private static Task<string> GetUniqueNameForRenamedViewAsync(IWin32Window owner, string originalViewName)
		{
			// Same prompt loop as for a new view, but seeded with the current name and using
			// rename captions.
			return GetUniqueNewViewNameAsync(
				owner,
				originalViewName,
				Resources.ViewEnterNamePrompt,
				Resources.ViewRenameCaption,
				Resources.ViewRenameAlreadyExistsErrorPrompt,
				Resources.RenameFailed);
		}

		private static Task<string> GetUniqueNewViewNameAsync(IWin32Window owner)
		{
			return GetUniqueNewViewNameAsync(
				owner,
				String.Empty,
				Resources.ViewEnterNamePrompt,
				Resources.ViewEnterNameCaption,
				Resources.ViewNameAlreadyExistsErrorPrompt,
				Resources.SaveFailed);
		}

		/// <summary>
		/// Repeats the input box until the user enters a name that does not exist yet, or cancels.
		/// The validator requires non-blank text of at most 255 characters, and the result is
		/// trimmed and cut to 255. When the name is taken, an error is shown and the rejected name
		/// becomes the next default. Returns an empty string on cancel.
		/// </summary>
		private static async Task<string> GetUniqueNewViewNameAsync(IWin32Window owner, string defaultName, string dialogPrompt, string dialogTitle, string errorMessage, string errorDialogTitle)
		{
			bool doPrompt = true;
			string newViewName;
			do
			{
				// In case the user presses cancel.
				newViewName = string.Empty;
				InputBoxResult result = InputBox.ShowDialog(owner, dialogPrompt, dialogTitle, defaultName, name => !string.IsNullOrWhiteSpace(name) && name.Length <= 255, 255, String.Format(CultureInfo.CurrentCulture, Resources.TextMustBeXCharactersOrLess_1, 255));

				if (result.Canceled)
				{
					doPrompt = false;
				}
				else
				{
					newViewName = result.UserText.Trim().Chop(255);

					if (!String.IsNullOrEmpty(newViewName))
					{
						if (await ViewNameAlreadyExistsAsync(newViewName).ConfigureAwait(true))
						{
							STMessageBox.ShowError(owner, errorMessage, errorDialogTitle);
							defaultName = newViewName;
							newViewName = string.Empty;
						}
						else
						{
							doPrompt = false;
						}
					}
				}
			} while (doPrompt);

			return newViewName;
		}

		private void HandleSelectedViewChanged()
		{
			// The controls are synced first, so SelectedViewChanged listeners read the new view's
			// values. Saving stays off until the next run.
			UpdateControlsForSelectedView();
			SaveAsButtonDisable();
			SaveButtonDisable();
			ChangeEventsButtonEnableIfAllowed();
			SelectedViewChanged?.Invoke(this, new EventArgs());
		}

		private void LoadTimeRangeCombo()
		{
			_loadingCustomTimeRange = true;

			// The list holds the fixed periods, then the remembered custom range if
			// _customTimePeriod has both bounds, then a final custom-period entry whose label
			// depends on that range.
			cmbTimeRange.BeginUpdate();
			cmbTimeRange.Fill(QueryTimePeriod.FixedTimePeriodItems());
			string s;

			if (_customTimePeriod.FixedTime == FixedTimePeriodType.None && _customTimePeriod.CustomTimeBegin != null && _customTimePeriod.CustomTimeEnd != null)
			{
				cmbTimeRange.Add(new ComboBoxItem<FixedTimePeriodType>(_customTimePeriod.ToDisplayString(), FixedTimePeriodType.None));
				s = Resources.ChangeCustomPeriod;
			}
			else
			{
				s = Resources.SpecifyCustomPeriod;
			}

			cmbTimeRange.Add(new ComboBoxItem<FixedTimePeriodType>(s, FixedTimePeriodType.None));
			// Selects by the current period's FixedTime value.
			cmbTimeRange.SelectIndexWithValue(_timePeriod.FixedTime);
			cmbTimeRange.EndUpdate();
			_loadingCustomTimeRange = false;
		}

		private void PromptForCustomTimeRange()
		{
			// The dialog is seeded with the current period. On OK both the current period and the
			// remembered range are replaced; on either result SelectItem moves the combo off the
			// custom-period entry.
			using (var timePeriodSelector = new QueryTimePeriodSelector(TimePeriod))
			{
				DialogResult res = timePeriodSelector.ShowDialog(this);

				if (res == DialogResult.OK)
				{
					TimePeriod = timePeriodSelector.BuildResult();
					_customTimePeriod = TimePeriod;
				}

				cmbTimeRange.SelectItem(TimePeriod);
			}
		}

		private void SaveAsButtonDisable()
		{
			btnSaveAs.Enabled = false;
		}

		private void SaveAsButtonEnable()
		{
			btnSaveAs.Enabled = true;
		}

		private void SaveButtonDisable()
		{
			btnSave.Enabled = false;
		}

		private void SaveButtonEnableIfAllowed()
		{
			//Save only if the selected view is a custom view, 
			// because we don't want to update the database when we click a row on default view
			btnSave.Enabled = CurrentViewIsCustomView();
		}

		private async Task SaveViewAsync(ApplicationControl.EventViewerView view)
		{
			SyncDisplayToView(view);
			// The trimmed name is used only in failure messages; view.Name itself is left
			// unchanged here.
			string viewName = view.Name.Trim().Chop(255);

			if (await TrySaveAsync(this, () => ACEventViewerViewController.SaveAsync(view, System.Threading.CancellationToken.None), Resources.View, viewName).ConfigureAwait(true))
			{
				// Captured before the reload, which runs with the change handler detached, so the
				// controls are not resynced from the stored view.
				string? originalSelectedViewIdString = SelectedViewUniqueIdString;
				await UpdateViewListNoChangeEventAsync(view.Id).ConfigureAwait(true);
				btnRunQuery.Focus();
				SaveAsButtonEnable();
				SaveButtonEnableIfAllowed();
				SelectedViewIdentifierChanged?.Invoke(this, new SelectedViewIdentifierChangedArgs(originalSelectedViewIdString));
			}
		}

		private void SyncDisplayFromView(ApplicationControl.EventViewerView view)
		{
			// Empty names from the view become null in the text boxes.
			UserName = string.IsNullOrEmpty(view.UserName) ? null : view.UserName;
			MachineName = string.IsNullOrEmpty(view.MachineName) ? null : view.MachineName;

			// A fixed period takes precedence. A custom range needs both bounds and is also
			// remembered; otherwise a default period is used.
			if (view.FixedTimePeriod != FixedTimePeriodType.None)
			{
				TimePeriod = new QueryTimePeriod { FixedTime = view.FixedTimePeriod };
			}
			else
			{
				if (view.CustomTimeBegin != null && view.CustomTimeEnd != null)
				{
					var period = new QueryTimePeriod();
					period.SetCustomTime(view.CustomTimeBegin.Value, view.CustomTimeEnd.Value);
					TimePeriod = period;
					_customTimePeriod = period;
				}
				else
				{
					TimePeriod = new QueryTimePeriod();
				}
			}

			// Needed because the TimePeriod setter above ran before _customTimePeriod was updated,
			// so the remembered range entry was missing from that rebuild.
			LoadTimeRangeCombo();

			// An unparsable or empty list falls back to every Application event type ID.
			EventTypeIds = EventTypes.EventTypeIdListFromDelimitedList(view.EventTypeIds)
					?? EventTypes.TypeIds(ApplicationControl.EventCategoryType.Application).ToList();
			UpdateEventTypeIdGrid();

			// Old views ignore the category property of the view so a view of Application category may
			// really be set for Application/Security/System.
			lcgEventTypes.BeginUpdate();
			// The Change Event IDs button is shown only for Application views.
			lciBtnChangeEventIDs.Visibility = view.Category == ApplicationControl.EventCategoryType.Application ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			lcgEventTypes.EndUpdate();
			// Category must be set before HandleSelectedViewChanged calls
			// ChangeEventsButtonEnableIfAllowed, which reads it.
			Category = view.Category;

			chkSummaryOnly.Enabled = EventGridColumnsByCategory.DoesColumnSetHaveSummaryOnly(view.Category);
			// Setting Checked fires ChkSummaryOnly_CheckedChanged, which updates the input states
			// and the layout flags.
			chkSummaryOnly.Checked = chkSummaryOnly.Enabled && view.SummaryOnly;

			GridColumnsChangePending = true;

			GridLayoutData = view.GetGridLayoutDataBlob();
			GridLayoutChangePending = true;
		}

		private void SyncDisplayToView(ApplicationControl.EventViewerView view)
		{
			view.UserName = UserName;
			view.MachineName = MachineName;
			view.Category = Category;
			view.SummaryOnly = SummaryOnly;
			view.FixedTimePeriod = TimePeriod.FixedTime;
			view.CustomTimeBegin = TimePeriod.CustomTimeBegin;
			view.CustomTimeEnd = TimePeriod.CustomTimeEnd;
			view.EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(EventTypeIds);
			// When no layout controller is set, a null blob is stored.
			view.SetGridLayoutDataBlob(_eventGridLayoutController?.EventGridLayoutSave());
		}

		private void UpdateControlsForSelectedView()
		{
			var selectedItem = cmbView.SelectedItem as ViewComboItem;

			if (selectedItem != null)
			{
				SyncDisplayFromView(selectedItem.View);
			}
		}

		private void UpdateEventTypeIdGrid()
		{
			// Rows are sorted by event ID. A null list leaves the grid without a data source.
			gdEventTypesList.DataSource = EventTypeIds?.Select(x => new EventTypeGridRecord(x, EventTypes.DisplayNameForEventTypeId(x))).OrderBy(id => id.EventId);
			gdEventTypesList.BestFitColumns();
		}

		private Task UpdateViewListAsync() => UpdateViewListAsync(null);

		// This was set up to make ordering consistent. If the order of defaults is hosed the following
		// will not work.
		private async Task UpdateViewListAsync(int? viewIdToSelect)
		{
			// The old index is kept so the same position can be restored when nothing is selected
			// explicitly.
			int initialSelectedIndex = cmbView.SelectedIndex;
			cmbView.BeginUpdate();
			cmbView.ClearItems();
			_customViewsAvailable = false;

			foreach (var view in DefaultViewFactory.Defaults())
			{
				cmbView.Items.Add(new ViewComboItem(view, false));
			}

			var customViews = await ACEventViewerViewController.FindAsync(System.Threading.CancellationToken.None).ConfigureAwait(true);

			if (customViews.Count > 0)
			{
				_customViewsAvailable = true;
				cmbView.Items.Add(new SeparatorComboItem());
				var sortedCustomViews = customViews.Select(customView => new ViewComboItem(customView, true)).OrderBy(customView => customView.VisibleText, LogicalStringComparer.Default).ToList();
				cmbView.Items.AddRange(sortedCustomViews);

				// A null viewIdToSelect compares as false, so no custom view is picked explicitly.
				if (viewIdToSelect >= 0)
				{
					var viewToSelect = sortedCustomViews.FirstOrDefault(x => x.View.Id == viewIdToSelect);

					if (viewToSelect != null)
					{
						cmbView.SelectItem(viewToSelect);
					}
				}
			}

			// Still -1 after ClearItems unless a custom view was selected above.
			if (cmbView.SelectedIndex == -1)
			{
				cmbView.SelectedIndex = initialSelectedIndex;
				cmbView.FindBestSelectedItem();
			}

			cmbView.EndUpdate();
			BtnManageUpdateState();
		}

		private async Task UpdateViewListNoChangeEventAsync(int? viewIdToSelect)
		{
			// With the handler detached, the reload does not fire HandleSelectedViewChanged.
			// Callers decide whether to sync the controls themselves.
			CmbViewSelectedIndexChangeHandlerRemove();
			await UpdateViewListAsync(viewIdToSelect).ConfigureAwait(true);
			CmbViewSelectedIndexChangeHandlerAdd();
		}

		private async Task<bool> ViewDeleteAsync(IWin32Window owner, ApplicationControl.EventViewerView view)
		{
			// Confirm delete
			DialogResult confirmResult = STMessageBox.ShowDeleteQuestion(owner, String.Format(CultureInfo.CurrentCulture, Resources.ViewDeletePrompt_1, view.Name), Resources.ViewDeleteTitle);

			if (confirmResult == DialogResult.Yes)
			{
				// Delete the view
				await ACEventViewerViewController.DeleteAsync(view, System.Threading.CancellationToken.None).ConfigureAwait(true);

				// Update the UI again. In the current layout the manage views dialog covers the parent
				// so we might not see the updated list, but better safe than sorry is what I always say.
				int originalSelectedViewId = SelectedViewId;
				// The reload tries to keep the current selection. If the deleted view was the
				// selected one, it cannot be found, the selection moves, and the ID comparison
				// below catches that.
				await UpdateViewListNoChangeEventAsync(SelectedViewId).ConfigureAwait(true);

				// The dropdown list will auto-refresh to default to the first view in the list. Call the
				// event manually to perform the necessary function of reloading the grid
				if (originalSelectedViewId != SelectedViewId)
				{
					HandleSelectedViewChanged();
				}

				return true;
			}

			return false;
		}

		private static async Task<bool> ViewNameAlreadyExistsAsync(string newName)
		{
			// True when a lookup by this name returns any view.
			return await ACEventViewerViewController.FindByNameAsync(newName, System.Threading.CancellationToken.None).ConfigureAwait(true) != null;
		}

		private async Task<bool> ViewRenameAsync(IWin32Window owner, ApplicationControl.EventViewerView view)
		{
			// An empty result means the rename was canceled; false is returned and nothing is
			// saved.
			string newViewName = await GetUniqueNameForRenamedViewAsync(owner, view.Name).ConfigureAwait(true);

			if (string.IsNullOrEmpty(newViewName))
			{
				return false;
			}

			// Update the view name
			view.Name = newViewName.Trim().Chop(255);
			if (await TrySaveAsync(this, () => ACEventViewerViewController.SaveAsync(view, System.Threading.CancellationToken.None), Resources.View, view.Name).ConfigureAwait(true))
			{
				// Reloads the list so the new name shows, keeping the current selection without
				// firing the change event.
				await UpdateViewListNoChangeEventAsync(SelectedViewId).ConfigureAwait(true);
				return true;
			}

			return false;
		}
	}
}
