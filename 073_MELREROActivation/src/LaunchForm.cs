/*
 * Lets the user pick an activation route (Lea, ST or trial). On load it records the license type
 * that ActivationController deduces. Once the form is shown, it ensures a user certificate exists
 * and upgrades stored credentials. It then posts ShowChildForm so the window can paint before any
 * child dialog opens. The three launch-button handlers are attached only after that setup, so
 * clicks arriving earlier do nothing. Each launch path hands this form to ActivationPresenter and
 * then either clears activation data or closes the launcher.
 */
using DevExpress.Utils;
using MELRERO.Branding;
using MELRERO.Data.Services;
using MELRERO.BusinessObjects;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Protect;
using MELRERO.Licensing.Lea;
using MELRERO.Protect.Forms;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.UserControls;
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

namespace MELRERO.Activation
{
	/// <summary>
	///  Used to offer prompt for each activation method.
	/// </summary>
	internal sealed class LaunchForm : STForm
	{
		/// <summary>
		/// Used both by SetHelpId and by the Help button's handler, so the form's help id and the
		/// button open the same topic.
		/// </summary>
		private const Int32 HelpFileIdActivation = 107;

		// fields
		private LicenseType _initialLicenseType;
		/// <summary>
		/// Owns the tooltip controller created in InitializeComponent and is disposed in Dispose.
		/// </summary>
		private IContainer components;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
		private MELRERO.UI.UserControls.STLayoutControl lcRoot;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpLea;
		private DevExpress.XtraLayout.LayoutControlItem lcLblLeaInstructions;
		private MELRERO.UI.UserControls.STLabel lblLeaInstructions;
		private MELRERO.UI.UserControls.STSimpleButton btnLeaLaunch;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnLeaLaunch;
		private MELRERO.UI.UserControls.STSimpleButton btnSTLaunch;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpSt;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnSTLaunch;
		private MELRERO.UI.UserControls.STSimpleButton btnClose;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnClose;
		private MELRERO.UI.UserControls.STLabel lblIntro;
		private DevExpress.XtraLayout.LayoutControlItem lcLblIntro;
		private MELRERO.UI.UserControls.STHelpButton btnHelp;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
		private DevExpress.Utils.DefaultToolTipController ttc;
		private MELRERO.UI.UserControls.STLabel lblSTInstructions;
		private DevExpress.XtraLayout.LayoutControlItem lcLblSTInstructions;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private MELRERO.UI.UserControls.STLabel lblTrialInstructions;
		private MELRERO.UI.UserControls.STSimpleButton btnTrial;
		private MELRERO.UI.UserControls.STLayoutControlGroup grpTrial;
		private DevExpress.XtraLayout.LayoutControlItem lcLBtnTrial;
		private DevExpress.XtraLayout.LayoutControlItem lcLblTrialInstructions;
		private MELRERO.UI.UserControls.STLabel lblLea;
		private DevExpress.XtraLayout.LayoutControlItem lcLblLea;
		private MELRERO.UI.UserControls.STLabel lblST;
		private DevExpress.XtraLayout.LayoutControlItem lcLblST;
		private MELRERO.UI.UserControls.STLabel lblTrial;
		private DevExpress.XtraLayout.LayoutControlItem lcLblTrial;
		private DevExpress.XtraEditors.HyperlinkLabelControl lblSupportIntro;
		private DevExpress.XtraLayout.LayoutControlItem lcLblSupportIntro;
		private MELRERO.UI.UserControls.STLabel lbInstructions;
		private DevExpress.XtraLayout.LayoutControlItem lcIbInstructions;

		// constructors
		/// <summary>
		///  Constructs a new instance of the LaunchForm class.
		/// </summary>
		internal LaunchForm()
		{
			InitializeComponent();
		}

		// methods
		protected override Task OnLoadAsync()
		{
			// Get the initial license type so that we know what we need to set up.
			_initialLicenseType = ActivationController.DeduceLicenseType();

			// All load work is synchronous, so an already completed task is returned.
			return Task.CompletedTask;
		}

		protected override async Task OnShownAsync()
		{
			// Awaited first so that any child dialog, whether opened automatically or from a
			// button, runs only after the certificate check and credential upgrade finish;
			// ConfigureAwait(true) keeps the rest on the UI thread, which the Send call and the
			// event subscriptions need.
			await SetupUserCertificateAsync(CancellationToken.None).ConfigureAwait(true);

			// Now we have loaded, call a delegate to switch us to the correct child view.
			// We need this trickery otherwise the form is not fully rendered on the screen.
			// It is not synchronous either as we want the screen to paint.
			Send(new Action(ShowChildForm));

			// Subscribed here rather than in InitializeComponent, so the launch buttons stay inert
			// until credentials are ready.
			btnSTLaunch.Click += BtnSTLaunchClick;
			btnLeaLaunch.Click += BtnLeaLaunchClick;
			btnTrial.Click += BtnTrialClick;
		}

		/// <summary>
		/// Each text below substitutes Branded.ProductNameBase into a culture-formatted resource
		/// string.
		/// </summary>
		protected override void SetResources()
		{
			// we passed the formatString to the resource file in case we need to change the subject in future from Transaction Analyzer 
			Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ActivationTitle_1, 
				Branded.ProductNameBase);

			// The returned text is HTML whose links are opened by LblSupportIntroHyperlinkClick.
			lblSupportIntro.Text = ActivationPresenter.GetHtmlFormattedActivationAssistanceString();
			SetIcon(Properties.Resources.AppIcon);
			btnHelp.SetImage(SvgImages.Help);
			SetHelpId(HelpFileIdActivation);

			lblLeaInstructions.Text = string.Format(CultureInfo.CurrentCulture, 
				Properties.Resources.LauncherLeaInstruction_1, Branded.ProductNameBase);

			lblSTInstructions.Text = string.Format(CultureInfo.CurrentCulture, 
				Properties.Resources.LauncherStInstructions_1, Branded.ProductNameBase);

			lblTrialInstructions.Text = string.Format(CultureInfo.CurrentCulture, 
				Properties.Resources.LauncherTrialInstructions_1, Branded.ProductNameBase);
		}

		/// <summary>
		/// btnClose carries DialogResult.Cancel and is both AcceptButton and CancelButton, so Enter
		/// and Esc also reach this close.
		/// </summary>
		private void BtnCloseClick(Object sender, EventArgs e)
		{
			Close();
		}

		private void BtnHelpClick(Object sender, EventArgs e)
		{
			HelpProviderPresenter.ShowHelp(HelpFileIdActivation);
		}

		private async void BtnLeaLaunchClick(Object sender, EventArgs e)
		{
			// CancellationToken.None means the data-clearing step started from a click cannot be
			// cancelled.
			await LaunchLeaFormAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnSTLaunchClick(Object sender, EventArgs e)
		{
			await LaunchSTFormAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async void BtnTrialClick(Object sender, EventArgs e)
		{
			await LaunchTrialFormAsync(CancellationToken.None).ConfigureAwait(true);
		}

		private async Task LaunchLeaFormAsync(CancellationToken cancellationToken)
		{
			// The presenter shows its dialog with this form as the argument; a true result clears
			// activation data and keeps the launcher open for another choice, and false closes the
			// launcher.
			if (ActivationPresenter.LaunchLeaForm(this))
			{
				await ActivationController.ClearDataAsync(cancellationToken).ConfigureAwait(true);
			}
			else
			{
				Close();
			}
		}

		private async Task LaunchSTFormAsync(CancellationToken cancellationToken)
		{
			// Same true/false handling as the Lea path, for the ST dialog.
			if (ActivationPresenter.LaunchSTForm(this))
			{
				await ActivationController.ClearDataAsync(cancellationToken).ConfigureAwait(true);
			}
			else
			{
				Close();
			}
		}

		private async Task LaunchTrialFormAsync(CancellationToken cancellationToken)
		{
			// Same handling again; the trial dialog is opened only from btnTrial, never by
			// ShowChildForm.
			if (ActivationPresenter.LaunchTrialForm(this))
			{
				await ActivationController.ClearDataAsync(cancellationToken).ConfigureAwait(true);
			}
			else
			{
				Close();
			}
		}

		private void LblSupportIntroHyperlinkClick(Object sender, HyperlinkClickEventArgs e)
		{
			// Starts whatever the link text names through the operating system's default handler.
			Process.Start(e.Link);
		}

		private static Task SetupUserCertificateAsync(CancellationToken cancellationToken)
		{
			// Set up a certificate for communicating with the server.
			// If one is found it won't do this again.
			ICredentialController credentialController = CredentialController.Create();
			// Runs synchronously before the upgrade task is created, so the caller's await covers
			// only the upgrade.
			credentialController.EnsureUserCertificateExists();

			// Upgrade existing credentials to be valid for this build of the software
			// This removes the requirement of the user logging in again after an upgrade, for instance.
			return credentialController.UpgradeCredentialsAsync(cancellationToken);
		}

		/// <summary>
		/// Posted through Send from OnShownAsync so the launch form paints before a child dialog
		/// opens over it. LicenseType.Unlicensed leaves the user on this screen to choose; an
		/// unrecognised value is only traced.
		/// </summary>
		private async void ShowChildForm()
		{
			// See what child form we should be showing based on the license
			// type we found at startup.
			switch (_initialLicenseType)
			{
				// Calvavex licenses are sent to the ST dialog.
				case LicenseType.Calvavex:
					await LaunchSTFormAsync(CancellationToken.None).ConfigureAwait(true);
					break;
				case LicenseType.Lea:
					await LaunchLeaFormAsync(CancellationToken.None).ConfigureAwait(true);
					break;
				case LicenseType.Unlicensed:
					break;
				default:
					Trace.Out().Warning("Unknown license type '{0}'.", _initialLicenseType);
					break;
			}
		}

		/// <summary>
		///  Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// SetCanceled and the container disposal run whatever the value of disposing.
			SetCanceled();
			if (components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The root group stacks the intro and Help row, the support link and the instructions,
		/// then the Lea, ST and Trial groups at y 95, 155 and 215, with Close at 275. Each group
		/// places a title row above an instruction label, with its launch button right-aligned
		/// beside it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaunchForm));
			this.grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.grpLea = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcBtnLeaLaunch = new DevExpress.XtraLayout.LayoutControlItem();
			this.btnLeaLaunch = new MELRERO.UI.UserControls.STSimpleButton();
			this.lcRoot = new MELRERO.UI.UserControls.STLayoutControl();
			this.lbInstructions = new MELRERO.UI.UserControls.STLabel();
			this.lblSupportIntro = new DevExpress.XtraEditors.HyperlinkLabelControl();
			this.lblTrial = new MELRERO.UI.UserControls.STLabel();
			this.lblST = new MELRERO.UI.UserControls.STLabel();
			this.lblLea = new MELRERO.UI.UserControls.STLabel();
			this.lblTrialInstructions = new MELRERO.UI.UserControls.STLabel();
			this.btnTrial = new MELRERO.UI.UserControls.STSimpleButton();
			this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
			this.lblIntro = new MELRERO.UI.UserControls.STLabel();
			this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
			this.lblSTInstructions = new MELRERO.UI.UserControls.STLabel();
			this.lblLeaInstructions = new MELRERO.UI.UserControls.STLabel();
			this.btnSTLaunch = new MELRERO.UI.UserControls.STSimpleButton();
			this.lcLblLeaInstructions = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblLea = new DevExpress.XtraLayout.LayoutControlItem();
			this.grpSt = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcLblSTInstructions = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnSTLaunch = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblST = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnClose = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblIntro = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
			this.grpTrial = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcLBtnTrial = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblTrialInstructions = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblTrial = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblSupportIntro = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcIbInstructions = new DevExpress.XtraLayout.LayoutControlItem();
			this.ttc = new DevExpress.Utils.DefaultToolTipController(this.components);
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			((System.ComponentModel.ISupportInitialize)(this.grpRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpLea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnLeaLaunch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRoot)).BeginInit();
			this.lcRoot.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lcLblLeaInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblLea)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblSTInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnSTLaunch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblST)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblIntro)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTrial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLBtnTrial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTrialInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTrial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblSupportIntro)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcIbInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// grpRoot
			// 
			resources.ApplyResources(this.grpRoot, "grpRoot");
			this.grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpRoot.GroupBordersVisible = false;
			this.grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.grpLea,
				this.grpSt,
				this.lcBtnClose,
				this.lcLblIntro,
				this.lcBtnHelp,
				this.grpTrial,
				this.lcLblSupportIntro,
				this.lcIbInstructions});
			this.grpRoot.Name = "grpRoot";
			this.grpRoot.Size = new System.Drawing.Size(673, 324);
			this.grpRoot.TextVisible = false;
			// 
			// grpLea
			// 
			resources.ApplyResources(this.grpLea, "grpLea");
			this.grpLea.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lcBtnLeaLaunch,
				this.lcLblLeaInstructions,
				this.lcLblLea});
			this.grpLea.Location = new System.Drawing.Point(0, 95);
			this.grpLea.Name = "grpLea";
			this.grpLea.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.grpLea.Size = new System.Drawing.Size(653, 60);
			this.grpLea.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
			this.grpLea.TextVisible = false;
			// 
			// lcBtnLeaLaunch
			// 
			this.lcBtnLeaLaunch.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnLeaLaunch.Control = this.btnLeaLaunch;
			this.lcBtnLeaLaunch.Location = new System.Drawing.Point(359, 17);
			this.lcBtnLeaLaunch.Name = "lcBtnLeaLaunch";
			this.lcBtnLeaLaunch.Size = new System.Drawing.Size(288, 27);
			this.lcBtnLeaLaunch.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnLeaLaunch.TextVisible = false;
			// 
			// btnLeaLaunch
			// 
			this.btnLeaLaunch.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnLeaLaunch, "btnLeaLaunch");
			this.btnLeaLaunch.Name = "btnLeaLaunch";
			this.btnLeaLaunch.StyleController = this.lcRoot;
			// 
			// lcRoot
			// 
			this.lcRoot.AllowCustomization = false;
			this.lcRoot.Controls.Add(this.lbInstructions);
			this.lcRoot.Controls.Add(this.lblSupportIntro);
			this.lcRoot.Controls.Add(this.lblTrial);
			this.lcRoot.Controls.Add(this.lblST);
			this.lcRoot.Controls.Add(this.lblLea);
			this.lcRoot.Controls.Add(this.lblTrialInstructions);
			this.lcRoot.Controls.Add(this.btnTrial);
			this.lcRoot.Controls.Add(this.btnHelp);
			this.lcRoot.Controls.Add(this.lblIntro);
			this.lcRoot.Controls.Add(this.btnClose);
			this.lcRoot.Controls.Add(this.lblSTInstructions);
			this.lcRoot.Controls.Add(this.lblLeaInstructions);
			this.lcRoot.Controls.Add(this.btnSTLaunch);
			this.lcRoot.Controls.Add(this.btnLeaLaunch);
			resources.ApplyResources(this.lcRoot, "lcRoot");
			this.lcRoot.Name = "lcRoot";
			this.lcRoot.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(999, 575, 650, 400);
			this.lcRoot.Root = this.grpRoot;
			// 
			// lbInstructions
			// 
			resources.ApplyResources(this.lbInstructions, "lbInstructions");
			this.lbInstructions.Name = "lbInstructions";
			this.lbInstructions.StyleController = this.lcRoot;
			// 
			// lblSupportIntro
			// 
			resources.ApplyResources(this.lblSupportIntro, "lblSupportIntro");
			this.lblSupportIntro.Name = "lblSupportIntro";
			this.lblSupportIntro.StyleController = this.lcRoot;
			this.lblSupportIntro.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LblSupportIntroHyperlinkClick);
			// 
			// lblTrial
			// 
			this.lblTrial.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblTrial.Appearance.Font")));
			this.lblTrial.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblTrial, "lblTrial");
			this.lblTrial.Name = "lblTrial";
			this.lblTrial.StyleController = this.lcRoot;
			// 
			// lblST
			// 
			this.lblST.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblST.Appearance.Font")));
			this.lblST.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblST, "lblST");
			this.lblST.Name = "lblST";
			this.lblST.StyleController = this.lcRoot;
			// 
			// lblLea
			// 
			this.lblLea.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblLea.Appearance.Font")));
			this.lblLea.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblLea, "lblLea");
			this.lblLea.Name = "lblLea";
			this.lblLea.StyleController = this.lcRoot;
			// 
			// lblTrialInstructions
			// 
			resources.ApplyResources(this.lblTrialInstructions, "lblTrialInstructions");
			this.lblTrialInstructions.Name = "lblTrialInstructions";
			this.lblTrialInstructions.StyleController = this.lcRoot;
			// 
			// btnTrial
			// 
			this.btnTrial.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnTrial, "btnTrial");
			this.btnTrial.Name = "btnTrial";
			this.btnTrial.StyleController = this.lcRoot;
			// 
			// btnHelp
			// 
			this.btnHelp.AllowFocus = false;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.StyleController = this.lcRoot;
			this.btnHelp.Click += new System.EventHandler(this.BtnHelpClick);
			// 
			// lblIntro
			// 
			resources.ApplyResources(this.lblIntro, "lblIntro");
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.StyleController = this.lcRoot;
			// 
			// btnClose
			// 
			this.btnClose.AutoWidthInLayoutControl = true;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.StyleController = this.lcRoot;
			this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
			// 
			// lblSTInstructions
			// 
			resources.ApplyResources(this.lblSTInstructions, "lblSTInstructions");
			this.lblSTInstructions.Name = "lblSTInstructions";
			this.lblSTInstructions.StyleController = this.lcRoot;
			// 
			// lblLeaInstructions
			// 
			resources.ApplyResources(this.lblLeaInstructions, "lblLeaInstructions");
			this.lblLeaInstructions.Name = "lblLeaInstructions";
			this.lblLeaInstructions.StyleController = this.lcRoot;
			// 
			// btnSTLaunch
			// 
			this.btnSTLaunch.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSTLaunch, "btnSTLaunch");
			this.btnSTLaunch.Name = "btnSTLaunch";
			this.btnSTLaunch.StyleController = this.lcRoot;
			// 
			// lcLblLeaInstructions
			// 
			this.lcLblLeaInstructions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLblLeaInstructions.Control = this.lblLeaInstructions;
			this.lcLblLeaInstructions.Location = new System.Drawing.Point(0, 17);
			this.lcLblLeaInstructions.Name = "lcLblLeaInstructions";
			this.lcLblLeaInstructions.Size = new System.Drawing.Size(359, 27);
			this.lcLblLeaInstructions.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblLeaInstructions.TextVisible = false;
			// 
			// lcLblLea
			// 
			this.lcLblLea.Control = this.lblLea;
			this.lcLblLea.Location = new System.Drawing.Point(0, 0);
			this.lcLblLea.Name = "lcLblLea";
			this.lcLblLea.Size = new System.Drawing.Size(647, 17);
			this.lcLblLea.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblLea.TextVisible = false;
			// 
			// grpSt
			// 
			resources.ApplyResources(this.grpSt, "grpSt");
			this.grpSt.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lcLblSTInstructions,
				this.lcBtnSTLaunch,
				this.lcLblST});
			this.grpSt.Location = new System.Drawing.Point(0, 155);
			this.grpSt.Name = "grpSt";
			this.grpSt.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.grpSt.Size = new System.Drawing.Size(653, 60);
			this.grpSt.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
			this.grpSt.TextVisible = false;
			// 
			// lcLblSTInstructions
			// 
			this.lcLblSTInstructions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLblSTInstructions.Control = this.lblSTInstructions;
			this.lcLblSTInstructions.Location = new System.Drawing.Point(0, 17);
			this.lcLblSTInstructions.Name = "lcLblSTInstructions";
			this.lcLblSTInstructions.Size = new System.Drawing.Size(455, 27);
			this.lcLblSTInstructions.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblSTInstructions.TextVisible = false;
			// 
			// lcBtnSTLaunch
			// 
			this.lcBtnSTLaunch.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnSTLaunch.Control = this.btnSTLaunch;
			this.lcBtnSTLaunch.Location = new System.Drawing.Point(455, 17);
			this.lcBtnSTLaunch.Name = "lcBtnSTLaunch";
			this.lcBtnSTLaunch.Size = new System.Drawing.Size(192, 27);
			this.lcBtnSTLaunch.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnSTLaunch.TextVisible = false;
			// 
			// lcLblST
			// 
			this.lcLblST.Control = this.lblST;
			this.lcLblST.Location = new System.Drawing.Point(0, 0);
			this.lcLblST.Name = "lcLblST";
			this.lcLblST.Size = new System.Drawing.Size(647, 17);
			this.lcLblST.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblST.TextVisible = false;
			// 
			// lcBtnClose
			// 
			this.lcBtnClose.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnClose.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
			this.lcBtnClose.Control = this.btnClose;
			this.lcBtnClose.Location = new System.Drawing.Point(0, 275);
			this.lcBtnClose.Name = "lcBtnClose";
			this.lcBtnClose.Size = new System.Drawing.Size(653, 29);
			this.lcBtnClose.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnClose.TextVisible = false;
			// 
			// lcLblIntro
			// 
			this.lcLblIntro.Control = this.lblIntro;
			this.lcLblIntro.Location = new System.Drawing.Point(0, 0);
			this.lcLblIntro.Name = "lcLblIntro";
			this.lcLblIntro.Size = new System.Drawing.Size(503, 28);
			this.lcLblIntro.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblIntro.TextVisible = false;
			// 
			// lcBtnHelp
			// 
			this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lcBtnHelp.Control = this.btnHelp;
			this.lcBtnHelp.Location = new System.Drawing.Point(503, 0);
			this.lcBtnHelp.Name = "lcBtnHelp";
			this.lcBtnHelp.Size = new System.Drawing.Size(150, 28);
			this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnHelp.TextVisible = false;
			// 
			// grpTrial
			// 
			resources.ApplyResources(this.grpTrial, "grpTrial");
			this.grpTrial.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
				this.lcLBtnTrial,
				this.lcLblTrialInstructions,
				this.lcLblTrial});
			this.grpTrial.Location = new System.Drawing.Point(0, 215);
			this.grpTrial.Name = "grpTrial";
			this.grpTrial.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.grpTrial.Size = new System.Drawing.Size(653, 60);
			this.grpTrial.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
			this.grpTrial.TextVisible = false;
			// 
			// lcLBtnTrial
			// 
			this.lcLBtnTrial.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcLBtnTrial.Control = this.btnTrial;
			this.lcLBtnTrial.Location = new System.Drawing.Point(222, 17);
			this.lcLBtnTrial.Name = "lcLBtnTrial";
			this.lcLBtnTrial.Size = new System.Drawing.Size(425, 27);
			this.lcLBtnTrial.TextSize = new System.Drawing.Size(0, 0);
			this.lcLBtnTrial.TextVisible = false;
			// 
			// lcLblTrialInstructions
			// 
			this.lcLblTrialInstructions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLblTrialInstructions.Control = this.lblTrialInstructions;
			this.lcLblTrialInstructions.Location = new System.Drawing.Point(0, 17);
			this.lcLblTrialInstructions.Name = "lcLblTrialInstructions";
			this.lcLblTrialInstructions.Size = new System.Drawing.Size(222, 27);
			this.lcLblTrialInstructions.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblTrialInstructions.TextVisible = false;
			// 
			// lcLblTrial
			// 
			this.lcLblTrial.Control = this.lblTrial;
			this.lcLblTrial.Location = new System.Drawing.Point(0, 0);
			this.lcLblTrial.Name = "lcLblTrial";
			this.lcLblTrial.Size = new System.Drawing.Size(647, 17);
			this.lcLblTrial.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblTrial.TextVisible = false;
			// 
			// lcLblSupportIntro
			// 
			this.lcLblSupportIntro.Control = this.lblSupportIntro;
			this.lcLblSupportIntro.Location = new System.Drawing.Point(0, 28);
			this.lcLblSupportIntro.Name = "lcLblSupportIntro";
			this.lcLblSupportIntro.Size = new System.Drawing.Size(653, 40);
			this.lcLblSupportIntro.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
			this.lcLblSupportIntro.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblSupportIntro.TextVisible = false;
			// 
			// lcIbInstructions
			// 
			this.lcIbInstructions.Control = this.lbInstructions;
			this.lcIbInstructions.Location = new System.Drawing.Point(0, 68);
			this.lcIbInstructions.Name = "lcIbInstructions";
			this.lcIbInstructions.Size = new System.Drawing.Size(653, 27);
			this.lcIbInstructions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
			this.lcIbInstructions.TextSize = new System.Drawing.Size(0, 0);
			this.lcIbInstructions.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(446, 0);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(47, 27);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// LaunchForm
			// 
			this.AcceptButton = this.btnClose;
			this.ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ControlBox = false;
			this.Controls.Add(this.lcRoot);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LaunchForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.grpRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpLea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnLeaLaunch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcRoot)).EndInit();
			this.lcRoot.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lcLblLeaInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblLea)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpSt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblSTInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnSTLaunch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblST)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblIntro)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpTrial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLBtnTrial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTrialInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTrial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblSupportIntro)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcIbInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
