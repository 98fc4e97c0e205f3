/*
 * A settings panel with three tabs: feature switches, a hash algorithm choice with a rescan
 * button, and an embedded custom settings view. The constructor builds the layout, then seeds the
 * checkboxes and the combo from the passed DefaultRules and hides the checkboxes whose features
 * FeatureVisibility reports as off. After that the control never writes back to the rules. Each
 * checkbox toggle, combo change and rescan click is only raised as an event for an outside
 * listener to act on.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System;
using AM.Utilities;
using AM;
using AM.Language;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;

namespace AMConsole.Views
{
    internal class AMConfigurationSettingsView : XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit chkbxEnableExecutableControl;
        private UIFramework.ViewBanner.Views.V10ViewBanner v10ViewBanner;
        private CheckEdit chkbxEnablePrivilegeManagement;
        private CheckEdit chkbxEnableBrowserControl;
        private CheckEdit chkbxEnableNetworkAccessControl;
        private LayoutControl AMConfigSettingsViewlayoutControl;
        private LayoutControlGroup layoutControlGroupView;
        private LayoutControlGroup layoutControlGroupBanner;
        private LayoutControlItem V10ViewBanneritem;
        private TabbedControlGroup lcTabControl;
        private LayoutControlGroup lcTabFeatures;
        private LayoutControlItem chkbxEnableExecutableControlitem;
        private LayoutControlItem chkbxEnablePrivilegeManagementitem;
        private LayoutControlItem chkbxEnableBrowserControlitem;
        private LayoutControlItem chkbxEnableNetworkAccessControlitem;
        private LayoutControlGroup lcTabHashAlgorithm;
        private SimpleButton btnRescanHash;
        private LayoutControlItem lcBtnRescanHash;
        private ImageComboBoxEdit comboHashAlgorithms;
        private LayoutControlItem lcComboHashAlgorithms;
        private CustomSettingsView customSettingsView;
        private LayoutControlGroup lcTabCustomSettings;
        private LayoutControlItem layoutControlItem1;

        /// <summary>
        /// One value per tab page, in tab order; SelectedView maps the active page to one of these.
        /// </summary>
        public enum ViewType
        {
            Features,
            HashAlgorithm,
            CustomSettings
        }
        /// <summary>
        /// InitializeComponent must run first, because every control field is null until it does.
        /// Setting Checked below fires the CheckedChanged handlers, but no listener can have
        /// subscribed during construction, so the initial values raise no outside events.
        /// </summary>
        internal AMConfigurationSettingsView(DefaultRules configurationDefaultRules)
        {
            InitializeComponent();
            v10ViewBanner.LeftImage = Properties.Resources.Active_ConfigSettings_48;
            v10ViewBanner.Title = Properties.Resources.ConfigurationSettingsBannerTitle;
            chkbxEnableExecutableControl.Checked = configurationDefaultRules.ApplicationAccessEnabled;
            chkbxEnablePrivilegeManagement.Checked = configurationDefaultRules.URMEnabled;
            chkbxEnableNetworkAccessControl.Checked = configurationDefaultRules.ANACEnabled;
            chkbxEnableBrowserControl.Checked = configurationDefaultRules.URLRedirectionEnabled;
            // Visibility depends only on FeatureVisibility, not on the rule value. A hidden
            // checkbox still holds its Checked state from the rules.
            chkbxEnableExecutableControlitem.Visibility = FeatureVisibility.ApplicationAccessEnabled ? LayoutVisibility.Always : LayoutVisibility.Never;
            chkbxEnablePrivilegeManagementitem.Visibility = FeatureVisibility.URMEnabled ? LayoutVisibility.Always : LayoutVisibility.Never;
            chkbxEnableBrowserControlitem.Visibility = FeatureVisibility.BrowserControlEnabled ? LayoutVisibility.Always : LayoutVisibility.Never;
            chkbxEnableNetworkAccessControlitem.Visibility = FeatureVisibility.ANACEnabled ? LayoutVisibility.Always : LayoutVisibility.Never;
            InitializeHashAlgorithm(configurationDefaultRules);
        }

        /// <summary>
        /// The three items carry SignatureAlgorithm values, which is what lets HashHalgorithm cast
        /// EditValue back. The binding uses DataSourceUpdateMode.Never, so the combo shows
        /// SignatureAlgorithmDefault but never pushes a user's pick back into the rules object.
        /// BeginUpdate and EndUpdate batch the item changes.
        /// </summary>
        private void InitializeHashAlgorithm(DefaultRules configurationDefaultRules)
        {
            comboHashAlgorithms.Properties.BeginUpdate();
            comboHashAlgorithms.Properties.Items.Add(new ImageComboBoxItem(Phrase.HashAlgorithmSHA1, SignatureAlgorithm.SHA1));
            comboHashAlgorithms.Properties.Items.Add(new ImageComboBoxItem(Phrase.HashAlgorithmSHA256, SignatureAlgorithm.SHA256));
            comboHashAlgorithms.Properties.Items.Add(new ImageComboBoxItem(Phrase.HashAlgorithmAdler32, SignatureAlgorithm.Adler32));
            comboHashAlgorithms.DataBindings.Add("EditValue", configurationDefaultRules, "SignatureAlgorithmDefault", false, DataSourceUpdateMode.Never);
            comboHashAlgorithms.Properties.EndUpdate();
        }

        public SignatureAlgorithm HashHalgorithm
        {
            get
            {
                // This is an unboxing cast, so EditValue must hold one of the SignatureAlgorithm
                // items added above.
                return (SignatureAlgorithm)comboHashAlgorithms.EditValue;
            }
            set
            {
                // The value goes through the editor, so when it changes,
                // comboHashAlgorithms_EditValueChanged runs just as for a user edit.
                comboHashAlgorithms.EditValue = value;
            }
        }
        /// <summary>
        /// Each toggle event carries the checkbox's new Checked state.
        /// </summary>
        internal event Action<bool> EnableExecutableControlEvent;
        internal event Action<bool> EnablePrivilegeManagementEvent;
        internal event Action<bool> EnableNetworkAccessControlEvent;
        internal event Action<bool> EnableBrowserControlEvent;
        /// <summary>
        /// These two events carry no data; listeners read HashHalgorithm themselves.
        /// </summary>
        internal event Action HashRescanRequestedEvent;
        internal event Action HashAlgorithmChangedEvent;
        private void btnRescanHash_Click(object sender, EventArgs e)
        {
            HashRescanRequestedEvent?.Invoke();
        }
        /// <summary>
        /// Gives callers direct access to the nested view hosted on the custom settings tab.
        /// </summary>
        public CustomSettingsView CustomSettingsView
        {
            get { return customSettingsView; }
        }

        private void chkbxEnableBrowserControl_CheckedChanged(object sender, EventArgs e)
        {
            EnableBrowserControlEvent?.Invoke(chkbxEnableBrowserControl.Checked);
        }

        private void chkbxEnableExecutableControl_CheckedChanged(object sender, EventArgs e)
        {
            EnableExecutableControlEvent?.Invoke(chkbxEnableExecutableControl.Checked);
        }

        private void chkbxEnableNetworkAccessControl_CheckedChanged(object sender, EventArgs e)
        {
            EnableNetworkAccessControlEvent?.Invoke(chkbxEnableNetworkAccessControl.Checked);
        }

        private void chkbxEnablePrivilegeManagement_CheckedChanged(object sender, EventArgs e)
        {
            EnablePrivilegeManagementEvent?.Invoke(chkbxEnablePrivilegeManagement.Checked);
        }

        private void comboHashAlgorithms_EditValueChanged(object sender, EventArgs e)
        {
            HashAlgorithmChangedEvent?.Invoke();
        }
        /// <summary>
        /// The active page is compared by reference against the three tab groups. If none matches,
        /// the property falls back to Features, the page InitializeComponent selects first.
        /// </summary>
        public AMConfigurationSettingsView.ViewType SelectedView
        {
            get
            {
                if (lcTabControl.SelectedTabPage == lcTabFeatures)
                    return AMConfigurationSettingsView.ViewType.Features;
                if (lcTabControl.SelectedTabPage == lcTabHashAlgorithm)
                    return AMConfigurationSettingsView.ViewType.HashAlgorithm;
                if (lcTabControl.SelectedTabPage == lcTabCustomSettings)
                    return AMConfigurationSettingsView.ViewType.CustomSettings;
                return AMConfigurationSettingsView.ViewType.Features;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; the child controls are disposed by
            // the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a banner group 674 wide and 79 high, with the tab group starting at y 79 below
        /// it. The features tab holds a two-by-two grid of checkboxes in columns 210 and 440 wide.
        /// The hash tab puts the combo in the first 215 pixels, with the button to its right.
        /// Captions and most sizes come from the resources, and each editor's change or click
        /// handler is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationSettingsView));
            this.chkbxEnableExecutableControl = new DevExpress.XtraEditors.CheckEdit();
            this.AMConfigSettingsViewlayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.customSettingsView = new CustomSettingsView();
            this.comboHashAlgorithms = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.btnRescanHash = new DevExpress.XtraEditors.SimpleButton();
            this.v10ViewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.chkbxEnableNetworkAccessControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkbxEnableBrowserControl = new DevExpress.XtraEditors.CheckEdit();
            this.chkbxEnablePrivilegeManagement = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupBanner = new DevExpress.XtraLayout.LayoutControlGroup();
            this.V10ViewBanneritem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabControl = new DevExpress.XtraLayout.TabbedControlGroup();
            this.lcTabFeatures = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chkbxEnableExecutableControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkbxEnablePrivilegeManagementitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkbxEnableBrowserControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chkbxEnableNetworkAccessControlitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabHashAlgorithm = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcBtnRescanHash = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcComboHashAlgorithms = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTabCustomSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableExecutableControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigSettingsViewlayoutControl)).BeginInit();
            this.AMConfigSettingsViewlayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboHashAlgorithms.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableNetworkAccessControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableBrowserControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnablePrivilegeManagement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabFeatures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableExecutableControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnablePrivilegeManagementitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableBrowserControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableNetworkAccessControlitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabHashAlgorithm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRescanHash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboHashAlgorithms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabCustomSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // chkbxEnableExecutableControl
            // 
            resources.ApplyResources(this.chkbxEnableExecutableControl, "chkbxEnableExecutableControl");
            this.chkbxEnableExecutableControl.Name = "chkbxEnableExecutableControl";
            this.chkbxEnableExecutableControl.Properties.Caption = resources.GetString("chkbxEnableExecutableControl.Properties.Caption");
            this.chkbxEnableExecutableControl.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.chkbxEnableExecutableControl.CheckedChanged += new System.EventHandler(this.chkbxEnableExecutableControl_CheckedChanged);
            // 
            // AMConfigSettingsViewlayoutControl
            // 
            this.AMConfigSettingsViewlayoutControl.AllowCustomization = false;
            resources.ApplyResources(this.AMConfigSettingsViewlayoutControl, "AMConfigSettingsViewlayoutControl");
            this.AMConfigSettingsViewlayoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.customSettingsView);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.comboHashAlgorithms);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.btnRescanHash);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.v10ViewBanner);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.chkbxEnableExecutableControl);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.chkbxEnableNetworkAccessControl);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.chkbxEnableBrowserControl);
            this.AMConfigSettingsViewlayoutControl.Controls.Add(this.chkbxEnablePrivilegeManagement);
            this.AMConfigSettingsViewlayoutControl.Name = "AMConfigSettingsViewlayoutControl";
            this.AMConfigSettingsViewlayoutControl.Root = this.layoutControlGroupView;
            // 
            // customSettingsView
            // 
            resources.ApplyResources(this.customSettingsView, "customSettingsView");
            this.customSettingsView.Name = "customSettingsView";
            // 
            // comboHashAlgorithms
            // 
            resources.ApplyResources(this.comboHashAlgorithms, "comboHashAlgorithms");
            this.comboHashAlgorithms.Name = "comboHashAlgorithms";
            this.comboHashAlgorithms.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboHashAlgorithms.Properties.Buttons"))))});
            this.comboHashAlgorithms.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.comboHashAlgorithms.EditValueChanged += new System.EventHandler(this.comboHashAlgorithms_EditValueChanged);
            // 
            // btnRescanHash
            // 
            this.btnRescanHash.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnRescanHash, "btnRescanHash");
            this.btnRescanHash.Name = "btnRescanHash";
            this.btnRescanHash.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.btnRescanHash.Click += new System.EventHandler(this.btnRescanHash_Click);
            // 
            // v10ViewBanner
            // 
            resources.ApplyResources(this.v10ViewBanner, "v10ViewBanner");
            this.v10ViewBanner.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("v10ViewBanner.Appearance.BackColor")));
            this.v10ViewBanner.Appearance.Options.UseBackColor = true;
            this.v10ViewBanner.Name = "v10ViewBanner";
            // 
            // chkbxEnableNetworkAccessControl
            // 
            resources.ApplyResources(this.chkbxEnableNetworkAccessControl, "chkbxEnableNetworkAccessControl");
            this.chkbxEnableNetworkAccessControl.Name = "chkbxEnableNetworkAccessControl";
            this.chkbxEnableNetworkAccessControl.Properties.Caption = resources.GetString("chkbxEnableNetworkAccessControl.Properties.Caption");
            this.chkbxEnableNetworkAccessControl.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.chkbxEnableNetworkAccessControl.CheckedChanged += new System.EventHandler(this.chkbxEnableNetworkAccessControl_CheckedChanged);
            // 
            // chkbxEnableBrowserControl
            // 
            resources.ApplyResources(this.chkbxEnableBrowserControl, "chkbxEnableBrowserControl");
            this.chkbxEnableBrowserControl.Name = "chkbxEnableBrowserControl";
            this.chkbxEnableBrowserControl.Properties.Caption = resources.GetString("chkbxEnableBrowserControl.Properties.Caption");
            this.chkbxEnableBrowserControl.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.chkbxEnableBrowserControl.CheckedChanged += new System.EventHandler(this.chkbxEnableBrowserControl_CheckedChanged);
            // 
            // chkbxEnablePrivilegeManagement
            // 
            resources.ApplyResources(this.chkbxEnablePrivilegeManagement, "chkbxEnablePrivilegeManagement");
            this.chkbxEnablePrivilegeManagement.Name = "chkbxEnablePrivilegeManagement";
            this.chkbxEnablePrivilegeManagement.Properties.Caption = resources.GetString("chkbxEnablePrivilegeManagement.Properties.Caption");
            this.chkbxEnablePrivilegeManagement.StyleController = this.AMConfigSettingsViewlayoutControl;
            this.chkbxEnablePrivilegeManagement.CheckedChanged += new System.EventHandler(this.chkbxEnablePrivilegeManagement_CheckedChanged);
            // 
            // layoutControlGroupView
            // 
            this.layoutControlGroupView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupView.GroupBordersVisible = false;
            this.layoutControlGroupView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBanner,
            this.lcTabControl});
            this.layoutControlGroupView.Name = "layoutControlGroupView";
            this.layoutControlGroupView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupView.ShowInCustomizationForm = false;
            this.layoutControlGroupView.Size = new System.Drawing.Size(674, 522);
            resources.ApplyResources(this.layoutControlGroupView, "layoutControlGroupView");
            this.layoutControlGroupView.TextVisible = false;
            // 
            // layoutControlGroupBanner
            // 
            this.layoutControlGroupBanner.AllowCustomizeChildren = false;
            this.layoutControlGroupBanner.GroupBordersVisible = false;
            this.layoutControlGroupBanner.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.V10ViewBanneritem});
            this.layoutControlGroupBanner.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupBanner.Name = "layoutControlGroupBanner";
            this.layoutControlGroupBanner.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupBanner.ShowInCustomizationForm = false;
            this.layoutControlGroupBanner.Size = new System.Drawing.Size(674, 79);
            this.layoutControlGroupBanner.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.layoutControlGroupBanner, "layoutControlGroupBanner");
            this.layoutControlGroupBanner.TextVisible = false;
            // 
            // V10ViewBanneritem
            // 
            this.V10ViewBanneritem.Control = this.v10ViewBanner;
            this.V10ViewBanneritem.Location = new System.Drawing.Point(0, 0);
            this.V10ViewBanneritem.Name = "V10ViewBanneritem";
            this.V10ViewBanneritem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.V10ViewBanneritem.ShowInCustomizationForm = false;
            this.V10ViewBanneritem.Size = new System.Drawing.Size(674, 79);
            this.V10ViewBanneritem.TextSize = new System.Drawing.Size(0, 0);
            this.V10ViewBanneritem.TextVisible = false;
            // 
            // lcTabControl
            // 
            this.lcTabControl.Location = new System.Drawing.Point(0, 79);
            this.lcTabControl.Name = "lcTabControl";
            this.lcTabControl.SelectedTabPage = this.lcTabFeatures;
            this.lcTabControl.SelectedTabPageIndex = 0;
            this.lcTabControl.Size = new System.Drawing.Size(674, 443);
            this.lcTabControl.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTabFeatures,
            this.lcTabHashAlgorithm,
            this.lcTabCustomSettings});
            resources.ApplyResources(this.lcTabControl, "lcTabControl");
            // 
            // lcTabFeatures
            // 
            this.lcTabFeatures.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.chkbxEnableExecutableControlitem,
            this.chkbxEnablePrivilegeManagementitem,
            this.chkbxEnableBrowserControlitem,
            this.chkbxEnableNetworkAccessControlitem});
            this.lcTabFeatures.Location = new System.Drawing.Point(0, 0);
            this.lcTabFeatures.Name = "lcTabFeatures";
            this.lcTabFeatures.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcTabFeatures.ShowInCustomizationForm = false;
            this.lcTabFeatures.Size = new System.Drawing.Size(650, 397);
            this.lcTabFeatures.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            resources.ApplyResources(this.lcTabFeatures, "lcTabFeatures");
            // 
            // chkbxEnableExecutableControlitem
            // 
            this.chkbxEnableExecutableControlitem.Control = this.chkbxEnableExecutableControl;
            this.chkbxEnableExecutableControlitem.Location = new System.Drawing.Point(0, 0);
            this.chkbxEnableExecutableControlitem.Name = "chkbxEnableExecutableControlitem";
            this.chkbxEnableExecutableControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            this.chkbxEnableExecutableControlitem.ShowInCustomizationForm = false;
            this.chkbxEnableExecutableControlitem.Size = new System.Drawing.Size(210, 49);
            this.chkbxEnableExecutableControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.chkbxEnableExecutableControlitem.TextVisible = false;
            // 
            // chkbxEnablePrivilegeManagementitem
            // 
            this.chkbxEnablePrivilegeManagementitem.Control = this.chkbxEnablePrivilegeManagement;
            this.chkbxEnablePrivilegeManagementitem.Location = new System.Drawing.Point(210, 0);
            this.chkbxEnablePrivilegeManagementitem.Name = "chkbxEnablePrivilegeManagementitem";
            this.chkbxEnablePrivilegeManagementitem.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            this.chkbxEnablePrivilegeManagementitem.ShowInCustomizationForm = false;
            this.chkbxEnablePrivilegeManagementitem.Size = new System.Drawing.Size(440, 49);
            this.chkbxEnablePrivilegeManagementitem.TextSize = new System.Drawing.Size(0, 0);
            this.chkbxEnablePrivilegeManagementitem.TextVisible = false;
            // 
            // chkbxEnableBrowserControlitem
            // 
            this.chkbxEnableBrowserControlitem.Control = this.chkbxEnableBrowserControl;
            this.chkbxEnableBrowserControlitem.Location = new System.Drawing.Point(0, 49);
            this.chkbxEnableBrowserControlitem.Name = "chkbxEnableBrowserControlitem";
            this.chkbxEnableBrowserControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            this.chkbxEnableBrowserControlitem.ShowInCustomizationForm = false;
            this.chkbxEnableBrowserControlitem.Size = new System.Drawing.Size(210, 348);
            this.chkbxEnableBrowserControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.chkbxEnableBrowserControlitem.TextVisible = false;
            // 
            // chkbxEnableNetworkAccessControlitem
            // 
            this.chkbxEnableNetworkAccessControlitem.Control = this.chkbxEnableNetworkAccessControl;
            this.chkbxEnableNetworkAccessControlitem.Location = new System.Drawing.Point(210, 49);
            this.chkbxEnableNetworkAccessControlitem.Name = "chkbxEnableNetworkAccessControlitem";
            this.chkbxEnableNetworkAccessControlitem.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 15, 15, 15);
            this.chkbxEnableNetworkAccessControlitem.ShowInCustomizationForm = false;
            this.chkbxEnableNetworkAccessControlitem.Size = new System.Drawing.Size(440, 348);
            this.chkbxEnableNetworkAccessControlitem.TextSize = new System.Drawing.Size(0, 0);
            this.chkbxEnableNetworkAccessControlitem.TextVisible = false;
            // 
            // lcTabHashAlgorithm
            // 
            this.lcTabHashAlgorithm.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnRescanHash,
            this.lcComboHashAlgorithms});
            this.lcTabHashAlgorithm.Location = new System.Drawing.Point(0, 0);
            this.lcTabHashAlgorithm.Name = "lcTabHashAlgorithm";
            this.lcTabHashAlgorithm.Size = new System.Drawing.Size(650, 397);
            resources.ApplyResources(this.lcTabHashAlgorithm, "lcTabHashAlgorithm");
            // 
            // lcBtnRescanHash
            // 
            this.lcBtnRescanHash.Control = this.btnRescanHash;
            this.lcBtnRescanHash.Location = new System.Drawing.Point(215, 0);
            this.lcBtnRescanHash.Name = "lcBtnRescanHash";
            this.lcBtnRescanHash.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 2);
            this.lcBtnRescanHash.Size = new System.Drawing.Size(435, 397);
            this.lcBtnRescanHash.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcBtnRescanHash.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnRescanHash.TextVisible = false;
            // 
            // lcComboHashAlgorithms
            // 
            this.lcComboHashAlgorithms.Control = this.comboHashAlgorithms;
            this.lcComboHashAlgorithms.Location = new System.Drawing.Point(0, 0);
            this.lcComboHashAlgorithms.Name = "lcComboHashAlgorithms";
            this.lcComboHashAlgorithms.Padding = new DevExpress.XtraLayout.Utils.Padding(15, 2, 15, 2);
            this.lcComboHashAlgorithms.Size = new System.Drawing.Size(215, 397);
            resources.ApplyResources(this.lcComboHashAlgorithms, "lcComboHashAlgorithms");
            this.lcComboHashAlgorithms.TextSize = new System.Drawing.Size(45, 13);
            // 
            // lcTabCustomSettings
            // 
            this.lcTabCustomSettings.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.lcTabCustomSettings.Location = new System.Drawing.Point(0, 0);
            this.lcTabCustomSettings.Name = "lcTabCustomSettings";
            this.lcTabCustomSettings.Size = new System.Drawing.Size(650, 397);
            resources.ApplyResources(this.lcTabCustomSettings, "lcTabCustomSettings");
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.customSettingsView;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(650, 397);
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // AMConfigurationSettingsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AMConfigSettingsViewlayoutControl);
            this.Name = "AMConfigurationSettingsView";
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableExecutableControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AMConfigSettingsViewlayoutControl)).EndInit();
            this.AMConfigSettingsViewlayoutControl.ResumeLayout(false);
            this.AMConfigSettingsViewlayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboHashAlgorithms.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableNetworkAccessControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableBrowserControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnablePrivilegeManagement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBanner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.V10ViewBanneritem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabFeatures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableExecutableControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnablePrivilegeManagementitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableBrowserControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkbxEnableNetworkAccessControlitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabHashAlgorithm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnRescanHash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcComboHashAlgorithms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTabCustomSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
