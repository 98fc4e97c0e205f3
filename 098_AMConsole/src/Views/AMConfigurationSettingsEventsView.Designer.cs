namespace AMConsole.Views
{
    partial class AMConfigurationSettingsEventsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMConfigurationSettingsEventsView));
            this.lcAMConfigurationSettingsEventsDataView = new DevExpress.XtraLayout.LayoutControl();
            this.lblWarning = new DevExpress.XtraEditors.LabelControl();
            this.radioEventLog = new DevExpress.XtraEditors.RadioGroup();
            this.labelAnonymize = new DevExpress.XtraEditors.LabelControl();
            this.labelLocally = new DevExpress.XtraEditors.LabelControl();
            this.labelCentrally = new DevExpress.XtraEditors.LabelControl();
            this.labelLocation = new DevExpress.XtraEditors.LabelControl();
            this.checkCentrally = new DevExpress.XtraEditors.CheckEdit();
            this.checkEventLog = new DevExpress.XtraEditors.CheckEdit();
            this.checkLocalFileLog = new DevExpress.XtraEditors.CheckEdit();
            this.checkAnonymousMachine = new DevExpress.XtraEditors.CheckEdit();
            this.checkAnonymousUser = new DevExpress.XtraEditors.CheckEdit();
            this.radioLocalFileLog = new DevExpress.XtraEditors.RadioGroup();
            this.buttonEditLocalFileLog = new DevExpress.XtraEditors.ButtonEdit();
            this.lcGroupMainView = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcGroupItems = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcCheckCentrally = new DevExpress.XtraLayout.LayoutControlItem();
            this.lclabelLocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelCentrally = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelLocally = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckEventLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckLocalFileLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckAnonymousMachine = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCheckAnonymousUser = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelAnonymize = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRadioEventLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRadioLocalFileLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcButtonEditLocalFileLog = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLblWarning = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.viewBanner = new UIFramework.ViewBanner.Views.V10ViewBanner();
            this.lcItemViewBanner = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcAMConfigurationSettingsEventsDataView)).BeginInit();
            this.lcAMConfigurationSettingsEventsDataView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioEventLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCentrally.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEventLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLocalFileLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnonymousMachine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnonymousUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLocalFileLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLocalFileLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckCentrally)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelCentrally)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelLocally)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEventLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckLocalFileLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAnonymousMachine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAnonymousUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAnonymize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRadioEventLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRadioLocalFileLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonEditLocalFileLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemViewBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // lcAMConfigurationSettingsEventsDataView
            // 
            this.lcAMConfigurationSettingsEventsDataView.AllowCustomization = false;
            resources.ApplyResources(this.lcAMConfigurationSettingsEventsDataView, "lcAMConfigurationSettingsEventsDataView");
            this.lcAMConfigurationSettingsEventsDataView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.lblWarning);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.radioEventLog);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.labelAnonymize);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.labelLocally);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.labelCentrally);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.labelLocation);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.viewBanner);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.checkCentrally);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.checkEventLog);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.checkLocalFileLog);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.checkAnonymousMachine);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.checkAnonymousUser);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.radioLocalFileLog);
            this.lcAMConfigurationSettingsEventsDataView.Controls.Add(this.buttonEditLocalFileLog);
            this.lcAMConfigurationSettingsEventsDataView.Name = "lcAMConfigurationSettingsEventsDataView";
            this.lcAMConfigurationSettingsEventsDataView.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3382, 677, 650, 400);
            this.lcAMConfigurationSettingsEventsDataView.Root = this.lcGroupMainView;
            // 
            // lblWarning
            // 
            resources.ApplyResources(this.lblWarning, "lblWarning");
            this.lblWarning.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblWarning.Appearance.Font")));
            this.lblWarning.Appearance.Options.UseFont = true;
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            // 
            // radioEventLog
            // 
            this.radioEventLog.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioEventLog, "radioEventLog");
            this.radioEventLog.Name = "radioEventLog";
            this.radioEventLog.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioEventLog.Properties.Appearance.Options.UseBackColor = true;
            this.radioEventLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioEventLog.Properties.ColumnIndent = 40;
            this.radioEventLog.Properties.Columns = 2;
            this.radioEventLog.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioEventLog.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.radioEventLog.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.radioEventLog.EditValueChanged += new System.EventHandler(this.radioEventLog_EditValueChanged);
            // 
            // labelAnonymize
            // 
            this.labelAnonymize.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelAnonymize.Appearance.Font")));
            this.labelAnonymize.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelAnonymize, "labelAnonymize");
            this.labelAnonymize.Name = "labelAnonymize";
            this.labelAnonymize.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            // 
            // labelLocally
            // 
            this.labelLocally.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelLocally.Appearance.Font")));
            this.labelLocally.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelLocally, "labelLocally");
            this.labelLocally.Name = "labelLocally";
            this.labelLocally.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            // 
            // labelCentrally
            // 
            this.labelCentrally.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelCentrally.Appearance.Font")));
            this.labelCentrally.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelCentrally, "labelCentrally");
            this.labelCentrally.Name = "labelCentrally";
            this.labelCentrally.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            // 
            // labelLocation
            // 
            this.labelLocation.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelLocation.Appearance.Font")));
            this.labelLocation.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.labelLocation, "labelLocation");
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            // 
            // checkCentrally
            // 
            this.checkCentrally.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkCentrally, "checkCentrally");
            this.checkCentrally.Name = "checkCentrally";
            this.checkCentrally.Properties.Caption = resources.GetString("checkCentrally.Properties.Caption");
            this.checkCentrally.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.checkCentrally.CheckedChanged += new System.EventHandler(this.checkCentrally_CheckedChanged);
            // 
            // checkEventLog
            // 
            this.checkEventLog.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkEventLog, "checkEventLog");
            this.checkEventLog.Name = "checkEventLog";
            this.checkEventLog.Properties.Caption = resources.GetString("checkEventLog.Properties.Caption");
            this.checkEventLog.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.checkEventLog.CheckedChanged += new System.EventHandler(this.checkEventLog_CheckedChanged);
            // 
            // checkLocalFileLog
            // 
            this.checkLocalFileLog.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkLocalFileLog, "checkLocalFileLog");
            this.checkLocalFileLog.Name = "checkLocalFileLog";
            this.checkLocalFileLog.Properties.Caption = resources.GetString("checkLocalFileLog.Properties.Caption");
            this.checkLocalFileLog.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.checkLocalFileLog.CheckedChanged += new System.EventHandler(this.checkLocalFileLog_CheckedChanged);
            // 
            // checkAnonymousMachine
            // 
            this.checkAnonymousMachine.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkAnonymousMachine, "checkAnonymousMachine");
            this.checkAnonymousMachine.Name = "checkAnonymousMachine";
            this.checkAnonymousMachine.Properties.Caption = resources.GetString("checkAnonymousMachine.Properties.Caption");
            this.checkAnonymousMachine.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.checkAnonymousMachine.CheckedChanged += new System.EventHandler(this.checkAnonymousMachine_CheckedChanged);
            // 
            // checkAnonymousUser
            // 
            this.checkAnonymousUser.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.checkAnonymousUser, "checkAnonymousUser");
            this.checkAnonymousUser.Name = "checkAnonymousUser";
            this.checkAnonymousUser.Properties.Caption = resources.GetString("checkAnonymousUser.Properties.Caption");
            this.checkAnonymousUser.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.checkAnonymousUser.CheckedChanged += new System.EventHandler(this.checkAnonymousUser_CheckedChanged);
            // 
            // radioLocalFileLog
            // 
            this.radioLocalFileLog.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.radioLocalFileLog, "radioLocalFileLog");
            this.radioLocalFileLog.Name = "radioLocalFileLog";
            this.radioLocalFileLog.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.radioLocalFileLog.Properties.Appearance.Options.UseBackColor = true;
            this.radioLocalFileLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioLocalFileLog.Properties.ColumnIndent = 40;
            this.radioLocalFileLog.Properties.Columns = 2;
            this.radioLocalFileLog.Properties.ItemHorzAlignment = DevExpress.XtraEditors.RadioItemHorzAlignment.Near;
            this.radioLocalFileLog.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            this.radioLocalFileLog.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.radioLocalFileLog.EditValueChanged += new System.EventHandler(this.radioLocalFileLog_EditValueChanged);
            // 
            // buttonEditLocalFileLog
            // 
            resources.ApplyResources(this.buttonEditLocalFileLog, "buttonEditLocalFileLog");
            this.buttonEditLocalFileLog.Name = "buttonEditLocalFileLog";
            this.buttonEditLocalFileLog.Properties.AccessibleName = resources.GetString("buttonEditLocalFileLog.Properties.AccessibleName");
            this.buttonEditLocalFileLog.Properties.Appearance.Options.UseFont = true;
            this.buttonEditLocalFileLog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditLocalFileLog.Properties.Mask.EditMask = resources.GetString("buttonEditLocalFileLog.Properties.Mask.EditMask");
            this.buttonEditLocalFileLog.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditLocalFileLog.Properties.Mask.MaskType")));
            this.buttonEditLocalFileLog.StyleController = this.lcAMConfigurationSettingsEventsDataView;
            this.buttonEditLocalFileLog.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditLocalFileLog_ButtonClick);
            this.buttonEditLocalFileLog.EditValueChanged += new System.EventHandler(this.buttonEditLocalFileLog_EditValueChanged);
            // 
            // lcGroupMainView
            // 
            this.lcGroupMainView.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcGroupMainView.GroupBordersVisible = false;
            this.lcGroupMainView.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcItemViewBanner,
            this.lcGroupItems});
            this.lcGroupMainView.Name = "Root";
            this.lcGroupMainView.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcGroupMainView.Size = new System.Drawing.Size(583, 508);
            this.lcGroupMainView.TextVisible = false;
            // 
            // lcGroupItems
            // 
            this.lcGroupItems.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.lcCheckCentrally,
            this.lclabelLocation,
            this.lcLabelCentrally,
            this.lcLabelLocally,
            this.lcCheckEventLog,
            this.lcCheckLocalFileLog,
            this.lcCheckAnonymousMachine,
            this.lcCheckAnonymousUser,
            this.lcLabelAnonymize,
            this.lcRadioEventLog,
            this.lcRadioLocalFileLog,
            this.lcButtonEditLocalFileLog,
            this.lciLblWarning,
            this.emptySpaceItem2});
            this.lcGroupItems.Location = new System.Drawing.Point(0, 83);
            this.lcGroupItems.Name = "lcGroupItems";
            this.lcGroupItems.Size = new System.Drawing.Size(583, 425);
            resources.ApplyResources(this.lcGroupItems, "lcGroupItems");
            this.lcGroupItems.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 263);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(559, 138);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcCheckCentrally
            // 
            this.lcCheckCentrally.Control = this.checkCentrally;
            this.lcCheckCentrally.Location = new System.Drawing.Point(0, 48);
            this.lcCheckCentrally.Name = "lcCheckCentrally";
            this.lcCheckCentrally.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 12);
            this.lcCheckCentrally.Size = new System.Drawing.Size(48, 33);
            this.lcCheckCentrally.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckCentrally.TextVisible = false;
            // 
            // lclabelLocation
            // 
            this.lclabelLocation.Control = this.labelLocation;
            this.lclabelLocation.Location = new System.Drawing.Point(0, 0);
            this.lclabelLocation.Name = "lclabelLocation";
            this.lclabelLocation.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 12);
            this.lclabelLocation.Size = new System.Drawing.Size(559, 29);
            this.lclabelLocation.TextSize = new System.Drawing.Size(0, 0);
            this.lclabelLocation.TextVisible = false;
            // 
            // lcLabelCentrally
            // 
            this.lcLabelCentrally.Control = this.labelCentrally;
            this.lcLabelCentrally.Location = new System.Drawing.Point(0, 29);
            this.lcLabelCentrally.Name = "lcLabelCentrally";
            this.lcLabelCentrally.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcLabelCentrally.Size = new System.Drawing.Size(559, 19);
            this.lcLabelCentrally.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelCentrally.TextVisible = false;
            // 
            // lcLabelLocally
            // 
            this.lcLabelLocally.Control = this.labelLocally;
            this.lcLabelLocally.Location = new System.Drawing.Point(0, 81);
            this.lcLabelLocally.Name = "lcLabelLocally";
            this.lcLabelLocally.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcLabelLocally.Size = new System.Drawing.Size(559, 19);
            this.lcLabelLocally.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelLocally.TextVisible = false;
            // 
            // lcCheckEventLog
            // 
            this.lcCheckEventLog.Control = this.checkEventLog;
            this.lcCheckEventLog.Location = new System.Drawing.Point(0, 100);
            this.lcCheckEventLog.Name = "lcCheckEventLog";
            this.lcCheckEventLog.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcCheckEventLog.Size = new System.Drawing.Size(559, 23);
            this.lcCheckEventLog.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckEventLog.TextVisible = false;
            // 
            // lcCheckLocalFileLog
            // 
            this.lcCheckLocalFileLog.Control = this.checkLocalFileLog;
            this.lcCheckLocalFileLog.Location = new System.Drawing.Point(0, 135);
            this.lcCheckLocalFileLog.Name = "lcCheckLocalFileLog";
            this.lcCheckLocalFileLog.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcCheckLocalFileLog.Size = new System.Drawing.Size(559, 23);
            this.lcCheckLocalFileLog.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckLocalFileLog.TextVisible = false;
            // 
            // lcCheckAnonymousMachine
            // 
            this.lcCheckAnonymousMachine.Control = this.checkAnonymousMachine;
            this.lcCheckAnonymousMachine.Location = new System.Drawing.Point(0, 217);
            this.lcCheckAnonymousMachine.Name = "lcCheckAnonymousMachine";
            this.lcCheckAnonymousMachine.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcCheckAnonymousMachine.Size = new System.Drawing.Size(559, 23);
            this.lcCheckAnonymousMachine.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckAnonymousMachine.TextVisible = false;
            // 
            // lcCheckAnonymousUser
            // 
            this.lcCheckAnonymousUser.Control = this.checkAnonymousUser;
            this.lcCheckAnonymousUser.Location = new System.Drawing.Point(0, 240);
            this.lcCheckAnonymousUser.Name = "lcCheckAnonymousUser";
            this.lcCheckAnonymousUser.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
            this.lcCheckAnonymousUser.Size = new System.Drawing.Size(559, 23);
            this.lcCheckAnonymousUser.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckAnonymousUser.TextVisible = false;
            // 
            // lcLabelAnonymize
            // 
            this.lcLabelAnonymize.Control = this.labelAnonymize;
            this.lcLabelAnonymize.Location = new System.Drawing.Point(0, 182);
            this.lcLabelAnonymize.Name = "lcLabelAnonymize";
            this.lcLabelAnonymize.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 18, 2);
            this.lcLabelAnonymize.Size = new System.Drawing.Size(559, 35);
            this.lcLabelAnonymize.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelAnonymize.TextVisible = false;
            // 
            // lcRadioEventLog
            // 
            this.lcRadioEventLog.Control = this.radioEventLog;
            this.lcRadioEventLog.Location = new System.Drawing.Point(0, 123);
            this.lcRadioEventLog.Name = "lcRadioEventLog";
            this.lcRadioEventLog.Padding = new DevExpress.XtraLayout.Utils.Padding(19, 2, 2, 2);
            this.lcRadioEventLog.Size = new System.Drawing.Size(559, 12);
            this.lcRadioEventLog.TextSize = new System.Drawing.Size(0, 0);
            this.lcRadioEventLog.TextVisible = false;
            // 
            // lcRadioLocalFileLog
            // 
            this.lcRadioLocalFileLog.Control = this.radioLocalFileLog;
            this.lcRadioLocalFileLog.Location = new System.Drawing.Point(270, 158);
            this.lcRadioLocalFileLog.MaxSize = new System.Drawing.Size(0, 24);
            this.lcRadioLocalFileLog.MinSize = new System.Drawing.Size(29, 24);
            this.lcRadioLocalFileLog.Name = "lcRadioLocalFileLog";
            this.lcRadioLocalFileLog.Padding = new DevExpress.XtraLayout.Utils.Padding(19, 2, 2, 2);
            this.lcRadioLocalFileLog.Size = new System.Drawing.Size(289, 24);
            this.lcRadioLocalFileLog.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lcRadioLocalFileLog.TextSize = new System.Drawing.Size(0, 0);
            this.lcRadioLocalFileLog.TextVisible = false;
            // 
            // lcButtonEditLocalFileLog
            // 
            this.lcButtonEditLocalFileLog.Control = this.buttonEditLocalFileLog;
            this.lcButtonEditLocalFileLog.Location = new System.Drawing.Point(0, 158);
            this.lcButtonEditLocalFileLog.Name = "lcButtonEditLocalFileLog";
            this.lcButtonEditLocalFileLog.Padding = new DevExpress.XtraLayout.Utils.Padding(19, 2, 2, 2);
            this.lcButtonEditLocalFileLog.Size = new System.Drawing.Size(270, 24);
            resources.ApplyResources(this.lcButtonEditLocalFileLog, "lcButtonEditLocalFileLog");
            this.lcButtonEditLocalFileLog.TextSize = new System.Drawing.Size(0, 0);
            this.lcButtonEditLocalFileLog.TextVisible = false;
            // 
            // lciLblWarning
            // 
            this.lciLblWarning.Control = this.lblWarning;
            this.lciLblWarning.Location = new System.Drawing.Point(48, 48);
            this.lciLblWarning.Name = "lciLblWarning";
            this.lciLblWarning.Size = new System.Drawing.Size(452, 33);
            this.lciLblWarning.Spacing = new DevExpress.XtraLayout.Utils.Padding(60, 0, 2, 0);
            resources.ApplyResources(this.lciLblWarning, "lciLblWarning");
            this.lciLblWarning.TextSize = new System.Drawing.Size(0, 0);
            this.lciLblWarning.TextVisible = false;
            this.lciLblWarning.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(500, 48);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(59, 33);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.Location = new System.Drawing.Point(0, 0);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(653, 20);
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(130, 16);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // viewBanner
            // 
            resources.ApplyResources(this.viewBanner, "viewBanner");
            this.viewBanner.Name = "viewBanner";
            // 
            // lcItemViewBanner
            // 
            this.lcItemViewBanner.Control = this.viewBanner;
            this.lcItemViewBanner.Location = new System.Drawing.Point(0, 0);
            this.lcItemViewBanner.Name = "lcItemViewBanner";
            this.lcItemViewBanner.Size = new System.Drawing.Size(583, 83);
            this.lcItemViewBanner.TextSize = new System.Drawing.Size(0, 0);
            this.lcItemViewBanner.TextVisible = false;
            // 
            // AMConfigurationSettingsEventsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lcAMConfigurationSettingsEventsDataView);
            this.Name = "AMConfigurationSettingsEventsView";
            this.Load += new System.EventHandler(this.AMConfigurationSettingsEventsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lcAMConfigurationSettingsEventsDataView)).EndInit();
            this.lcAMConfigurationSettingsEventsDataView.ResumeLayout(false);
            this.lcAMConfigurationSettingsEventsDataView.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioEventLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkCentrally.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEventLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkLocalFileLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnonymousMachine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAnonymousUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioLocalFileLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditLocalFileLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupMainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckCentrally)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lclabelLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelCentrally)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelLocally)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckEventLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckLocalFileLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAnonymousMachine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckAnonymousUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelAnonymize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRadioEventLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRadioLocalFileLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcButtonEditLocalFileLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLblWarning)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcItemViewBanner)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl lcAMConfigurationSettingsEventsDataView;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupMainView;
        private UIFramework.ViewBanner.Views.V10ViewBanner viewBanner;
        private DevExpress.XtraLayout.LayoutControlItem lcItemViewBanner;
        private DevExpress.XtraLayout.LayoutControlGroup lcGroupItems;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraEditors.LabelControl labelLocally;
        private DevExpress.XtraEditors.LabelControl labelCentrally;
        private DevExpress.XtraEditors.LabelControl labelLocation;
        private DevExpress.XtraEditors.CheckEdit checkCentrally;
        private DevExpress.XtraEditors.CheckEdit checkEventLog;
        private DevExpress.XtraEditors.CheckEdit checkLocalFileLog;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckCentrally;
        private DevExpress.XtraLayout.LayoutControlItem lclabelLocation;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelCentrally;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelLocally;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckEventLog;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckLocalFileLog;
        private DevExpress.XtraEditors.LabelControl labelAnonymize;
        private DevExpress.XtraEditors.CheckEdit checkAnonymousMachine;
        private DevExpress.XtraEditors.CheckEdit checkAnonymousUser;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckAnonymousMachine;
        private DevExpress.XtraLayout.LayoutControlItem lcCheckAnonymousUser;
        private DevExpress.XtraLayout.LayoutControlItem lcLabelAnonymize;
        private DevExpress.XtraEditors.RadioGroup radioEventLog;
        private DevExpress.XtraLayout.LayoutControlItem lcRadioEventLog;
        private DevExpress.XtraEditors.RadioGroup radioLocalFileLog;
        private DevExpress.XtraLayout.LayoutControlItem lcRadioLocalFileLog;
        private DevExpress.XtraEditors.ButtonEdit buttonEditLocalFileLog;
        private DevExpress.XtraLayout.LayoutControlItem lcButtonEditLocalFileLog;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.LabelControl lblWarning;
        private DevExpress.XtraLayout.LayoutControlItem lciLblWarning;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    }
}
