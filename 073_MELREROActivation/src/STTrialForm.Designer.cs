namespace MELRERO.Activation;

internal sealed partial class STTrialForm
{
	private MELRERO.UI.UserControls.STLabel lblStatus;
	private MELRERO.UI.UserControls.STLabel lblIntro;
	private MELRERO.UI.UserControls.STHelpButton btnHelp;
	private MELRERO.UI.UserControls.STSimpleButton btnClose;
	private MELRERO.UI.UserControls.STSimpleButton btnProxy;
	private MELRERO.UI.UserControls.STLayoutControl pnlActivation;
	private MELRERO.UI.UserControls.STLayoutControlGroup grpRoot;
	private DevExpress.XtraLayout.LayoutControlItem lcLblIntro;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnProxy;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
	private DevExpress.Utils.DefaultToolTipController ttc;
	private System.ComponentModel.IContainer components;
	private MELRERO.UI.UserControls.STLabel lblActivateInstructions;
	private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
	private MELRERO.UI.UserControls.STSimpleButton btnActivate;
	private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
	private MELRERO.UI.UserControls.STSimpleButton btnSelectRequestFile;
	private MELRERO.UI.UserControls.STSimpleButton btnCreateRequest;
	private MELRERO.UI.UserControls.STRadioButton rbOffline;
	private MELRERO.UI.UserControls.STRadioButton rbOnline;
	private DevExpress.XtraBars.PopupMenu cm;
	private DevExpress.XtraBars.BarDockControl barDockControlLeft;
	private DevExpress.XtraBars.BarManager bm;
	private DevExpress.XtraBars.BarDockControl barDockControlTop;
	private DevExpress.XtraBars.BarDockControl barDockControlBottom;
	private DevExpress.XtraBars.BarDockControl barDockControlRight;
	private DevExpress.XtraBars.BarButtonItem miExportToCsv;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
	private MELRERO.UI.UserControls.STSimpleButton btnChangeActivationType;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnChangeActivationType;
	private DevExpress.XtraEditors.HyperlinkLabelControl lblSupportIntro;
	private STLicenseActivationView uxActivationView;
	private DevExpress.XtraLayout.LayoutControlItem lcLblSupportIntro;
	private DevExpress.XtraLayout.LayoutControlItem lcRbOnline;
	private DevExpress.XtraLayout.LayoutControlItem lcRbOffline;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnCreateRequest;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnSelectRequestFile;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
	private DevExpress.XtraLayout.LayoutControlItem lcUxActivationView;
	private DevExpress.XtraLayout.LayoutControlItem lcLblActivateInstructions;
	private DevExpress.XtraLayout.LayoutControlItem lcBtnActivate;
	private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
	private MELRERO.UI.UserControls.STLabel lblActivationMethod;
	private DevExpress.XtraLayout.LayoutControlItem lcLblActivationMethod;
	private MELRERO.UI.UserControls.STLayoutControlGroup grpActivation;

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STTrialForm));
		lblStatus = new MELRERO.UI.UserControls.STLabel();
		pnlActivation = new MELRERO.UI.UserControls.STLayoutControl();
		lblActivationMethod = new MELRERO.UI.UserControls.STLabel();
		btnActivate = new MELRERO.UI.UserControls.STSimpleButton();
		uxActivationView = new STLicenseActivationView();
		lblActivateInstructions = new MELRERO.UI.UserControls.STLabel();
		btnCreateRequest = new MELRERO.UI.UserControls.STSimpleButton();
		rbOffline = new MELRERO.UI.UserControls.STRadioButton();
		btnSelectRequestFile = new MELRERO.UI.UserControls.STSimpleButton();
		rbOnline = new MELRERO.UI.UserControls.STRadioButton();
		lblSupportIntro = new DevExpress.XtraEditors.HyperlinkLabelControl();
		btnChangeActivationType = new MELRERO.UI.UserControls.STSimpleButton();
		btnClose = new MELRERO.UI.UserControls.STSimpleButton();
		btnProxy = new MELRERO.UI.UserControls.STSimpleButton();
		btnHelp = new MELRERO.UI.UserControls.STHelpButton();
		lblIntro = new MELRERO.UI.UserControls.STLabel();
		grpRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
		lcBtnProxy = new DevExpress.XtraLayout.LayoutControlItem();
		lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
		lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
		lcBtnChangeActivationType = new DevExpress.XtraLayout.LayoutControlItem();
		lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
		lcLblIntro = new DevExpress.XtraLayout.LayoutControlItem();
		lcLblSupportIntro = new DevExpress.XtraLayout.LayoutControlItem();
		lcUxActivationView = new DevExpress.XtraLayout.LayoutControlItem();
		grpActivation = new MELRERO.UI.UserControls.STLayoutControlGroup();
		lcLblActivationMethod = new DevExpress.XtraLayout.LayoutControlItem();
		lcRbOnline = new DevExpress.XtraLayout.LayoutControlItem();
		lcRbOffline = new DevExpress.XtraLayout.LayoutControlItem();
		lcBtnCreateRequest = new DevExpress.XtraLayout.LayoutControlItem();
		lcBtnSelectRequestFile = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
		lcLblActivateInstructions = new DevExpress.XtraLayout.LayoutControlItem();
		lcBtnActivate = new DevExpress.XtraLayout.LayoutControlItem();
		emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
		bm = new DevExpress.XtraBars.BarManager(components);
		barDockControlTop = new DevExpress.XtraBars.BarDockControl();
		barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
		barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
		barDockControlRight = new DevExpress.XtraBars.BarDockControl();
		miExportToCsv = new DevExpress.XtraBars.BarButtonItem();
		ttc = new DevExpress.Utils.DefaultToolTipController(components);
		errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(components);
		cm = new DevExpress.XtraBars.PopupMenu(components);
		emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
		emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
		emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
		((System.ComponentModel.ISupportInitialize)pnlActivation).BeginInit();
		pnlActivation.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)rbOffline.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)rbOnline.Properties).BeginInit();
		((System.ComponentModel.ISupportInitialize)grpRoot).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnProxy).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnHelp).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnChangeActivationType).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcLblStatus).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcLblIntro).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcLblSupportIntro).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcUxActivationView).BeginInit();
		((System.ComponentModel.ISupportInitialize)grpActivation).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcLblActivationMethod).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcRbOnline).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcRbOffline).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnCreateRequest).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnSelectRequestFile).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcLblActivateInstructions).BeginInit();
		((System.ComponentModel.ISupportInitialize)lcBtnActivate).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
		((System.ComponentModel.ISupportInitialize)bm).BeginInit();
		((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
		((System.ComponentModel.ISupportInitialize)cm).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem11).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem9).BeginInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem10).BeginInit();
		SuspendLayout();
		// 
		// lblStatus
		// 
		resources.ApplyResources(lblStatus, "lblStatus");
		lblStatus.Name = "lblStatus";
		lblStatus.StyleController = pnlActivation;
		// 
		// pnlActivation
		// 
		pnlActivation.AllowCustomization = false;
		resources.ApplyResources(pnlActivation, "pnlActivation");
		pnlActivation.Controls.Add(lblActivationMethod);
		pnlActivation.Controls.Add(btnActivate);
		pnlActivation.Controls.Add(uxActivationView);
		pnlActivation.Controls.Add(lblActivateInstructions);
		pnlActivation.Controls.Add(btnCreateRequest);
		pnlActivation.Controls.Add(rbOffline);
		pnlActivation.Controls.Add(btnSelectRequestFile);
		pnlActivation.Controls.Add(rbOnline);
		pnlActivation.Controls.Add(lblSupportIntro);
		pnlActivation.Controls.Add(btnChangeActivationType);
		pnlActivation.Controls.Add(lblStatus);
		pnlActivation.Controls.Add(btnClose);
		pnlActivation.Controls.Add(btnProxy);
		pnlActivation.Controls.Add(btnHelp);
		pnlActivation.Controls.Add(lblIntro);
		pnlActivation.Name = "pnlActivation";
		pnlActivation.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(0, 359, 570, 350);
		pnlActivation.Root = grpRoot;
		// 
		// lblActivationMethod
		// 
		lblActivationMethod.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblActivationMethod.Appearance.Font");
		lblActivationMethod.Appearance.Options.UseFont = true;
		resources.ApplyResources(lblActivationMethod, "lblActivationMethod");
		lblActivationMethod.Name = "lblActivationMethod";
		lblActivationMethod.StyleController = pnlActivation;
		// 
		// btnActivate
		// 
		btnActivate.AutoWidthInLayoutControl = true;
		resources.ApplyResources(btnActivate, "btnActivate");
		btnActivate.Name = "btnActivate";
		btnActivate.StyleController = pnlActivation;
		btnActivate.Click += new System.EventHandler(BtnActivateClick);
		// 
		// uxActivationView
		// 
		ttc.SetAllowHtmlText(uxActivationView, (DevExpress.Utils.DefaultBoolean)resources.GetObject("uxActivationView.AllowHtmlText"));
		resources.ApplyResources(uxActivationView, "uxActivationView");
		uxActivationView.Name = "uxActivationView";
		// 
		// lblActivateInstructions
		// 
		resources.ApplyResources(lblActivateInstructions, "lblActivateInstructions");
		lblActivateInstructions.Name = "lblActivateInstructions";
		lblActivateInstructions.StyleController = pnlActivation;
		// 
		// btnCreateRequest
		// 
		btnCreateRequest.AutoWidthInLayoutControl = true;
		resources.ApplyResources(btnCreateRequest, "btnCreateRequest");
		btnCreateRequest.Name = "btnCreateRequest";
		btnCreateRequest.StyleController = pnlActivation;
		btnCreateRequest.Click += new System.EventHandler(BtnCreateRequestClick);
		// 
		// rbOffline
		// 
		rbOffline.AutoSizeInLayoutControl = true;
		resources.ApplyResources(rbOffline, "rbOffline");
		rbOffline.Name = "rbOffline";
		rbOffline.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
		rbOffline.Properties.Caption = resources.GetString("rbOffline.Properties.Caption");
		rbOffline.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		rbOffline.StyleController = pnlActivation;
		rbOffline.CheckedChanged += new System.EventHandler(ActivationMethodChanged);
		// 
		// btnSelectRequestFile
		// 
		btnSelectRequestFile.AutoWidthInLayoutControl = true;
		resources.ApplyResources(btnSelectRequestFile, "btnSelectRequestFile");
		btnSelectRequestFile.Name = "btnSelectRequestFile";
		btnSelectRequestFile.StyleController = pnlActivation;
		btnSelectRequestFile.Click += new System.EventHandler(BtnSelectRequestFile);
		// 
		// rbOnline
		// 
		rbOnline.AutoSizeInLayoutControl = true;
		resources.ApplyResources(rbOnline, "rbOnline");
		rbOnline.Name = "rbOnline";
		rbOnline.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
		rbOnline.Properties.Caption = resources.GetString("rbOnline.Properties.Caption");
		rbOnline.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
		rbOnline.StyleController = pnlActivation;
		rbOnline.CheckedChanged += new System.EventHandler(ActivationMethodChanged);
		// 
		// lblSupportIntro
		// 
		resources.ApplyResources(lblSupportIntro, "lblSupportIntro");
		lblSupportIntro.Name = "lblSupportIntro";
		lblSupportIntro.StyleController = pnlActivation;
		lblSupportIntro.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(LblSupportIntroHyperlinkClick);
		// 
		// btnChangeActivationType
		// 
		resources.ApplyResources(btnChangeActivationType, "btnChangeActivationType");
		btnChangeActivationType.AutoWidthInLayoutControl = true;
		btnChangeActivationType.Name = "btnChangeActivationType";
		btnChangeActivationType.StyleController = pnlActivation;
		btnChangeActivationType.Click += new System.EventHandler(BtnChangeActivationTypeClick);
		// 
		// btnClose
		// 
		resources.ApplyResources(btnClose, "btnClose");
		btnClose.AutoWidthInLayoutControl = true;
		btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		btnClose.Name = "btnClose";
		btnClose.StyleController = pnlActivation;
		btnClose.Click += new System.EventHandler(BtnCloseClick);
		// 
		// btnProxy
		// 
		resources.ApplyResources(btnProxy, "btnProxy");
		btnProxy.AutoWidthInLayoutControl = true;
		btnProxy.Name = "btnProxy";
		btnProxy.StyleController = pnlActivation;
		btnProxy.Click += new System.EventHandler(BtnProxyClick);
		// 
		// btnHelp
		// 
		btnHelp.AllowFocus = false;
		resources.ApplyResources(btnHelp, "btnHelp");
		btnHelp.Name = "btnHelp";
		btnHelp.StyleController = pnlActivation;
		btnHelp.Click += new System.EventHandler(BtnHelpClick);
		// 
		// lblIntro
		// 
		resources.ApplyResources(lblIntro, "lblIntro");
		lblIntro.Name = "lblIntro";
		lblIntro.StyleController = pnlActivation;
		// 
		// grpRoot
		// 
		resources.ApplyResources(grpRoot, "grpRoot");
		grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		grpRoot.GroupBordersVisible = false;
		grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
		{
			lcBtnProxy,
			lcBtnHelp,
			lcBtnCancel,
			emptySpaceItem4,
			lcBtnChangeActivationType,
			lcLblStatus,
			lcLblIntro,
			lcLblSupportIntro,
			lcUxActivationView,
			grpActivation
		});
		grpRoot.Name = "Root";
		grpRoot.Size = new System.Drawing.Size(493, 312);
		grpRoot.TextVisible = false;
		// 
		// lcBtnProxy
		// 
		lcBtnProxy.Control = btnProxy;
		lcBtnProxy.Location = new System.Drawing.Point(137, 265);
		lcBtnProxy.Name = "lcBtnProxy";
		lcBtnProxy.Size = new System.Drawing.Size(89, 27);
		lcBtnProxy.TextSize = new System.Drawing.Size(0, 0);
		lcBtnProxy.TextVisible = false;
		// 
		// lcBtnHelp
		// 
		lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
		lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
		lcBtnHelp.Control = btnHelp;
		resources.ApplyResources(lcBtnHelp, "lcBtnHelp");
		lcBtnHelp.Location = new System.Drawing.Point(422, 0);
		lcBtnHelp.Name = "lcBtnHelp";
		lcBtnHelp.Size = new System.Drawing.Size(51, 30);
		lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
		lcBtnHelp.TextVisible = false;
		// 
		// lcBtnCancel
		// 
		lcBtnCancel.Control = btnClose;
		lcBtnCancel.Location = new System.Drawing.Point(394, 265);
		lcBtnCancel.Name = "lcBtnCancel";
		lcBtnCancel.Size = new System.Drawing.Size(79, 27);
		lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
		lcBtnCancel.TextVisible = false;
		// 
		// emptySpaceItem4
		// 
		emptySpaceItem4.AllowHotTrack = false;
		emptySpaceItem4.Location = new System.Drawing.Point(226, 265);
		emptySpaceItem4.Name = "emptySpaceItem4";
		emptySpaceItem4.Size = new System.Drawing.Size(168, 27);
		emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
		// 
		// lcBtnChangeActivationType
		// 
		lcBtnChangeActivationType.Control = btnChangeActivationType;
		lcBtnChangeActivationType.Location = new System.Drawing.Point(0, 265);
		lcBtnChangeActivationType.Name = "lcBtnChangeActivationType";
		lcBtnChangeActivationType.Size = new System.Drawing.Size(137, 27);
		lcBtnChangeActivationType.TextSize = new System.Drawing.Size(0, 0);
		lcBtnChangeActivationType.TextVisible = false;
		// 
		// lcLblStatus
		// 
		lcLblStatus.Control = lblStatus;
		lcLblStatus.Location = new System.Drawing.Point(0, 248);
		lcLblStatus.Name = "lcLblStatus";
		lcLblStatus.Size = new System.Drawing.Size(473, 17);
		lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
		lcLblStatus.TextVisible = false;
		// 
		// lcLblIntro
		// 
		lcLblIntro.Control = lblIntro;
		lcLblIntro.Location = new System.Drawing.Point(0, 0);
		lcLblIntro.Name = "lcLblIntro";
		lcLblIntro.Size = new System.Drawing.Size(422, 30);
		lcLblIntro.TextSize = new System.Drawing.Size(0, 0);
		lcLblIntro.TextVisible = false;
		// 
		// lcLblSupportIntro
		// 
		lcLblSupportIntro.Control = lblSupportIntro;
		lcLblSupportIntro.Location = new System.Drawing.Point(0, 30);
		lcLblSupportIntro.Name = "lcLblSupportIntro";
		lcLblSupportIntro.Size = new System.Drawing.Size(473, 40);
		lcLblSupportIntro.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
		lcLblSupportIntro.TextSize = new System.Drawing.Size(0, 0);
		lcLblSupportIntro.TextVisible = false;
		// 
		// lcUxActivationView
		// 
		lcUxActivationView.Control = uxActivationView;
		lcUxActivationView.Location = new System.Drawing.Point(0, 124);
		lcUxActivationView.Name = "lcUxActivationView";
		lcUxActivationView.Size = new System.Drawing.Size(473, 124);
		lcUxActivationView.TextSize = new System.Drawing.Size(0, 0);
		lcUxActivationView.TextVisible = false;
		// 
		// grpActivation
		// 
		resources.ApplyResources(grpActivation, "grpActivation");
		grpActivation.GroupBordersVisible = false;
		grpActivation.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
		{
			lcLblActivationMethod,
			lcRbOnline,
			lcRbOffline,
			lcBtnCreateRequest,
			lcBtnSelectRequestFile,
			emptySpaceItem1,
			lcLblActivateInstructions,
			lcBtnActivate,
			emptySpaceItem2
		});
		grpActivation.Location = new System.Drawing.Point(0, 70);
		grpActivation.Name = "grpActivation";
		grpActivation.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		grpActivation.Size = new System.Drawing.Size(473, 54);
		grpActivation.TextVisible = false;
		// 
		// lcLblActivationMethod
		// 
		lcLblActivationMethod.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
		lcLblActivationMethod.Control = lblActivationMethod;
		lcLblActivationMethod.Location = new System.Drawing.Point(0, 0);
		lcLblActivationMethod.Name = "lcLblActivationMethod";
		lcLblActivationMethod.Size = new System.Drawing.Size(166, 27);
		lcLblActivationMethod.TextSize = new System.Drawing.Size(0, 0);
		lcLblActivationMethod.TextVisible = false;
		// 
		// lcRbOnline
		// 
		lcRbOnline.Control = rbOnline;
		lcRbOnline.Location = new System.Drawing.Point(166, 0);
		lcRbOnline.Name = "lcRbOnline";
		lcRbOnline.Size = new System.Drawing.Size(57, 27);
		lcRbOnline.TextSize = new System.Drawing.Size(0, 0);
		lcRbOnline.TextVisible = false;
		// 
		// lcRbOffline
		// 
		lcRbOffline.Control = rbOffline;
		lcRbOffline.Location = new System.Drawing.Point(223, 0);
		lcRbOffline.Name = "lcRbOffline";
		lcRbOffline.Size = new System.Drawing.Size(59, 27);
		lcRbOffline.TextSize = new System.Drawing.Size(0, 0);
		lcRbOffline.TextVisible = false;
		// 
		// lcBtnCreateRequest
		// 
		lcBtnCreateRequest.Control = btnCreateRequest;
		lcBtnCreateRequest.Enabled = false;
		lcBtnCreateRequest.Location = new System.Drawing.Point(292, 0);
		lcBtnCreateRequest.Name = "lcBtnCreateRequest";
		lcBtnCreateRequest.Size = new System.Drawing.Size(84, 27);
		lcBtnCreateRequest.TextSize = new System.Drawing.Size(0, 0);
		lcBtnCreateRequest.TextVisible = false;
		// 
		// lcBtnSelectRequestFile
		// 
		lcBtnSelectRequestFile.Control = btnSelectRequestFile;
		lcBtnSelectRequestFile.Enabled = false;
		lcBtnSelectRequestFile.Location = new System.Drawing.Point(376, 0);
		lcBtnSelectRequestFile.Name = "lcBtnSelectRequestFile";
		lcBtnSelectRequestFile.Size = new System.Drawing.Size(97, 27);
		lcBtnSelectRequestFile.TextSize = new System.Drawing.Size(0, 0);
		lcBtnSelectRequestFile.TextVisible = false;
		// 
		// emptySpaceItem1
		// 
		emptySpaceItem1.AllowHotTrack = false;
		emptySpaceItem1.Location = new System.Drawing.Point(282, 0);
		emptySpaceItem1.Name = "emptySpaceItem1";
		emptySpaceItem1.Size = new System.Drawing.Size(10, 27);
		emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
		// 
		// lcLblActivateInstructions
		// 
		lcLblActivateInstructions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
		lcLblActivateInstructions.Control = lblActivateInstructions;
		lcLblActivateInstructions.Location = new System.Drawing.Point(0, 27);
		lcLblActivateInstructions.Name = "lcLblActivateInstructions";
		lcLblActivateInstructions.Size = new System.Drawing.Size(209, 27);
		lcLblActivateInstructions.TextSize = new System.Drawing.Size(0, 0);
		lcLblActivateInstructions.TextVisible = false;
		// 
		// lcBtnActivate
		// 
		lcBtnActivate.Control = btnActivate;
		lcBtnActivate.Location = new System.Drawing.Point(394, 27);
		lcBtnActivate.Name = "lcBtnActivate";
		lcBtnActivate.Size = new System.Drawing.Size(79, 27);
		lcBtnActivate.TextSize = new System.Drawing.Size(0, 0);
		lcBtnActivate.TextVisible = false;
		// 
		// emptySpaceItem2
		// 
		emptySpaceItem2.AllowHotTrack = false;
		emptySpaceItem2.Location = new System.Drawing.Point(209, 27);
		emptySpaceItem2.Name = "emptySpaceItem2";
		emptySpaceItem2.Size = new System.Drawing.Size(185, 27);
		emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
		// 
		// bm
		// 
		bm.DockControls.Add(barDockControlTop);
		bm.DockControls.Add(barDockControlBottom);
		bm.DockControls.Add(barDockControlLeft);
		bm.DockControls.Add(barDockControlRight);
		bm.Form = this;
		bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] { miExportToCsv });
		bm.MaxItemId = 1;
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
		// miExportToCsv
		// 
		resources.ApplyResources(miExportToCsv, "miExportToCsv");
		miExportToCsv.Id = 0;
		miExportToCsv.Name = "miExportToCsv";
		// 
		// errorProvider
		// 
		errorProvider.ContainerControl = this;
		// 
		// cm
		// 
		cm.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
		{
			new DevExpress.XtraBars.LinkPersistInfo(miExportToCsv)
		});
		cm.Manager = bm;
		cm.Name = "cm";
		// 
		// emptySpaceItem11
		// 
		emptySpaceItem11.AllowHotTrack = false;
		emptySpaceItem11.Location = new System.Drawing.Point(619, 0);
		emptySpaceItem11.Name = "emptySpaceItem11";
		emptySpaceItem11.Size = new System.Drawing.Size(10, 48);
		emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
		// 
		// emptySpaceItem9
		// 
		emptySpaceItem9.AllowHotTrack = false;
		emptySpaceItem9.Location = new System.Drawing.Point(0, 72);
		emptySpaceItem9.Name = "emptySpaceItem9";
		emptySpaceItem9.Size = new System.Drawing.Size(380, 10);
		emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
		// 
		// emptySpaceItem10
		// 
		emptySpaceItem10.AllowHotTrack = false;
		emptySpaceItem10.Location = new System.Drawing.Point(380, 72);
		emptySpaceItem10.Name = "emptySpaceItem10";
		emptySpaceItem10.Size = new System.Drawing.Size(236, 10);
		emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
		// 
		// STTrialForm
		// 
		ttc.SetAllowHtmlText(this, (DevExpress.Utils.DefaultBoolean)resources.GetObject("$this.AllowHtmlText"));
		resources.ApplyResources(this, "$this");
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		CancelButton = btnClose;
		ControlBox = false;
		Controls.Add(pnlActivation);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		IconOptions.ShowIcon = false;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "STTrialForm";
		SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
		((System.ComponentModel.ISupportInitialize)pnlActivation).EndInit();
		pnlActivation.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)rbOffline.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)rbOnline.Properties).EndInit();
		((System.ComponentModel.ISupportInitialize)grpRoot).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnProxy).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnHelp).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnChangeActivationType).EndInit();
		((System.ComponentModel.ISupportInitialize)lcLblStatus).EndInit();
		((System.ComponentModel.ISupportInitialize)lcLblIntro).EndInit();
		((System.ComponentModel.ISupportInitialize)lcLblSupportIntro).EndInit();
		((System.ComponentModel.ISupportInitialize)lcUxActivationView).EndInit();
		((System.ComponentModel.ISupportInitialize)grpActivation).EndInit();
		((System.ComponentModel.ISupportInitialize)lcLblActivationMethod).EndInit();
		((System.ComponentModel.ISupportInitialize)lcRbOnline).EndInit();
		((System.ComponentModel.ISupportInitialize)lcRbOffline).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnCreateRequest).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnSelectRequestFile).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
		((System.ComponentModel.ISupportInitialize)lcLblActivateInstructions).EndInit();
		((System.ComponentModel.ISupportInitialize)lcBtnActivate).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
		((System.ComponentModel.ISupportInitialize)bm).EndInit();
		((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
		((System.ComponentModel.ISupportInitialize)cm).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem11).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem9).EndInit();
		((System.ComponentModel.ISupportInitialize)emptySpaceItem10).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
