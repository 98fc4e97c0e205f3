/*
 * Sets up the report filter's date options and the bulletin, managed-machine, machine-name, scan
 * and deployment checklist panels.
 */
namespace MELRERO.Protect.Reports
{
    using System.Windows.Forms;

    using DevExpress.XtraEditors;

    using MELRERO.UI.UserControls;

    /// <summary>
    /// Filter for reports
    /// </summary>
    public sealed partial class ReportFilter : STForm
    {
        #region Methods

        /// <summary>
        /// Captions, sizes and editor button kinds are read from ReportFilter's resource file, not
        /// set in code.
        /// </summary>
        private void InitializeComponentPart4()
        {
            var resources =
                new global::System.ComponentModel.ComponentResourceManager(
                    typeof(global::MELRERO.Protect.Reports.ReportFilter));
            ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)(this.dtpSingleDate.Properties.CalendarTimeProperties)).Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[]
                    {
                        new DevExpress.XtraEditors.Controls.EditorButton(
                            (DevExpress.XtraEditors.Controls.ButtonPredefines)
                            resources.GetObject("dtpSingleDate.Properties.CalendarTimeProperties.Buttons"))
                    });
            this.dtpSingleDate.StyleController = this.plDates;
            resources.ApplyResources(this.optDatesBetween, "optDatesBetween");
            this.optDatesBetween.AutoSizeInLayoutControl = true;
            this.optDatesBetween.Name = "optDatesBetween";
            this.optDatesBetween.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optDatesBetween.Properties.Caption = resources.GetString("optDatesBetween.Properties.Caption");
            this.optDatesBetween.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optDatesBetween.StyleController = this.plDates;
            resources.ApplyResources(this.optDatesAll, "optDatesAll");
            this.optDatesAll.AutoSizeInLayoutControl = true;
            this.optDatesAll.Name = "optDatesAll";
            this.optDatesAll.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optDatesAll.Properties.Caption = resources.GetString("optDatesAll.Properties.Caption");
            this.optDatesAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optDatesAll.StyleController = this.plDates;
            resources.ApplyResources(this.optDatesSingle, "optDatesSingle");
            this.optDatesSingle.AutoSizeInLayoutControl = true;
            this.optDatesSingle.Name = "optDatesSingle";
            this.optDatesSingle.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optDatesSingle.Properties.Caption = resources.GetString("optDatesSingle.Properties.Caption");
            this.optDatesSingle.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optDatesSingle.StyleController = this.plDates;
            resources.ApplyResources(this.cboDatesSingle, "cboDatesSingle");
            this.cboDatesSingle.Name = "cboDatesSingle";
            this.cboDatesSingle.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboDatesSingle.Properties.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[]
                    {
                        new DevExpress.XtraEditors.Controls.EditorButton(
                            (DevExpress.XtraEditors.Controls.ButtonPredefines)
                            resources.GetObject("cboDatesSingle.Properties.Buttons"))
                    });
            this.cboDatesSingle.Properties.PopupFormMinSize = new System.Drawing.Size(150, 40);
            this.cboDatesSingle.Properties.PopupSizeable = true;
            this.cboDatesSingle.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboDatesSingle.StyleController = this.plDates;
            resources.ApplyResources(this.layoutControlGroup17, "layoutControlGroup17");
            this.layoutControlGroup17.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup17.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.lcOptDatesAll, this.lcOptDatesSingle, this.lcCboDatesSingle, this.lcOptDatesBetween,
                        this.lcDtpSingleDate, this.lcDtpStartDate, this.lcDtpSingleTime, this.lcDtpStartTime,
                        this.lcLblDatesBetween, this.lcDtpEndDate, this.lcDtpEndTime
                    });
            this.layoutControlGroup17.Name = "layoutControlGroup17";
            this.layoutControlGroup17.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup17.Size = new System.Drawing.Size(650, 500);
            this.lcOptDatesAll.Control = this.optDatesAll;
            this.lcOptDatesAll.Location = new System.Drawing.Point(0, 0);
            this.lcOptDatesAll.Name = "lcOptDatesAll";
            this.lcOptDatesAll.Size = new System.Drawing.Size(650, 24);
            this.lcOptDatesAll.TextSize = new System.Drawing.Size(0, 0);
            this.lcOptDatesAll.TextVisible = false;
            this.lcOptDatesSingle.Control = this.optDatesSingle;
            this.lcOptDatesSingle.Location = new System.Drawing.Point(0, 24);
            this.lcOptDatesSingle.Name = "lcOptDatesSingle";
            this.lcOptDatesSingle.Size = new System.Drawing.Size(24, 24);
            this.lcOptDatesSingle.TextSize = new System.Drawing.Size(0, 0);
            this.lcOptDatesSingle.TextVisible = false;
            this.lcCboDatesSingle.Control = this.cboDatesSingle;
            this.lcCboDatesSingle.Location = new System.Drawing.Point(24, 24);
            this.lcCboDatesSingle.Name = "lcCboDatesSingle";
            this.lcCboDatesSingle.Size = new System.Drawing.Size(154, 24);
            this.lcCboDatesSingle.TextSize = new System.Drawing.Size(0, 0);
            this.lcCboDatesSingle.TextVisible = false;
            this.lcOptDatesBetween.Control = this.optDatesBetween;
            this.lcOptDatesBetween.Location = new System.Drawing.Point(0, 48);
            this.lcOptDatesBetween.Name = "lcOptDatesBetween";
            this.lcOptDatesBetween.Size = new System.Drawing.Size(69, 430);
            this.lcOptDatesBetween.TextSize = new System.Drawing.Size(0, 0);
            this.lcOptDatesBetween.TextVisible = false;
            this.lcDtpSingleDate.Control = this.dtpSingleDate;
            this.lcDtpSingleDate.Location = new System.Drawing.Point(178, 24);
            this.lcDtpSingleDate.Name = "lcDtpSingleDate";
            this.lcDtpSingleDate.Size = new System.Drawing.Size(154, 24);
            this.lcDtpSingleDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpSingleDate.TextVisible = false;
            this.lcDtpStartDate.Control = this.dtpStartDate;
            this.lcDtpStartDate.Location = new System.Drawing.Point(69, 48);
            this.lcDtpStartDate.Name = "lcDtpStartDate";
            this.lcDtpStartDate.Size = new System.Drawing.Size(154, 24);
            this.lcDtpStartDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpStartDate.TextVisible = false;
            this.lcDtpSingleTime.Control = this.dtpSingleTime;
            this.lcDtpSingleTime.Location = new System.Drawing.Point(332, 24);
            this.lcDtpSingleTime.Name = "lcDtpSingleTime";
            this.lcDtpSingleTime.Size = new System.Drawing.Size(318, 24);
            this.lcDtpSingleTime.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpSingleTime.TextVisible = false;
            this.lcDtpStartTime.Control = this.dtpStartTime;
            this.lcDtpStartTime.Location = new System.Drawing.Point(223, 48);
            this.lcDtpStartTime.Name = "lcDtpStartTime";
            this.lcDtpStartTime.Size = new System.Drawing.Size(427, 24);
            this.lcDtpStartTime.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpStartTime.TextVisible = false;
            this.lcLblDatesBetween.Control = this.lblDatesBetween;
            this.lcLblDatesBetween.Location = new System.Drawing.Point(69, 72);
            this.lcLblDatesBetween.Name = "lcLblDatesBetween";
            this.lcLblDatesBetween.Size = new System.Drawing.Size(581, 17);
            this.lcLblDatesBetween.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDatesBetween.TextVisible = false;
            this.lcDtpEndDate.Control = this.dtpEndDate;
            this.lcDtpEndDate.Location = new System.Drawing.Point(69, 89);
            this.lcDtpEndDate.Name = "lcDtpEndDate";
            this.lcDtpEndDate.Size = new System.Drawing.Size(154, 389);
            this.lcDtpEndDate.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpEndDate.TextVisible = false;
            this.lcDtpEndTime.Control = this.dtpEndTime;
            this.lcDtpEndTime.Location = new System.Drawing.Point(223, 89);
            this.lcDtpEndTime.Name = "lcDtpEndTime";
            this.lcDtpEndTime.Size = new System.Drawing.Size(427, 389);
            this.lcDtpEndTime.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpEndTime.TextVisible = false;
            this.plBulletinIDs.AllowCustomization = false;
            this.plBulletinIDs.Controls.Add(this.cmdUncheckAllBulletinIDs);
            this.plBulletinIDs.Controls.Add(this.label5);
            this.plBulletinIDs.Controls.Add(this.cmdCheckAllBulletinIDs);
            this.plBulletinIDs.Controls.Add(this.optBulletinIDsExclude);
            this.plBulletinIDs.Controls.Add(this.lstBulletinIDs);
            this.plBulletinIDs.Controls.Add(this.optBulletinIDsInclude);
            resources.ApplyResources(this.plBulletinIDs, "plBulletinIDs");
            this.plBulletinIDs.Name = "plBulletinIDs";
            this.plBulletinIDs.Root = this.layoutControlGroup10;
            this.cmdUncheckAllBulletinIDs.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllBulletinIDs, "cmdUncheckAllBulletinIDs");
            this.cmdUncheckAllBulletinIDs.Name = "cmdUncheckAllBulletinIDs";
            this.cmdUncheckAllBulletinIDs.StyleController = this.plBulletinIDs;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.StyleController = this.plBulletinIDs;
            this.cmdCheckAllBulletinIDs.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllBulletinIDs, "cmdCheckAllBulletinIDs");
            this.cmdCheckAllBulletinIDs.Name = "cmdCheckAllBulletinIDs";
            this.cmdCheckAllBulletinIDs.StyleController = this.plBulletinIDs;
            this.optBulletinIDsExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optBulletinIDsExclude, "optBulletinIDsExclude");
            this.optBulletinIDsExclude.Name = "optBulletinIDsExclude";
            this.optBulletinIDsExclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optBulletinIDsExclude.Properties.Caption = resources.GetString("optBulletinIDsExclude.Properties.Caption");
            this.optBulletinIDsExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optBulletinIDsExclude.StyleController = this.plBulletinIDs;
            this.lstBulletinIDs.CheckOnClick = true;
            this.lstBulletinIDs.HorizontalScrollbar = true;
            resources.ApplyResources(this.lstBulletinIDs, "lstBulletinIDs");
            this.lstBulletinIDs.Name = "lstBulletinIDs";
            this.lstBulletinIDs.SelectionMode = SelectionMode.MultiExtended;
            this.lstBulletinIDs.StyleController = this.plBulletinIDs;
            this.optBulletinIDsInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optBulletinIDsInclude, "optBulletinIDsInclude");
            this.optBulletinIDsInclude.Name = "optBulletinIDsInclude";
            this.optBulletinIDsInclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optBulletinIDsInclude.Properties.Caption = resources.GetString("optBulletinIDsInclude.Properties.Caption");
            this.optBulletinIDsInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optBulletinIDsInclude.StyleController = this.plBulletinIDs;
            resources.ApplyResources(this.layoutControlGroup10, "layoutControlGroup10");
            this.layoutControlGroup10.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup10.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.layoutControlItem60, this.layoutControlItem61, this.layoutControlItem62,
                        this.layoutControlItem63, this.layoutControlItem64, this.layoutControlItem65
                    });
            this.layoutControlGroup10.Name = "layoutControlGroup10";
            this.layoutControlGroup10.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup10.Size = new System.Drawing.Size(650, 500);
            this.layoutControlItem60.Control = this.label5;
            this.layoutControlItem60.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem60.Name = "layoutControlItem60";
            this.layoutControlItem60.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem60.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem60.TextVisible = false;
            this.layoutControlItem61.Control = this.optBulletinIDsInclude;
            this.layoutControlItem61.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem61.Name = "layoutControlItem61";
            this.layoutControlItem61.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem61.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem61.TextVisible = false;
            this.layoutControlItem62.Control = this.optBulletinIDsExclude;
            this.layoutControlItem62.Location = new System.Drawing.Point(62, 17);
            this.layoutControlItem62.Name = "layoutControlItem62";
            this.layoutControlItem62.Size = new System.Drawing.Size(588, 24);
            this.layoutControlItem62.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem62.TextVisible = false;
            this.layoutControlItem63.Control = this.lstBulletinIDs;
            this.layoutControlItem63.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem63.Name = "layoutControlItem63";
            this.layoutControlItem63.Size = new System.Drawing.Size(650, 410);
            this.layoutControlItem63.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem63.TextVisible = false;
            this.layoutControlItem64.Control = this.cmdCheckAllBulletinIDs;
            this.layoutControlItem64.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem64.Name = "layoutControlItem64";
            this.layoutControlItem64.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem64.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem64.TextVisible = false;
            this.layoutControlItem65.Control = this.cmdUncheckAllBulletinIDs;
            this.layoutControlItem65.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem65.Name = "layoutControlItem65";
            this.layoutControlItem65.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem65.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem65.TextVisible = false;
            this.plManagedMachines.AllowCustomization = false;
            this.plManagedMachines.Controls.Add(this.cmdUncheckAllManagedMachines);
            this.plManagedMachines.Controls.Add(this.lstManagedMachines);
            this.plManagedMachines.Controls.Add(this.cmdCheckAllManagedMachines);
            this.plManagedMachines.Controls.Add(this.label23);
            this.plManagedMachines.Controls.Add(this.optManagedMachinesInclude);
            this.plManagedMachines.Controls.Add(this.optManagedMachinesExclude);
            resources.ApplyResources(this.plManagedMachines, "plManagedMachines");
            this.plManagedMachines.Name = "plManagedMachines";
            this.plManagedMachines.Root = this.layoutControlGroup7;
            this.cmdUncheckAllManagedMachines.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllManagedMachines, "cmdUncheckAllManagedMachines");
            this.cmdUncheckAllManagedMachines.Name = "cmdUncheckAllManagedMachines";
            this.cmdUncheckAllManagedMachines.StyleController = this.plManagedMachines;
            resources.ApplyResources(this.lstManagedMachines, "lstManagedMachines");
            this.lstManagedMachines.CheckOnClick = true;
            this.lstManagedMachines.Name = "lstManagedMachines";
            this.lstManagedMachines.SelectionMode = SelectionMode.MultiExtended;
            this.lstManagedMachines.StyleController = this.plManagedMachines;
            this.cmdCheckAllManagedMachines.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllManagedMachines, "cmdCheckAllManagedMachines");
            this.cmdCheckAllManagedMachines.Name = "cmdCheckAllManagedMachines";
            this.cmdCheckAllManagedMachines.StyleController = this.plManagedMachines;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            this.label23.StyleController = this.plManagedMachines;
            this.optManagedMachinesInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optManagedMachinesInclude, "optManagedMachinesInclude");
            this.optManagedMachinesInclude.Name = "optManagedMachinesInclude";
            this.optManagedMachinesInclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optManagedMachinesInclude.Properties.Caption =
                resources.GetString("optManagedMachinesInclude.Properties.Caption");
            this.optManagedMachinesInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optManagedMachinesInclude.StyleController = this.plManagedMachines;
            this.optManagedMachinesExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optManagedMachinesExclude, "optManagedMachinesExclude");
            this.optManagedMachinesExclude.Name = "optManagedMachinesExclude";
            this.optManagedMachinesExclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optManagedMachinesExclude.Properties.Caption =
                resources.GetString("optManagedMachinesExclude.Properties.Caption");
            this.optManagedMachinesExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optManagedMachinesExclude.StyleController = this.plManagedMachines;
            resources.ApplyResources(this.layoutControlGroup7, "layoutControlGroup7");
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.layoutControlItem41, this.layoutControlItem42, this.layoutControlItem43,
                        this.layoutControlItem44, this.layoutControlItem45, this.layoutControlItem46
                    });
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup7.Size = new System.Drawing.Size(650, 500);
            this.layoutControlItem41.Control = this.label23;
            this.layoutControlItem41.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem41.Name = "layoutControlItem41";
            this.layoutControlItem41.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem41.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem41.TextVisible = false;
            this.layoutControlItem42.Control = this.optManagedMachinesInclude;
            this.layoutControlItem42.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem42.Name = "layoutControlItem42";
            this.layoutControlItem42.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem42.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem42.TextVisible = false;
            this.layoutControlItem43.Control = this.optManagedMachinesExclude;
            this.layoutControlItem43.Location = new System.Drawing.Point(62, 17);
            this.layoutControlItem43.Name = "layoutControlItem43";
            this.layoutControlItem43.Size = new System.Drawing.Size(588, 24);
            this.layoutControlItem43.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem43.TextVisible = false;
            this.layoutControlItem44.Control = this.lstManagedMachines;
            this.layoutControlItem44.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem44.Name = "layoutControlItem44";
            this.layoutControlItem44.Size = new System.Drawing.Size(650, 410);
            this.layoutControlItem44.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem44.TextVisible = false;
            this.layoutControlItem45.Control = this.cmdCheckAllManagedMachines;
            this.layoutControlItem45.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem45.Name = "layoutControlItem45";
            this.layoutControlItem45.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem45.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem45.TextVisible = false;
            this.layoutControlItem46.Control = this.cmdUncheckAllManagedMachines;
            this.layoutControlItem46.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem46.Name = "layoutControlItem46";
            this.layoutControlItem46.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem46.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem46.TextVisible = false;
            this.plMachineNames.AllowCustomization = false;
            this.plMachineNames.Controls.Add(this.cmdUncheckAllMachines);
            this.plMachineNames.Controls.Add(this.cmdCheckAllMachines);
            this.plMachineNames.Controls.Add(this.lstMachineNames);
            this.plMachineNames.Controls.Add(this.optMachinesInclude);
            this.plMachineNames.Controls.Add(this.optMachinesExclude);
            this.plMachineNames.Controls.Add(this.label15);
            this.plMachineNames.Controls.Add(this.cboViewMachineNamesBy);
            resources.ApplyResources(this.plMachineNames, "plMachineNames");
            this.plMachineNames.Name = "plMachineNames";
            this.plMachineNames.Root = this.layoutControlGroup8;
            this.cmdUncheckAllMachines.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllMachines, "cmdUncheckAllMachines");
            this.cmdUncheckAllMachines.Name = "cmdUncheckAllMachines";
            this.cmdUncheckAllMachines.StyleController = this.plMachineNames;
            this.cmdUncheckAllMachines.Click += new System.EventHandler(this.CmdUncheckAllClick);
            this.cmdCheckAllMachines.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllMachines, "cmdCheckAllMachines");
            this.cmdCheckAllMachines.Name = "cmdCheckAllMachines";
            this.cmdCheckAllMachines.StyleController = this.plMachineNames;
            this.cmdCheckAllMachines.Click += new System.EventHandler(this.CmdCheckAllClick);
            resources.ApplyResources(this.lstMachineNames, "lstMachineNames");
            this.lstMachineNames.CheckOnClick = true;
            this.lstMachineNames.Name = "lstMachineNames";
            this.lstMachineNames.SelectionMode = SelectionMode.MultiExtended;
            this.lstMachineNames.StyleController = this.plMachineNames;
            this.lstMachineNames.ItemCheck +=
                new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.LstMachineNamesItemCheck);
            resources.ApplyResources(this.optMachinesInclude, "optMachinesInclude");
            this.optMachinesInclude.AutoSizeInLayoutControl = true;
            this.optMachinesInclude.Name = "optMachinesInclude";
            this.optMachinesInclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optMachinesInclude.Properties.Caption = resources.GetString("optMachinesInclude.Properties.Caption");
            this.optMachinesInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optMachinesInclude.StyleController = this.plMachineNames;
            resources.ApplyResources(this.optMachinesExclude, "optMachinesExclude");
            this.optMachinesExclude.AutoSizeInLayoutControl = true;
            this.optMachinesExclude.Name = "optMachinesExclude";
            this.optMachinesExclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optMachinesExclude.Properties.Caption = resources.GetString("optMachinesExclude.Properties.Caption");
            this.optMachinesExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optMachinesExclude.StyleController = this.plMachineNames;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.label15.StyleController = this.plMachineNames;
            resources.ApplyResources(this.cboViewMachineNamesBy, "cboViewMachineNamesBy");
            this.cboViewMachineNamesBy.Name = "cboViewMachineNamesBy";
            this.cboViewMachineNamesBy.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cboViewMachineNamesBy.Properties.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[]
                    {
                        new DevExpress.XtraEditors.Controls.EditorButton(
                            (DevExpress.XtraEditors.Controls.ButtonPredefines)
                            resources.GetObject("cboViewMachineNamesBy.Properties.Buttons"))
                    });
            this.cboViewMachineNamesBy.Properties.PopupFormMinSize = new System.Drawing.Size(533, 40);
            this.cboViewMachineNamesBy.Properties.PopupSizeable = true;
            this.cboViewMachineNamesBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboViewMachineNamesBy.StyleController = this.plMachineNames;
            resources.ApplyResources(this.layoutControlGroup8, "layoutControlGroup8");
            this.layoutControlGroup8.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup8.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.layoutControlItem47, this.layoutControlItem48, this.layoutControlItem49,
                        this.layoutControlItem50, this.layoutControlItem51, this.layoutControlItem52,
                        this.layoutControlItem53
                    });
            this.layoutControlGroup8.Name = "layoutControlGroup8";
            this.layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup8.Size = new System.Drawing.Size(650, 500);
            this.layoutControlItem47.Control = this.label15;
            this.layoutControlItem47.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem47.Name = "layoutControlItem47";
            this.layoutControlItem47.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem47.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem47.TextVisible = false;
            this.layoutControlItem48.Control = this.cboViewMachineNamesBy;
            this.layoutControlItem48.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem48.Name = "layoutControlItem48";
            this.layoutControlItem48.Size = new System.Drawing.Size(650, 24);
            resources.ApplyResources(this.layoutControlItem48, "layoutControlItem48");
            this.layoutControlItem48.TextSize = new System.Drawing.Size(41, 13);
            this.layoutControlItem49.Control = this.optMachinesInclude;
            this.layoutControlItem49.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem49.Name = "layoutControlItem49";
            this.layoutControlItem49.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem49.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem49.TextVisible = false;
            this.layoutControlItem50.Control = this.optMachinesExclude;
            this.layoutControlItem50.Location = new System.Drawing.Point(62, 41);
            this.layoutControlItem50.Name = "layoutControlItem50";
            this.layoutControlItem50.Size = new System.Drawing.Size(588, 24);
            this.layoutControlItem50.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem50.TextVisible = false;
            this.layoutControlItem51.Control = this.lstMachineNames;
            this.layoutControlItem51.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItem51.Name = "layoutControlItem51";
            this.layoutControlItem51.Size = new System.Drawing.Size(650, 386);
            this.layoutControlItem51.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem51.TextVisible = false;
            this.layoutControlItem52.Control = this.cmdCheckAllMachines;
            this.layoutControlItem52.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem52.Name = "layoutControlItem52";
            this.layoutControlItem52.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem52.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem52.TextVisible = false;
            this.layoutControlItem53.Control = this.cmdUncheckAllMachines;
            this.layoutControlItem53.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem53.Name = "layoutControlItem53";
            this.layoutControlItem53.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem53.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem53.TextVisible = false;
            this.plScanNames.AllowCustomization = false;
            this.plScanNames.Controls.Add(this.cmdUncheckAllScans);
            this.plScanNames.Controls.Add(this.cmdCheckAllScans);
            this.plScanNames.Controls.Add(this.lstScans);
            this.plScanNames.Controls.Add(this.optUseAggregate);
            this.plScanNames.Controls.Add(this.optScanNamesExclude);
            this.plScanNames.Controls.Add(this.label1);
            this.plScanNames.Controls.Add(this.optScanNamesInclude);
            resources.ApplyResources(this.plScanNames, "plScanNames");
            this.plScanNames.Name = "plScanNames";
            this.plScanNames.Root = this.layoutControlGroup3;
            this.cmdUncheckAllScans.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllScans, "cmdUncheckAllScans");
            this.cmdUncheckAllScans.Name = "cmdUncheckAllScans";
            this.cmdUncheckAllScans.StyleController = this.plScanNames;
            this.cmdCheckAllScans.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllScans, "cmdCheckAllScans");
            this.cmdCheckAllScans.Name = "cmdCheckAllScans";
            this.cmdCheckAllScans.StyleController = this.plScanNames;
            this.lstScans.CheckOnClick = true;
            this.lstScans.HorizontalScrollbar = true;
            resources.ApplyResources(this.lstScans, "lstScans");
            this.lstScans.Name = "lstScans";
            this.lstScans.SelectionMode = SelectionMode.MultiExtended;
            this.lstScans.StyleController = this.plScanNames;
            this.optUseAggregate.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optUseAggregate, "optUseAggregate");
            this.optUseAggregate.Name = "optUseAggregate";
            this.optUseAggregate.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optUseAggregate.Properties.Caption = resources.GetString("optUseAggregate.Properties.Caption");
            this.optUseAggregate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optUseAggregate.StyleController = this.plScanNames;
            this.optUseAggregate.CheckedChanged += new System.EventHandler(this.OptUseAggregateCheckedChanged);
            this.optScanNamesExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optScanNamesExclude, "optScanNamesExclude");
            this.optScanNamesExclude.Name = "optScanNamesExclude";
            this.optScanNamesExclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optScanNamesExclude.Properties.Caption = resources.GetString("optScanNamesExclude.Properties.Caption");
            this.optScanNamesExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optScanNamesExclude.StyleController = this.plScanNames;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.StyleController = this.plScanNames;
            this.optScanNamesInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optScanNamesInclude, "optScanNamesInclude");
            this.optScanNamesInclude.Name = "optScanNamesInclude";
            this.optScanNamesInclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optScanNamesInclude.Properties.Caption = resources.GetString("optScanNamesInclude.Properties.Caption");
            this.optScanNamesInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optScanNamesInclude.StyleController = this.plScanNames;
            resources.ApplyResources(this.layoutControlGroup3, "layoutControlGroup3");
            this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup3.Items.AddRange(
                new DevExpress.XtraLayout.BaseLayoutItem[]
                    {
                        this.layoutControlItem13, this.layoutControlItem14, this.layoutControlItem15,
                        this.layoutControlItem16, this.layoutControlItem17, this.layoutControlItem18,
                        this.layoutControlItem19
                    });
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup3.Size = new System.Drawing.Size(650, 500);
            this.layoutControlItem13.Control = this.label1;
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem13.Name = "layoutControlItem13";
            this.layoutControlItem13.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            this.layoutControlItem14.Control = this.optScanNamesInclude;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            this.layoutControlItem15.Control = this.optScanNamesExclude;
            this.layoutControlItem15.Location = new System.Drawing.Point(62, 17);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(64, 24);
            this.layoutControlItem15.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem15.TextVisible = false;
            this.layoutControlItem16.Control = this.optUseAggregate;
            this.layoutControlItem16.Location = new System.Drawing.Point(126, 17);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(524, 24);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            this.layoutControlItem17.Control = this.lstScans;
            this.layoutControlItem17.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem17.Name = "layoutControlItem17";
            this.layoutControlItem17.Size = new System.Drawing.Size(650, 410);
            this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem17.TextVisible = false;
            this.layoutControlItem18.Control = this.cmdCheckAllScans;
            this.layoutControlItem18.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem18.Name = "layoutControlItem18";
            this.layoutControlItem18.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem18.TextVisible = false;
            this.layoutControlItem19.Control = this.cmdUncheckAllScans;
            this.layoutControlItem19.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            this.plDeploymentNames.AllowCustomization = false;
            this.plDeploymentNames.Controls.Add(this.cmdUncheckAllDeployments);
            this.plDeploymentNames.Controls.Add(this.cmdCheckAllDeployments);
            this.plDeploymentNames.Controls.Add(this.lstDeployments);
            this.plDeploymentNames.Controls.Add(this.optDeploymentsExclude);
            this.plDeploymentNames.Controls.Add(this.optDeploymentsInclude);
            this.plDeploymentNames.Controls.Add(this.label2);
            resources.ApplyResources(this.plDeploymentNames, "plDeploymentNames");
            this.plDeploymentNames.Name = "plDeploymentNames";
            this.plDeploymentNames.Root = this.layoutControlGroup5;
            this.cmdUncheckAllDeployments.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllDeployments, "cmdUncheckAllDeployments");
            this.cmdUncheckAllDeployments.Name = "cmdUncheckAllDeployments";
            this.cmdUncheckAllDeployments.StyleController = this.plDeploymentNames;
            this.cmdCheckAllDeployments.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllDeployments, "cmdCheckAllDeployments");
            this.cmdCheckAllDeployments.Name = "cmdCheckAllDeployments";
            this.cmdCheckAllDeployments.StyleController = this.plDeploymentNames;
            resources.ApplyResources(this.lstDeployments, "lstDeployments");
            this.lstDeployments.CheckOnClick = true;
            this.lstDeployments.Name = "lstDeployments";
            this.lstDeployments.SelectionMode = SelectionMode.MultiExtended;
            this.lstDeployments.StyleController = this.plDeploymentNames;
            this.optDeploymentsExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optDeploymentsExclude, "optDeploymentsExclude");
            this.optDeploymentsExclude.Name = "optDeploymentsExclude";
            this.optDeploymentsExclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optDeploymentsExclude.Properties.Caption =
                resources.GetString("optDeploymentsExclude.Properties.Caption");
            this.optDeploymentsExclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optDeploymentsExclude.StyleController = this.plDeploymentNames;
            this.optDeploymentsInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optDeploymentsInclude, "optDeploymentsInclude");
            this.optDeploymentsInclude.Name = "optDeploymentsInclude";
            this.optDeploymentsInclude.Properties.AccessibleRole = AccessibleRole.RadioButton;
            this.optDeploymentsInclude.Properties.Caption =
                resources.GetString("optDeploymentsInclude.Properties.Caption");
            this.optDeploymentsInclude.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.optDeploymentsInclude.StyleController = this.plDeploymentNames;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.StyleController = this.plDeploymentNames;
            resources.ApplyResources(this.layoutControlGroup5, "layoutControlGroup5");
        }

        #endregion
    }
}
