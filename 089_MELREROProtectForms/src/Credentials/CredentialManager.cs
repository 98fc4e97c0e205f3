/*
 * Shows the current user's credentials in a list with a toolbar of credential actions, using a
 * controller for data and a presenter for dialogs. On load it starts fetching the credential
 * state, wires the toolbar handlers while that runs, then fills the list. Each action calls the
 * presenter or controller and then reloads the whole state, so the list is always rebuilt from
 * fresh data. Selection changes and reloads both run UpdateView, which enables each button from
 * the selection count, ownership and sharing flags. Disposal calls SetCanceled, and both the
 * reload and the list build return early once Canceled is true.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    /// <summary>
    /// Form to manage Enveloped CMS certificates credentials
    /// </summary>
    public sealed class CredentialManager : STForm
    {
        /// <summary>
        /// Controller and presenter stay null in design mode; the handlers use them without null
        /// checks, so they only work at run time.
        /// </summary>
        private readonly ICredentialController _credentialController;
        private readonly CredentialPresenter _credentialPresenter;
        /// <summary>
        /// Last loaded state; it is null until the first load finishes, which is why UpdateView
        /// reads it with a null-conditional.
        /// </summary>
        private UserCredentialState _state;

        public CredentialManager()
        {
            InitializeComponent();

            // Skipping creation here keeps the form designer from calling
            // CredentialController.Create when it opens the form.
            if (!IsActuallyDesignMode())
            {
                _credentialController = CredentialController.Create();
                _credentialPresenter = CredentialPresenter.Create(_credentialController);
            }
        }

        protected override async Task OnLoadAsync()
        {
            // The fetch starts before the handlers are bound so both proceed together; it is
            // awaited only after the wiring.
            var credentialLoadTask = _credentialController
                .FindCredentialModelAsync(_credentialController
                        .UserCertificateManagerAdapter.GetCurrent(),
                    false, CancellationToken.None);

            // Bind credentials list events
            uxCredentials.MouseDoubleClick += UxCredentialsMouseDoubleClick;

            // Bind bar manager events
            btnAdd.ItemClick += BtnAddClick;
            // Share and Take Ownership are not bound here because InitializeComponent already
            // subscribes them; binding them again would run their handlers twice per click.
            btnEdit.ItemClick += BtnEditClick;
            btnDelete.ItemClick += BtnDeleteClick;
            btnSetDefault.ItemClick += BtnAssignDefaultClick;
            btnClearDefault.ItemClick += BtnClearDefaultClick;
            btnMerge.ItemClick += BtnMergeClick;
            btnViewUsages.ItemClick += BtnViewUsagesClick;
            btnCopyCredentialUsages.ItemClick += BtnCopyCredentialUsagesClick;

            // Bind update
            fpCredentialUpdate.SetMoreInfoLinkAction(() => HelpController.ShowHelp(HelpTopicIds.EnvelopedCmsCertificateOverview));

            // ConfigureAwait(true) resumes on the UI thread, which BuildCredentialView needs
            // because it touches controls.
            var credentialState = await credentialLoadTask.ConfigureAwait(true);

            BuildCredentialView(credentialState);
        }

        protected override void SetResources()
        {
            btnAdd.Enabled = true;
            btnAdd.SetImage(SvgImages.Plus);
            btnEdit.SetImage(SvgImages.Edit);
            btnDelete.SetImage(SvgImages.Delete);
            btnSetDefault.SetImage(SvgImages.Key);
            btnMerge.SetImage(SvgImages.Link);
            btnShare.SetImage(SvgImages.Share);
            btnTakeOwnership.SetImage(SvgImages.TakeOwnership);
            btnSecurityDetails.SetImage(SvgImages.Lock);
            btnHelp.SetImage(SvgImages.Help);

            GetHelpProvider().Register(this, HelpTopicIds.CredentialManager);
        }

        /// <summary>
        /// After re-enabling the toolbar container, UpdateView recalculates each button so only the
        /// ones valid for the current selection are active.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
                StopBusyIndicator();
            else
                StartBusyIndicator();

            tsCredentials.Enabled = enabled;
            uxCredentials.Enabled = enabled;

            UpdateView();
        }

        private async void BtnAddClick(object sender, EventArgs e)
        {
            // Every action follows the same pattern: run the operation, then reload and rebuild
            // the list so it shows the result.
            await _credentialPresenter.AddCredentialAsync(this, CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnAssignDefaultClick(object sender, EventArgs e)
        {
            var selected = uxCredentials.GetSelectedCredentials();

            if (selected.Count == 0)
                return;

            // Only the first selected item is used; UpdateView enables this button only when
            // exactly one item is selected.
            var software = selected.First();

            await _credentialController.AssignAsDefaultCredentialsAsync(software.UserCredential, CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private async void BtnClearDefaultClick(object sender, EventArgs e)
        {
            await _credentialController.RemoveDefaultCredentialUsageAsync(CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnCopyCredentialUsagesClick(object sender, ItemClickEventArgs e)
        {
            var selected = uxCredentials.GetSelectedCredentials();

            // Exactly one item is required, so FirstOrDefault always returns that item here.
            if (selected.Count != 1)
                return;

            _credentialPresenter.ShowCopyCredentialUsages(this, selected.FirstOrDefault());
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnDeleteClick(object sender, EventArgs e)
        {
            var selected = uxCredentials.GetSelectedCredentials();

            if (selected.Count == 0)
                return;

            await _credentialPresenter.DeleteCredentialsAsync(this, selected, CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnEditClick(object sender, EventArgs e)
        {
            var selected = uxCredentials.GetSelectedCredentials();

            if (selected.Count == 0)
                return;

            await _credentialPresenter.EditCredentialsAsync(this, selected.First(), CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnHelpClick(object sender, ItemClickEventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.CredentialManager);
        }

        private async void BtnMergeClick(object sender, EventArgs e)
        {
            // The whole selection is passed with no count check here; the button is enabled only
            // for two or more items all owned by the current user.
            _credentialPresenter.Merge(this, uxCredentials.GetSelectedCredentials());
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void BtnSecurityDetailsClick(object sender, EventArgs e)
        {
            fpCredentialUpdate.ShowPopup();
        }

        private async void BtnShareClick(object sender, ItemClickEventArgs e)
        {
            var selected = uxCredentials.GetSelectedCredentials();

            if (selected.Count == 0)
                return;

            await _credentialPresenter.ShareCredentialAsync(this, selected.First(), CancellationToken.None).ConfigureAwait(true);
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private async void BtnTakeOwnershipClick(object sender, ItemClickEventArgs e)
        {
            // Only items shared with the current user or with the service qualify; if none do,
            // nothing happens, and of those that do, only the first is taken.
            var selected = uxCredentials
                .GetSelectedCredentials().Where(c => c.IsSharedWithCurrentUser || c.IsSharedWithService)
                .ToArray();

            if (selected.Length == 0)
                return;

            // The indicator is stopped in finally so a failure in TakeOwnershipAsync or the reload
            // does not leave it running; a successful reload also stops it through
            // ToggleUIWhileLoading(true).
            StartBusyIndicator();

            try
            {
                var first = selected.First();
                await _credentialController.TakeOwnershipAsync(first, CancellationToken.None).ConfigureAwait(true);
                await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
            }
            finally { StopBusyIndicator(); }
        }

        private async void BtnViewUsagesClick(object sender, ItemClickEventArgs e)
        {
            _credentialPresenter.ViewUsages(this, uxCredentials.GetSelectedCredentials());
            await LoadMyCredentialsAsync(CancellationToken.None).ConfigureAwait(true);
        }

        private void BuildCredentialView(UserCredentialState creds)
        {
            // Results that arrive after the form has been canceled are dropped, so no disposed
            // controls are touched.
            if (Canceled)
                return;

            _state = creds;

            // Build credentials view
            uxCredentials.SelectionChanged -= UxCredentialsSelectionChanged;
            uxCredentials.SetCredentials(creds.Credentials);
            uxCredentials.SelectionChanged += UxCredentialsSelectionChanged;

            ToggleUIWhileLoading(true);
        }

        private void FormResize(object sender, EventArgs e)
        {
            // Keeps the flyout anchored to the form's top right as the form resizes.
            fpCredentialUpdate.SetLocation();
        }

        private async Task LoadMyCredentialsAsync(CancellationToken cancellationToken)
        {
            // Returns without fetching once the form is canceled, so handlers that finish after
            // closing do no further work.
            if (Canceled)
                return;

            var credentialState = await _credentialController
                .FindCredentialModelAsync(_credentialController
                    .UserCertificateManagerAdapter.GetCurrent(), false, cancellationToken)
                .ConfigureAwait(true);

            BuildCredentialView(credentialState);
        }

        private void UpdateView()
        {
            // Example: two items selected, both owned by the current user, gives single false, any
            // true, multi true, allCurrentUser true, so View Usages, Delete and Merge are enabled
            // and the single-item buttons are not. With nothing selected All returns true, but any
            // and multi are false, so Delete and Merge stay disabled.
            var selected = uxCredentials.GetSelectedCredentials().ToArray();
            var single = selected.Length == 1;
            var any = selected.Length != 0;
            var multi = selected.Length > 1;

            var allCurrentUser = selected.All(c => c.IsOwnedByCurrentUser);

            // Set Default requires the single item to be shared with the current user, not owned
            // by them.
            btnSetDefault.Enabled = single && selected[0].IsSharedWithCurrentUser;
            btnEdit.Enabled = single && selected[0].IsOwnedByCurrentUser;
            btnMerge.Enabled = multi && allCurrentUser;
            btnViewUsages.Enabled = any;
            btnDelete.Enabled = any && allCurrentUser;
            // Clear Default depends only on the loaded state having a default, not on the
            // selection.
            btnClearDefault.Enabled = _state?.DefaultCredential != null;
            btnShare.Enabled = single && selected[0].IsOwnedByCurrentUser;
            // Take Ownership is offered only for a single item the current user does not own; its
            // handler also filters on the sharing flags.
            btnTakeOwnership.Enabled = single && !selected[0].IsOwnedByCurrentUser;
            btnCopyCredentialUsages.Enabled = single;
        }

        private void UxCredentialsMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double clicks that the view does not treat as on an item are ignored; others run the
            // same handler as the Edit button.
            if (!uxCredentials.IsDoubleClickable(e))
                return;

            btnEdit.PerformClick();
        }

        private void UxCredentialsSelectionChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs before the components are disposed so pending reloads see Canceled
            // and stop before touching the view.
            if (disposing)
                SetCanceled();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialManager));
            this.uxCredentials = new MELRERO.Protect.Forms.Credentials.CredentialItemView();
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.lblCredentials = new DevExpress.XtraBars.BarStaticItem();
            this.btnAdd = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnMerge = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewUsages = new DevExpress.XtraBars.BarButtonItem();
            this.btnCopyCredentialUsages = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetDefault = new DevExpress.XtraBars.BarButtonItem();
            this.btnClearDefault = new DevExpress.XtraBars.BarButtonItem();
            this.btnShare = new DevExpress.XtraBars.BarButtonItem();
            this.btnTakeOwnership = new DevExpress.XtraBars.BarButtonItem();
            this.btnSecurityDetails = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.tsCredentials = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.fpCredentialUpdate = new MELRERO.UI.UserControls.STFlyoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCredentialUpdate)).BeginInit();
            this.SuspendLayout();
            // 
            // uxCredentials
            // 
            resources.ApplyResources(this.uxCredentials, "uxCredentials");
            this.uxCredentials.Name = "uxCredentials";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsCredentials);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblCredentials,
            this.btnAdd,
            this.btnEdit,
            this.btnDelete,
            this.btnMerge,
            this.btnViewUsages,
            this.btnSetDefault,
            this.btnClearDefault,
            this.btnSecurityDetails,
            this.btnShare,
            this.btnTakeOwnership,
            this.btnHelp,
            this.btnCopyCredentialUsages});
            this.bm.MaxItemId = 15;
            this.bm.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblCredentials),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnAdd, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnMerge, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnViewUsages, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyCredentialUsages, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnSetDefault, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnClearDefault, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShare, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTakeOwnership),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSecurityDetails, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsCredentials;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // lblCredentials
            // 
            resources.ApplyResources(this.lblCredentials, "lblCredentials");
            this.lblCredentials.Id = 0;
            this.lblCredentials.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblCredentials.ItemAppearance.Normal.FontStyleDelta")));
            this.lblCredentials.ItemAppearance.Normal.Options.UseFont = true;
            this.lblCredentials.Name = "lblCredentials";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Id = 1;
            this.btnAdd.Name = "btnAdd";
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Enabled = false;
            this.btnEdit.Id = 2;
            this.btnEdit.Name = "btnEdit";
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Enabled = false;
            this.btnDelete.Id = 3;
            this.btnDelete.Name = "btnDelete";
            // 
            // btnMerge
            // 
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.Enabled = false;
            this.btnMerge.Id = 4;
            this.btnMerge.Name = "btnMerge";
            // 
            // btnViewUsages
            // 
            resources.ApplyResources(this.btnViewUsages, "btnViewUsages");
            this.btnViewUsages.Enabled = false;
            this.btnViewUsages.Id = 5;
            this.btnViewUsages.Name = "btnViewUsages";
            // 
            // btnCopyCredentialUsages
            // 
            resources.ApplyResources(this.btnCopyCredentialUsages, "btnCopyCredentialUsages");
            this.btnCopyCredentialUsages.Enabled = false;
            this.btnCopyCredentialUsages.Id = 14;
            this.btnCopyCredentialUsages.Name = "btnCopyCredentialUsages";
            // 
            // btnSetDefault
            // 
            resources.ApplyResources(this.btnSetDefault, "btnSetDefault");
            this.btnSetDefault.Enabled = false;
            this.btnSetDefault.Id = 6;
            this.btnSetDefault.Name = "btnSetDefault";
            // 
            // btnClearDefault
            // 
            resources.ApplyResources(this.btnClearDefault, "btnClearDefault");
            this.btnClearDefault.Enabled = false;
            this.btnClearDefault.Id = 7;
            this.btnClearDefault.Name = "btnClearDefault";
            // 
            // btnShare
            // 
            resources.ApplyResources(this.btnShare, "btnShare");
            this.btnShare.Id = 11;
            this.btnShare.Name = "btnShare";
            this.btnShare.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShareClick);
            // 
            // btnTakeOwnership
            // 
            resources.ApplyResources(this.btnTakeOwnership, "btnTakeOwnership");
            this.btnTakeOwnership.Id = 12;
            this.btnTakeOwnership.Name = "btnTakeOwnership";
            this.btnTakeOwnership.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnTakeOwnershipClick);
            // 
            // btnSecurityDetails
            // 
            this.btnSecurityDetails.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            resources.ApplyResources(this.btnSecurityDetails, "btnSecurityDetails");
            this.btnSecurityDetails.Id = 10;
            this.btnSecurityDetails.Name = "btnSecurityDetails";
            this.btnSecurityDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnSecurityDetailsClick);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnHelp.Id = 13;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnHelpClick);
            // 
            // tsCredentials
            // 
            resources.ApplyResources(this.tsCredentials, "tsCredentials");
            this.tsCredentials.CausesValidation = false;
            this.tsCredentials.Manager = this.bm;
            this.tsCredentials.Name = "tsCredentials";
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
            // fpCredentialUpdate
            // 
            resources.ApplyResources(this.fpCredentialUpdate, "fpCredentialUpdate");
            this.fpCredentialUpdate.Name = "fpCredentialUpdate";
            this.fpCredentialUpdate.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.TopRight;
            this.fpCredentialUpdate.OwnerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.fpCredentialUpdate);
            this.Controls.Add(this.uxCredentials);
            this.Controls.Add(this.tsCredentials);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "CredentialManager";
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.FormResize);
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fpCredentialUpdate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private MELRERO.UI.UserControls.STSimpleButton btnCancel;
        private MELRERO.Protect.Forms.Credentials.CredentialItemView uxCredentials;
        private MELRERO.UI.UserControls.STBarManager bm;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem lblCredentials;
        private BarButtonItem btnAdd;
        private BarButtonItem btnEdit;
        private BarButtonItem btnDelete;
        private BarButtonItem btnMerge;
        private BarButtonItem btnViewUsages;
        private BarButtonItem btnSetDefault;
        private BarButtonItem btnClearDefault;
        private Bar bar1;
        /// <summary>
        /// Standalone dock hosting bar1; ToggleUIWhileLoading disables it to block the whole
        /// toolbar while loading.
        /// </summary>
        private StandaloneBarDockControl tsCredentials;
        /// <summary>
        /// Flyout opened by the security details button; its more-info link is set in OnLoadAsync
        /// and it is repositioned on each resize.
        /// </summary>
        private MELRERO.UI.UserControls.STFlyoutPanel fpCredentialUpdate;
        private DevExpress.XtraBars.BarButtonItem btnSecurityDetails;
        private DevExpress.XtraBars.BarButtonItem btnShare;
        private DevExpress.XtraBars.BarButtonItem btnTakeOwnership;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarButtonItem btnCopyCredentialUsages;
    }
}
