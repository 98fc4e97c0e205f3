/*
 * A WinForms user control that lets the user pick a stored user credential from a searchable
 * dropdown, create a new one, or edit the selected one. Credentials arrive as a
 * UserCredentialState, either passed in by the caller or loaded through the credential controller.
 * BindCredentials filters them into grid rows, SelectCredential picks a row, and
 * SelectedCredentialChanged is then raised once for the final choice. The create and edit buttons
 * open dialogs through the presenter, publish a CredentialListUpdatedMessage, and reload the list
 * with the new or edited credential selected. The Data-category flags are read at load time, so
 * they must be set before loading.
 */
using JetBrains.Annotations;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials {
  public sealed class AssignCredential : STUserControl {
    private readonly ICredentialController _credentialController;
    private readonly CredentialPresenter _credentialPresenter;

    [Browsable(true), Category("Action")]
    public event EventHandler<CredentialEventArgs> SelectedCredentialChanged;


    /// <summary>
    /// When true, only credentials the current user can access are queried, through
    /// FindCurrentUserCredentialModelAsync.
    /// </summary>
    private bool _accessibleCredentialsOnly;
    private string _defaultUserName;
    /// <summary>
    /// Backs InternallyLoadCredentials; OnLoadAsync queries the database only when this is true.
    /// </summary>
    private bool _internallyLoad;
    /// <summary>
    /// When true, rows are limited to credentials shared with the service, new or edited
    /// credentials are forced to be shared, and selection falls back to a name match.
    /// </summary>
    private bool _serviceCredentialsOnly;

    /// <summary>
    /// When false and there is nothing to select, SelectCredential picks the first row and hides
    /// the clear button.
    /// </summary>
    private bool _showEmptyCredentialItem = true;

    public AssignCredential() {
      InitializeComponent();

      // In the designer the controller and presenter stay null, so nothing that uses them may run
      // there.
      if (IsActuallyDesignMode()) {
        return;
      }

      _credentialController = CredentialController.Create();
      _credentialPresenter = CredentialPresenter.Create(_credentialController);
    }

    [Browsable(true), Category("Data"), DefaultValue(false)]
    public bool AccessibleCredentialsOnly {
      get { return _accessibleCredentialsOnly; }
      set { _accessibleCredentialsOnly = value; }
    }

    [Browsable(true), Category("Data"), DefaultValue(null)]
    public string DefaultUserName {
      get { return _defaultUserName; }
      set { _defaultUserName = value; }
    }

    [Browsable(true), Category("Data"), DefaultValue(false)]
    public bool InternallyLoadCredentials {
      get { return _internallyLoad; }
      set { _internallyLoad = value; }
    }

    /// <summary>
    /// Counts the rows bound to the lookup editor, after the service filter.
    /// </summary>
    public int LoadedCredentialCount {
      get { return sluCredentials.ItemCount; }
    }

    public EnvelopedCmsUserCredential SelectedCredential {
      get { return SelectedCredentialItem?.UserCredential; }
    }

    public EnvelopedCmsUserCredentialItem SelectedCredentialItem {
      get { return GetSelected(); }
    }

    [Browsable(true), Category("Data"), DefaultValue(false)]
    public bool ServiceCredentialsOnly {
      get { return _serviceCredentialsOnly; }
      set { _serviceCredentialsOnly = value; }
    }

    public bool ShowClearButton {
      get { return sluCredentials.ShowClearButton; }
      set { sluCredentials.ShowClearButton = value; }
    }

    [Browsable(true), Category("Data"), DefaultValue(true)]
    public bool ShowEmptyCredentialItem {
      get { return _showEmptyCredentialItem; }
      set { _showEmptyCredentialItem = value; }
    }

    /// <summary>
    /// Returns null both when no row is selected and when the selected row wraps the Empty
    /// placeholder item.
    /// </summary>
    public EnvelopedCmsUserCredentialItem GetSelected() {
      var item = (AssignCredentialsItem) sluCredentials.GetSelectedDataRow();

      return item?.Credential != EnvelopedCmsUserCredentialItem.Empty ? item?.Credential : null;
    }

    /// <summary>
    /// Rebinds the list, selects a credential, and raises SelectedCredentialChanged exactly once,
    /// even if the selection is unchanged.
    /// </summary>
    public void SetCredentialsAndSelect([NotNull] UserCredentialState state,
      EnvelopedCmsUserCredential credentialToSelect) {
      Argument.NotNull(state, nameof(state));

      // The handler is detached so that rebinding and reselecting do not raise an event for each
      // intermediate edit value.
      sluCredentials.EditValueChanged -= SluCredentialsEditValueChanged;

      BindCredentials(state);
      SelectCredential(credentialToSelect);

      sluCredentials.EditValueChanged += SluCredentialsEditValueChanged;

      // This also refreshes whether the edit button is enabled.
      OnSelectedCredentialChanged(this, SelectedCredential);
    }

    public async Task SetCredentialsAndSelectAsync(EnvelopedCmsUserCredential credentialToSelect,
      CancellationToken cancellationToken) {
      // Execution resumes on the captured UI context because the rebind that follows touches
      // controls.
      UserCredentialState state = await LoadCredentialsFromDatabaseAsync(cancellationToken)
        .ConfigureAwait(continueOnCapturedContext: true);

      SetCredentialsAndSelect(state, credentialToSelect);
    }


    /// <summary>
    /// The saved grid layout is restored first. Without InternallyLoadCredentials, the control
    /// stays empty until a caller supplies a state.
    /// </summary>
    protected override Task OnLoadAsync() {
      STSearchLookUpEdit.LoadLayout(gvCredentials, LayoutConfigurationStore.AssignCredentials);

      return !_internallyLoad ? Task.CompletedTask : LoadCredentialsAsync(CancellationToken.None);
    }

    protected override void SaveLayout() {
      STSearchLookUpEdit.SaveLayout(gvCredentials, LayoutConfigurationStore.AssignCredentials);
    }

    /// <summary>
    /// Grid columns bind to AssignCredentialsItem properties by name.
    /// </summary>
    protected override void SetResources() {
      colIsShared.FieldName = nameof(AssignCredentialsItem.IsShared);
      colName.FieldName = nameof(AssignCredentialsItem.Name);
      colUserName.FieldName = nameof(AssignCredentialsItem.Username);
      colOwner.FieldName = nameof(AssignCredentialsItem.Owner);
    }

    internal void SetError([NotNull] DXErrorProvider ep, [CanBeNull] string message) {
      ep.SetIconAlignment(sluCredentials, ErrorIconAlignment.MiddleLeft);
      ep.SetError(sluCredentials, message);
    }

    /// <summary>
    /// For example, with ServiceCredentialsOnly set and three credentials of which one is shared
    /// with the service, only that one becomes a row.
    /// </summary>
    private void BindCredentials(UserCredentialState state) {
      AssignCredentialsItem[] items = state.Credentials
        .Where(c => !_serviceCredentialsOnly || c.IsSharedWithService)
        .Select(c => new AssignCredentialsItem(c))
        .ToArray();

      // Name serves as both display and value member, so the editor's EditValue is a credential
      // name string.
      sluCredentials.Bind(gvCredentials, items, nameof(AssignCredentialsItem.Name), nameof(AssignCredentialsItem.Name));
    }

    /// <summary>
    /// The selected credential is wrapped as the dialog's starting input. A null result means the
    /// dialog was cancelled and nothing changes.
    /// </summary>
    private async void BtnEditCredentialClick(object sender, EventArgs e) {
      EnvelopedCmsUserCredential currentCredential = SelectedCredential;

      var currentCredentialInputState = new CredentialInputState(currentCredential) {
        Text = FormResources.PrefixEnterCredential, ForceShareWithService = _serviceCredentialsOnly
      };

      var currentCredentialItem =
        new EnvelopedCmsUserCredentialItem(currentCredential,
          _credentialController.UserCertificateManagerAdapter);

      EnvelopedCmsUserCredential editedCredential = await _credentialPresenter.EditCredentialsAsync(this,
        currentCredentialInputState, currentCredentialItem, CancellationToken.None)
        .ConfigureAwait(continueOnCapturedContext: true);

      if (editedCredential == null) {
        // User cancelled.
        return;
      }

      await PublishAndReloadCredentialsAsync(editedCredential, CancellationToken.None)
        .ConfigureAwait(continueOnCapturedContext: true);
    }

    private async void BtnNewCredentialLinkClicked(object sender, EventArgs e) {
      // A new credential starts from an empty input state.
      var inputState = new CredentialInputState(string.Empty) {
        Text = FormResources.PrefixEnterCredential, ForceShareWithService = _serviceCredentialsOnly
      };

      EnvelopedCmsUserCredential newCredential =
        await _credentialPresenter.CreateCredentialAsync(this, inputState, CancellationToken.None)
          .ConfigureAwait(continueOnCapturedContext: true);

      if (newCredential == null) {
        // User cancelled.
        return;
      }

      await PublishAndReloadCredentialsAsync(newCredential, CancellationToken.None)
        .ConfigureAwait(continueOnCapturedContext: true);
    }

    private async Task LoadCredentialsAsync(CancellationToken cancellationToken) {
      // Repeats the constructor's design-mode guard, because the controller is null there.
      if (IsActuallyDesignMode()) {
        return;
      }

      UserCredentialState state = await LoadCredentialsFromDatabaseAsync(cancellationToken)
        .ConfigureAwait(continueOnCapturedContext: true);

      // After an internal load, the state's default credential is preselected.
      SetCredentialsAndSelect(state, state.DefaultCredential);
    }

    private Task<UserCredentialState> LoadCredentialsFromDatabaseAsync(CancellationToken cancellationToken) {
      CredentialUser currentUser = _credentialController.UserCertificateManagerAdapter.GetCurrent();

      // This flag takes precedence, and the service filter is then applied only when rows are
      // bound.
      if (_accessibleCredentialsOnly) {
        return _credentialController.FindCurrentUserCredentialModelAsync(currentUser, cancellationToken);
      }
      return _credentialController.FindCredentialModelAsync(currentUser, _serviceCredentialsOnly, cancellationToken);
    }

    private void OnSelectedCredentialChanged(object sender, EnvelopedCmsUserCredential credential) {
      // The edit button is enabled only for a non-null credential owned by the current user. A
      // null credential disables it.
      lcBtnEditCredential.Enabled = credential?.IsOwnedByCurrentUser() ?? false;
      SelectedCredentialChanged?.Invoke(sender, new CredentialEventArgs(credential));
    }

    private Task PublishAndReloadCredentialsAsync(EnvelopedCmsUserCredential newOrUpdatedCredential,
      CancellationToken cancellationToken) {
      // Other listeners are told the list changed before this control reloads its own copy.
      StateEventAggregator.Publish(new CredentialListUpdatedMessage(this));
      return SetCredentialsAndSelectAsync(newOrUpdatedCredential, cancellationToken);
    }

    private void SelectCredential(EnvelopedCmsUserCredential credentialToSelect) {
      var items = sluCredentials.GetRows<AssignCredentialsItem>();

      // With a null credential and the empty item allowed, the editor keeps whatever value binding
      // left. Otherwise it takes the first row's name, or null when there are no rows.
      if (credentialToSelect == null) {
        if (!_showEmptyCredentialItem) {
          sluCredentials.EditValue = items.Count == 0 ? null : items[0].Name;
          sluCredentials.Properties.ShowClearButton = false;
        }

        return;
      }

      AssignCredentialsItem matchingItem =
        items.FirstOrDefault(credentialItem => credentialItem.Credential.Id == credentialToSelect.Uid);

      if (_serviceCredentialsOnly && matchingItem == null) {
        Trace.Out().Warning("No match found by Uid, trying Name '{0}'", credentialToSelect.Name);
        // The fallback name match ignores case, so "Backup" matches "BACKUP".
        matchingItem = items.FirstOrDefault(credentialItem =>
          credentialItem.Credential.Name.Equals(credentialToSelect.Name, StringComparison.OrdinalIgnoreCase));
      }

      if (matchingItem == null) {
        Trace.Out().Warning("No match found for credential '{0}'", credentialToSelect.Uid);
      }

      // When no row matched, EditValue becomes null and nothing is shown as selected.
      sluCredentials.EditValue = matchingItem?.Name;
    }

    private void SluCredentialsEditValueChanged(object sender, EventArgs e) {
      OnSelectedCredentialChanged(sender, SelectedCredential);
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The handler is detached during disposal so that value changes while the control is torn
        // down raise no selection events.
        SetCanceled();
        sluCredentials.EditValueChanged -= SluCredentialsEditValueChanged;
      }

      if (disposing && (components != null)) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The lookup sits at x 0 with width 267, and the New and Edit buttons are
    /// 79 wide at x 267 and 346, which fills the 425-wide group. Text comes from resources, and the
    /// value-changed and click handlers are wired here.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(AssignCredential));
      this.pnlAssignCredential = new MELRERO.UI.UserControls.STLayoutControl();
      this.grpAssign = new MELRERO.UI.UserControls.STLayoutControlGroup();
      this.sluCredentials = new MELRERO.UI.UserControls.STSearchLookUpEdit();
      this.gvCredentials = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colUserName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colOwner = new DevExpress.XtraGrid.Columns.GridColumn();
      this.colIsShared = new DevExpress.XtraGrid.Columns.GridColumn();
      this.btnNewCredential = new MELRERO.UI.UserControls.STSimpleButton();
      this.btnEditCredential = new MELRERO.UI.UserControls.STSimpleButton();
      this.lcBtnNewCredential = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.lcSluCredentials = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.lcBtnEditCredential = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAssignCredential)).BeginInit();
      this.pnlAssignCredential.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.sluCredentials.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvCredentials)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpAssign)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewCredential)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcSluCredentials)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnEditCredential)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlAssignCredential
      // 
      this.pnlAssignCredential.AllowCustomization = false;
      this.pnlAssignCredential.BackColor = System.Drawing.Color.Transparent;
      this.pnlAssignCredential.Controls.Add(this.sluCredentials);
      this.pnlAssignCredential.Controls.Add(this.btnEditCredential);
      this.pnlAssignCredential.Controls.Add(this.btnNewCredential);
      resources.ApplyResources(this.pnlAssignCredential, "pnlAssignCredential");
      this.pnlAssignCredential.Name = "pnlAssignCredential";
      this.pnlAssignCredential.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(750, 470, 650, 400);
      this.pnlAssignCredential.Root = this.grpAssign;
      // 
      // grpAssign
      // 
      resources.ApplyResources(this.grpAssign, "grpAssign");
      this.grpAssign.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.grpAssign.GroupBordersVisible = false;
      this.grpAssign.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lcBtnNewCredential,
                    this.emptySpaceItem1,
                    this.lcBtnEditCredential,
                    this.lcSluCredentials,
                    this.emptySpaceItem2,});
      this.grpAssign.Name = "Root";
      this.grpAssign.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.grpAssign.Size = new System.Drawing.Size(425, 63);
      this.grpAssign.TextVisible = false;
      // 
      // sluCredentials
      // 
      resources.ApplyResources(this.sluCredentials, "sluCredentials");
      this.sluCredentials.Name = "sluCredentials";
      this.sluCredentials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("sluCredentials.Properties.Buttons")))),});
      this.sluCredentials.Properties.NullText = resources.GetString("sluCredentials.Properties.NullText");
      this.sluCredentials.Properties.PopupView = this.gvCredentials;
      this.sluCredentials.ShowClearButton = true;
      this.sluCredentials.StyleController = this.pnlAssignCredential;
      this.sluCredentials.EditValueChanged += new System.EventHandler(this.SluCredentialsEditValueChanged);
      // 
      // gvCredentials
      // 
      this.gvCredentials.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colUserName,
            this.colOwner,
            this.colIsShared});
      this.gvCredentials.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gvCredentials.Name = "gvCredentials";
      this.gvCredentials.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvCredentials.OptionsView.ShowGroupPanel = false;
      // 
      // colName
      // 
      resources.ApplyResources(this.colName, "colName");
      this.colName.Name = "colName";
      // 
      // colUserName
      // 
      resources.ApplyResources(this.colUserName, "colUserName");
      this.colUserName.Name = "colUserName";
      // 
      // colOwner
      // 
      resources.ApplyResources(this.colOwner, "colOwner");
      this.colOwner.MinWidth = 40;
      this.colOwner.Name = "colOwner";
      // 
      // colIsShared
      // 
      resources.ApplyResources(this.colIsShared, "colIsShared");
      this.colIsShared.Name = "colIsShared";
      // 
      // btnNewCredential
      // 
      this.btnNewCredential.AutoWidthInLayoutControl = true;
      resources.ApplyResources(this.btnNewCredential, "btnNewCredential");
      this.btnNewCredential.Name = "btnNewCredential";
      this.btnNewCredential.StyleController = this.pnlAssignCredential;
      this.btnNewCredential.Click += new System.EventHandler(this.BtnNewCredentialLinkClicked);
      // 
      // btnEditCredential
      // 
      this.btnEditCredential.AutoWidthInLayoutControl = true;
      resources.ApplyResources(this.btnEditCredential, "btnEditCredential");
      this.btnEditCredential.Name = "btnEditCredential";
      this.btnEditCredential.StyleController = this.pnlAssignCredential;
      this.btnEditCredential.Click += new System.EventHandler(this.BtnEditCredentialClick);
      // 
      // lcBtnNewCredential
      // 
      this.lcBtnNewCredential.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.lcBtnNewCredential.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lcBtnNewCredential.Control = this.btnNewCredential;
      this.lcBtnNewCredential.Location = new System.Drawing.Point(267, 10);
      this.lcBtnNewCredential.Name = "lcBtnNewCredential";
      this.lcBtnNewCredential.Size = new System.Drawing.Size(79, 27);
      resources.ApplyResources(this.lcBtnNewCredential, "lcBtnNewCredential");
      this.lcBtnNewCredential.TextSize = new System.Drawing.Size(0, 0);
      this.lcBtnNewCredential.TextVisible = false;
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(0, 0);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Size = new System.Drawing.Size(425, 10);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // lcSluCredentials
      // 
      this.lcSluCredentials.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lcSluCredentials.Control = this.sluCredentials;
      this.lcSluCredentials.Location = new System.Drawing.Point(0, 10);
      this.lcSluCredentials.Name = "lcSluCredentials";
      this.lcSluCredentials.Size = new System.Drawing.Size(267, 27);
      this.lcSluCredentials.TextSize = new System.Drawing.Size(0, 0);
      this.lcSluCredentials.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(0, 37);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Size = new System.Drawing.Size(425, 26);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // lcBtnEditCredential
      // 
      this.lcBtnEditCredential.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.lcBtnEditCredential.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
      this.lcBtnEditCredential.Control = this.btnEditCredential;
      this.lcBtnEditCredential.Location = new System.Drawing.Point(346, 10);
      this.lcBtnEditCredential.Name = "lcBtnEditCredential";
      this.lcBtnEditCredential.Size = new System.Drawing.Size(79, 27);
      this.lcBtnEditCredential.TextSize = new System.Drawing.Size(0, 0);
      this.lcBtnEditCredential.TextVisible = false;
      // 
      // AssignCredential
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pnlAssignCredential);
      this.Name = "AssignCredential";
      ((System.ComponentModel.ISupportInitialize)(this.pnlAssignCredential)).EndInit();
      this.pnlAssignCredential.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.sluCredentials.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvCredentials)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grpAssign)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnNewCredential)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcSluCredentials)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lcBtnEditCredential)).EndInit();
      this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private MELRERO.UI.UserControls.STLayoutControl pnlAssignCredential;
    private MELRERO.UI.UserControls.STLayoutControlGroup grpAssign;
    private MELRERO.UI.UserControls.STSimpleButton btnNewCredential;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnNewCredential;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private MELRERO.UI.UserControls.STSimpleButton btnEditCredential;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnEditCredential;
    private MELRERO.UI.UserControls.STSearchLookUpEdit sluCredentials;
    private DevExpress.XtraGrid.Views.Grid.GridView gvCredentials;
    private DevExpress.XtraLayout.LayoutControlItem lcSluCredentials;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colUserName;
    private DevExpress.XtraGrid.Columns.GridColumn colOwner;
    private DevExpress.XtraGrid.Columns.GridColumn colIsShared;
  }

  /// <summary>
  /// Carries the credential selected at the time the event was raised; it is null when nothing is
  /// selected.
  /// </summary>
  public sealed class CredentialEventArgs : EventArgs {
    private readonly EnvelopedCmsUserCredential _credential;

    internal CredentialEventArgs(EnvelopedCmsUserCredential credential) {
      _credential = credential;
    }

    internal EnvelopedCmsUserCredential Credential {
      get { return _credential; }
    }
  }
}
