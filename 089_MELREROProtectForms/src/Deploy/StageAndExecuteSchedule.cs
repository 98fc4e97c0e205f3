/*
 * Lets the user choose when staging happens (now or at a set time) and whether and when execution
 * follows (not at all, immediately, at a set time, or at reboot). It turns those choices into a
 * StageSpecification and an ExecutionSpecification. The constructor groups the radio buttons and
 * wires the handlers. Those handlers enable each date picker only while its scheduled option is
 * selected, and raise ExecuteOptionChanged on execute changes. OnLoadAsync sets the defaults, and
 * SetSchedule loads an existing schedule over them. IsValid checks for missing dates and prompts
 * the user; the Create methods read the pickers without any such check.
 */
#nullable disable
using DevExpress.Utils;
using DevExpress.XtraEditors;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;
using MELRERO.UI.UserControls;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace MELRERO.Protect.Forms.Deploy
{
  public sealed class StageAndExecuteSchedule : STUserControl
  {
    private System.ComponentModel.IContainer components;
    private MELRERO.UI.UserControls.STLayoutControl pnlStageAndExecuteSchedule;
    private MELRERO.UI.UserControls.STLayoutControlGroup root;
    private MELRERO.UI.UserControls.STLabel lblStage;
    private DevExpress.XtraLayout.LayoutControlItem lcStage;
    private MELRERO.UI.UserControls.STRadioButton rbStageNow;
    private DevExpress.XtraLayout.LayoutControlItem lcStageNow;
    private MELRERO.UI.UserControls.STRadioButton rbStageScheduleAt;
    private DevExpress.XtraLayout.LayoutControlItem lcStageScheduleAt;
    private MELRERO.UI.UserControls.STDateTimePicker dtpStageScheduleAt;
    private DevExpress.XtraLayout.LayoutControlItem lcDtpStageScheduleAt;
    private MELRERO.UI.UserControls.STLabel lblExecute;
    private DevExpress.XtraLayout.LayoutControlItem lcExecute;
    private MELRERO.UI.UserControls.STRadioButton rbInstallDoNot;
    private DevExpress.XtraLayout.LayoutControlItem lcInstallDoNot;
    private MELRERO.UI.UserControls.STRadioButton rbInstall;
    private DevExpress.XtraLayout.LayoutControlItem lcInstall;
    private MELRERO.UI.UserControls.STRadioButton rbInstallImmediate;
    private DevExpress.XtraLayout.LayoutControlItem lcInstallImmediate;
    private MELRERO.UI.UserControls.STRadioButton rbInstallSchedule;
    private DevExpress.XtraLayout.LayoutControlItem lcInstallSchedule;
    private MELRERO.UI.UserControls.STDateTimePicker dtpInstallSchedule;
    private DevExpress.XtraLayout.LayoutControlItem lcDtpInstallSchedule;
    private MELRERO.UI.UserControls.STRadioButton rbInstallAtReboot;
    private DevExpress.XtraLayout.LayoutControlItem lcInstallAtReboot;

    /// <summary>
    /// Raised from OnExecuteOptionChanged with two flags: whether "do not execute" is checked and
    /// whether "at reboot" is checked.
    /// </summary>
    public event EventHandler<ExecuteOptionEventArgs> ExecuteOptionChanged;

    public StageAndExecuteSchedule()
    {
      this.InitializeComponent();
            // RadioGroupIndex makes the buttons sharing an index mutually exclusive: group 0 is
            // stage now or scheduled, group 1 is do-not-execute or install, and group 2 holds the
            // three install timings. Group 2 is separate from group 1, so a timing choice stays
            // selected while "do not" is checked.
            this.rbStageNow.Properties.RadioGroupIndex = 0;
            this.rbStageScheduleAt.Properties.RadioGroupIndex = 0;
      this.rbInstallDoNot.Properties.RadioGroupIndex = 1;
      this.rbInstall.Properties.RadioGroupIndex = 1;
      this.rbInstallImmediate.Properties.RadioGroupIndex = 2;
      this.rbInstallAtReboot.Properties.RadioGroupIndex = 2;
      this.rbInstallSchedule.Properties.RadioGroupIndex = 2;
      this.rbStageNow.CheckedChanged += new EventHandler(this.RbStageWhenCheckedChanged);
      this.rbStageScheduleAt.CheckedChanged += new EventHandler(this.RbStageWhenCheckedChanged);
      this.rbInstallDoNot.CheckedChanged += new EventHandler(this.RbInstallOptionCheckChanged);
      this.rbInstall.CheckedChanged += new EventHandler(this.RbInstallOptionCheckChanged);
      this.rbInstallAtReboot.CheckedChanged += new EventHandler(this.RbInstallWhenChanged);
      this.rbInstallSchedule.CheckedChanged += new EventHandler(this.RbInstallWhenChanged);
      this.rbInstallImmediate.CheckedChanged += new EventHandler(this.RbInstallWhenChanged);
      // Only the staging picker is watched, because its value becomes the install picker's
      // minimum.
      this.dtpStageScheduleAt.EditValueChanged += new EventHandler(this.DtpStageScheduleAtEditValueChanged);
    }

    /// <summary>
    /// The picker's value is read even when execution is not Scheduled. SpecifyKind marks it as
    /// local time without shifting the clock value. No TimeSpan is supplied.
    /// </summary>
    public ExecutionSpecification CreateExecutionSchedule() => new ExecutionSpecification(this.GetExecuteType(), new DateTime?(DateTime.SpecifyKind(this.dtpInstallSchedule.DateTime, DateTimeKind.Local)), new TimeSpan?());

    /// <summary>
    /// Same shape as CreateExecutionSchedule, reading the staging picker and the staging radio.
    /// </summary>
    public StageSpecification CreateStageSchedule() => new StageSpecification(this.GetStagingType(), new DateTime?(DateTime.SpecifyKind(this.dtpStageScheduleAt.DateTime, DateTimeKind.Local)), new TimeSpan?());

    /// <summary>
    /// Returns false after showing an error when a scheduled option has no date. Otherwise it
    /// returns the answer from UserPrompt.FutureOperationWarning. Example: staging scheduled with
    /// execution Immediate gives executeDate null, so it returns true without any prompt. With both
    /// scheduled, both times go to the prompt.
    /// </summary>
    public bool IsValid()
    {
      MELRERO.Data.Protect.Deployments.StageType stagingType = this.GetStagingType();
      MELRERO.Data.Protect.Deployments.DeploymentType executeType = this.GetExecuteType();
      if (stagingType == MELRERO.Data.Protect.Deployments.StageType.Scheduled)
      {
        if (this.dtpStageScheduleAt.EditValue == null)
        {
          STMessageBox.ShowError(this, FormResources.ScheduledStagingNeedsDateTime, FormResources.Deployment);
          return false;
        }
        if (executeType == MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled && this.dtpInstallSchedule.EditValue == null)
        {
          STMessageBox.ShowError(this, FormResources.ScheduledDeploymentNeedsDateTime, FormResources.Deployment);
          return false;
        }
        DateTime? executeDate = executeType == MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled ? new DateTime?(this.dtpInstallSchedule.DateTime) : new DateTime?();
        return !executeDate.HasValue || UserPrompt.FutureOperationWarning(this, new DateTime?(this.dtpStageScheduleAt.DateTime), executeDate, FormResources.Deployment, FormResources.Deployment);
      }
      if (executeType == MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled)
      {
        if (this.dtpInstallSchedule.EditValue == null)
        {
          STMessageBox.ShowError(this, FormResources.ScheduledDeploymentNeedsDateTime, FormResources.Deployment);
          return false;
        }
        // Scheduled staging already returned above, so stageDate is null here and only the
        // execution time reaches the prompt.
        DateTime? stageDate = stagingType == MELRERO.Data.Protect.Deployments.StageType.Scheduled ? new DateTime?(this.dtpStageScheduleAt.DateTime) : new DateTime?();
        return UserPrompt.FutureOperationWarning(this, stageDate, new DateTime?(this.dtpInstallSchedule.DateTime), FormResources.ExecutionLowercase, FormResources.ExecutionLowercase);
      }
      return true;
    }

    /// <summary>
    /// Defaults are stage now and execute immediately, with both pickers cleared and disabled. The
    /// minimums are taken from one clock reading. Loaded at 10:00, staging can be no earlier than
    /// 10:05 and execution no earlier than 10:06. Setting Checked here runs the handlers wired in
    /// the constructor.
    /// </summary>
    protected override Task OnLoadAsync()
    {
      DateTime dtCurrTime = DateTime.Now;
      this.rbStageNow.Checked = true;
      this.dtpStageScheduleAt.MinDate = dtCurrTime.AddMinutes(5.0);
      this.dtpStageScheduleAt.EditValue = null;
      this.dtpStageScheduleAt.Enabled = false;
      this.rbInstallImmediate.Checked = true;
      this.dtpInstallSchedule.MinDate = dtCurrTime.AddMinutes(6.0);
      this.dtpInstallSchedule.EditValue = null;
      this.dtpInstallSchedule.Enabled = false;
      return Task.CompletedTask;
    }

    /// <summary>
    /// Builds the same arguments that OnExecuteOptionChanged sends, so callers can read the current
    /// state without waiting for the event.
    /// </summary>
    internal ExecuteOptionEventArgs BuildCurrentArguments() => new ExecuteOptionEventArgs(this.rbInstallDoNot.Checked, this.rbInstallAtReboot.Checked);

    /// <summary>
    /// Passing false leaves the designer captions as they are. Passing true relabels four options
    /// for uninstalling; the scheduled-timing caption is not changed.
    /// </summary>
    internal void ConfigureForUninstall(bool uninstall)
    {
      if (!uninstall)
        return;
      this.rbInstallDoNot.Text = FormResources.DeploymentUninstallCopyOnly;
      this.rbInstallAtReboot.Text = FormResources.DeploymentUninstallAtReboot;
      this.rbInstall.Text = FormResources.DeploymentUninstallPatches;
      this.rbInstallImmediate.Text = FormResources.DeploymentUninstallImmediate;
    }

    /// <summary>
    /// "Do not" is checked first, so it wins even while a timing in group 2 remains checked. If no
    /// timing is checked, the result falls back to Scheduled.
    /// </summary>
    internal MELRERO.Data.Protect.Deployments.DeploymentType GetExecuteType()
    {
      if (this.rbInstallDoNot.Checked)
        return MELRERO.Data.Protect.Deployments.DeploymentType.DoNotExecute;
      if (this.rbInstallImmediate.Checked)
        return MELRERO.Data.Protect.Deployments.DeploymentType.Immediate;
      if (this.rbInstallSchedule.Checked)
        return MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled;
      return this.rbInstallAtReboot.Checked ? MELRERO.Data.Protect.Deployments.DeploymentType.AtReboot : MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled;
    }

    /// <summary>
    /// Any state other than the scheduled radio being checked counts as Now.
    /// </summary>
    internal MELRERO.Data.Protect.Deployments.StageType GetStagingType() => this.rbStageScheduleAt.Checked ? MELRERO.Data.Protect.Deployments.StageType.Scheduled : MELRERO.Data.Protect.Deployments.StageType.Now;

    /// <summary>
    /// Staging is loaded before execution. Each step sets Checked values, which fires the handlers,
    /// and the staging date moves the install picker's minimum.
    /// </summary>
    internal void SetSchedule(StageSpecification stageSpecification, ExecutionSpecification executionSpecification, bool allowStageNow)
    {
      this.LoadStageSettings(stageSpecification, allowStageNow);
      this.LoadExecuteSettings(executionSpecification);
    }

    /// <summary>
    /// A cleared staging picker is ignored, so the last minimum stays in force. Example: staging at
    /// 14:00 means execution cannot be picked before 14:00.
    /// </summary>
    private void DtpStageScheduleAtEditValueChanged(object sender, EventArgs e)
    {
      if (this.dtpStageScheduleAt.EditValue == null)
        return;
      this.dtpInstallSchedule.MinDate = this.dtpStageScheduleAt.DateTime;
    }

    /// <summary>
    /// A null spec or a null type selects "do not execute". Scheduled copies the stored date, which
    /// may be null, into the picker. A type with no case here leaves the radios as they were. The
    /// final line recomputes the picker state from the radios, whichever case ran.
    /// </summary>
    private void LoadExecuteSettings(ExecutionSpecification executionSpec)
    {
      MELRERO.Data.Protect.Deployments.DeploymentType? executionType = executionSpec?.ExecutionType;
      DateTime? executionDate = executionSpec?.ExecutionDate;
      switch (executionType)
      {
        case null:
        case MELRERO.Data.Protect.Deployments.DeploymentType.DoNotExecute:
          this.rbInstallDoNot.Checked = true;
          break;
        case MELRERO.Data.Protect.Deployments.DeploymentType.Scheduled:
          this.rbInstall.Checked = true;
          this.rbInstallSchedule.Checked = true;
          this.dtpInstallSchedule.EditValue = executionDate;
          break;
        case MELRERO.Data.Protect.Deployments.DeploymentType.Immediate:
          this.rbInstall.Checked = true;
          this.rbInstallImmediate.Checked = true;
          break;
        case MELRERO.Data.Protect.Deployments.DeploymentType.AtReboot:
          this.rbInstall.Checked = true;
          this.rbInstallAtReboot.Checked = true;
          break;
      }
      this.dtpInstallSchedule.Enabled = this.rbInstallSchedule.Checked;
    }

    /// <summary>
    /// A null spec takes the enum's default value. When allowStageNow is false, Scheduled is forced
    /// and the "now" item is hidden from the layout, so the user can only schedule staging. The
    /// stored date may be null and is written to the picker as is.
    /// </summary>
    private void LoadStageSettings(StageSpecification stageSpec, bool allowStageNow)
    {
      MELRERO.Data.Protect.Deployments.StageType stageType = stageSpec?.StageType ?? default(MELRERO.Data.Protect.Deployments.StageType);
      DateTime? stageDate = stageSpec?.StageDate;
      if (!allowStageNow)
      {
        stageType = MELRERO.Data.Protect.Deployments.StageType.Scheduled;
        this.rbStageNow.Checked = false;
        this.lcStageNow.SetVisibility(false);
      }
      switch (stageType)
      {
        case MELRERO.Data.Protect.Deployments.StageType.Now:
          this.rbStageNow.Checked = true;
          break;
        case MELRERO.Data.Protect.Deployments.StageType.Scheduled:
          this.rbStageScheduleAt.Checked = true;
          this.dtpStageScheduleAt.EditValue = stageDate;
          break;
      }
      this.dtpStageScheduleAt.Enabled = this.rbStageScheduleAt.Checked;
    }

    /// <summary>
    /// Copying the delegate to a local means a handler removed between the null check and the call
    /// cannot cause a null invocation.
    /// </summary>
    private void OnExecuteOptionChanged()
    {
      EventHandler<ExecuteOptionEventArgs> executeOptionChanged = this.ExecuteOptionChanged;
      if (executeOptionChanged == null)
        return;
      executeOptionChanged(this, new ExecuteOptionEventArgs(this.rbInstallDoNot.Checked, this.rbInstallAtReboot.Checked));
    }

    /// <summary>
    /// The three timing radios are enabled only while install is checked. The date picker needs
    /// both install and the scheduled timing.
    /// </summary>
    private void RbInstallOptionCheckChanged(object sender, EventArgs e)
    {
      bool isDeployingCS = this.rbInstall.Checked;
      this.rbInstallImmediate.Enabled = this.rbInstallAtReboot.Enabled = this.rbInstallSchedule.Enabled = isDeployingCS;
      this.dtpInstallSchedule.Enabled = this.rbInstall.Checked && this.rbInstallSchedule.Checked;
      this.OnExecuteOptionChanged();
    }

    /// <summary>
    /// A null sender skips the picker update but still raises the event. Calls coming through
    /// CheckedChanged always pass the control as sender.
    /// </summary>
    private void RbInstallWhenChanged(object sender, EventArgs e)
    {
      if (sender != null)
        this.dtpInstallSchedule.Enabled = this.rbInstall.Checked && this.rbInstallSchedule.Checked;
      this.OnExecuteOptionChanged();
    }

    /// <summary>
    /// Keeps the staging picker editable only while scheduled staging is selected.
    /// </summary>
    private void RbStageWhenCheckedChanged(object sender, EventArgs e) => this.dtpStageScheduleAt.Enabled = this.rbStageScheduleAt.Checked;

    /// <summary>
    /// Disposes the designer's component container before the base control cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

        #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StageAndExecuteSchedule));
            this.pnlStageAndExecuteSchedule = new MELRERO.UI.UserControls.STLayoutControl();
            this.rbInstallAtReboot = new MELRERO.UI.UserControls.STRadioButton();
            this.dtpInstallSchedule = new MELRERO.UI.UserControls.STDateTimePicker();
            this.rbInstallSchedule = new MELRERO.UI.UserControls.STRadioButton();
            this.rbInstallImmediate = new MELRERO.UI.UserControls.STRadioButton();
            this.rbInstall = new MELRERO.UI.UserControls.STRadioButton();
            this.rbInstallDoNot = new MELRERO.UI.UserControls.STRadioButton();
            this.lblExecute = new MELRERO.UI.UserControls.STLabel();
            this.dtpStageScheduleAt = new MELRERO.UI.UserControls.STDateTimePicker();
            this.rbStageScheduleAt = new MELRERO.UI.UserControls.STRadioButton();
            this.lblStage = new MELRERO.UI.UserControls.STLabel();
            this.rbStageNow = new MELRERO.UI.UserControls.STRadioButton();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcStage = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcStageNow = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcStageScheduleAt = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDtpStageScheduleAt = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExecute = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstallDoNot = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstall = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstallImmediate = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstallSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDtpInstallSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcInstallAtReboot = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStageAndExecuteSchedule)).BeginInit();
            this.pnlStageAndExecuteSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallAtReboot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInstallSchedule.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInstallSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallImmediate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallDoNot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStageScheduleAt.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStageScheduleAt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStageScheduleAt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStageNow.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStageNow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStageScheduleAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStageScheduleAt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallDoNot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstall)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallImmediate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpInstallSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallAtReboot)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlStageAndExecuteSchedule
            // 
            this.pnlStageAndExecuteSchedule.AllowCustomization = false;
            resources.ApplyResources(this.pnlStageAndExecuteSchedule, "pnlStageAndExecuteSchedule");
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbInstallAtReboot);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.dtpInstallSchedule);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbInstallSchedule);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbInstallImmediate);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbInstall);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbInstallDoNot);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.lblExecute);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.dtpStageScheduleAt);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbStageScheduleAt);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.lblStage);
            this.pnlStageAndExecuteSchedule.Controls.Add(this.rbStageNow);
            this.pnlStageAndExecuteSchedule.Name = "pnlStageAndExecuteSchedule";
            this.pnlStageAndExecuteSchedule.Root = this.root;
            // 
            // rbInstallAtReboot
            // 
            resources.ApplyResources(this.rbInstallAtReboot, "rbInstallAtReboot");
            this.rbInstallAtReboot.AutoSizeInLayoutControl = true;
            this.rbInstallAtReboot.CausesValidation = true;
            this.rbInstallAtReboot.Name = "rbInstallAtReboot";
            this.rbInstallAtReboot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbInstallAtReboot.Properties.Caption = resources.GetString("rbInstallAtReboot.Properties.Caption");
            this.rbInstallAtReboot.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInstallAtReboot.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // dtpInstallSchedule
            // 
            resources.ApplyResources(this.dtpInstallSchedule, "dtpInstallSchedule");
            this.dtpInstallSchedule.Name = "dtpInstallSchedule";
            this.dtpInstallSchedule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpInstallSchedule.Properties.Buttons"))))});
            this.dtpInstallSchedule.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtpInstallSchedule.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpInstallSchedule.Properties.Mask.EditMask = resources.GetString("dtpInstallSchedule.Properties.Mask.EditMask");
            this.dtpInstallSchedule.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtpInstallSchedule.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtpInstallSchedule.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbInstallSchedule
            // 
            resources.ApplyResources(this.rbInstallSchedule, "rbInstallSchedule");
            this.rbInstallSchedule.AutoSizeInLayoutControl = true;
            this.rbInstallSchedule.CausesValidation = true;
            this.rbInstallSchedule.Name = "rbInstallSchedule";
            this.rbInstallSchedule.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbInstallSchedule.Properties.Caption = resources.GetString("rbInstallSchedule.Properties.Caption");
            this.rbInstallSchedule.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInstallSchedule.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbInstallImmediate
            // 
            resources.ApplyResources(this.rbInstallImmediate, "rbInstallImmediate");
            this.rbInstallImmediate.AutoSizeInLayoutControl = true;
            this.rbInstallImmediate.CausesValidation = true;
            this.rbInstallImmediate.Name = "rbInstallImmediate";
            this.rbInstallImmediate.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbInstallImmediate.Properties.Caption = resources.GetString("rbInstallImmediate.Properties.Caption");
            this.rbInstallImmediate.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInstallImmediate.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbInstall
            // 
            this.rbInstall.AutoSizeInLayoutControl = true;
            this.rbInstall.CausesValidation = true;
            resources.ApplyResources(this.rbInstall, "rbInstall");
            this.rbInstall.Name = "rbInstall";
            this.rbInstall.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbInstall.Properties.Caption = resources.GetString("rbInstall.Properties.Caption");
            this.rbInstall.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInstall.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbInstallDoNot
            // 
            this.rbInstallDoNot.CausesValidation = true;
            resources.ApplyResources(this.rbInstallDoNot, "rbInstallDoNot");
            this.rbInstallDoNot.Name = "rbInstallDoNot";
            this.rbInstallDoNot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbInstallDoNot.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rbInstallDoNot.Properties.Appearance.Options.UseBackColor = true;
            this.rbInstallDoNot.Properties.AutoWidth = true;
            this.rbInstallDoNot.Properties.Caption = resources.GetString("rbInstallDoNot.Properties.Caption");
            this.rbInstallDoNot.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInstallDoNot.Properties.RadioGroupIndex = 1;
            this.rbInstallDoNot.StyleController = this.pnlStageAndExecuteSchedule;
            this.rbInstallDoNot.TabStop = false;
            // 
            // lblExecute
            // 
            this.lblExecute.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblExecute.Appearance.FontStyleDelta")));
            this.lblExecute.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblExecute, "lblExecute");
            this.lblExecute.Name = "lblExecute";
            this.lblExecute.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // dtpStageScheduleAt
            // 
            resources.ApplyResources(this.dtpStageScheduleAt, "dtpStageScheduleAt");
            this.dtpStageScheduleAt.Name = "dtpStageScheduleAt";
            this.dtpStageScheduleAt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtpStageScheduleAt.Properties.Buttons"))))});
            this.dtpStageScheduleAt.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.dtpStageScheduleAt.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpStageScheduleAt.Properties.Mask.EditMask = resources.GetString("dtpStageScheduleAt.Properties.Mask.EditMask");
            this.dtpStageScheduleAt.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dtpStageScheduleAt.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dtpStageScheduleAt.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbStageScheduleAt
            // 
            resources.ApplyResources(this.rbStageScheduleAt, "rbStageScheduleAt");
            this.rbStageScheduleAt.AutoSizeInLayoutControl = true;
            this.rbStageScheduleAt.CausesValidation = true;
            this.rbStageScheduleAt.Name = "rbStageScheduleAt";
            this.rbStageScheduleAt.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbStageScheduleAt.Properties.Caption = resources.GetString("rbStageScheduleAt.Properties.Caption");
            this.rbStageScheduleAt.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbStageScheduleAt.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // lblStage
            // 
            this.lblStage.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblStage.Appearance.FontStyleDelta")));
            this.lblStage.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblStage, "lblStage");
            this.lblStage.Name = "lblStage";
            this.lblStage.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // rbStageNow
            // 
            this.rbStageNow.AutoSizeInLayoutControl = true;
            this.rbStageNow.CausesValidation = true;
            resources.ApplyResources(this.rbStageNow, "rbStageNow");
            this.rbStageNow.Name = "rbStageNow";
            this.rbStageNow.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbStageNow.Properties.Caption = resources.GetString("rbStageNow.Properties.Caption");
            this.rbStageNow.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbStageNow.StyleController = this.pnlStageAndExecuteSchedule;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcStage,
            this.lcStageNow,
            this.lcStageScheduleAt,
            this.lcDtpStageScheduleAt,
            this.lcExecute,
            this.lcInstallDoNot,
            this.lcInstall,
            this.lcInstallImmediate,
            this.lcInstallSchedule,
            this.lcDtpInstallSchedule,
            this.lcInstallAtReboot});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.root.Size = new System.Drawing.Size(338, 197);
            this.root.TextVisible = false;
            // 
            // lcStage
            // 
            this.lcStage.Control = this.lblStage;
            this.lcStage.Location = new System.Drawing.Point(0, 0);
            this.lcStage.Name = "lcStage";
            this.lcStage.Size = new System.Drawing.Size(338, 17);
            this.lcStage.TextSize = new System.Drawing.Size(0, 0);
            this.lcStage.TextVisible = false;
            // 
            // lcStageNow
            // 
            this.lcStageNow.Control = this.rbStageNow;
            this.lcStageNow.Location = new System.Drawing.Point(0, 17);
            this.lcStageNow.Name = "lcStageNow";
            this.lcStageNow.Size = new System.Drawing.Size(338, 23);
            this.lcStageNow.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcStageNow.TextSize = new System.Drawing.Size(0, 0);
            this.lcStageNow.TextVisible = false;
            // 
            // lcStageScheduleAt
            // 
            this.lcStageScheduleAt.Control = this.rbStageScheduleAt;
            this.lcStageScheduleAt.Location = new System.Drawing.Point(0, 40);
            this.lcStageScheduleAt.Name = "lcStageScheduleAt";
            this.lcStageScheduleAt.Size = new System.Drawing.Size(97, 24);
            this.lcStageScheduleAt.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcStageScheduleAt.TextSize = new System.Drawing.Size(0, 0);
            this.lcStageScheduleAt.TextVisible = false;
            // 
            // lcDtpStageScheduleAt
            // 
            this.lcDtpStageScheduleAt.Control = this.dtpStageScheduleAt;
            this.lcDtpStageScheduleAt.Location = new System.Drawing.Point(97, 40);
            this.lcDtpStageScheduleAt.Name = "lcDtpStageScheduleAt";
            this.lcDtpStageScheduleAt.Size = new System.Drawing.Size(241, 24);
            this.lcDtpStageScheduleAt.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpStageScheduleAt.TextVisible = false;
            // 
            // lcExecute
            // 
            this.lcExecute.Control = this.lblExecute;
            this.lcExecute.Location = new System.Drawing.Point(0, 64);
            this.lcExecute.Name = "lcExecute";
            this.lcExecute.Size = new System.Drawing.Size(338, 17);
            this.lcExecute.TextSize = new System.Drawing.Size(0, 0);
            this.lcExecute.TextVisible = false;
            // 
            // lcInstallDoNot
            // 
            this.lcInstallDoNot.Control = this.rbInstallDoNot;
            this.lcInstallDoNot.Location = new System.Drawing.Point(0, 81);
            this.lcInstallDoNot.Name = "lcInstallDoNot";
            this.lcInstallDoNot.Size = new System.Drawing.Size(338, 23);
            this.lcInstallDoNot.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcInstallDoNot.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstallDoNot.TextVisible = false;
            // 
            // lcInstall
            // 
            this.lcInstall.Control = this.rbInstall;
            this.lcInstall.Location = new System.Drawing.Point(0, 104);
            this.lcInstall.Name = "lcInstall";
            this.lcInstall.Size = new System.Drawing.Size(338, 23);
            this.lcInstall.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcInstall.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstall.TextVisible = false;
            // 
            // lcInstallImmediate
            // 
            this.lcInstallImmediate.Control = this.rbInstallImmediate;
            this.lcInstallImmediate.Location = new System.Drawing.Point(0, 127);
            this.lcInstallImmediate.Name = "lcInstallImmediate";
            this.lcInstallImmediate.Size = new System.Drawing.Size(338, 23);
            this.lcInstallImmediate.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcInstallImmediate.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstallImmediate.TextVisible = false;
            // 
            // lcInstallSchedule
            // 
            this.lcInstallSchedule.Control = this.rbInstallSchedule;
            this.lcInstallSchedule.Location = new System.Drawing.Point(0, 150);
            this.lcInstallSchedule.Name = "lcInstallSchedule";
            this.lcInstallSchedule.Size = new System.Drawing.Size(108, 24);
            this.lcInstallSchedule.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcInstallSchedule.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstallSchedule.TextVisible = false;
            // 
            // lcDtpInstallSchedule
            // 
            this.lcDtpInstallSchedule.Control = this.dtpInstallSchedule;
            this.lcDtpInstallSchedule.Location = new System.Drawing.Point(108, 150);
            this.lcDtpInstallSchedule.Name = "lcDtpInstallSchedule";
            this.lcDtpInstallSchedule.Size = new System.Drawing.Size(230, 24);
            resources.ApplyResources(this.lcDtpInstallSchedule, "lcDtpInstallSchedule");
            this.lcDtpInstallSchedule.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.lcDtpInstallSchedule.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcDtpInstallSchedule.TextSize = new System.Drawing.Size(61, 13);
            this.lcDtpInstallSchedule.TextToControlDistance = 5;
            // 
            // lcInstallAtReboot
            // 
            this.lcInstallAtReboot.Control = this.rbInstallAtReboot;
            this.lcInstallAtReboot.Location = new System.Drawing.Point(0, 174);
            this.lcInstallAtReboot.Name = "lcInstallAtReboot";
            this.lcInstallAtReboot.Size = new System.Drawing.Size(338, 23);
            this.lcInstallAtReboot.Spacing = new DevExpress.XtraLayout.Utils.Padding(22, 0, 0, 0);
            this.lcInstallAtReboot.TextSize = new System.Drawing.Size(0, 0);
            this.lcInstallAtReboot.TextVisible = false;
            // 
            // StageAndExecuteSchedule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStageAndExecuteSchedule);
            this.Name = "StageAndExecuteSchedule";
            ((System.ComponentModel.ISupportInitialize)(this.pnlStageAndExecuteSchedule)).EndInit();
            this.pnlStageAndExecuteSchedule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallAtReboot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInstallSchedule.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpInstallSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallImmediate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInstallDoNot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStageScheduleAt.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStageScheduleAt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStageScheduleAt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbStageNow.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStageNow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcStageScheduleAt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStageScheduleAt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExecute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallDoNot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstall)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallImmediate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpInstallSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcInstallAtReboot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

        #endregion
    }
}
