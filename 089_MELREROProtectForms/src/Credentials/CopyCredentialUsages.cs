/*
 * Shows the usages of one enveloped-CMS user credential and passes the usages the user selects to
 * the credential presenter to be copied. The constructor stores the credential controller and the
 * current user's subject key identifier. Showing the form builds a usage controller for that
 * single credential and fills the list. Each fill drops background-services usages and rechecks
 * the Add button, which is also rechecked on every selection change. After a copy that returns a
 * non-null result, the list is reloaded from a new controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Credentials
{
    public sealed class CopyCredentialUsages : STForm
    {
        private readonly EnvelopedCmsUserCredentialItem _credential;
        private readonly ICredentialController _credentialController;
        private readonly ICredentialPresenter _credentialPresenter;
        /// <summary>
        /// Read once in the constructor, so later identity changes are not seen while the dialog is
        /// open.
        /// </summary>
        private readonly string _currentUserSubjectKeyIdentifier;

        private IContainer components;
        private STLayoutControl pnlCredentials;
        private STSimpleButton btnClose;
        private STLayoutControlGroup layoutControlGroup;
        private STSimpleButton btnAddUsage;
        private UsageItemView uxUsages;
        private LayoutControlItem lcBtnAddUsage;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem lcBtnClose;
        private LayoutControlItem layoutControlItem1;
        private STHelpButton btnHelp;
        private LayoutControlItem lcBtnHelp;
        private EmptySpaceItem emptySpaceItem2;
        private STLabel lblCredentialName;
        private LayoutControlItem lcCredentialInfo;
        private STLabel lblCredentialOwnerName;
        private LayoutControlItem layoutControlItem2;
        private SimpleLabelItem lblInstructions;
        private LayoutControlItem lcUxUsages;

        /// <summary>
        /// The selection handler is attached after InitializeComponent because uxUsages is created
        /// there.
        /// </summary>
        private CopyCredentialUsages()
        {
            InitializeComponent();

            uxUsages.SelectionChanged += UxUsagesSelectionChanged;
        }

        /// <summary>
        /// The controller comes from the presenter, so the presenter must be non-null before any
        /// other field is set.
        /// </summary>
        internal CopyCredentialUsages(EnvelopedCmsUserCredentialItem credential, ICredentialPresenter credentialPresenter) : this()
        {
            _credential = credential;
            _credentialPresenter = credentialPresenter;
            _credentialController = _credentialPresenter.GetCredentialController();

            CredentialUser currentUser = _credentialController.UserCertificateManagerAdapter.GetCurrent();
            _currentUserSubjectKeyIdentifier = currentUser.SubjectKeyIdentifier;
        }

        #region Overrides STForm
        /// <summary>
        /// ConfigureAwait(true) resumes on the UI thread, which is needed because uxUsages is
        /// updated after the await.
        /// </summary>
        protected override async Task OnShownAsync()
        {
            CredentialUsageItemController controller = await CredentialUsageItemController.CreateAsync(new[] { _credential }, _credentialController, CancellationToken.None).ConfigureAwait(true);

            uxUsages.NoGrouping();

            SetUsages(controller.Usages);
        }

        /// <summary>
        /// Both labels insert credential values into localized format strings using the current
        /// culture.
        /// </summary>
        protected override void SetResources()
        {
            lblCredentialOwnerName.Text = string.Format(CultureInfo.CurrentCulture, FormResources.CredentialOwnerName_1, _credential.SharedCredentialCreator);

            lblCredentialName.Text = string.Format(CultureInfo.CurrentCulture, FormResources.CredentialName_1, _credential.Name);

            btnHelp.SetImage(SvgImages.Help);

            GetHelpProvider().Register(this, HelpTopicIds.CredentialsCopyCredential);
        }
        #endregion

        #region Event Handlers
        private async void BtnAddUsageClick(object sender, System.EventArgs e)
        {
            IReadOnlyCollection<CredentialUsageItem> usages = uxUsages.GetSelectedUsages();

            // A null result returns early and leaves the list as it was.
            if (await _credentialPresenter.CopyCredentialUsagesAsync(this, usages, CancellationToken.None).ConfigureAwait(true) is null)
            {
                return;
            }

            // A new controller is built so that the list shows the usages as they are after the
            // copy.
            CredentialUsageItemController controller = await CredentialUsageItemController.CreateAsync(new[] { _credential }, _credentialController, CancellationToken.None).ConfigureAwait(true);

            SetUsages(controller.Usages);
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            // DialogResult is set explicitly, so the close path reports Cancel no matter how the
            // button was configured.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtnHelpClick(object sender, System.EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.CredentialsCopyCredential);
        }

        #endregion

        /// <summary>
        /// Owner names are compared, ignoring case, against the localized BackgroundServices text.
        /// The button state is rechecked afterwards because the list contents have changed.
        /// </summary>
        private void SetUsages(IReadOnlyCollection<CredentialUsageItem> usages)
        {
            // Apparently Background services credential is a global credential so doesn't make any sense to have it copied to some other group/user
            List<CredentialUsageItem> usagesList = usages
                .Where(usage => !string.Equals(usage.UsageOwnerName, FormResources.BackgroundServices, StringComparison.OrdinalIgnoreCase))
                .ToList();

            uxUsages.SetUsages(usagesList);

            ValidateAddUsageButtonState();
        }

        private void UxUsagesSelectionChanged(object sender, System.EventArgs e)
        {
            ValidateAddUsageButtonState();
        }

        /// <summary>
        /// Enables Add only when at least one usage is selected and none belongs to the service
        /// user or the current user. With no selection, All returns true but Count is 0, so the
        /// button is disabled. If one of two selected usages has the current user's identifier, All
        /// is false and the button stays disabled.
        /// </summary>
        private void ValidateAddUsageButtonState()
        {
            IReadOnlyCollection<CredentialUsageItem> selectedUsages = uxUsages.GetSelectedUsages();
            // The service user is fetched again on every check rather than cached.
            CredentialUser serviceUser = _credentialController.UserCertificateManagerAdapter.GetForService();
            bool notSameUser = selectedUsages.All(use =>
                !string.Equals(use.SubjectKeyIdentifier, serviceUser.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(use.SubjectKeyIdentifier, _currentUserSubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase));

            btnAddUsage.Enabled = selectedUsages.Count > 0 && notSameUser;
        }

        /// <summary>
        /// Disposes the designer component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout: the labels, usage view and buttons sit in one borderless root
        /// group. The Close button is also the form's CancelButton, so Escape triggers it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CopyCredentialUsages));
            pnlCredentials = new STLayoutControl();
            lblCredentialOwnerName = new STLabel();
            lblCredentialName = new STLabel();
            btnHelp = new STHelpButton();
            btnClose = new STSimpleButton();
            btnAddUsage = new STSimpleButton();
            layoutControlGroup = new STLayoutControlGroup();
            lcBtnAddUsage = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            lcBtnClose = new LayoutControlItem();
            lcBtnHelp = new LayoutControlItem();
            lcCredentialInfo = new LayoutControlItem();
            layoutControlItem2 = new LayoutControlItem();
            lblInstructions = new SimpleLabelItem();
            emptySpaceItem2 = new EmptySpaceItem();
            layoutControlItem1 = new LayoutControlItem();
            uxUsages = new UsageItemView();
            lcUxUsages = new LayoutControlItem();
            ((ISupportInitialize)pnlCredentials).BeginInit();
            pnlCredentials.SuspendLayout();
            ((ISupportInitialize)layoutControlGroup).BeginInit();
            ((ISupportInitialize)lcBtnAddUsage).BeginInit();
            ((ISupportInitialize)emptySpaceItem1).BeginInit();
            ((ISupportInitialize)lcBtnClose).BeginInit();
            ((ISupportInitialize)lcBtnHelp).BeginInit();
            ((ISupportInitialize)lcCredentialInfo).BeginInit();
            ((ISupportInitialize)layoutControlItem2).BeginInit();
            ((ISupportInitialize)lblInstructions).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)lcUxUsages).BeginInit();
            SuspendLayout();
            // 
            // pnlCredentials
            // 
            pnlCredentials.AllowCustomization = false;
            pnlCredentials.Controls.Add(uxUsages);
            pnlCredentials.Controls.Add(lblCredentialOwnerName);
            pnlCredentials.Controls.Add(lblCredentialName);
            pnlCredentials.Controls.Add(btnHelp);
            pnlCredentials.Controls.Add(btnClose);
            pnlCredentials.Controls.Add(btnAddUsage);
            resources.ApplyResources(pnlCredentials, "pnlCredentials");
            pnlCredentials.Name = "pnlCredentials";
            pnlCredentials.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(-2874, 158, 650, 400);
            pnlCredentials.Root = layoutControlGroup;
            // 
            // lblCredentialOwnerName
            // 
            resources.ApplyResources(lblCredentialOwnerName, "lblCredentialOwnerName");
            lblCredentialOwnerName.Name = "lblCredentialOwnerName";
            lblCredentialOwnerName.StyleController = pnlCredentials;
            // 
            // lblCredentialName
            // 
            resources.ApplyResources(lblCredentialName, "lblCredentialName");
            lblCredentialName.Name = "lblCredentialName";
            lblCredentialName.StyleController = pnlCredentials;
            // 
            // btnHelp
            // 
            btnHelp.AllowFocus = false;
            btnHelp.DialogResult = DialogResult.None;
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.StyleController = pnlCredentials;
            btnHelp.Click += BtnHelpClick;
            // 
            // btnClose
            // 
            btnClose.AutoWidthInLayoutControl = true;
            btnClose.CausesValidation = false;
            btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.StyleController = pnlCredentials;
            btnClose.Click += BtnCloseClick;
            // 
            // btnAddUsage
            // 
            resources.ApplyResources(btnAddUsage, "btnAddUsage");
            btnAddUsage.AutoWidthInLayoutControl = true;
            btnAddUsage.Name = "btnAddUsage";
            btnAddUsage.StyleController = pnlCredentials;
            btnAddUsage.Click += BtnAddUsageClick;
            // 
            // layoutControlGroup
            // 
            resources.ApplyResources(layoutControlGroup, "layoutControlGroup");
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[]
            {
                lcBtnAddUsage,
                emptySpaceItem1,
                lcBtnClose,
                lcBtnHelp,
                lcCredentialInfo,
                layoutControlItem2,
                lblInstructions,
                emptySpaceItem2,
                lcUxUsages
            });
            layoutControlGroup.Name = "Root";
            layoutControlGroup.Size = new Size(974, 298);
            layoutControlGroup.TextVisible = false;
            // 
            // lcBtnAddUsage
            // 
            lcBtnAddUsage.Control = btnAddUsage;
            lcBtnAddUsage.Location = new Point(796, 251);
            lcBtnAddUsage.Name = "lcBtnAddUsage";
            lcBtnAddUsage.Size = new Size(79, 27);
            lcBtnAddUsage.TextSize = new Size(0, 0);
            lcBtnAddUsage.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.AllowHotTrack = false;
            emptySpaceItem1.Location = new Point(0, 251);
            emptySpaceItem1.Name = "emptySpaceItem1";
            emptySpaceItem1.Size = new Size(796, 10);
            emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcBtnClose
            // 
            lcBtnClose.Control = btnClose;
            lcBtnClose.Location = new Point(875, 251);
            lcBtnClose.Name = "lcBtnClose";
            lcBtnClose.Size = new Size(79, 27);
            lcBtnClose.TextSize = new Size(0, 0);
            lcBtnClose.TextVisible = false;
            // 
            // lcBtnHelp
            // 
            lcBtnHelp.Control = btnHelp;
            lcBtnHelp.Location = new Point(926, 0);
            lcBtnHelp.Name = "lcBtnHelp";
            lcBtnHelp.Size = new Size(28, 34);
            lcBtnHelp.TextSize = new Size(0, 0);
            lcBtnHelp.TextVisible = false;
            // 
            // lcCredentialInfo
            // 
            lcCredentialInfo.Control = lblCredentialName;
            lcCredentialInfo.Location = new Point(0, 0);
            lcCredentialInfo.Name = "lcCredentialInfo";
            lcCredentialInfo.Size = new Size(119, 17);
            lcCredentialInfo.TextSize = new Size(0, 0);
            lcCredentialInfo.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = lblCredentialOwnerName;
            layoutControlItem2.Location = new Point(0, 17);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new Size(119, 17);
            layoutControlItem2.TextSize = new Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // lblInstructions
            // 
            lblInstructions.AllowHotTrack = false;
            lblInstructions.Location = new Point(0, 261);
            lblInstructions.Name = "lblInstructions";
            lblInstructions.Size = new Size(796, 17);
            resources.ApplyResources(lblInstructions, "lblInstructions");
            lblInstructions.TextSize = new Size(448, 13);
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(119, 0);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(807, 34);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = btnAddUsage;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new Size(0, 0);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // uxUsages
            // 
            uxUsages.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(uxUsages, "uxUsages");
            uxUsages.Name = "uxUsages";
            // 
            // lcUxUsages
            // 
            lcUxUsages.Control = uxUsages;
            lcUxUsages.Location = new Point(0, 34);
            lcUxUsages.Name = "lcUxUsages";
            lcUxUsages.Size = new Size(954, 217);
            lcUxUsages.TextSize = new Size(0, 0);
            lcUxUsages.TextVisible = false;
            // 
            // CopyCredentialUsages
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            Controls.Add(pnlCredentials);
            IconOptions.ShowIcon = false;
            MinimizeBox = false;
            Name = "CopyCredentialUsages";
            ((ISupportInitialize)pnlCredentials).EndInit();
            pnlCredentials.ResumeLayout(false);
            pnlCredentials.PerformLayout();
            ((ISupportInitialize)layoutControlGroup).EndInit();
            ((ISupportInitialize)lcBtnAddUsage).EndInit();
            ((ISupportInitialize)emptySpaceItem1).EndInit();
            ((ISupportInitialize)lcBtnClose).EndInit();
            ((ISupportInitialize)lcBtnHelp).EndInit();
            ((ISupportInitialize)lcCredentialInfo).EndInit();
            ((ISupportInitialize)layoutControlItem2).EndInit();
            ((ISupportInitialize)lblInstructions).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)lcUxUsages).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
