/*
 * A dialog that merges several credentials into one, keeping either a chosen member of the set or
 * a newly created credential. The constructor stores the set and records whether any member is
 * shared with the service. OnShownAsync then loads the usages of the set, fills the list and the
 * combo box, and enables the UI. When the user confirms Merge, MergeAsync follows the radio
 * buttons into one of two paths. Both paths move the loaded usages onto the target through
 * MergeUsagesAsync, delete the replaced credentials and close the form. _usageController must be
 * loaded before any merge, because MergeUsagesAsync reads its usages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class MergeCredentials : STForm
    {
        private readonly ICredentialController _credentialController;
        private readonly ICredentialPresenter _credentialPresenter;
        private readonly IReadOnlyCollection<EnvelopedCmsUserCredentialItem> _credentials;
        /// <summary>
        /// True when at least one input credential is shared with the service. The existing path
        /// then adds the service user through GetAllowedUsers, and the new path sets
        /// ForceShareWithService so the service keeps access to the merged result.
        /// </summary>
        private readonly bool _shareNewCredentialWithService;

        /// <summary>
        /// Stays null until OnShownAsync finishes, so Dispose checks it for null.
        /// </summary>
        private CredentialUsageItemController _usageController;

        /// <summary>
        /// Chains to the private constructor so the controls exist before the fields are set. For
        /// example, two credentials where one is shared with the service set the sharing flag to
        /// true.
        /// </summary>
        internal MergeCredentials(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials, ICredentialPresenter credentialPresenter)
            : this()
        {
            _credentials = credentials;
            _shareNewCredentialWithService = _credentials.Any(c => c.IsSharedWithService);
            _credentialPresenter = credentialPresenter;
            _credentialController = _credentialPresenter.GetCredentialController();
        }

        private MergeCredentials()
        {
            InitializeComponent();
            
            cmbExisting.SelectedIndexChanged += CmbExistingSelectedIndexChanged;
        }

        protected override async Task OnShownAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the control calls that follow
            // need.
            _usageController = await CredentialUsageItemController.CreateAsync(_credentials, _credentialController, CancellationToken.None).ConfigureAwait(true);
            uxCredentials.SetCredentials(_credentials);
            uxCredentials.SelectionChanged += UxCredentialsSelectionChanged;

            // Filling the combo box clears its selection. Setting rbExisting.Checked raises
            // TargetChanged only if the check state actually changes, which enables the combo box
            // and updates the Merge button.
            PopulateAvailableCredentials();
            ToggleUIWhileLoading(true);
        }

        /// <summary>
        /// Passing true hides the busy indicator and enables the list; passing false shows the
        /// indicator and disables the list. Either way the View Usages button is refreshed.
        /// </summary>
        protected override void ToggleUIWhileLoading(bool enabled)
        {
            if (enabled)
            {
                uxCredentials.BringToFront();
                StopBusyIndicator();
            }
            else
            {
                StartBusyIndicator();
            }
            
            uxCredentials.Enabled = enabled;
            
            UpdateView();
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private async void BtnMergeClick(object sender, EventArgs e)
        {
            var prompt = string.Format(CultureInfo.CurrentCulture, FormResources.PromptMergeAndDeleteCredentials_1, _credentials.Count);
            // The cast expects a selected combo item whenever rbExisting is checked.
            // ToggleMergeButton enables Merge in that mode only when an item is selected.
            var info = rbExisting.Checked ? string.Format(CultureInfo.CurrentCulture, FormResources.CredentialNamedXWillBeUsedInPlaceOf_1, ((EnvelopedCmsUserCredentialItem)cmbExisting.SelectedItem).Name) : string.Format(CultureInfo.CurrentCulture, FormResources.NewCredentialWillBeUsedInPlaceOf);
            var buttonYes = new TaskDialogButton(ButtonId.Yes, FormResources.Merge);
            var buttonNo = TaskDialogButtons.Cancel;
            // Only the Merge button's id starts the merge; Cancel or closing the dialog changes
            // nothing.
            if (buttonYes.ButtonId == TaskDialog.ShowStandardButtons(this, FormResources.Merge, prompt, info, buttonYes, buttonNo, TaskDialogIcon.Question))
            {
                await MergeAsync(CancellationToken.None).ConfigureAwait(true);
            }
        }

        private void BtnViewUsagesClick(object sender, ItemClickEventArgs e)
        {
            _credentialPresenter.ViewUsages(this, uxCredentials.GetSelectedCredentials());
        }

        private static void CheckIfUpdatesRequired(IReadOnlyCollection<UserCredentialUsage> usages)
        {
            PolicyChangePresenter.CheckIfSyncRequired(usages);
        }

        private void CmbExistingSelectedIndexChanged(object sender, EventArgs e)
        {
            ToggleMergeButton();
        }

        /// <summary>
        /// The current user always comes first, and the service user is appended only when the
        /// sharing flag is set, so the list holds one or two entries.
        /// </summary>
        private IReadOnlyList<CredentialUser> GetAllowedUsers()
        {
            List<CredentialUser> users = new List<CredentialUser>()
                { _credentialController.UserCertificateManagerAdapter.GetCurrent() };

            if (_shareNewCredentialWithService)
            {
                users.Add(_credentialController.UserCertificateManagerAdapter.GetForService());
            }

            return users;
        }

        private async Task MergeAsync(CancellationToken cancellationToken)
        {
            if (rbExisting.Checked)
            {
                await MergeFromExistingAsync(cancellationToken).ConfigureAwait(true);
            }
            else
            {
                await MergeFromNewAsync(cancellationToken).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// The chosen credential is rebuilt with the allowed users added and saved before any usage
        /// is moved to it. Only after the usages move are the other credentials deleted.
        /// </summary>
        private async Task MergeFromExistingAsync(CancellationToken cancellationToken)
        {
            var selectedCredential = (EnvelopedCmsUserCredentialItem)cmbExisting.SelectedItem;
            IReadOnlyList<CredentialUser> currentUsers = GetAllowedUsers();

            EnvelopedCmsUserCredentialBuilder usersBuilder = new EnvelopedCmsUserCredentialBuilder(_credentialController.UserCertificateManagerAdapter);
            EnvelopedCmsUserCredential updatedExistingCredential = usersBuilder.From(selectedCredential.UserCredential)
                                                       .AddAllowedUsers(currentUsers)
                                                       .Build();

            await _credentialController.AddOrUpdateAsync(updatedExistingCredential, cancellationToken).ConfigureAwait(true);
            await MergeUsagesAsync(new EnvelopedCmsUserCredentialItem(updatedExistingCredential, _credentialController.UserCertificateManagerAdapter), cancellationToken).ConfigureAwait(true);

            // Matching on Uid spares the target. For example, with inputs A, B and C and B chosen,
            // only A and C are removed.
            var credentialsToRemove = _credentials.Where(c => c.UserCredential.Uid != updatedExistingCredential.Uid).Select(c => c.UserCredential).ToArray();
            await _credentialController.RemoveAsync(credentialsToRemove, cancellationToken).ConfigureAwait(true);

            Close();
        }

        /// <summary>
        /// The creation dialog opens with an empty initial value. If the presenter returns null,
        /// nothing is changed and this form stays open.
        /// </summary>
        private async Task MergeFromNewAsync(CancellationToken cancellationToken)
        {
            var credentialInput = new CredentialInputState(string.Empty)
            {
                ForceShareWithService = _shareNewCredentialWithService,
            };

            var mergedCredential = await _credentialPresenter.CreateCredentialAsync(this, credentialInput, CancellationToken.None).ConfigureAwait(true);
            if (mergedCredential == null)
            {
                return;
            }

            await MergeUsagesAsync(new EnvelopedCmsUserCredentialItem(mergedCredential, _credentialController.UserCertificateManagerAdapter), cancellationToken).ConfigureAwait(true);
            // All inputs are removed here, since the new credential is not one of them.
            var credentialsToRemove = _credentials.Select(c => c.UserCredential).ToArray();
            await _credentialController.RemoveAsync(credentialsToRemove, cancellationToken).ConfigureAwait(true);

            Close();
        }

        /// <summary>
        /// Does nothing when the set has no usages. Otherwise it repoints every usage to the merged
        /// credential, runs the sync check on the plain usage objects, and registers the merged
        /// credential with the usage controller.
        /// </summary>
        private async Task MergeUsagesAsync(EnvelopedCmsUserCredentialItem mergedCredential, CancellationToken cancellationToken)
        {
            IReadOnlyList<CredentialUsageItem> allUsages = _usageController.Usages;
            if (allUsages.Count == 0)
            {
                return;
            }

            // Continuing on the captured context here keeps the following steps on the UI thread;
            // the sync check and the usage controller call come after it.
            await _credentialController.ChangeUsagesAsync(allUsages, mergedCredential, cancellationToken).ConfigureAwait(true);
            CheckIfUpdatesRequired(allUsages.Select(u => u.Usage).ToArray());
            _usageController.AddCredential(mergedCredential);
        }

        private void PopulateAvailableCredentials()
        {
            // BeginUpdate and EndUpdate batch the clear and refill into one repaint.
            cmbExisting.BeginUpdate();
            cmbExisting.Items.Clear();
            cmbExisting.Items.AddRange(_credentials.ToList());
            cmbExisting.EndUpdate();
            rbExisting.Checked = true;
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch of target can run it twice, once
        /// for the button that unchecks and once for the one that checks.
        /// </summary>
        private void TargetChanged(object sender, EventArgs e)
        {
            cmbExisting.Enabled = rbExisting.Checked;
            ToggleMergeButton();
        }

        /// <summary>
        /// If neither radio button is checked, the button keeps its current state.
        /// </summary>
        private void ToggleMergeButton()
        {
            if (rbExisting.Checked)
            {
                btnMerge.Enabled = cmbExisting.SelectedItem != null;
            }
            else if (rbNew.Checked)
            {
                btnMerge.Enabled = true;
            }
        }

        /// <summary>
        /// Disables View Usages when nothing is selected in the list.
        /// </summary>
        private void UpdateView()
        {
            var selectedCount = uxCredentials.GetSelectedCredentials().ToArray().Length;
            
            btnViewUsages.Enabled = selectedCount != 0;
        }

        private void UxCredentialsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateView();
        }

        #region Dispose Logic
        /// <summary>
        /// Disposes the usage controller before the designer components, then hands off to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _usageController?.Dispose();
            }
            
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, radio buttons, combo box and bar. Cancel carries DialogResult.Cancel
        /// and is the form's CancelButton, and Merge is its AcceptButton, so Enter can trigger
        /// Merge only while the button is enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.Protect.Forms.Credentials.MergeCredentials));
            this.btnCancel = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlCredentials = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnMerge = new MELRERO.UI.UserControls.STSimpleButton();
            this.rbNew = new MELRERO.UI.UserControls.STRadioButton();
            this.rbExisting = new MELRERO.UI.UserControls.STRadioButton();
            this.cmbExisting = new MELRERO.UI.UserControls.STComboBox();
            this.lblConfirmCredentials = new MELRERO.UI.UserControls.STLabel();
            this.uxCredentials = new MELRERO.Protect.Forms.Credentials.CredentialItemView();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcLblConfirmCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxCredentials = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbExisting = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbExisting = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbNew = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnMerge = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnViewUsages = new DevExpress.XtraBars.BarButtonItem();
            this.stMerge = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCredentials)).BeginInit();
            this.pnlCredentials.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExisting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExisting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConfirmCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCredentials)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbExisting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbExisting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnMerge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlCredentials;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // pnlCredentials
            // 
            this.pnlCredentials.AllowCustomization = false;
            this.pnlCredentials.Controls.Add(this.btnMerge);
            this.pnlCredentials.Controls.Add(this.btnCancel);
            this.pnlCredentials.Controls.Add(this.rbNew);
            this.pnlCredentials.Controls.Add(this.rbExisting);
            this.pnlCredentials.Controls.Add(this.cmbExisting);
            this.pnlCredentials.Controls.Add(this.lblConfirmCredentials);
            this.pnlCredentials.Controls.Add(this.uxCredentials);
            resources.ApplyResources(this.pnlCredentials, "pnlCredentials");
            this.pnlCredentials.Name = "pnlCredentials";
            this.pnlCredentials.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1171, 190, 250, 350);
            this.pnlCredentials.Root = this.layoutControlGroup1;
            // 
            // btnMerge
            // 
            resources.ApplyResources(this.btnMerge, "btnMerge");
            this.btnMerge.AutoWidthInLayoutControl = true;
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.StyleController = this.pnlCredentials;
            this.btnMerge.Click += new System.EventHandler(this.BtnMergeClick);
            // 
            // rbNew
            // 
            this.rbNew.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbNew, "rbNew");
            this.rbNew.Name = "rbNew";
            this.rbNew.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbNew.Properties.Caption = resources.GetString("rbNew.Properties.Caption");
            this.rbNew.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((((((DevExpress.XtraEditors.Controls.CheckStyles.Style2 | DevExpress.XtraEditors.Controls.CheckStyles.Style3) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style4) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style5) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style6) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style7)));
            this.rbNew.StyleController = this.pnlCredentials;
            this.rbNew.CheckedChanged += new System.EventHandler(this.TargetChanged);
            // 
            // rbExisting
            // 
            this.rbExisting.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbExisting, "rbExisting");
            this.rbExisting.Name = "rbExisting";
            this.rbExisting.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbExisting.Properties.Caption = resources.GetString("rbExisting.Properties.Caption");
            this.rbExisting.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((((((DevExpress.XtraEditors.Controls.CheckStyles.Style2 | DevExpress.XtraEditors.Controls.CheckStyles.Style3) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style4) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style5) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style6) 
            | DevExpress.XtraEditors.Controls.CheckStyles.Style7)));
            this.rbExisting.StyleController = this.pnlCredentials;
            this.rbExisting.CheckedChanged += new System.EventHandler(this.TargetChanged);
            // 
            // cmbExisting
            // 
            resources.ApplyResources(this.cmbExisting, "cmbExisting");
            this.cmbExisting.Name = "cmbExisting";
            this.cmbExisting.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbExisting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbExisting.Properties.Buttons"))))});
            this.cmbExisting.Properties.PopupFormMinSize = new System.Drawing.Size(701, 40);
            this.cmbExisting.Properties.PopupSizeable = true;
            this.cmbExisting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbExisting.StyleController = this.pnlCredentials;
            // 
            // lblConfirmCredentials
            // 
            resources.ApplyResources(this.lblConfirmCredentials, "lblConfirmCredentials");
            this.lblConfirmCredentials.Name = "lblConfirmCredentials";
            this.lblConfirmCredentials.StyleController = this.pnlCredentials;
            // 
            // uxCredentials
            // 
            resources.ApplyResources(this.uxCredentials, "uxCredentials");
            this.uxCredentials.Name = "uxCredentials";
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblConfirmCredentials,
            this.lcUxCredentials,
            this.lcRbExisting,
            this.lcCmbExisting,
            this.lcRbNew,
            this.emptySpaceItem1,
            this.lcBtnCancel,
            this.lcBtnMerge,
            this.emptySpaceItem2});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(761, 445);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblConfirmCredentials
            // 
            this.lcLblConfirmCredentials.Control = this.lblConfirmCredentials;
            this.lcLblConfirmCredentials.Location = new System.Drawing.Point(0, 0);
            this.lcLblConfirmCredentials.Name = "lcLblConfirmCredentials";
            this.lcLblConfirmCredentials.Size = new System.Drawing.Size(741, 17);
            this.lcLblConfirmCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblConfirmCredentials.TextVisible = false;
            // 
            // lcUxCredentials
            // 
            this.lcUxCredentials.Control = this.uxCredentials;
            this.lcUxCredentials.Location = new System.Drawing.Point(0, 17);
            this.lcUxCredentials.Name = "lcUxCredentials";
            this.lcUxCredentials.Size = new System.Drawing.Size(741, 242);
            this.lcUxCredentials.TextSize = new System.Drawing.Size(0, 0);
            this.lcUxCredentials.TextVisible = false;
            // 
            // lcRbExisting
            // 
            this.lcRbExisting.Control = this.rbExisting;
            this.lcRbExisting.Location = new System.Drawing.Point(0, 259);
            this.lcRbExisting.Name = "lcRbExisting";
            this.lcRbExisting.Size = new System.Drawing.Size(741, 24);
            this.lcRbExisting.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbExisting.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbExisting.TextVisible = false;
            // 
            // lcCmbExisting
            // 
            this.lcCmbExisting.Control = this.cmbExisting;
            this.lcCmbExisting.Location = new System.Drawing.Point(0, 283);
            this.lcCmbExisting.Name = "lcCmbExisting";
            this.lcCmbExisting.Size = new System.Drawing.Size(741, 24);
            this.lcCmbExisting.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcCmbExisting.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbExisting.TextVisible = false;
            // 
            // lcRbNew
            // 
            this.lcRbNew.Control = this.rbNew;
            this.lcRbNew.Location = new System.Drawing.Point(0, 307);
            this.lcRbNew.Name = "lcRbNew";
            this.lcRbNew.Size = new System.Drawing.Size(741, 24);
            this.lcRbNew.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbNew.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbNew.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 331);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(741, 67);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(662, 398);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // lcBtnMerge
            // 
            this.lcBtnMerge.Control = this.btnMerge;
            this.lcBtnMerge.Location = new System.Drawing.Point(583, 398);
            this.lcBtnMerge.Name = "lcBtnMerge";
            this.lcBtnMerge.Size = new System.Drawing.Size(79, 27);
            this.lcBtnMerge.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnMerge.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 398);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(583, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bm
            // 
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.bm.DockControls.Add(this.stMerge);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnViewUsages,
            this.barStaticItem1});
            this.bm.MaxItemId = 3;
            // 
            // bar
            // 
            this.bar.BarName = "Tools";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnViewUsages)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableClose = true;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.StandaloneBarDockControl = this.stMerge;
            resources.ApplyResources(this.bar, "bar");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 2;
            this.barStaticItem1.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.FontStyleDelta")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnViewUsages
            // 
            resources.ApplyResources(this.btnViewUsages, "btnViewUsages");
            this.btnViewUsages.Id = 0;
            this.btnViewUsages.Name = "btnViewUsages";
            this.btnViewUsages.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnViewUsagesClick);
            // 
            // stMerge
            // 
            this.stMerge.CausesValidation = false;
            resources.ApplyResources(this.stMerge, "stMerge");
            this.stMerge.Manager = this.bm;
            this.stMerge.Name = "stMerge";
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
            // MergeCredentials
            // 
            this.AcceptButton = this.btnMerge;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlCredentials);
            this.Controls.Add(this.stMerge);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeCredentials";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.pnlCredentials)).EndInit();
            this.pnlCredentials.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbExisting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExisting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblConfirmCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxCredentials)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbExisting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbExisting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnMerge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private STSimpleButton btnCancel;
        private STSimpleButton btnMerge;
        private CredentialItemView uxCredentials;
        private STLabel lblConfirmCredentials;
        private STRadioButton rbExisting;
        private STRadioButton rbNew;
        private STComboBox cmbExisting;
        private STLayoutControl pnlCredentials;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcLblConfirmCredentials;
        private LayoutControlItem lcUxCredentials;
        private LayoutControlItem lcRbExisting;
        private LayoutControlItem lcCmbExisting;
        private LayoutControlItem lcRbNew;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnCancel;
        private LayoutControlItem lcBtnMerge;
        private EmptySpaceItem emptySpaceItem2;
        /// <summary>
        /// This bar manager hosts the View Usages button on a standalone bar docked in stMerge.
        /// </summary>
        private STBarManager bm;
        private Bar bar;
        private BarButtonItem btnViewUsages;
        private StandaloneBarDockControl stMerge;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarStaticItem barStaticItem1;
    }
}
