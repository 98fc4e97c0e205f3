/*
 * A DevExpress user control for one scripted rule, stacking a title banner, a
 * policy-change-request tab and a script-options panel with a run-mode combo, a wait check box, a
 * read-only script display and a link. It holds no rule data or handlers of its own. A caller
 * reaches the editors through the read-only properties and reads or fills them itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using UIFramework.ViewBanner.Views;
using AM.Language;
using AM.Utilities;
using ICSharpCode.TextEditor;

namespace AMConsole.Views
{
	public class AMConfigIndividualScriptedDataView : XtraUserControl
	{
		private IContainer components;
		private TextEditorControl scriptEditor;
		private LabelControl scriptRunModeDescriptionLabel;
		private CheckEdit scriptWaitForLogonCheck;
		private ImageComboBoxEdit scriptRunModeCombo;
		private V10ViewBanner viewBanner;
		private DevExpress.XtraEditors.PanelControl panelControlRuleOptions;
		private DevExpress.XtraTab.XtraTabControl xtraTabControlRuleOptions;
		private DevExpress.XtraTab.XtraTabPage xtraTabPagePolicyChangeRequest;
		private AMConfigPolicyChangeRequestView amConfigPolicyChangeRequestView;
		/// <summary>
		/// Set only by the BannerCaption setter; the constructor writes viewBanner.Title directly,
		/// so this getter returns empty until the setter runs.
		/// </summary>
		private string bannerCaption = string.Empty;
		private DevExpress.XtraLayout.LayoutControl panelScriptOptions;
		private DevExpress.XtraEditors.HyperlinkLabelControl edcalmeRioLink;
		private DevExpress.XtraLayout.LayoutControlGroup lcLayoutControlGroupScriptOptions;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptRunModeCombo;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptWaitForLogonCheck;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptEditor;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptRunModeDescriptionLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcEdcalmeRioLink;
		private DevExpress.XtraLayout.LayoutControl panelViewLayout;
		private DevExpress.XtraLayout.LayoutControlGroup lcLayoutControlGroupView;
		private DevExpress.XtraLayout.LayoutControlItem lcPanelControlRuleOptions;
		private DevExpress.XtraLayout.LayoutControlItem lcViewBanner;
		private DevExpress.XtraLayout.LayoutControlItem lcPanelScriptOptions;
		private DevExpress.XtraEditors.LabelControl scriptOptionsLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptOptionsLabel;
		private DevExpress.XtraEditors.LabelControl scriptWaitForLogonDescriptionLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcScriptWaitForLogonDescriptionLabel;
		private DevExpress.XtraEditors.LabelControl currentScriptLabel;
		private DevExpress.XtraLayout.LayoutControlItem lcCurrentScriptLabel;

		/// <summary>
		/// Every control field is null until InitializeComponent builds it, so the visibility,
		/// editor and banner calls must come after it.
		/// </summary>
		public AMConfigIndividualScriptedDataView()
		{
			InitializeComponent();
			// Applies the PolicyChangeRequestEnabled flag to the layout item that holds the whole
			// policy-change-request tab.
			lcPanelControlRuleOptions.SetVisibility(FeatureVisibility.PolicyChangeRequestEnabled);
			// The editor stays IsReadOnly = false, but disabling its text area blocks typing, so
			// the script can only be changed through EdcalmeRioLink.
			scriptEditor.ActiveTextAreaControl.TextArea.Enabled = false;
			viewBanner.Title = Phrase.IndividualScriptedRuleTitle;
			viewBanner.LeftImage = Properties.Resources.Active_scripted_rules_48;
		}

		/// <summary>
		/// This and the other CheckEdit pass-throughs return controls owned by the nested
		/// AMConfigPolicyChangeRequestView, so callers need not reach into the tab page.
		/// </summary>
		public CheckEdit AllowEmailRequests
		{
			get { return amConfigPolicyChangeRequestView.AllowEmailRequests; }
		}

		public CheckEdit AllowImmediateRequests
		{
			get { return amConfigPolicyChangeRequestView.AllowImmediateRequests; }
		}

		public string BannerCaption
		{
			get { return bannerCaption; }
			// Replaces the Phrase title set in the constructor.
			set
			{
				bannerCaption = value;
				viewBanner.Title = bannerCaption;
			}
		}

		public HyperlinkLabelControl EdcalmeRioLink
		{
			get { return edcalmeRioLink; }
		}

		public ImageComboBoxEdit RunScriptAsComboBox
		{
			get { return scriptRunModeCombo; }
		}

		public TextEditorControl ScriptRichEdit
		{
			get { return scriptEditor; }
		}

		public CheckEdit ShowContextMenu
		{
			get { return amConfigPolicyChangeRequestView.ShowContextMenu; }
		}

		public CheckEdit ShowDesktopIcon
		{
			get { return amConfigPolicyChangeRequestView.ShowDesktopIcon; }
		}

		public CheckEdit ShowMessageBoxLink
		{
			get { return amConfigPolicyChangeRequestView.ShowMessageBoxLink; }
		}

		public CheckEdit WaitForCompletionCheckBox
		{
			get { return scriptWaitForLogonCheck; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout locations stack the script panel top to bottom: heading 0–19, combo 19–43, its
		/// description 43–60, check box 60–83, its description 83–100, current-script label
		/// 100–124, link 124–141, editor 141–233. Description labels indent 22 against 11 for
		/// controls, so each sits under the control it describes. The rule-options item's 160
		/// minimum and maximum heights, under Custom constraints, pin its height.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigIndividualScriptedDataView));
			this.scriptRunModeDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.panelScriptOptions = new DevExpress.XtraLayout.LayoutControl();
			this.currentScriptLabel = new DevExpress.XtraEditors.LabelControl();
			this.scriptWaitForLogonDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
			this.scriptOptionsLabel = new DevExpress.XtraEditors.LabelControl();
			this.edcalmeRioLink = new DevExpress.XtraEditors.HyperlinkLabelControl();
			this.scriptRunModeCombo = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.scriptWaitForLogonCheck = new DevExpress.XtraEditors.CheckEdit();
			this.scriptEditor = new ICSharpCode.TextEditor.TextEditorControl();
			this.lcLayoutControlGroupScriptOptions = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lcScriptRunModeCombo = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScriptEditor = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcEdcalmeRioLink = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScriptOptionsLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScriptWaitForLogonCheck = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScriptWaitForLogonDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcScriptRunModeDescriptionLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcCurrentScriptLabel = new DevExpress.XtraLayout.LayoutControlItem();
			this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
			this.panelControlRuleOptions = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControlRuleOptions = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPagePolicyChangeRequest = new DevExpress.XtraTab.XtraTabPage();
			this.amConfigPolicyChangeRequestView = new AMConfigPolicyChangeRequestView();
			this.panelViewLayout = new DevExpress.XtraLayout.LayoutControl();
			this.lcLayoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lcPanelControlRuleOptions = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcViewBanner = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcPanelScriptOptions = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.panelScriptOptions)).BeginInit();
			this.panelScriptOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scriptRunModeCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scriptWaitForLogonCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupScriptOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptRunModeCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcEdcalmeRioLink)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptOptionsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptWaitForLogonCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptWaitForLogonDescriptionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptRunModeDescriptionLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCurrentScriptLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlRuleOptions)).BeginInit();
			this.panelControlRuleOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).BeginInit();
			this.xtraTabControlRuleOptions.SuspendLayout();
			this.xtraTabPagePolicyChangeRequest.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelViewLayout)).BeginInit();
			this.panelViewLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPanelControlRuleOptions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcViewBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPanelScriptOptions)).BeginInit();
			this.SuspendLayout();
			// 
			// scriptRunModeDescriptionLabel
			// 
			resources.ApplyResources(this.scriptRunModeDescriptionLabel, "scriptRunModeDescriptionLabel");
			this.scriptRunModeDescriptionLabel.Name = "scriptRunModeDescriptionLabel";
			this.scriptRunModeDescriptionLabel.StyleController = this.panelScriptOptions;
			// 
			// panelScriptOptions
			// 
			this.panelScriptOptions.AllowCustomization = false;
			this.panelScriptOptions.Controls.Add(this.currentScriptLabel);
			this.panelScriptOptions.Controls.Add(this.scriptWaitForLogonDescriptionLabel);
			this.panelScriptOptions.Controls.Add(this.scriptOptionsLabel);
			this.panelScriptOptions.Controls.Add(this.edcalmeRioLink);
			this.panelScriptOptions.Controls.Add(this.scriptRunModeCombo);
			this.panelScriptOptions.Controls.Add(this.scriptWaitForLogonCheck);
			this.panelScriptOptions.Controls.Add(this.scriptEditor);
			this.panelScriptOptions.Controls.Add(this.scriptRunModeDescriptionLabel);
			resources.ApplyResources(this.panelScriptOptions, "panelScriptOptions");
			this.panelScriptOptions.Name = "panelScriptOptions";
			this.panelScriptOptions.Root = this.lcLayoutControlGroupScriptOptions;
			// 
			// currentScriptLabel
			// 
			this.currentScriptLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("currentScriptLabel.Appearance.Font")));
			this.currentScriptLabel.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.currentScriptLabel, "currentScriptLabel");
			this.currentScriptLabel.Name = "currentScriptLabel";
			this.currentScriptLabel.StyleController = this.panelScriptOptions;
			// 
			// scriptWaitForLogonDescriptionLabel
			// 
			resources.ApplyResources(this.scriptWaitForLogonDescriptionLabel, "scriptWaitForLogonDescriptionLabel");
			this.scriptWaitForLogonDescriptionLabel.Name = "scriptWaitForLogonDescriptionLabel";
			this.scriptWaitForLogonDescriptionLabel.StyleController = this.panelScriptOptions;
			// 
			// scriptOptionsLabel
			// 
			this.scriptOptionsLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("scriptOptionsLabel.Appearance.Font")));
			this.scriptOptionsLabel.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.scriptOptionsLabel, "scriptOptionsLabel");
			this.scriptOptionsLabel.Name = "scriptOptionsLabel";
			this.scriptOptionsLabel.StyleController = this.panelScriptOptions;
			// 
			// edcalmeRioLink
			// 
			this.edcalmeRioLink.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.edcalmeRioLink, "edcalmeRioLink");
			this.edcalmeRioLink.Name = "edcalmeRioLink";
			this.edcalmeRioLink.StyleController = this.panelScriptOptions;
			// 
			// scriptRunModeCombo
			// 
			resources.ApplyResources(this.scriptRunModeCombo, "scriptRunModeCombo");
			this.scriptRunModeCombo.Name = "scriptRunModeCombo";
			this.scriptRunModeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("scriptRunModeCombo.Properties.Buttons"))))});
			this.scriptRunModeCombo.StyleController = this.panelScriptOptions;
			// 
			// scriptWaitForLogonCheck
			// 
			resources.ApplyResources(this.scriptWaitForLogonCheck, "scriptWaitForLogonCheck");
			this.scriptWaitForLogonCheck.Name = "scriptWaitForLogonCheck";
			this.scriptWaitForLogonCheck.Properties.Caption = resources.GetString("scriptWaitForLogonCheck.Properties.Caption");
			this.scriptWaitForLogonCheck.StyleController = this.panelScriptOptions;
			// 
			// scriptEditor
			// 
			resources.ApplyResources(this.scriptEditor, "scriptEditor");
			this.scriptEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.scriptEditor.EnableFolding = false;
			this.scriptEditor.IsReadOnly = false;
			this.scriptEditor.Name = "scriptEditor";
			this.scriptEditor.ShowLineNumbers = false;
			this.scriptEditor.ShowVRuler = false;
			// 
			// lcLayoutControlGroupScriptOptions
			// 
			this.lcLayoutControlGroupScriptOptions.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcLayoutControlGroupScriptOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcScriptRunModeCombo,
            this.lcScriptEditor,
            this.lcEdcalmeRioLink,
            this.lcScriptOptionsLabel,
            this.lcScriptWaitForLogonCheck,
            this.lcScriptWaitForLogonDescriptionLabel,
            this.lcScriptRunModeDescriptionLabel,
            this.lcCurrentScriptLabel});
			this.lcLayoutControlGroupScriptOptions.Name = "lcLayoutControlGroupScriptOptions";
			this.lcLayoutControlGroupScriptOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(9, 9, 9, 0);
			this.lcLayoutControlGroupScriptOptions.Size = new System.Drawing.Size(508, 244);
			resources.ApplyResources(this.lcLayoutControlGroupScriptOptions, "lcLayoutControlGroupScriptOptions");
			this.lcLayoutControlGroupScriptOptions.TextVisible = false;
			// 
			// lcScriptRunModeCombo
			// 
			this.lcScriptRunModeCombo.Control = this.scriptRunModeCombo;
			this.lcScriptRunModeCombo.Location = new System.Drawing.Point(0, 19);
			this.lcScriptRunModeCombo.Name = "lcScriptRunModeCombo";
			this.lcScriptRunModeCombo.Size = new System.Drawing.Size(488, 24);
			this.lcScriptRunModeCombo.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(this.lcScriptRunModeCombo, "lcScriptRunModeCombo");
			this.lcScriptRunModeCombo.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
			this.lcScriptRunModeCombo.TextSize = new System.Drawing.Size(48, 13);
			this.lcScriptRunModeCombo.TextToControlDistance = 5;
			// 
			// lcScriptEditor
			// 
			this.lcScriptEditor.Control = this.scriptEditor;
			this.lcScriptEditor.Location = new System.Drawing.Point(0, 141);
			this.lcScriptEditor.Name = "lcScriptEditor";
			this.lcScriptEditor.ShowInCustomizationForm = false;
			this.lcScriptEditor.Size = new System.Drawing.Size(488, 92);
			this.lcScriptEditor.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(this.lcScriptEditor, "lcScriptEditor");
			this.lcScriptEditor.TextSize = new System.Drawing.Size(0, 0);
			this.lcScriptEditor.TextVisible = false;
			// 
			// lcEdcalmeRioLink
			// 
			this.lcEdcalmeRioLink.Control = this.edcalmeRioLink;
			this.lcEdcalmeRioLink.Location = new System.Drawing.Point(0, 124);
			this.lcEdcalmeRioLink.Name = "lcEdcalmeRioLink";
			this.lcEdcalmeRioLink.Size = new System.Drawing.Size(488, 17);
			this.lcEdcalmeRioLink.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(this.lcEdcalmeRioLink, "lcEdcalmeRioLink");
			this.lcEdcalmeRioLink.TextSize = new System.Drawing.Size(0, 0);
			this.lcEdcalmeRioLink.TextVisible = false;
			// 
			// lcScriptOptionsLabel
			// 
			this.lcScriptOptionsLabel.Control = this.scriptOptionsLabel;
			this.lcScriptOptionsLabel.Location = new System.Drawing.Point(0, 0);
			this.lcScriptOptionsLabel.Name = "lcScriptOptionsLabel";
			this.lcScriptOptionsLabel.Size = new System.Drawing.Size(488, 19);
			resources.ApplyResources(this.lcScriptOptionsLabel, "lcScriptOptionsLabel");
			this.lcScriptOptionsLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcScriptOptionsLabel.TextVisible = false;
			// 
			// lcScriptWaitForLogonCheck
			// 
			this.lcScriptWaitForLogonCheck.Control = this.scriptWaitForLogonCheck;
			this.lcScriptWaitForLogonCheck.Location = new System.Drawing.Point(0, 60);
			this.lcScriptWaitForLogonCheck.Name = "lcScriptWaitForLogonCheck";
			this.lcScriptWaitForLogonCheck.Size = new System.Drawing.Size(488, 23);
			this.lcScriptWaitForLogonCheck.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
			resources.ApplyResources(this.lcScriptWaitForLogonCheck, "lcScriptWaitForLogonCheck");
			this.lcScriptWaitForLogonCheck.TextSize = new System.Drawing.Size(0, 0);
			this.lcScriptWaitForLogonCheck.TextVisible = false;
			// 
			// lcScriptWaitForLogonDescriptionLabel
			// 
			this.lcScriptWaitForLogonDescriptionLabel.Control = this.scriptWaitForLogonDescriptionLabel;
			this.lcScriptWaitForLogonDescriptionLabel.Location = new System.Drawing.Point(0, 83);
			this.lcScriptWaitForLogonDescriptionLabel.Name = "lcScriptWaitForLogonDescriptionLabel";
			this.lcScriptWaitForLogonDescriptionLabel.Size = new System.Drawing.Size(488, 17);
			this.lcScriptWaitForLogonDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
			resources.ApplyResources(this.lcScriptWaitForLogonDescriptionLabel, "lcScriptWaitForLogonDescriptionLabel");
			this.lcScriptWaitForLogonDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcScriptWaitForLogonDescriptionLabel.TextVisible = false;
			// 
			// lcScriptRunModeDescriptionLabel
			// 
			this.lcScriptRunModeDescriptionLabel.Control = this.scriptRunModeDescriptionLabel;
			this.lcScriptRunModeDescriptionLabel.Location = new System.Drawing.Point(0, 43);
			this.lcScriptRunModeDescriptionLabel.Name = "lcScriptRunModeDescriptionLabel";
			this.lcScriptRunModeDescriptionLabel.Size = new System.Drawing.Size(488, 17);
			this.lcScriptRunModeDescriptionLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
			resources.ApplyResources(this.lcScriptRunModeDescriptionLabel, "lcScriptRunModeDescriptionLabel");
			this.lcScriptRunModeDescriptionLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcScriptRunModeDescriptionLabel.TextVisible = false;
			// 
			// lcCurrentScriptLabel
			// 
			this.lcCurrentScriptLabel.Control = this.currentScriptLabel;
			this.lcCurrentScriptLabel.Location = new System.Drawing.Point(0, 100);
			this.lcCurrentScriptLabel.Name = "lcCurrentScriptLabel";
			this.lcCurrentScriptLabel.Size = new System.Drawing.Size(488, 24);
			this.lcCurrentScriptLabel.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 0);
			resources.ApplyResources(this.lcCurrentScriptLabel, "lcCurrentScriptLabel");
			this.lcCurrentScriptLabel.TextSize = new System.Drawing.Size(0, 0);
			this.lcCurrentScriptLabel.TextVisible = false;
			// 
			// viewBanner
			// 
			resources.ApplyResources(this.viewBanner, "viewBanner");
			this.viewBanner.Name = "viewBanner";
			// 
			// panelControlRuleOptions
			// 
			this.panelControlRuleOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlRuleOptions.Controls.Add(this.xtraTabControlRuleOptions);
			resources.ApplyResources(this.panelControlRuleOptions, "panelControlRuleOptions");
			this.panelControlRuleOptions.Name = "panelControlRuleOptions";
			// 
			// xtraTabControlRuleOptions
			// 
			resources.ApplyResources(this.xtraTabControlRuleOptions, "xtraTabControlRuleOptions");
			this.xtraTabControlRuleOptions.Name = "xtraTabControlRuleOptions";
			this.xtraTabControlRuleOptions.SelectedTabPage = this.xtraTabPagePolicyChangeRequest;
			this.xtraTabControlRuleOptions.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPagePolicyChangeRequest});
			// 
			// xtraTabPagePolicyChangeRequest
			// 
			this.xtraTabPagePolicyChangeRequest.Controls.Add(this.amConfigPolicyChangeRequestView);
			this.xtraTabPagePolicyChangeRequest.Name = "xtraTabPagePolicyChangeRequest";
			resources.ApplyResources(this.xtraTabPagePolicyChangeRequest, "xtraTabPagePolicyChangeRequest");
			// 
			// amConfigPolicyChangeRequestView
			// 
			resources.ApplyResources(this.amConfigPolicyChangeRequestView, "amConfigPolicyChangeRequestView");
			this.amConfigPolicyChangeRequestView.Name = "amConfigPolicyChangeRequestView";
			// 
			// panelViewLayout
			// 
			this.panelViewLayout.AllowCustomization = false;
			resources.ApplyResources(this.panelViewLayout, "panelViewLayout");
			this.panelViewLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.panelViewLayout.Controls.Add(this.panelControlRuleOptions);
			this.panelViewLayout.Controls.Add(this.viewBanner);
			this.panelViewLayout.Controls.Add(this.panelScriptOptions);
			this.panelViewLayout.Name = "panelViewLayout";
			this.panelViewLayout.Root = this.lcLayoutControlGroupView;
			// 
			// lcLayoutControlGroupView
			// 
			this.lcLayoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcLayoutControlGroupView.GroupBordersVisible = false;
			this.lcLayoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcPanelControlRuleOptions,
            this.lcViewBanner,
            this.lcPanelScriptOptions});
			this.lcLayoutControlGroupView.Name = "lcLayoutControlGroupView";
			this.lcLayoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcLayoutControlGroupView.Size = new System.Drawing.Size(512, 489);
			resources.ApplyResources(this.lcLayoutControlGroupView, "lcLayoutControlGroupView");
			this.lcLayoutControlGroupView.TextVisible = false;
			// 
			// lcPanelControlRuleOptions
			// 
			this.lcPanelControlRuleOptions.Control = this.panelControlRuleOptions;
			this.lcPanelControlRuleOptions.Location = new System.Drawing.Point(0, 83);
			this.lcPanelControlRuleOptions.MaxSize = new System.Drawing.Size(0, 160);
			this.lcPanelControlRuleOptions.MinSize = new System.Drawing.Size(5, 160);
			this.lcPanelControlRuleOptions.Name = "lcPanelControlRuleOptions";
			this.lcPanelControlRuleOptions.Size = new System.Drawing.Size(512, 160);
			this.lcPanelControlRuleOptions.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			resources.ApplyResources(this.lcPanelControlRuleOptions, "lcPanelControlRuleOptions");
			this.lcPanelControlRuleOptions.TextSize = new System.Drawing.Size(0, 0);
			this.lcPanelControlRuleOptions.TextVisible = false;
			// 
			// lcViewBanner
			// 
			this.lcViewBanner.Control = this.viewBanner;
			this.lcViewBanner.Location = new System.Drawing.Point(0, 0);
			this.lcViewBanner.Name = "lcViewBanner";
			this.lcViewBanner.Size = new System.Drawing.Size(512, 83);
			resources.ApplyResources(this.lcViewBanner, "lcViewBanner");
			this.lcViewBanner.TextSize = new System.Drawing.Size(0, 0);
			this.lcViewBanner.TextVisible = false;
			// 
			// lcPanelScriptOptions
			// 
			this.lcPanelScriptOptions.Control = this.panelScriptOptions;
			this.lcPanelScriptOptions.Location = new System.Drawing.Point(0, 243);
			this.lcPanelScriptOptions.Name = "lcPanelScriptOptions";
			this.lcPanelScriptOptions.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 0);
			this.lcPanelScriptOptions.Size = new System.Drawing.Size(512, 246);
			resources.ApplyResources(this.lcPanelScriptOptions, "lcPanelScriptOptions");
			this.lcPanelScriptOptions.TextSize = new System.Drawing.Size(0, 0);
			this.lcPanelScriptOptions.TextVisible = false;
			// 
			// AMConfigIndividualScriptedDataView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelViewLayout);
			this.Name = "AMConfigIndividualScriptedDataView";
			((System.ComponentModel.ISupportInitialize)(this.panelScriptOptions)).EndInit();
			this.panelScriptOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scriptRunModeCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scriptWaitForLogonCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupScriptOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptRunModeCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcEdcalmeRioLink)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptOptionsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptWaitForLogonCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptWaitForLogonDescriptionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcScriptRunModeDescriptionLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcCurrentScriptLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlRuleOptions)).EndInit();
			this.panelControlRuleOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControlRuleOptions)).EndInit();
			this.xtraTabControlRuleOptions.ResumeLayout(false);
			this.xtraTabPagePolicyChangeRequest.ResumeLayout(false);
			this.xtraTabPagePolicyChangeRequest.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelViewLayout)).EndInit();
			this.panelViewLayout.ResumeLayout(false);
			this.panelViewLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lcLayoutControlGroupView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPanelControlRuleOptions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcViewBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPanelScriptOptions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
