using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;

namespace AM.Dialogs
{
	public partial class UrlRedirectionDialog
	{
		private IContainer components;
		private TextEdit urlEdit;
		private SimpleButton cancelButton;
		private SimpleButton OKButton;
		private DXErrorProvider dxErrorProvider;
		private CheckEdit checkUseRegExpr;
		private CheckEdit defaultURLCheckRadio;
		private ComboBoxEdit comboBoxRedirectedPage;
		private CheckEdit customURLCheckRadio;
		private TextEdit descriptionEdit;
		private ComboBoxEdit urlActionCombo;
		private AM.Controls.HelpButton helpButton;
		private LayoutControl pnlRootLayout;
		private LabelControl labelAction;
		private LabelControl labelDescription;
		private LabelControl labelRedirectedPage;
		private LabelControl labelURL;
		private LayoutControlGroup lcRootLayoutGroup;
		private LayoutControlItem lcUrlActionCombo;
		private LayoutControlItem lcDescriptionEdit;
		private LayoutControlItem lcComboBoxRedirectedPage;
		private LayoutControlItem lcCustomURLCheckRadio;
		private LayoutControlItem lcDefaultURLCheckRadio;
		private LayoutControlItem lcCheckUseRegExpr;
		private LayoutControlItem lcOKButton;
		private LayoutControlItem lcCancelButton;
		private LayoutControlItem lcUrlEdit;
		private LayoutControlItem lcLabelURL;
		private LayoutControlItem lcLabelRedirectedPage;
		private LayoutControlItem lcLabelDescription;
		private LayoutControlItem lcLabelAction;
		private LayoutControlItem lcHelpButton;
		private EmptySpaceItem emptySpaceItem1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(UrlRedirectionDialog));
			urlEdit = new TextEdit();
			pnlRootLayout = new LayoutControl();
			labelAction = new LabelControl();
			labelDescription = new LabelControl();
			labelRedirectedPage = new LabelControl();
			labelURL = new LabelControl();
			helpButton = new AM.Controls.HelpButton();
			urlActionCombo = new ComboBoxEdit();
			descriptionEdit = new TextEdit();
			comboBoxRedirectedPage = new ComboBoxEdit();
			customURLCheckRadio = new CheckEdit();
			defaultURLCheckRadio = new CheckEdit();
			checkUseRegExpr = new CheckEdit();
			OKButton = new SimpleButton();
			cancelButton = new SimpleButton();
			lcRootLayoutGroup = new LayoutControlGroup();
			lcUrlActionCombo = new LayoutControlItem();
			lcDescriptionEdit = new LayoutControlItem();
			lcComboBoxRedirectedPage = new LayoutControlItem();
			lcCustomURLCheckRadio = new LayoutControlItem();
			lcDefaultURLCheckRadio = new LayoutControlItem();
			lcCheckUseRegExpr = new LayoutControlItem();
			lcOKButton = new LayoutControlItem();
			lcCancelButton = new LayoutControlItem();
			lcUrlEdit = new LayoutControlItem();
			lcLabelURL = new LayoutControlItem();
			lcHelpButton = new LayoutControlItem();
			lcLabelAction = new LayoutControlItem();
			lcLabelRedirectedPage = new LayoutControlItem();
			lcLabelDescription = new LayoutControlItem();
			emptySpaceItem1 = new EmptySpaceItem();
			dxErrorProvider = new DXErrorProvider();
			((ISupportInitialize)urlEdit.Properties).BeginInit();
			((ISupportInitialize)pnlRootLayout).BeginInit();
			pnlRootLayout.SuspendLayout();
			((ISupportInitialize)urlActionCombo.Properties).BeginInit();
			((ISupportInitialize)descriptionEdit.Properties).BeginInit();
			((ISupportInitialize)comboBoxRedirectedPage.Properties).BeginInit();
			((ISupportInitialize)customURLCheckRadio.Properties).BeginInit();
			((ISupportInitialize)defaultURLCheckRadio.Properties).BeginInit();
			((ISupportInitialize)checkUseRegExpr.Properties).BeginInit();
			((ISupportInitialize)lcRootLayoutGroup).BeginInit();
			((ISupportInitialize)lcUrlActionCombo).BeginInit();
			((ISupportInitialize)lcDescriptionEdit).BeginInit();
			((ISupportInitialize)lcComboBoxRedirectedPage).BeginInit();
			((ISupportInitialize)lcCustomURLCheckRadio).BeginInit();
			((ISupportInitialize)lcDefaultURLCheckRadio).BeginInit();
			((ISupportInitialize)lcCheckUseRegExpr).BeginInit();
			((ISupportInitialize)lcOKButton).BeginInit();
			((ISupportInitialize)lcCancelButton).BeginInit();
			((ISupportInitialize)lcUrlEdit).BeginInit();
			((ISupportInitialize)lcLabelURL).BeginInit();
			((ISupportInitialize)lcHelpButton).BeginInit();
			((ISupportInitialize)lcLabelAction).BeginInit();
			((ISupportInitialize)lcLabelRedirectedPage).BeginInit();
			((ISupportInitialize)lcLabelDescription).BeginInit();
			((ISupportInitialize)emptySpaceItem1).BeginInit();
			((ISupportInitialize)dxErrorProvider).BeginInit();
			SuspendLayout();
			// 
			// urlEdit
			// 
			resources.ApplyResources(urlEdit, "urlEdit");
			urlEdit.Name = "urlEdit";
			urlEdit.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("urlEdit.Properties.Mask.ShowPlaceHolders");
			urlEdit.Properties.NullValuePrompt = resources.GetString("urlEdit.Properties.NullValuePrompt");
			urlEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("urlEdit.Properties.NullValuePromptShowForEmptyValue");
			urlEdit.StyleController = pnlRootLayout;
			urlEdit.Validating += new CancelEventHandler(urlEdit_Validating);
			// 
			// pnlRootLayout
			// 
			pnlRootLayout.AllowCustomization = false;
			resources.ApplyResources(pnlRootLayout, "pnlRootLayout");
			pnlRootLayout.AutoSizeMode = AutoSizeMode.GrowOnly;
			pnlRootLayout.Controls.Add(labelAction);
			pnlRootLayout.Controls.Add(labelDescription);
			pnlRootLayout.Controls.Add(labelRedirectedPage);
			pnlRootLayout.Controls.Add(labelURL);
			pnlRootLayout.Controls.Add(helpButton);
			pnlRootLayout.Controls.Add(urlActionCombo);
			pnlRootLayout.Controls.Add(descriptionEdit);
			pnlRootLayout.Controls.Add(comboBoxRedirectedPage);
			pnlRootLayout.Controls.Add(customURLCheckRadio);
			pnlRootLayout.Controls.Add(defaultURLCheckRadio);
			pnlRootLayout.Controls.Add(checkUseRegExpr);
			pnlRootLayout.Controls.Add(OKButton);
			pnlRootLayout.Controls.Add(cancelButton);
			pnlRootLayout.Controls.Add(urlEdit);
			pnlRootLayout.Name = "pnlRootLayout";
			pnlRootLayout.Root = lcRootLayoutGroup;
			// 
			// labelAction
			// 
			labelAction.Appearance.Font = (Font)resources.GetObject("labelAction.Appearance.Font");
			labelAction.Appearance.Options.UseFont = true;
			resources.ApplyResources(labelAction, "labelAction");
			labelAction.CausesValidation = false;
			labelAction.Name = "labelAction";
			labelAction.StyleController = pnlRootLayout;
			// 
			// labelDescription
			// 
			labelDescription.Appearance.Font = (Font)resources.GetObject("labelDescription.Appearance.Font");
			labelDescription.Appearance.Options.UseFont = true;
			resources.ApplyResources(labelDescription, "labelDescription");
			labelDescription.CausesValidation = false;
			labelDescription.Name = "labelDescription";
			labelDescription.StyleController = pnlRootLayout;
			// 
			// labelRedirectedPage
			// 
			labelRedirectedPage.Appearance.Font = (Font)resources.GetObject("labelRedirectedPage.Appearance.Font");
			labelRedirectedPage.Appearance.Options.UseFont = true;
			resources.ApplyResources(labelRedirectedPage, "labelRedirectedPage");
			labelRedirectedPage.CausesValidation = false;
			labelRedirectedPage.Name = "labelRedirectedPage";
			labelRedirectedPage.StyleController = pnlRootLayout;
			// 
			// labelURL
			// 
			labelURL.Appearance.Font = (Font)resources.GetObject("labelURL.Appearance.Font");
			labelURL.Appearance.Options.UseFont = true;
			resources.ApplyResources(labelURL, "labelURL");
			labelURL.CausesValidation = false;
			labelURL.Name = "labelURL";
			labelURL.StyleController = pnlRootLayout;
			// 
			// helpButton
			// 
			helpButton.AutoWidthInLayoutControl = true;
			resources.ApplyResources(helpButton, "helpButton");
			helpButton.Name = "helpButton";
			helpButton.StyleController = pnlRootLayout;
			helpButton.Click += new System.EventHandler(helpButton_Click);
			// 
			// urlActionCombo
			// 
			resources.ApplyResources(urlActionCombo, "urlActionCombo");
			urlActionCombo.Name = "urlActionCombo";
			urlActionCombo.Properties.Appearance.Options.UseTextOptions = true;
			urlActionCombo.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
			urlActionCombo.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("urlActionCombo.Properties.Buttons"))});
			urlActionCombo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			urlActionCombo.StyleController = pnlRootLayout;
			urlActionCombo.SelectedIndexChanged += new System.EventHandler(urlActionCombo_SelectedIndexChanged);
			// 
			// descriptionEdit
			// 
			resources.ApplyResources(descriptionEdit, "descriptionEdit");
			descriptionEdit.Name = "descriptionEdit";
			descriptionEdit.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("descriptionEdit.Properties.Mask.ShowPlaceHolders");
			descriptionEdit.Properties.NullValuePrompt = resources.GetString("descriptionEdit.Properties.NullValuePrompt");
			descriptionEdit.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("descriptionEdit.Properties.NullValuePromptShowForEmptyValue");
			descriptionEdit.StyleController = pnlRootLayout;
			// 
			// comboBoxRedirectedPage
			// 
			resources.ApplyResources(comboBoxRedirectedPage, "comboBoxRedirectedPage");
			comboBoxRedirectedPage.Name = "comboBoxRedirectedPage";
			comboBoxRedirectedPage.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton((ButtonPredefines)resources.GetObject("comboBoxRedirectedPage.Properties.Buttons"))});
			comboBoxRedirectedPage.Properties.NullValuePrompt = resources.GetString("comboBoxRedirectedPage.Properties.NullValuePrompt");
			comboBoxRedirectedPage.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("comboBoxRedirectedPage.Properties.NullValuePromptShowForEmptyValue");
			comboBoxRedirectedPage.StyleController = pnlRootLayout;
			// 
			// customURLCheckRadio
			// 
			resources.ApplyResources(customURLCheckRadio, "customURLCheckRadio");
			customURLCheckRadio.AutoSizeInLayoutControl = true;
			customURLCheckRadio.Name = "customURLCheckRadio";
			customURLCheckRadio.Properties.AllowHtmlDraw = DefaultBoolean.True;
			customURLCheckRadio.Properties.Caption = resources.GetString("customURLCheckRadio.Properties.Caption");
			customURLCheckRadio.Properties.CheckStyle = CheckStyles.Radio;
			customURLCheckRadio.Properties.RadioGroupIndex = 0;
			customURLCheckRadio.StyleController = pnlRootLayout;
			customURLCheckRadio.TabStop = false;
			customURLCheckRadio.CheckedChanged += new System.EventHandler(customURLCheckRadio_CheckedChanged);
			// 
			// defaultURLCheckRadio
			// 
			resources.ApplyResources(defaultURLCheckRadio, "defaultURLCheckRadio");
			defaultURLCheckRadio.AutoSizeInLayoutControl = true;
			defaultURLCheckRadio.Name = "defaultURLCheckRadio";
			defaultURLCheckRadio.Properties.AllowHtmlDraw = DefaultBoolean.True;
			defaultURLCheckRadio.Properties.Caption = resources.GetString("defaultURLCheckRadio.Properties.Caption");
			defaultURLCheckRadio.Properties.CheckStyle = CheckStyles.Radio;
			defaultURLCheckRadio.Properties.RadioGroupIndex = 0;
			defaultURLCheckRadio.StyleController = pnlRootLayout;
			defaultURLCheckRadio.TabStop = false;
			defaultURLCheckRadio.CheckedChanged += new System.EventHandler(defaultURLCheckRadio_CheckedChanged);
			// 
			// checkUseRegExpr
			// 
			checkUseRegExpr.AutoSizeInLayoutControl = true;
			resources.ApplyResources(checkUseRegExpr, "checkUseRegExpr");
			checkUseRegExpr.Name = "checkUseRegExpr";
			checkUseRegExpr.Properties.AllowHtmlDraw = DefaultBoolean.True;
			checkUseRegExpr.Properties.Appearance.Font = (Font)resources.GetObject("checkUseRegExpr.Properties.Appearance.Font");
			checkUseRegExpr.Properties.Appearance.Options.UseFont = true;
			checkUseRegExpr.Properties.Caption = resources.GetString("checkUseRegExpr.Properties.Caption");
			checkUseRegExpr.StyleController = pnlRootLayout;
			checkUseRegExpr.CheckedChanged += new System.EventHandler(UseRegExpr_CheckedChanged);
			// 
			// OKButton
			// 
			OKButton.AutoWidthInLayoutControl = true;
			resources.ApplyResources(OKButton, "OKButton");
			OKButton.Name = "OKButton";
			OKButton.StyleController = pnlRootLayout;
			OKButton.Click += new System.EventHandler(OKButton_Click);
			// 
			// cancelButton
			// 
			cancelButton.AutoWidthInLayoutControl = true;
			cancelButton.CausesValidation = false;
			cancelButton.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(cancelButton, "cancelButton");
			cancelButton.Name = "cancelButton";
			cancelButton.StyleController = pnlRootLayout;
			// 
			// lcRootLayoutGroup
			// 
			lcRootLayoutGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
			lcRootLayoutGroup.GroupBordersVisible = false;
			lcRootLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
				lcUrlActionCombo,
				lcDescriptionEdit,
				lcComboBoxRedirectedPage,
				lcCustomURLCheckRadio,
				lcDefaultURLCheckRadio,
				lcCheckUseRegExpr,
				lcOKButton,
				lcCancelButton,
				lcUrlEdit,
				lcLabelURL,
				lcHelpButton,
				lcLabelAction,
				lcLabelRedirectedPage,
				lcLabelDescription,
				emptySpaceItem1});
			lcRootLayoutGroup.Name = "lcRootLayoutGroup";
			lcRootLayoutGroup.Size = new Size(588, 312);
			resources.ApplyResources(lcRootLayoutGroup, "lcRootLayoutGroup");
			lcRootLayoutGroup.TextVisible = false;
			// 
			// lcUrlActionCombo
			// 
			lcUrlActionCombo.Control = urlActionCombo;
			lcUrlActionCombo.Location = new Point(0, 99);
			lcUrlActionCombo.Name = "lcUrlActionCombo";
			lcUrlActionCombo.Size = new Size(568, 24);
			lcUrlActionCombo.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcUrlActionCombo, "lcUrlActionCombo");
			lcUrlActionCombo.TextSize = new Size(0, 0);
			lcUrlActionCombo.TextVisible = false;
			// 
			// lcDescriptionEdit
			// 
			lcDescriptionEdit.Control = descriptionEdit;
			lcDescriptionEdit.Location = new Point(0, 241);
			lcDescriptionEdit.Name = "lcDescriptionEdit";
			lcDescriptionEdit.Size = new Size(568, 24);
			lcDescriptionEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcDescriptionEdit, "lcDescriptionEdit");
			lcDescriptionEdit.TextSize = new Size(0, 0);
			lcDescriptionEdit.TextVisible = false;
			// 
			// lcComboBoxRedirectedPage
			// 
			lcComboBoxRedirectedPage.Control = comboBoxRedirectedPage;
			lcComboBoxRedirectedPage.Location = new Point(0, 193);
			lcComboBoxRedirectedPage.Name = "lcComboBoxRedirectedPage";
			lcComboBoxRedirectedPage.Size = new Size(568, 24);
			lcComboBoxRedirectedPage.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
			resources.ApplyResources(lcComboBoxRedirectedPage, "lcComboBoxRedirectedPage");
			lcComboBoxRedirectedPage.TextSize = new Size(0, 0);
			lcComboBoxRedirectedPage.TextVisible = false;
			// 
			// lcCustomURLCheckRadio
			// 
			lcCustomURLCheckRadio.Control = customURLCheckRadio;
			lcCustomURLCheckRadio.Location = new Point(0, 170);
			lcCustomURLCheckRadio.Name = "lcCustomURLCheckRadio";
			lcCustomURLCheckRadio.Size = new Size(568, 23);
			lcCustomURLCheckRadio.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcCustomURLCheckRadio, "lcCustomURLCheckRadio");
			lcCustomURLCheckRadio.TextSize = new Size(0, 0);
			lcCustomURLCheckRadio.TextVisible = false;
			// 
			// lcDefaultURLCheckRadio
			// 
			lcDefaultURLCheckRadio.Control = defaultURLCheckRadio;
			lcDefaultURLCheckRadio.Location = new Point(0, 147);
			lcDefaultURLCheckRadio.Name = "lcDefaultURLCheckRadio";
			lcDefaultURLCheckRadio.Size = new Size(568, 23);
			lcDefaultURLCheckRadio.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcDefaultURLCheckRadio, "lcDefaultURLCheckRadio");
			lcDefaultURLCheckRadio.TextSize = new Size(0, 0);
			lcDefaultURLCheckRadio.TextVisible = false;
			// 
			// lcCheckUseRegExpr
			// 
			lcCheckUseRegExpr.Control = checkUseRegExpr;
			lcCheckUseRegExpr.Location = new Point(0, 52);
			lcCheckUseRegExpr.Name = "lcCheckUseRegExpr";
			lcCheckUseRegExpr.Size = new Size(568, 23);
			lcCheckUseRegExpr.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcCheckUseRegExpr, "lcCheckUseRegExpr");
			lcCheckUseRegExpr.TextSize = new Size(0, 0);
			lcCheckUseRegExpr.TextVisible = false;
			// 
			// lcOKButton
			// 
			lcOKButton.Control = OKButton;
			lcOKButton.Location = new Point(410, 265);
			lcOKButton.Name = "lcOKButton";
			lcOKButton.Size = new Size(79, 27);
			resources.ApplyResources(lcOKButton, "lcOKButton");
			lcOKButton.TextSize = new Size(0, 0);
			lcOKButton.TextVisible = false;
			// 
			// lcCancelButton
			// 
			lcCancelButton.Control = cancelButton;
			lcCancelButton.Location = new Point(489, 265);
			lcCancelButton.Name = "lcCancelButton";
			lcCancelButton.Size = new Size(79, 27);
			resources.ApplyResources(lcCancelButton, "lcCancelButton");
			lcCancelButton.TextSize = new Size(0, 0);
			lcCancelButton.TextVisible = false;
			// 
			// lcUrlEdit
			// 
			lcUrlEdit.Control = urlEdit;
			lcUrlEdit.Location = new Point(0, 28);
			lcUrlEdit.Name = "lcUrlEdit";
			lcUrlEdit.Size = new Size(568, 24);
			lcUrlEdit.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(lcUrlEdit, "lcUrlEdit");
			lcUrlEdit.TextSize = new Size(0, 0);
			lcUrlEdit.TextVisible = false;
			// 
			// lcLabelURL
			// 
			lcLabelURL.Control = labelURL;
			lcLabelURL.ControlAlignment = ContentAlignment.BottomLeft;
			lcLabelURL.Location = new Point(0, 0);
			lcLabelURL.Name = "lcLabelURL";
			lcLabelURL.Size = new Size(540, 28);
			resources.ApplyResources(lcLabelURL, "lcLabelURL");
			lcLabelURL.TextSize = new Size(0, 0);
			lcLabelURL.TextVisible = false;
			lcLabelURL.TrimClientAreaToControl = false;
			// 
			// lcHelpButton
			// 
			lcHelpButton.Control = helpButton;
			lcHelpButton.Location = new Point(540, 0);
			lcHelpButton.Name = "lcHelpButton";
			lcHelpButton.Size = new Size(28, 28);
			resources.ApplyResources(lcHelpButton, "lcHelpButton");
			lcHelpButton.TextSize = new Size(0, 0);
			lcHelpButton.TextVisible = false;
			// 
			// lcLabelAction
			// 
			lcLabelAction.Control = labelAction;
			lcLabelAction.Location = new Point(0, 75);
			lcLabelAction.Name = "lcLabelAction";
			lcLabelAction.Size = new Size(568, 24);
			lcLabelAction.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(lcLabelAction, "lcLabelAction");
			lcLabelAction.TextSize = new Size(0, 0);
			lcLabelAction.TextVisible = false;
			// 
			// lcLabelRedirectedPage
			// 
			lcLabelRedirectedPage.Control = labelRedirectedPage;
			lcLabelRedirectedPage.Location = new Point(0, 123);
			lcLabelRedirectedPage.Name = "lcLabelRedirectedPage";
			lcLabelRedirectedPage.Size = new Size(568, 24);
			lcLabelRedirectedPage.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(lcLabelRedirectedPage, "lcLabelRedirectedPage");
			lcLabelRedirectedPage.TextSize = new Size(0, 0);
			lcLabelRedirectedPage.TextVisible = false;
			// 
			// lcLabelDescription
			// 
			lcLabelDescription.Control = labelDescription;
			lcLabelDescription.Location = new Point(0, 217);
			lcLabelDescription.Name = "lcLabelDescription";
			lcLabelDescription.Size = new Size(568, 24);
			lcLabelDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(lcLabelDescription, "lcLabelDescription");
			lcLabelDescription.TextSize = new Size(0, 0);
			lcLabelDescription.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			emptySpaceItem1.AllowHotTrack = false;
			emptySpaceItem1.Location = new Point(0, 265);
			emptySpaceItem1.Name = "emptySpaceItem1";
			emptySpaceItem1.Size = new Size(410, 27);
			resources.ApplyResources(emptySpaceItem1, "emptySpaceItem1");
			emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// dxErrorProvider
			// 
			dxErrorProvider.ContainerControl = this;
			// 
			// UrlRedirectionDialog
			// 
			AcceptButton = OKButton;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			Controls.Add(pnlRootLayout);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = DialogResources.Active_AddURLRedirection_16;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "UrlRedirectionDialog";
			ShowInTaskbar = false;
			Load += new System.EventHandler(AddURLDlg_Load);
			((ISupportInitialize)urlEdit.Properties).EndInit();
			((ISupportInitialize)pnlRootLayout).EndInit();
			pnlRootLayout.ResumeLayout(false);
			((ISupportInitialize)urlActionCombo.Properties).EndInit();
			((ISupportInitialize)descriptionEdit.Properties).EndInit();
			((ISupportInitialize)comboBoxRedirectedPage.Properties).EndInit();
			((ISupportInitialize)customURLCheckRadio.Properties).EndInit();
			((ISupportInitialize)defaultURLCheckRadio.Properties).EndInit();
			((ISupportInitialize)checkUseRegExpr.Properties).EndInit();
			((ISupportInitialize)lcRootLayoutGroup).EndInit();
			((ISupportInitialize)lcUrlActionCombo).EndInit();
			((ISupportInitialize)lcDescriptionEdit).EndInit();
			((ISupportInitialize)lcComboBoxRedirectedPage).EndInit();
			((ISupportInitialize)lcCustomURLCheckRadio).EndInit();
			((ISupportInitialize)lcDefaultURLCheckRadio).EndInit();
			((ISupportInitialize)lcCheckUseRegExpr).EndInit();
			((ISupportInitialize)lcOKButton).EndInit();
			((ISupportInitialize)lcCancelButton).EndInit();
			((ISupportInitialize)lcUrlEdit).EndInit();
			((ISupportInitialize)lcLabelURL).EndInit();
			((ISupportInitialize)lcHelpButton).EndInit();
			((ISupportInitialize)lcLabelAction).EndInit();
			((ISupportInitialize)lcLabelRedirectedPage).EndInit();
			((ISupportInitialize)lcLabelDescription).EndInit();
			((ISupportInitialize)emptySpaceItem1).EndInit();
			((ISupportInitialize)dxErrorProvider).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
