namespace MELRERO.Protect.Forms.AgentPolicy
{
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.UserControls;
    using System.Collections.Generic;
    using System.ComponentModel;

    partial class TaskSchedule
    {
                /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskSchedule));
            this.rbRunHourly = new MELRERO.UI.UserControls.STRadioButton();
            this.pnlTaskSchedule = new MELRERO.UI.UserControls.STLayoutControl();
            this.numStartupDelayMinutes = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkStartupDelay = new MELRERO.UI.UserControls.STCheckBox();
            this.chkRunOnStartupIfMissed = new MELRERO.UI.UserControls.STCheckBox();
            this.chkRandomizeStartTimes = new MELRERO.UI.UserControls.STCheckBox();
            this.numRandomizeMinutes = new MELRERO.UI.UserControls.STNumericUpDown();
            this.cmbMonthlyDays = new MELRERO.UI.UserControls.STComboBox();
            this.numPlusDays = new MELRERO.UI.UserControls.STNumericUpDown();
            this.cmbMonthlyDayOrdinal = new MELRERO.UI.UserControls.STComboBox();
            this.rbMonthlyOrdinal = new MELRERO.UI.UserControls.STRadioButton();
            this.rbSpecificDayOfMonth = new MELRERO.UI.UserControls.STRadioButton();
            this.cmbDayOfMonth = new MELRERO.UI.UserControls.STComboBox();
            this.chkSaturday = new MELRERO.UI.UserControls.STCheckBox();
            this.rbOnThisDayOfMonth = new MELRERO.UI.UserControls.STRadioButton();
            this.dtRunTime = new MELRERO.UI.UserControls.STTimeEdit();
            this.chkFriday = new MELRERO.UI.UserControls.STCheckBox();
            this.rbOnTheseWeekdays = new MELRERO.UI.UserControls.STRadioButton();
            this.chkThursday = new MELRERO.UI.UserControls.STCheckBox();
            this.chkMonday = new MELRERO.UI.UserControls.STCheckBox();
            this.chkWednesday = new MELRERO.UI.UserControls.STCheckBox();
            this.chkTuesday = new MELRERO.UI.UserControls.STCheckBox();
            this.chkSunday = new MELRERO.UI.UserControls.STCheckBox();
            this.rbRunDaily = new MELRERO.UI.UserControls.STRadioButton();
            this.dtFromThisTime = new MELRERO.UI.UserControls.STTimeEdit();
            this.numRunEveryNHours = new MELRERO.UI.UserControls.STNumericUpDown();
            this.chkUseSchedule = new MELRERO.UI.UserControls.STCheckBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkUseSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlType = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcRbRunDaily = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbRunHourly = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlHourly = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDtFromThisTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumRunEveryNHours = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlTime = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcDtRunTime = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlRunTime = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcRbOnTheseWeekdays = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlDays = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkMonday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkSunday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkTuesday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkWednesday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkThursday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkFriday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkSaturday = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbOnThisDayOfMonth = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlMonth = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcRbSpecificDayOfMonth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbDayOfMonth = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcRbMonthlyOrdinal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbMonthlyDayOrdinal = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcCmbMonthlyDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumPlusDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnlStartOptions = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcChkRandomizeStartTimes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumRandomizeMinutes = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkRunOnStartupIfMissed = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkStartupDelay = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcNumStartupDelayMinutes = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.rbRunHourly.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskSchedule)).BeginInit();
            this.pnlTaskSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.numStartupDelayMinutes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkStartupDelay.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkRunOnStartupIfMissed.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkRandomizeStartTimes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numRandomizeMinutes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbMonthlyDays.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numPlusDays.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbMonthlyDayOrdinal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rbMonthlyOrdinal.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rbSpecificDayOfMonth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbDayOfMonth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkSaturday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rbOnThisDayOfMonth.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dtRunTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkFriday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rbOnTheseWeekdays.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkThursday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkMonday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkWednesday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkTuesday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkSunday.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.rbRunDaily.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dtFromThisTime.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.numRunEveryNHours.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.chkUseSchedule.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbRunDaily)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbRunHourly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHourly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtFromThisTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRunEveryNHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtRunTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRunTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbOnTheseWeekdays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMonday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSunday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkTuesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkWednesday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkThursday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkFriday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSaturday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbOnThisDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSpecificDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDayOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMonthlyOrdinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMonthlyDayOrdinal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMonthlyDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPlusDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStartOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRandomizeStartTimes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRandomizeMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRunOnStartupIfMissed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkStartupDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumStartupDelayMinutes)).BeginInit();
            this.SuspendLayout();
            // 
            // rbRunHourly
            // 
            this.rbRunHourly.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRunHourly, "rbRunHourly");
            this.rbRunHourly.Name = "rbRunHourly";
            this.rbRunHourly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunHourly.Properties.Caption = resources.GetString("rbRunHourly.Properties.Caption");
            this.rbRunHourly.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbRunHourly.StyleController = this.pnlTaskSchedule;
            // 
            // pnlTaskSchedule
            // 
            this.pnlTaskSchedule.AllowCustomization = false;
            resources.ApplyResources(this.pnlTaskSchedule, "pnlTaskSchedule");
            this.pnlTaskSchedule.Controls.Add(this.numStartupDelayMinutes);
            this.pnlTaskSchedule.Controls.Add(this.chkStartupDelay);
            this.pnlTaskSchedule.Controls.Add(this.chkRunOnStartupIfMissed);
            this.pnlTaskSchedule.Controls.Add(this.chkRandomizeStartTimes);
            this.pnlTaskSchedule.Controls.Add(this.numRandomizeMinutes);
            this.pnlTaskSchedule.Controls.Add(this.cmbMonthlyDays);
            this.pnlTaskSchedule.Controls.Add(this.numPlusDays);
            this.pnlTaskSchedule.Controls.Add(this.cmbMonthlyDayOrdinal);
            this.pnlTaskSchedule.Controls.Add(this.rbMonthlyOrdinal);
            this.pnlTaskSchedule.Controls.Add(this.rbSpecificDayOfMonth);
            this.pnlTaskSchedule.Controls.Add(this.cmbDayOfMonth);
            this.pnlTaskSchedule.Controls.Add(this.chkSaturday);
            this.pnlTaskSchedule.Controls.Add(this.rbOnThisDayOfMonth);
            this.pnlTaskSchedule.Controls.Add(this.dtRunTime);
            this.pnlTaskSchedule.Controls.Add(this.chkFriday);
            this.pnlTaskSchedule.Controls.Add(this.rbOnTheseWeekdays);
            this.pnlTaskSchedule.Controls.Add(this.chkThursday);
            this.pnlTaskSchedule.Controls.Add(this.chkMonday);
            this.pnlTaskSchedule.Controls.Add(this.chkWednesday);
            this.pnlTaskSchedule.Controls.Add(this.chkTuesday);
            this.pnlTaskSchedule.Controls.Add(this.chkSunday);
            this.pnlTaskSchedule.Controls.Add(this.rbRunDaily);
            this.pnlTaskSchedule.Controls.Add(this.dtFromThisTime);
            this.pnlTaskSchedule.Controls.Add(this.rbRunHourly);
            this.pnlTaskSchedule.Controls.Add(this.numRunEveryNHours);
            this.pnlTaskSchedule.Controls.Add(this.chkUseSchedule);
            this.pnlTaskSchedule.Name = "pnlTaskSchedule";
            this.pnlTaskSchedule.Root = this.root;
            // 
            // numStartupDelayMinutes
            // 
            resources.ApplyResources(this.numStartupDelayMinutes, "numStartupDelayMinutes");
            this.numStartupDelayMinutes.Name = "numStartupDelayMinutes";
            this.numStartupDelayMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numStartupDelayMinutes.Properties.IsFloatValue = false;
            this.numStartupDelayMinutes.Properties.Mask.EditMask = resources.GetString("numStartupDelayMinutes.Properties.Mask.EditMask");
            this.numStartupDelayMinutes.Properties.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numStartupDelayMinutes.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartupDelayMinutes.StyleController = this.pnlTaskSchedule;
            this.numStartupDelayMinutes.Value = 1D;
            // 
            // chkStartupDelay
            // 
            this.chkStartupDelay.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkStartupDelay, "chkStartupDelay");
            this.chkStartupDelay.Name = "chkStartupDelay";
            this.chkStartupDelay.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkStartupDelay.Properties.AutoWidth = true;
            this.chkStartupDelay.Properties.Caption = resources.GetString("chkStartupDelay.Properties.Caption");
            this.chkStartupDelay.StyleController = this.pnlTaskSchedule;
            // 
            // chkRunOnStartupIfMissed
            // 
            this.chkRunOnStartupIfMissed.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkRunOnStartupIfMissed, "chkRunOnStartupIfMissed");
            this.chkRunOnStartupIfMissed.Name = "chkRunOnStartupIfMissed";
            this.chkRunOnStartupIfMissed.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkRunOnStartupIfMissed.Properties.AutoWidth = true;
            this.chkRunOnStartupIfMissed.Properties.Caption = resources.GetString("chkRunOnStartupIfMissed.Properties.Caption");
            this.chkRunOnStartupIfMissed.StyleController = this.pnlTaskSchedule;
            // 
            // chkRandomizeStartTimes
            // 
            this.chkRandomizeStartTimes.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkRandomizeStartTimes, "chkRandomizeStartTimes");
            this.chkRandomizeStartTimes.Name = "chkRandomizeStartTimes";
            this.chkRandomizeStartTimes.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkRandomizeStartTimes.Properties.AutoWidth = true;
            this.chkRandomizeStartTimes.Properties.Caption = resources.GetString("chkRandomizeStartTimes.Properties.Caption");
            this.chkRandomizeStartTimes.StyleController = this.pnlTaskSchedule;
            // 
            // numRandomizeMinutes
            // 
            resources.ApplyResources(this.numRandomizeMinutes, "numRandomizeMinutes");
            this.numRandomizeMinutes.Name = "numRandomizeMinutes";
            this.numRandomizeMinutes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numRandomizeMinutes.Properties.IsFloatValue = false;
            this.numRandomizeMinutes.Properties.Mask.EditMask = resources.GetString("numRandomizeMinutes.Properties.Mask.EditMask");
            this.numRandomizeMinutes.Properties.MaxValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.numRandomizeMinutes.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRandomizeMinutes.StyleController = this.pnlTaskSchedule;
            this.numRandomizeMinutes.Value = 1D;
            // 
            // cmbMonthlyDays
            // 
            resources.ApplyResources(this.cmbMonthlyDays, "cmbMonthlyDays");
            this.cmbMonthlyDays.Name = "cmbMonthlyDays";
            this.cmbMonthlyDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbMonthlyDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbMonthlyDays.Properties.Buttons"))))});
            this.cmbMonthlyDays.Properties.PopupFormMinSize = new System.Drawing.Size(120, 40);
            this.cmbMonthlyDays.Properties.PopupSizeable = true;
            this.cmbMonthlyDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbMonthlyDays.StyleController = this.pnlTaskSchedule;
            // 
            // numPlusDays
            // 
            resources.ApplyResources(this.numPlusDays, "numPlusDays");
            this.numPlusDays.Name = "numPlusDays";
            this.numPlusDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numPlusDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("numPlusDays.Properties.Buttons"))))});
            this.numPlusDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numPlusDays.Properties.IsFloatValue = false;
            this.numPlusDays.Properties.Mask.EditMask = resources.GetString("numPlusDays.Properties.Mask.EditMask");
            this.numPlusDays.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numPlusDays.StyleController = this.pnlTaskSchedule;
            this.numPlusDays.Value = 0D;
            // 
            // cmbMonthlyDayOrdinal
            // 
            resources.ApplyResources(this.cmbMonthlyDayOrdinal, "cmbMonthlyDayOrdinal");
            this.cmbMonthlyDayOrdinal.Name = "cmbMonthlyDayOrdinal";
            this.cmbMonthlyDayOrdinal.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbMonthlyDayOrdinal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbMonthlyDayOrdinal.Properties.Buttons"))))});
            this.cmbMonthlyDayOrdinal.Properties.PopupFormMinSize = new System.Drawing.Size(113, 40);
            this.cmbMonthlyDayOrdinal.Properties.PopupSizeable = true;
            this.cmbMonthlyDayOrdinal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbMonthlyDayOrdinal.StyleController = this.pnlTaskSchedule;
            // 
            // rbMonthlyOrdinal
            // 
            this.rbMonthlyOrdinal.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbMonthlyOrdinal, "rbMonthlyOrdinal");
            this.rbMonthlyOrdinal.Name = "rbMonthlyOrdinal";
            this.rbMonthlyOrdinal.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMonthlyOrdinal.Properties.Caption = resources.GetString("rbMonthlyOrdinal.Properties.Caption");
            this.rbMonthlyOrdinal.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbMonthlyOrdinal.StyleController = this.pnlTaskSchedule;
            // 
            // rbSpecificDayOfMonth
            // 
            resources.ApplyResources(this.rbSpecificDayOfMonth, "rbSpecificDayOfMonth");
            this.rbSpecificDayOfMonth.Name = "rbSpecificDayOfMonth";
            this.rbSpecificDayOfMonth.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbSpecificDayOfMonth.Properties.Caption = resources.GetString("rbSpecificDayOfMonth.Properties.Caption");
            this.rbSpecificDayOfMonth.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbSpecificDayOfMonth.StyleController = this.pnlTaskSchedule;
            // 
            // cmbDayOfMonth
            // 
            resources.ApplyResources(this.cmbDayOfMonth, "cmbDayOfMonth");
            this.cmbDayOfMonth.Name = "cmbDayOfMonth";
            this.cmbDayOfMonth.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbDayOfMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDayOfMonth.Properties.Buttons"))))});
            this.cmbDayOfMonth.Properties.PopupFormMinSize = new System.Drawing.Size(150, 40);
            this.cmbDayOfMonth.Properties.PopupSizeable = true;
            this.cmbDayOfMonth.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbDayOfMonth.StyleController = this.pnlTaskSchedule;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkSaturday, "chkSaturday");
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSaturday.Properties.AutoWidth = true;
            this.chkSaturday.Properties.Caption = resources.GetString("chkSaturday.Properties.Caption");
            this.chkSaturday.StyleController = this.pnlTaskSchedule;
            // 
            // rbOnThisDayOfMonth
            // 
            this.rbOnThisDayOfMonth.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbOnThisDayOfMonth, "rbOnThisDayOfMonth");
            this.rbOnThisDayOfMonth.Name = "rbOnThisDayOfMonth";
            this.rbOnThisDayOfMonth.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbOnThisDayOfMonth.Properties.Caption = resources.GetString("rbOnThisDayOfMonth.Properties.Caption");
            this.rbOnThisDayOfMonth.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbOnThisDayOfMonth.StyleController = this.pnlTaskSchedule;
            // 
            // dtRunTime
            // 
            resources.ApplyResources(this.dtRunTime, "dtRunTime");
            this.dtRunTime.Name = "dtRunTime";
            this.dtRunTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtRunTime.Properties.Mask.EditMask = resources.GetString("dtRunTime.Properties.Mask.EditMask");
            this.dtRunTime.StyleController = this.pnlTaskSchedule;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFriday, "chkFriday");
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFriday.Properties.AutoWidth = true;
            this.chkFriday.Properties.Caption = resources.GetString("chkFriday.Properties.Caption");
            this.chkFriday.StyleController = this.pnlTaskSchedule;
            // 
            // rbOnTheseWeekdays
            // 
            this.rbOnTheseWeekdays.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbOnTheseWeekdays, "rbOnTheseWeekdays");
            this.rbOnTheseWeekdays.Name = "rbOnTheseWeekdays";
            this.rbOnTheseWeekdays.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbOnTheseWeekdays.Properties.Caption = resources.GetString("rbOnTheseWeekdays.Properties.Caption");
            this.rbOnTheseWeekdays.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbOnTheseWeekdays.StyleController = this.pnlTaskSchedule;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkThursday, "chkThursday");
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkThursday.Properties.AutoWidth = true;
            this.chkThursday.Properties.Caption = resources.GetString("chkThursday.Properties.Caption");
            this.chkThursday.StyleController = this.pnlTaskSchedule;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkMonday, "chkMonday");
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMonday.Properties.AutoWidth = true;
            this.chkMonday.Properties.Caption = resources.GetString("chkMonday.Properties.Caption");
            this.chkMonday.StyleController = this.pnlTaskSchedule;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkWednesday, "chkWednesday");
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkWednesday.Properties.AutoWidth = true;
            this.chkWednesday.Properties.Caption = resources.GetString("chkWednesday.Properties.Caption");
            this.chkWednesday.StyleController = this.pnlTaskSchedule;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkTuesday, "chkTuesday");
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkTuesday.Properties.AutoWidth = true;
            this.chkTuesday.Properties.Caption = resources.GetString("chkTuesday.Properties.Caption");
            this.chkTuesday.StyleController = this.pnlTaskSchedule;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkSunday, "chkSunday");
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSunday.Properties.AutoWidth = true;
            this.chkSunday.Properties.Caption = resources.GetString("chkSunday.Properties.Caption");
            this.chkSunday.StyleController = this.pnlTaskSchedule;
            // 
            // rbRunDaily
            // 
            this.rbRunDaily.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRunDaily, "rbRunDaily");
            this.rbRunDaily.Name = "rbRunDaily";
            this.rbRunDaily.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunDaily.Properties.Caption = resources.GetString("rbRunDaily.Properties.Caption");
            this.rbRunDaily.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.Standard)));
            this.rbRunDaily.StyleController = this.pnlTaskSchedule;
            // 
            // dtFromThisTime
            // 
            resources.ApplyResources(this.dtFromThisTime, "dtFromThisTime");
            this.dtFromThisTime.Name = "dtFromThisTime";
            this.dtFromThisTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtFromThisTime.Properties.Mask.EditMask = resources.GetString("dtFromThisTime.Properties.Mask.EditMask");
            this.dtFromThisTime.StyleController = this.pnlTaskSchedule;
            // 
            // numRunEveryNHours
            // 
            resources.ApplyResources(this.numRunEveryNHours, "numRunEveryNHours");
            this.numRunEveryNHours.Name = "numRunEveryNHours";
            this.numRunEveryNHours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numRunEveryNHours.Properties.IsFloatValue = false;
            this.numRunEveryNHours.Properties.Mask.EditMask = resources.GetString("numRunEveryNHours.Properties.Mask.EditMask");
            this.numRunEveryNHours.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numRunEveryNHours.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRunEveryNHours.StyleController = this.pnlTaskSchedule;
            this.numRunEveryNHours.Value = 4D;
            this.numRunEveryNHours.ValueChanged += new System.EventHandler(this.NumRunEveryNHoursValueChanged);
            // 
            // chkUseSchedule
            // 
            this.chkUseSchedule.AutoSizeInLayoutControl = true;
            this.chkUseSchedule.CausesValidation = false;
            resources.ApplyResources(this.chkUseSchedule, "chkUseSchedule");
            this.chkUseSchedule.Name = "chkUseSchedule";
            this.chkUseSchedule.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkUseSchedule.Properties.AutoWidth = true;
            this.chkUseSchedule.Properties.Caption = resources.GetString("chkUseSchedule.Properties.Caption");
            this.chkUseSchedule.StyleController = this.pnlTaskSchedule;
            this.chkUseSchedule.CheckedChanged += new System.EventHandler(this.ChkUseScheduleCheckedChanged);
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkUseSchedule,
            this.pnlType,
            this.pnlHourly,
            this.pnlTime,
            this.pnlRunTime,
            this.pnlStartOptions});
            this.root.Name = "root";
            this.root.Size = new System.Drawing.Size(335, 373);
            this.root.TextVisible = false;
            // 
            // lcChkUseSchedule
            // 
            this.lcChkUseSchedule.Control = this.chkUseSchedule;
            this.lcChkUseSchedule.Location = new System.Drawing.Point(0, 0);
            this.lcChkUseSchedule.Name = "lcChkUseSchedule";
            this.lcChkUseSchedule.Size = new System.Drawing.Size(315, 23);
            this.lcChkUseSchedule.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkUseSchedule.TextVisible = false;
            // 
            // pnlType
            // 
            resources.ApplyResources(this.pnlType, "pnlType");
            this.pnlType.GroupBordersVisible = false;
            this.pnlType.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRbRunDaily,
            this.lcRbRunHourly});
            this.pnlType.Location = new System.Drawing.Point(0, 23);
            this.pnlType.Name = "pnlType";
            this.pnlType.Size = new System.Drawing.Size(315, 23);
            // 
            // lcRbRunDaily
            // 
            this.lcRbRunDaily.Control = this.rbRunDaily;
            this.lcRbRunDaily.Location = new System.Drawing.Point(57, 0);
            this.lcRbRunDaily.Name = "lcRbRunDaily";
            this.lcRbRunDaily.Size = new System.Drawing.Size(258, 23);
            this.lcRbRunDaily.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunDaily.TextVisible = false;
            // 
            // lcRbRunHourly
            // 
            this.lcRbRunHourly.Control = this.rbRunHourly;
            this.lcRbRunHourly.Location = new System.Drawing.Point(0, 0);
            this.lcRbRunHourly.Name = "lcRbRunHourly";
            this.lcRbRunHourly.Size = new System.Drawing.Size(57, 23);
            this.lcRbRunHourly.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunHourly.TextVisible = false;
            // 
            // pnlHourly
            // 
            resources.ApplyResources(this.pnlHourly, "pnlHourly");
            this.pnlHourly.GroupBordersVisible = false;
            this.pnlHourly.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDtFromThisTime,
            this.lcNumRunEveryNHours});
            this.pnlHourly.Location = new System.Drawing.Point(0, 46);
            this.pnlHourly.Name = "pnlHourly";
            this.pnlHourly.Size = new System.Drawing.Size(315, 48);
            // 
            // lcDtFromThisTime
            // 
            this.lcDtFromThisTime.Control = this.dtFromThisTime;
            this.lcDtFromThisTime.Location = new System.Drawing.Point(0, 24);
            this.lcDtFromThisTime.Name = "lcDtFromThisTime";
            this.lcDtFromThisTime.Size = new System.Drawing.Size(315, 24);
            resources.ApplyResources(this.lcDtFromThisTime, "lcDtFromThisTime");
            this.lcDtFromThisTime.TextSize = new System.Drawing.Size(98, 13);
            // 
            // lcNumRunEveryNHours
            // 
            this.lcNumRunEveryNHours.Control = this.numRunEveryNHours;
            this.lcNumRunEveryNHours.Location = new System.Drawing.Point(0, 0);
            this.lcNumRunEveryNHours.Name = "lcNumRunEveryNHours";
            this.lcNumRunEveryNHours.Size = new System.Drawing.Size(315, 24);
            resources.ApplyResources(this.lcNumRunEveryNHours, "lcNumRunEveryNHours");
            this.lcNumRunEveryNHours.TextSize = new System.Drawing.Size(98, 13);
            // 
            // pnlTime
            // 
            resources.ApplyResources(this.pnlTime, "pnlTime");
            this.pnlTime.GroupBordersVisible = false;
            this.pnlTime.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcDtRunTime});
            this.pnlTime.Location = new System.Drawing.Point(0, 94);
            this.pnlTime.Name = "pnlTime";
            this.pnlTime.Size = new System.Drawing.Size(315, 24);
            // 
            // lcDtRunTime
            // 
            this.lcDtRunTime.Control = this.dtRunTime;
            this.lcDtRunTime.Location = new System.Drawing.Point(0, 0);
            this.lcDtRunTime.Name = "lcDtRunTime";
            this.lcDtRunTime.Size = new System.Drawing.Size(315, 24);
            resources.ApplyResources(this.lcDtRunTime, "lcDtRunTime");
            this.lcDtRunTime.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcDtRunTime.TextSize = new System.Drawing.Size(26, 13);
            this.lcDtRunTime.TextToControlDistance = 5;
            // 
            // pnlRunTime
            // 
            resources.ApplyResources(this.pnlRunTime, "pnlRunTime");
            this.pnlRunTime.GroupBordersVisible = false;
            this.pnlRunTime.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRbOnTheseWeekdays,
            this.pnlDays,
            this.lcRbOnThisDayOfMonth,
            this.pnlMonth});
            this.pnlRunTime.Location = new System.Drawing.Point(0, 118);
            this.pnlRunTime.Name = "pnlRunTime";
            this.pnlRunTime.Size = new System.Drawing.Size(315, 164);
            // 
            // lcRbOnTheseWeekdays
            // 
            this.lcRbOnTheseWeekdays.Control = this.rbOnTheseWeekdays;
            this.lcRbOnTheseWeekdays.Location = new System.Drawing.Point(0, 0);
            this.lcRbOnTheseWeekdays.Name = "lcRbOnTheseWeekdays";
            this.lcRbOnTheseWeekdays.Size = new System.Drawing.Size(315, 23);
            this.lcRbOnTheseWeekdays.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbOnTheseWeekdays.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbOnTheseWeekdays.TextVisible = false;
            // 
            // pnlDays
            // 
            resources.ApplyResources(this.pnlDays, "pnlDays");
            this.pnlDays.GroupBordersVisible = false;
            this.pnlDays.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkMonday,
            this.lcChkSunday,
            this.lcChkTuesday,
            this.lcChkWednesday,
            this.lcChkThursday,
            this.lcChkFriday,
            this.lcChkSaturday});
            this.pnlDays.Location = new System.Drawing.Point(0, 23);
            this.pnlDays.Name = "pnlDays";
            this.pnlDays.Size = new System.Drawing.Size(315, 46);
            // 
            // lcChkMonday
            // 
            this.lcChkMonday.Control = this.chkMonday;
            this.lcChkMonday.Location = new System.Drawing.Point(84, 0);
            this.lcChkMonday.Name = "lcChkMonday";
            this.lcChkMonday.Size = new System.Drawing.Size(64, 23);
            this.lcChkMonday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkMonday.TextVisible = false;
            // 
            // lcChkSunday
            // 
            this.lcChkSunday.Control = this.chkSunday;
            this.lcChkSunday.Location = new System.Drawing.Point(0, 0);
            this.lcChkSunday.Name = "lcChkSunday";
            this.lcChkSunday.Size = new System.Drawing.Size(84, 23);
            this.lcChkSunday.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkSunday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSunday.TextVisible = false;
            // 
            // lcChkTuesday
            // 
            this.lcChkTuesday.Control = this.chkTuesday;
            this.lcChkTuesday.Location = new System.Drawing.Point(148, 0);
            this.lcChkTuesday.Name = "lcChkTuesday";
            this.lcChkTuesday.Size = new System.Drawing.Size(67, 23);
            this.lcChkTuesday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkTuesday.TextVisible = false;
            // 
            // lcChkWednesday
            // 
            this.lcChkWednesday.Control = this.chkWednesday;
            this.lcChkWednesday.Location = new System.Drawing.Point(215, 0);
            this.lcChkWednesday.Name = "lcChkWednesday";
            this.lcChkWednesday.Size = new System.Drawing.Size(100, 23);
            this.lcChkWednesday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkWednesday.TextVisible = false;
            // 
            // lcChkThursday
            // 
            this.lcChkThursday.Control = this.chkThursday;
            this.lcChkThursday.Location = new System.Drawing.Point(0, 23);
            this.lcChkThursday.Name = "lcChkThursday";
            this.lcChkThursday.Size = new System.Drawing.Size(93, 23);
            this.lcChkThursday.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkThursday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkThursday.TextVisible = false;
            // 
            // lcChkFriday
            // 
            this.lcChkFriday.Control = this.chkFriday;
            this.lcChkFriday.Location = new System.Drawing.Point(93, 23);
            this.lcChkFriday.Name = "lcChkFriday";
            this.lcChkFriday.Size = new System.Drawing.Size(56, 23);
            this.lcChkFriday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkFriday.TextVisible = false;
            // 
            // lcChkSaturday
            // 
            this.lcChkSaturday.Control = this.chkSaturday;
            this.lcChkSaturday.Location = new System.Drawing.Point(149, 23);
            this.lcChkSaturday.Name = "lcChkSaturday";
            this.lcChkSaturday.Size = new System.Drawing.Size(166, 23);
            this.lcChkSaturday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSaturday.TextVisible = false;
            // 
            // lcRbOnThisDayOfMonth
            // 
            this.lcRbOnThisDayOfMonth.Control = this.rbOnThisDayOfMonth;
            this.lcRbOnThisDayOfMonth.Location = new System.Drawing.Point(0, 69);
            this.lcRbOnThisDayOfMonth.Name = "lcRbOnThisDayOfMonth";
            this.lcRbOnThisDayOfMonth.Size = new System.Drawing.Size(315, 23);
            this.lcRbOnThisDayOfMonth.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbOnThisDayOfMonth.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbOnThisDayOfMonth.TextVisible = false;
            // 
            // pnlMonth
            // 
            resources.ApplyResources(this.pnlMonth, "pnlMonth");
            this.pnlMonth.GroupBordersVisible = false;
            this.pnlMonth.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcRbSpecificDayOfMonth,
            this.lcCmbDayOfMonth,
            this.lcRbMonthlyOrdinal,
            this.lcCmbMonthlyDayOrdinal,
            this.lcCmbMonthlyDays,
            this.lcNumPlusDays});
            this.pnlMonth.Location = new System.Drawing.Point(0, 92);
            this.pnlMonth.Name = "pnlMonth";
            this.pnlMonth.Size = new System.Drawing.Size(315, 72);
            // 
            // lcRbSpecificDayOfMonth
            // 
            this.lcRbSpecificDayOfMonth.Control = this.rbSpecificDayOfMonth;
            this.lcRbSpecificDayOfMonth.Location = new System.Drawing.Point(0, 0);
            this.lcRbSpecificDayOfMonth.Name = "lcRbSpecificDayOfMonth";
            this.lcRbSpecificDayOfMonth.Size = new System.Drawing.Size(74, 24);
            this.lcRbSpecificDayOfMonth.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcRbSpecificDayOfMonth.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbSpecificDayOfMonth.TextVisible = false;
            // 
            // lcCmbDayOfMonth
            // 
            this.lcCmbDayOfMonth.Control = this.cmbDayOfMonth;
            this.lcCmbDayOfMonth.Location = new System.Drawing.Point(74, 0);
            this.lcCmbDayOfMonth.Name = "lcCmbDayOfMonth";
            this.lcCmbDayOfMonth.Size = new System.Drawing.Size(241, 24);
            this.lcCmbDayOfMonth.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbDayOfMonth.TextVisible = false;
            // 
            // lcRbMonthlyOrdinal
            // 
            this.lcRbMonthlyOrdinal.Control = this.rbMonthlyOrdinal;
            this.lcRbMonthlyOrdinal.Location = new System.Drawing.Point(0, 24);
            this.lcRbMonthlyOrdinal.Name = "lcRbMonthlyOrdinal";
            this.lcRbMonthlyOrdinal.Size = new System.Drawing.Size(74, 48);
            this.lcRbMonthlyOrdinal.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcRbMonthlyOrdinal.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMonthlyOrdinal.TextVisible = false;
            // 
            // lcCmbMonthlyDayOrdinal
            // 
            this.lcCmbMonthlyDayOrdinal.Control = this.cmbMonthlyDayOrdinal;
            this.lcCmbMonthlyDayOrdinal.Location = new System.Drawing.Point(74, 24);
            this.lcCmbMonthlyDayOrdinal.Name = "lcCmbMonthlyDayOrdinal";
            this.lcCmbMonthlyDayOrdinal.Size = new System.Drawing.Size(117, 24);
            this.lcCmbMonthlyDayOrdinal.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbMonthlyDayOrdinal.TextVisible = false;
            // 
            // lcCmbMonthlyDays
            // 
            this.lcCmbMonthlyDays.Control = this.cmbMonthlyDays;
            this.lcCmbMonthlyDays.Location = new System.Drawing.Point(191, 24);
            this.lcCmbMonthlyDays.Name = "lcCmbMonthlyDays";
            this.lcCmbMonthlyDays.Size = new System.Drawing.Size(124, 24);
            this.lcCmbMonthlyDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbMonthlyDays.TextVisible = false;
            // 
            // lcNumPlusDays
            // 
            this.lcNumPlusDays.Control = this.numPlusDays;
            this.lcNumPlusDays.Location = new System.Drawing.Point(74, 48);
            this.lcNumPlusDays.Name = "lcNumPlusDays";
            this.lcNumPlusDays.Size = new System.Drawing.Size(241, 24);
            resources.ApplyResources(this.lcNumPlusDays, "lcNumPlusDays");
            this.lcNumPlusDays.TextSize = new System.Drawing.Size(98, 13);
            // 
            // pnlStartOptions
            // 
            resources.ApplyResources(this.pnlStartOptions, "pnlStartOptions");
            this.pnlStartOptions.GroupBordersVisible = false;
            this.pnlStartOptions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcChkRandomizeStartTimes,
            this.lcNumRandomizeMinutes,
            this.lcChkRunOnStartupIfMissed,
            this.lcChkStartupDelay,
            this.lcNumStartupDelayMinutes});
            this.pnlStartOptions.Location = new System.Drawing.Point(0, 282);
            this.pnlStartOptions.Name = "pnlStartOptions";
            this.pnlStartOptions.Size = new System.Drawing.Size(315, 71);
            // 
            // lcChkRandomizeStartTimes
            // 
            this.lcChkRandomizeStartTimes.Control = this.chkRandomizeStartTimes;
            this.lcChkRandomizeStartTimes.Location = new System.Drawing.Point(0, 0);
            this.lcChkRandomizeStartTimes.Name = "lcChkRandomizeStartTimes";
            this.lcChkRandomizeStartTimes.Size = new System.Drawing.Size(211, 24);
            this.lcChkRandomizeStartTimes.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkRandomizeStartTimes.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkRandomizeStartTimes.TextVisible = false;
            // 
            // lcNumRandomizeMinutes
            // 
            this.lcNumRandomizeMinutes.Control = this.numRandomizeMinutes;
            this.lcNumRandomizeMinutes.Location = new System.Drawing.Point(211, 0);
            this.lcNumRandomizeMinutes.Name = "lcNumRandomizeMinutes";
            this.lcNumRandomizeMinutes.Size = new System.Drawing.Size(104, 24);
            this.lcNumRandomizeMinutes.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumRandomizeMinutes.TextVisible = false;
            // 
            // lcChkRunOnStartupIfMissed
            // 
            this.lcChkRunOnStartupIfMissed.Control = this.chkRunOnStartupIfMissed;
            this.lcChkRunOnStartupIfMissed.Location = new System.Drawing.Point(0, 24);
            this.lcChkRunOnStartupIfMissed.Name = "lcChkRunOnStartupIfMissed";
            this.lcChkRunOnStartupIfMissed.Size = new System.Drawing.Size(315, 23);
            this.lcChkRunOnStartupIfMissed.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcChkRunOnStartupIfMissed.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkRunOnStartupIfMissed.TextVisible = false;
            // 
            // lcChkStartupDelay
            // 
            this.lcChkStartupDelay.Control = this.chkStartupDelay;
            this.lcChkStartupDelay.Location = new System.Drawing.Point(0, 47);
            this.lcChkStartupDelay.Name = "lcChkStartupDelay";
            this.lcChkStartupDelay.Size = new System.Drawing.Size(175, 24);
            this.lcChkStartupDelay.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcChkStartupDelay.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkStartupDelay.TextVisible = false;
            // 
            // lcNumStartupDelayMinutes
            // 
            this.lcNumStartupDelayMinutes.Control = this.numStartupDelayMinutes;
            this.lcNumStartupDelayMinutes.Location = new System.Drawing.Point(175, 47);
            this.lcNumStartupDelayMinutes.Name = "lcNumStartupDelayMinutes";
            this.lcNumStartupDelayMinutes.Size = new System.Drawing.Size(140, 24);
            this.lcNumStartupDelayMinutes.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumStartupDelayMinutes.TextVisible = false;
            // 
            // TaskSchedule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTaskSchedule);
            this.Name = "TaskSchedule";
            ((System.ComponentModel.ISupportInitialize)this.rbRunHourly.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTaskSchedule)).EndInit();
            this.pnlTaskSchedule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.numStartupDelayMinutes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkStartupDelay.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkRunOnStartupIfMissed.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkRandomizeStartTimes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numRandomizeMinutes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbMonthlyDays.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numPlusDays.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbMonthlyDayOrdinal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rbMonthlyOrdinal.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rbSpecificDayOfMonth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.cmbDayOfMonth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkSaturday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rbOnThisDayOfMonth.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dtRunTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkFriday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rbOnTheseWeekdays.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkThursday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkMonday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkWednesday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkTuesday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkSunday.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.rbRunDaily.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dtFromThisTime.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.numRunEveryNHours.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.chkUseSchedule.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkUseSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbRunDaily)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbRunHourly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHourly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtFromThisTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRunEveryNHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtRunTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRunTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbOnTheseWeekdays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMonday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSunday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkTuesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkWednesday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkThursday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkFriday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkSaturday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbOnThisDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbSpecificDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbDayOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbMonthlyOrdinal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMonthlyDayOrdinal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmbMonthlyDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumPlusDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStartOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRandomizeStartTimes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumRandomizeMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkRunOnStartupIfMissed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkStartupDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcNumStartupDelayMinutes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
