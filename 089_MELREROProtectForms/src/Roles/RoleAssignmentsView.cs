/*
 * Lets the user view and change which Windows accounts hold which security role. The form loads
 * every assignment from SecurityRoles into an in-memory RoleAssignmentState, binds it to the grid,
 * and then sets the checkbox and toolbar from two things: whether role-based administration is on,
 * and the current Windows user's own role. New, edit and delete change only that state, rebuild
 * the grid and mark the form dirty. Nothing is written back until SaveChangesAsync runs. It
 * refuses to save an enabled configuration with no Administrator, and it clears the SecurityRoles
 * cache afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Data.Protect.Roles;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Roles;

internal sealed class RoleAssignmentsView : STForm
   {
#region Fields

   /// <summary>
   /// Set by every add, edit, delete and checkbox toggle. While it is false, SaveChangesAsync
   /// returns true without touching the store.
   /// </summary>
   private bool _isDirty;

   /// <summary>
   /// Working copy of the assignments, replaced on each load or revert. Grid rows are always
   /// rebuilt from it.
   /// </summary>
   private RoleAssignmentState _state;

#endregion

#region Constructors and Destructor

   public RoleAssignmentsView()
      {
      InitializeComponent();
      }

#endregion

#region Properties

   /// <summary>
   /// The grid is single-select, so the first selected row is the only one. With no selection this
   /// gives Role.None.
   /// </summary>
   Role SelectedRole => gdRoles.GetSelectedEntities<Guid, RoleItem>().FirstOrDefault()?.RoleValue ?? Role.None;

   /// <summary>
   /// Gives an empty string when no row is selected, which edit and delete treat as nothing to do.
   /// </summary>
   string SelectedUsername => gdRoles.GetSelectedEntities<Guid, RoleItem>().FirstOrDefault()
      ?.User ?? string.Empty;

#endregion

#region Methods

   /// <summary>
   /// The grid is rebuilt first because SetViewStateAsync reaches GvRolesFocusNodeChanged, which
   /// reads the grid's selection.
   /// </summary>
   public async Task RevertChangesAsync()
      {
      await FindRolesAndBuildViewAsync()
         .ConfigureAwait(true);
      var isFeatureEnabled = await SecurityRoles.IsRoleBasedAdministrationEnabledAsync()
         .ConfigureAwait(true);
      await SetViewStateAsync(isFeatureEnabled)
         .ConfigureAwait(true);
      // Cleared last so that a checkbox change made by SetViewStateAsync, which runs the toggle
      // handler and marks the form dirty, does not leave the form flagged.
      _isDirty = false;
      }

   /// <summary>
   /// Returns false only when the Administrator check fails. Exceptions from SaveAsync reach the
   /// caller; OkButtonClick catches DataException.
   /// </summary>
   public async Task<bool> SaveChangesAsync(bool ignoreNoAdminWarning)
      {
      if (!_isDirty) return true;

      // The check applies only when saving with the feature enabled, and ignoreNoAdminWarning
      // skips it.
      if (chkRolesEnabled.Checked && !ignoreNoAdminWarning && IsAdministratorCountZero())
         {
         Trace.Out().Warning("At least one user must be assigned the Administrator role.");
         return false;
         }

      try
         {
         await SecurityRoles.SaveAsync(STEnvironment.ConsoleId, chkRolesEnabled.Checked, _state)
            .ConfigureAwait(true);
         return true;
         }
      finally
         {
         // Runs whether the save succeeded or threw, so later role lookups read the store again.
         SecurityRoles.ClearCache();
         }
      }

   protected override async Task OnLoadAsync()
      {
      lblWarning.ApplyWarningStyle();
      await FindRolesAndBuildViewAsync()
         .ConfigureAwait(true);
      gdRoles.SetDefaultAppearance();
      gdRoles.SetDefaultColumnValues();

      gvRoles.OptionsSelection.MultiSelect = false;
      gvRoles.FocusedRowChanged += GvRolesFocusNodeChanged;
      gdRoles.MouseDoubleClick += GvRolesMouseDoubleClick;

      // The query runs through RunOnDefaultAsync. ConfigureAwait(true) resumes on the UI thread
      // before any controls are touched.
      var isFeatureEnabled = await ThreadingExtensions.RunOnDefaultAsync(() => SecurityRoles.IsRoleBasedAdministrationEnabledAsync()).ConfigureAwait(true);
      await SetViewStateAsync(isFeatureEnabled)
         .ConfigureAwait(true);
      // Subscribed only after the stored flag has been applied, so setting Checked during load
      // does not mark the form dirty.
      chkRolesEnabled.EditValueChanged += ChkRolesEnabledEditValueChanged;
      // Uses the same number that BtnHelpItemClick passes to HelpController.ShowHelp; keep the two
      // in step.
      GetHelpProvider().Register(this, 490);
      }

   protected override void SetResources()
      {
      btnNew.SetImage(SvgImages.Plus);
      btnEdit.SetImage(SvgImages.Edit);
      btnDelete.SetImage(SvgImages.Delete);
      btnHelp.SetImage(SvgImages.Help);

      // Columns bind by property name, so the grid follows renames of RoleItem's properties.
      colUser.FieldName = nameof(RoleItem.User);
      colRole.FieldName = nameof(RoleItem.Role);
      }

   void BtnCancelClick(object sender, EventArgs e)
      {
      Close();
      DialogResult = DialogResult.Cancel;
      }

   void BtnDeleteClick(object sender, ItemClickEventArgs e)
      {
      var currentUsername = SelectedUsername;
      if (!string.IsNullOrEmpty(currentUsername))
         {
         // Removes the state entry whose full user name matches the selected row. The store is
         // unchanged until save.
         var item = _state.FindByFullUserName(currentUsername);
         _state.Delete(item);
         BuildGrid();
         _isDirty = true;
         }
      }

   void BtnEditClick(object sender, ItemClickEventArgs e)
      {
      var currentUsername = SelectedUsername;
      if (string.IsNullOrEmpty(currentUsername)) return;

      // The account field is read-only, but the account is still normalized below, so the stored
      // domain and name take the normalized form.
      using var editor = new RoleUserForm();
      editor.SetSelectedRole(SelectedRole);

      if (DialogResult.OK != editor.ShowDialog(this, userReadOnly: true, currentUsername)) return;

      var user = _state.FindByFullUserName(currentUsername);

      // If normalization fails, the method returns without a message and the user is left
      // unchanged.
      if (!ActiveDirectoryUserController.TryGetNormalizedAccountName(editor.Account, out var account))
         return;

      // BtnNewClick applies the same Chop(15), so FindUser compares values of the same form.
      var domain = account.Domain.Chop(15);
      var userName = account.UserName;
      Trace.Out().Verbose("Domain {0}/{1}, User: {2}", domain, account.Domain, userName);

      var existing = _state.FindUser(domain, userName);
      // Only a different entry counts as a clash. Matching the edited user itself is allowed, so
      // keeping the same account just changes the role.
      if (existing != null && !ReferenceEquals(existing, user))
         {
         var message = string.Format(CultureInfo.CurrentCulture, FormResources.User_X_AlreadyExists, string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", domain, userName));
         STMessageBox.ShowError(this, message, FormResources.AdministerRolesCaption);
         return;
         }

      // Mutates the object held in _state; the grid is rebuilt afterwards so the rows show the
      // change.
      user.Role = editor.GetSelectedRole();
      user.Domain = domain;
      user.UserName = userName;

      BuildGrid();
      _isDirty = true;
      }

   void BtnHelpItemClick(object sender, ItemClickEventArgs e)
      {
      HelpController.ShowHelp(490);
      }

   /// <summary>
   /// Reopens the same editor after an invalid or duplicate account, clearing only the user name.
   /// Cancel ends the loop.
   /// </summary>
   async void BtnNewClick(object sender, ItemClickEventArgs e)
      {
      using var editor = new RoleUserForm();

      var prompt = true;

      while (prompt)
         {
         prompt = false;

         var editResult = editor.ShowDialog(this);
         if (DialogResult.OK != editResult) break;

         if (!ActiveDirectoryUserController.TryGetNormalizedAccountName(editor.Account, out var account))
            {
            // The editor's user name is cleared and the loop prompts again.
            STMessageBox.ShowError(this, string.Format(CultureInfo.CurrentCulture, FormResources.AccountIsNotValidOnMachine_1, editor.Account.FormatAccountName()), FormResources.AdministerRolesCaption);
            editor.UserName = string.Empty;
            prompt = true;
            continue;
            }

         var domain = account.Domain.Chop(15);
         var user = account.UserName;
         Trace.Out().Verbose("Domain {0}/{1}, User: {2}", domain, account.Domain, user);
         var currentUser = _state.FindUser(domain, user);
         if (currentUser == null)
            {
            // For example, an account not yet in the state becomes a new RoleUser with the role
            // chosen in the editor.
            currentUser = new RoleUser(domain, user, editor.GetSelectedRole());
            _state.Add(currentUser);
            }
         else
            {
            // For a duplicate, the error is shown and the loop repeats. Execution still falls
            // through below, so the existing user's row gets selected before the next prompt.
            var message = string.Format(CultureInfo.CurrentCulture, FormResources.User_X_AlreadyExists, string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", domain, user));
            STMessageBox.ShowError(this, message, FormResources.AdministerRolesCaption);
            editor.UserName = string.Empty;
            prompt = true;
            }

         // Adding an account switches the feature on and marks the form dirty.
         await ToggleFeatureStateEnableAsync(enabled: true)
            .ConfigureAwait(true);
         BuildGrid(currentUser);
         }
      }

   void BuildGrid() => BuildGrid(null);

   /// <summary>
   /// Rebuilds every row from _state. The selection is restored by a case-insensitive match on the
   /// full user name, so a RoleUser whose FullUserName differs only in case still finds its row.
   /// </summary>
   void BuildGrid(RoleUser selection)
      {
      var assignments = _state.SelectRoleUsers()
         .Select(r => new RoleItem(r))
         .ToArray();

      gdRoles.BindWithBestFit(assignments.ToBindingList());

      if (selection != null)
         {
         var match = assignments.FirstOrDefault(r => string.Equals(r.User, selection.FullUserName, StringComparison.OrdinalIgnoreCase));
         if (match != null)
            gdRoles.Select(match);
         }
      }

   async void ChkRolesEnabledEditValueChanged(object sender, EventArgs e)
      {
      await ToggleFeatureStateEnableAsync(chkRolesEnabled.Checked)
         .ConfigureAwait(true);
      }

   async Task FindRolesAndBuildViewAsync()
      {
      // The store is read off the UI thread. The continuation returns to the UI thread before
      // _state is replaced and the grid is bound.
      var roles = await ThreadingExtensions.RunOnDefaultAsync(() => SecurityRoles.FindAllAsync())
         .ConfigureAwait(true);
      _state = new RoleAssignmentState(roles);

      BuildGrid();
      }

   void GvRolesFocusNodeChanged(object sender, EventArgs e)
      {
      // Edit and delete are enabled only while a row is selected and editing is allowed.
      var state = btnNew.Enabled && gdRoles.GetSelectedEntities<Guid, RoleItem>().FirstOrDefault() != null;
      btnEdit.Enabled = state;
      btnDelete.Enabled = state;
      }

   void GvRolesMouseDoubleClick(object sender, MouseEventArgs e)
      {
      // Only double-clicks accepted by IsDoubleClickable reach the edit handler.
      if (!gdRoles.IsDoubleClickable(e))
         return;

      btnEdit.PerformClick();
      }

   bool IsAdministratorCountZero() => _state.IsAdministratorCountZero();

   /// <summary>
   /// On success the form closes with OK. A false result means no Administrator remains, so the
   /// user is offered a revert; any other answer keeps the form open with its edits. DataException
   /// messages are shown, and other exceptions are not caught here.
   /// </summary>
   async void OkButtonClick(object sender, EventArgs e)
      {
      try
         {
         if (await SaveChangesAsync(false).ConfigureAwait(true))
            {
            DialogResult = DialogResult.OK;
            Close();
            return;
            }

         var result = STMessageBox.ShowActionCancelQuestion(this, FormResources.AtLeastOneAdminReqd, FormResources.ErrorSavingUserRoleAssignments, TaskDialogButtons.RevertChanges);
         if (DialogResult.Yes == result)
            {
            await RevertChangesAsync()
               .ConfigureAwait(true);
            }
         }
      catch (DataException ex)
         {
         STMessageBox.ShowError(this, ex.Message, FormResources.ErrorSavingUserRoleAssignments);
         }
      }

   /// <summary>
   /// The grid is usable only while the feature is on. With the feature on, an Administrator or an
   /// unassigned user can edit. Any other role disables all editing and leaves the checkbox checked
   /// and locked.
   /// </summary>
   async Task SetViewStateAsync(bool featureEnabled)
      {
      chkRolesEnabled.Enabled = true;
      chkRolesEnabled.Checked = featureEnabled;
      lcGdRoles.Enabled = featureEnabled;

      if (featureEnabled)
         {
         string currentUsername;
         // The identity is disposed once its Name has been read.
         using (var currentIdentity = WindowsIdentity.GetCurrent())
            currentUsername = currentIdentity.Name;

         var assigned = await ThreadingExtensions.RunOnDefaultAsync(() => SecurityRoles.FindAsync(currentUsername))
            .ConfigureAwait(true);

         // A null result, meaning no assignment, is handled as Role.None.
         var currentRole = assigned?.Role ?? Role.None;
         switch (currentRole)
            {
            case Role.Administrator:
               btnNew.Enabled = true;
               chkRolesEnabled.Checked = true;
               // Re-runs the focus handler now that btnNew is enabled, because that handler reads
               // btnNew.Enabled to decide Edit and Delete.
               GvRolesFocusNodeChanged(this, EventArgs.Empty);
               break;

            case Role.None:
               btnNew.Enabled = true;
               GvRolesFocusNodeChanged(this, EventArgs.Empty);
               break;

            default:
               btnNew.Enabled = false;
               btnEdit.Enabled = false;
               btnDelete.Enabled = false;
               chkRolesEnabled.Checked = true;
               chkRolesEnabled.Enabled = false;
               break;
            }
         }
      else
         {
         // With the feature off, only the checkbox stays usable.
         btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = false;
         }
      }

   /// <summary>
   /// Marks the form dirty even when the flag does not actually change.
   /// </summary>
   Task ToggleFeatureStateEnableAsync(bool enabled)
      {
      _isDirty = true;
      return SetViewStateAsync(enabled);
      }

#endregion

#region Windows Form Designer generated code

   private IContainer components;
   private STSimpleButton btnSave;
   private STSimpleButton btnCancel;
   private STLayoutControl pnlBackground;
   private STLayoutControlGroup root;
   private LayoutControlItem lcCancel;
   private LayoutControlItem lcSave;
   private EmptySpaceItem emptySpaceItem1;
   private STCheckBox chkRolesEnabled;
   private RolesGrid gdRoles;
   private STGridView gvRoles;
   private STGridColumn colUser;
   private STGridColumn colRole;
   private LayoutControlItem lcGdRoles;
   private LayoutControlItem lcChkRolesEnabled;
   private STBarManager bm;
   private Bar bar;
   private BarStaticItem lblRoleAssignments;
   private BarButtonItem btnNew;
   private BarButtonItem btnEdit;
   private BarButtonItem btnDelete;
   private BarButtonItem btnHelp;
   private StandaloneBarDockControl sb;
   private BarDockControl barDockControlTop;
   private BarDockControl barDockControlBottom;
   private BarDockControl barDockControlLeft;
   private BarDockControl barDockControlRight;
   private STLabel lblWarning;
   private LayoutControlItem lcWarning;

   protected override void Dispose(bool disposing)
      {
      if (disposing && components != null)
         components.Dispose();

      base.Dispose(disposing);
      }

   /// <summary>
   /// Builds the controls and wires Save to OkButtonClick and the toolbar buttons to their
   /// handlers. Edit and Delete start disabled, and the grid is sorted by user, then by role.
   /// </summary>
   void InitializeComponent()
      {
      components = new System.ComponentModel.Container();
      var resources = new ComponentResourceManager(typeof(RoleAssignmentsView));
      btnSave = new STSimpleButton();
      pnlBackground = new STLayoutControl();
      lblWarning = new STLabel();
      chkRolesEnabled = new STCheckBox();
      gdRoles = new RolesGrid();
      gvRoles = new STGridView();
      colUser = new STGridColumn();
      colRole = new STGridColumn();
      btnCancel = new STSimpleButton();
      root = new STLayoutControlGroup();
      lcCancel = new LayoutControlItem();
      lcSave = new LayoutControlItem();
      emptySpaceItem1 = new EmptySpaceItem();
      lcGdRoles = new LayoutControlItem();
      lcChkRolesEnabled = new LayoutControlItem();
      lcWarning = new LayoutControlItem();
      bm = new STBarManager(components);
      bar = new Bar();
      lblRoleAssignments = new BarStaticItem();
      btnNew = new BarButtonItem();
      btnEdit = new BarButtonItem();
      btnDelete = new BarButtonItem();
      btnHelp = new BarButtonItem();
      sb = new StandaloneBarDockControl();
      barDockControlTop = new BarDockControl();
      barDockControlBottom = new BarDockControl();
      barDockControlLeft = new BarDockControl();
      barDockControlRight = new BarDockControl();
      ((ISupportInitialize)pnlBackground).BeginInit();
      pnlBackground.SuspendLayout();
      ((ISupportInitialize)chkRolesEnabled.Properties).BeginInit();
      ((ISupportInitialize)gdRoles).BeginInit();
      ((ISupportInitialize)gvRoles).BeginInit();
      ((ISupportInitialize)root).BeginInit();
      ((ISupportInitialize)lcCancel).BeginInit();
      ((ISupportInitialize)lcSave).BeginInit();
      ((ISupportInitialize)emptySpaceItem1).BeginInit();
      ((ISupportInitialize)lcGdRoles).BeginInit();
      ((ISupportInitialize)lcChkRolesEnabled).BeginInit();
      ((ISupportInitialize)lcWarning).BeginInit();
      ((ISupportInitialize)bm).BeginInit();
      SuspendLayout();
      //
      // btnSave
      //
      resources.ApplyResources(btnSave, "btnSave");
      btnSave.AutoWidthInLayoutControl = true;
      btnSave.Name = "btnSave";
      btnSave.StyleController = pnlBackground;
      btnSave.Click += OkButtonClick;
      //
      // pnlBackground
      //
      pnlBackground.AllowCustomization = false;
      pnlBackground.Controls.Add(lblWarning);
      pnlBackground.Controls.Add(chkRolesEnabled);
      pnlBackground.Controls.Add(gdRoles);
      pnlBackground.Controls.Add(btnSave);
      pnlBackground.Controls.Add(btnCancel);
      resources.ApplyResources(pnlBackground, "pnlBackground");
      pnlBackground.Name = "pnlBackground";
      pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(804, 296, 250, 350);
      pnlBackground.Root = root;
      //
      // lblWarning
      //
      resources.ApplyResources(lblWarning, "lblWarning");
      lblWarning.Name = "lblWarning";
      lblWarning.StyleController = pnlBackground;
      //
      // chkRolesEnabled
      //
      chkRolesEnabled.AutoSizeInLayoutControl = true;
      chkRolesEnabled.CausesValidation = false;
      resources.ApplyResources(chkRolesEnabled, "chkRolesEnabled");
      chkRolesEnabled.Name = "chkRolesEnabled";
      chkRolesEnabled.Properties.AccessibleRole = AccessibleRole.CheckButton;
      chkRolesEnabled.Properties.AutoWidth = true;
      chkRolesEnabled.Properties.Caption = resources.GetString("chkRolesEnabled.Properties.Caption");
      chkRolesEnabled.StyleController = pnlBackground;
      //
      // gdRoles
      //
      resources.ApplyResources(gdRoles, "gdRoles");
      gdRoles.MainView = gvRoles;
      gdRoles.Name = "gdRoles";
      gdRoles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gvRoles });
      //
      // gvRoles
      //
      gvRoles.Columns.AddRange(new GridColumn[] { colUser, colRole });
      gvRoles.GridControl = gdRoles;
      gvRoles.Name = "gvRoles";
      gvRoles.SortInfo.AddRange(new[]
         {
         new GridColumnSortInfo(colUser, ColumnSortOrder.Ascending),
         new GridColumnSortInfo(colRole, ColumnSortOrder.Ascending)
         });
      //
      // colUser
      //
      resources.ApplyResources(colUser, "colUser");
      colUser.GroupInterval = ColumnGroupInterval.DisplayText;
      colUser.ImagePadding = 3;
      colUser.Name = "colUser";
      colUser.SortMode = ColumnSortMode.Custom;
      //
      // colRole
      //
      resources.ApplyResources(colRole, "colRole");
      colRole.GroupInterval = ColumnGroupInterval.DisplayText;
      colRole.ImagePadding = 3;
      colRole.Name = "colRole";
      colRole.SortMode = ColumnSortMode.Custom;
      //
      // btnCancel
      //
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.AutoWidthInLayoutControl = true;
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.StyleController = pnlBackground;
      btnCancel.Click += BtnCancelClick;
      //
      // root
      //
      resources.ApplyResources(root, "root");
      root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      root.GroupBordersVisible = false;
      root.Items.AddRange(new BaseLayoutItem[] { lcCancel, lcSave, emptySpaceItem1, lcGdRoles, lcChkRolesEnabled, lcWarning });
      root.Name = "root";
      root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 10, 0, 10);
      root.Size = new Size(584, 341);
      root.TextVisible = false;
      //
      // lcCancel
      //
      lcCancel.Control = btnCancel;
      lcCancel.Location = new Point(495, 304);
      lcCancel.Name = "lcCancel";
      lcCancel.Size = new Size(79, 27);
      lcCancel.TextSize = new Size(0, 0);
      lcCancel.TextVisible = false;
      //
      // lcSave
      //
      lcSave.Control = btnSave;
      lcSave.Location = new Point(416, 304);
      lcSave.Name = "lcSave";
      lcSave.Size = new Size(79, 27);
      lcSave.TextSize = new Size(0, 0);
      lcSave.TextVisible = false;
      //
      // emptySpaceItem1
      //
      emptySpaceItem1.AllowHotTrack = false;
      emptySpaceItem1.Location = new Point(0, 304);
      emptySpaceItem1.Name = "emptySpaceItem1";
      emptySpaceItem1.Size = new Size(416, 27);
      emptySpaceItem1.TextSize = new Size(0, 0);
      //
      // lcGdRoles
      //
      lcGdRoles.Control = gdRoles;
      lcGdRoles.Location = new Point(0, 30);
      lcGdRoles.Name = "lcGdRoles";
      lcGdRoles.Size = new Size(574, 274);
      lcGdRoles.TextLocation = DevExpress.Utils.Locations.Right;
      lcGdRoles.TextSize = new Size(0, 0);
      lcGdRoles.TextVisible = false;
      //
      // lcChkRolesEnabled
      //
      lcChkRolesEnabled.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
      lcChkRolesEnabled.Control = chkRolesEnabled;
      resources.ApplyResources(lcChkRolesEnabled, "lcChkRolesEnabled");
      lcChkRolesEnabled.Location = new Point(0, 0);
      lcChkRolesEnabled.Name = "lcChkRolesEnabled";
      lcChkRolesEnabled.Size = new Size(94, 30);
      lcChkRolesEnabled.TextSize = new Size(0, 0);
      lcChkRolesEnabled.TextVisible = false;
      //
      // lcWarning
      //
      lcWarning.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
      lcWarning.Control = lblWarning;
      resources.ApplyResources(lcWarning, "lcWarning");
      lcWarning.Location = new Point(94, 0);
      lcWarning.Name = "lcWarning";
      lcWarning.Padding = new DevExpress.XtraLayout.Utils.Padding(16, 2, 2, 2);
      lcWarning.Size = new Size(480, 30);
      lcWarning.TextSize = new Size(0, 0);
      lcWarning.TextVisible = false;
      //
      // bm
      //
      bm.AllowCustomization = false;
      bm.AllowMoveBarOnToolbar = false;
      bm.AllowQuickCustomization = false;
      bm.Bars.AddRange(new[] { bar });
      bm.DockControls.Add(barDockControlTop);
      bm.DockControls.Add(barDockControlBottom);
      bm.DockControls.Add(barDockControlLeft);
      bm.DockControls.Add(barDockControlRight);
      bm.DockControls.Add(sb);
      bm.Form = this;
      bm.Items.AddRange(new BarItem[] { lblRoleAssignments, btnNew, btnEdit, btnDelete, btnHelp });
      bm.MaxItemId = 9;
      //
      // bar
      //
      bar.BarName = "Main menu";
      bar.DockCol = 0;
      bar.DockRow = 0;
      bar.DockStyle = BarDockStyle.Standalone;
      bar.LinksPersistInfo.AddRange(new[]
         {
         new LinkPersistInfo(BarLinkUserDefines.PaintStyle, lblRoleAssignments, BarItemPaintStyle.Caption),
         new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnNew, BarItemPaintStyle.CaptionGlyph),
         new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnEdit, BarItemPaintStyle.CaptionGlyph),
         new LinkPersistInfo(BarLinkUserDefines.PaintStyle, btnDelete, BarItemPaintStyle.CaptionGlyph),
         new LinkPersistInfo(btnHelp)
         });
      bar.OptionsBar.AllowQuickCustomization = false;
      bar.OptionsBar.DisableClose = true;
      bar.OptionsBar.DisableCustomization = true;
      bar.OptionsBar.DrawDragBorder = false;
      bar.OptionsBar.MultiLine = true;
      bar.OptionsBar.UseWholeRow = true;
      bar.StandaloneBarDockControl = sb;
      resources.ApplyResources(bar, "bar");
      //
      // lblRoleAssignments
      //
      resources.ApplyResources(lblRoleAssignments, "lblRoleAssignments");
      lblRoleAssignments.Id = 0;
      lblRoleAssignments.ItemAppearance.Normal.FontStyleDelta = (FontStyle)resources.GetObject("lblRoleAssignments.ItemAppearance.Normal.FontStyleDelta");
      lblRoleAssignments.ItemAppearance.Normal.Options.UseFont = true;
      lblRoleAssignments.Name = "lblRoleAssignments";
      //
      // btnNew
      //
      resources.ApplyResources(btnNew, "btnNew");
      btnNew.Id = 2;
      btnNew.Name = "btnNew";
      btnNew.ItemClick += BtnNewClick;
      //
      // btnEdit
      //
      resources.ApplyResources(btnEdit, "btnEdit");
      btnEdit.Enabled = false;
      btnEdit.Id = 3;
      btnEdit.Name = "btnEdit";
      btnEdit.ItemClick += BtnEditClick;
      //
      // btnDelete
      //
      resources.ApplyResources(btnDelete, "btnDelete");
      btnDelete.Enabled = false;
      btnDelete.Id = 4;
      btnDelete.Name = "btnDelete";
      btnDelete.ItemClick += BtnDeleteClick;
      //
      // btnHelp
      //
      btnHelp.Alignment = BarItemLinkAlignment.Right;
      btnHelp.Id = 8;
      btnHelp.Name = "btnHelp";
      btnHelp.ItemClick += BtnHelpItemClick;
      //
      // sb
      //
      resources.ApplyResources(sb, "sb");
      sb.CausesValidation = false;
      sb.Manager = bm;
      sb.Name = "sb";
      //
      // barDockControlTop
      //
      barDockControlTop.CausesValidation = false;
      resources.ApplyResources(barDockControlTop, "barDockControlTop");
      barDockControlTop.Manager = bm;
      //
      // barDockControlBottom
      //
      barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
      barDockControlBottom.Manager = bm;
      //
      // barDockControlLeft
      //
      barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
      barDockControlLeft.Manager = bm;
      //
      // barDockControlRight
      //
      barDockControlRight.CausesValidation = false;
      resources.ApplyResources(barDockControlRight, "barDockControlRight");
      barDockControlRight.Manager = bm;
      //
      // RoleAssignmentsView
      //
      AcceptButton = btnSave;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(pnlBackground);
      Controls.Add(sb);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      IconOptions.ShowIcon = false;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "RoleAssignmentsView";
      ShowInTaskbar = false;
      ((ISupportInitialize)pnlBackground).EndInit();
      pnlBackground.ResumeLayout(false);
      ((ISupportInitialize)chkRolesEnabled.Properties).EndInit();
      ((ISupportInitialize)gdRoles).EndInit();
      ((ISupportInitialize)gvRoles).EndInit();
      ((ISupportInitialize)root).EndInit();
      ((ISupportInitialize)lcCancel).EndInit();
      ((ISupportInitialize)lcSave).EndInit();
      ((ISupportInitialize)emptySpaceItem1).EndInit();
      ((ISupportInitialize)lcGdRoles).EndInit();
      ((ISupportInitialize)lcChkRolesEnabled).EndInit();
      ((ISupportInitialize)lcWarning).EndInit();
      ((ISupportInitialize)bm).EndInit();
      ResumeLayout(false);
      PerformLayout();
      }

#endregion
   }
