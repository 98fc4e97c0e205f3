namespace MELRERO.Protect.Forms.AgentPolicy.Power
{
    using Configuration = MELRERO.UI.Controllers.Configuration;
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Sorters;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// User control for editing a Windows power task: the power state template chooser and the
    /// task schedule inside the collapsible task frame.
    /// </summary>
    public sealed class PowerStateTaskControl : TaskControl
    {
        private System.ComponentModel.IContainer components;
        private PolicyPartChooser ppcPowerStateTemplate;
        private TaskSchedule schedule;

        /// <summary>
        /// Stays null until SetTaskOptions runs, and Save writes no template while it is null.
        /// </summary>
        private PowerTask _owningTask;
        private PowerRebootOptionsPart _powerStatePart;

        /// <summary>
        /// The parameterless constructor gives the task the power task title.
        /// </summary>
        public PowerStateTaskControl() : this(FormResources.PowerTask)
        {
        }

        internal PowerStateTaskControl(string title)
        {
            InitializeComponent();
            SetOriginalHeight(Height);
            TaskName = title;

            // Raised again with this control as sender, so handlers can tell which task was clicked.
            ppcPowerStateTemplate.EditClicked += (sender, e) => PowerStateTemplateEditClicked?.Invoke(this, e);
            ppcPowerStateTemplate.NewClicked += (sender, e) => PowerStateTemplateNewClicked?.Invoke(this, e);
            ppcPowerStateTemplate.SelectedIndexChanged += PpcPowerStateTemplateSelectedIndexChanged;
        }

        internal event EventHandler PowerStateTemplateEditClicked;

        internal event EventHandler PowerStateTemplateNewClicked;

        internal PowerRebootOptionsPart PowerStatePart => _powerStatePart;

        /// <summary>
        /// Saves the schedule, then copies the chosen template onto the owning task.
        /// </summary>
        internal override void Save()
        {
            schedule.Save();
            if (_owningTask != null)
            {
                _owningTask.PowerOptionsPart = ppcPowerStateTemplate.SelectedPart;
            }
        }

        protected override void SetResources()
        {
            BindImage(SvgImages.PowerGreen);
            ppcPowerStateTemplate.SetLabel(FormResources.PowerTask);
        }

        /// <summary>
        /// The part is stored before the list is bound, because binding selects the entry whose Uid
        /// matches it.
        /// </summary>
        internal void SetTaskOptions(PowerRebootOptionsPart part, PolicyController controller, PowerTask owningTask)
        {
            _owningTask = owningTask;
            _powerStatePart = part;
            UpdateTemplateList(controller);
        }

        internal void SetSchedule(PowerTask owningTask)
        {
            schedule.SetSchedule(owningTask);
        }

        /// <summary>
        /// Rebuilds the list from the controller, so call it again after templates are added or changed.
        /// </summary>
        internal void UpdateTemplateList(PolicyController controller)
        {
            var templates = controller
                .GetPartsByType(PolicyPartType.PowerOptionsTemplate, Configuration.Protect.UserNameForCreatedItems)
                .SortBySystemThenUserItems(ForbiddenItemNames.PowerTemplates);

            ppcPowerStateTemplate.Bind(templates.Select(part => new PolicyPartItem(part)), _powerStatePart?.Uid);
        }

        private void PpcPowerStateTemplateSelectedIndexChanged(object sender, EventArgs e)
        {
            // The chooser raises this with the selected item as sender; the task takes it on Save.
            if (sender is PolicyPartItem item && item.Data is PowerRebootOptionsPart part)
            {
                _powerStatePart = part;
            }
        }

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
            ppcPowerStateTemplate = new PolicyPartChooser();
            schedule = new TaskSchedule();
            ((System.ComponentModel.ISupportInitialize)(pnlContainer)).BeginInit();
            pnlContainer.SuspendLayout();
            SuspendLayout();
            schedule.Dock = DockStyle.Fill;
            schedule.Name = "schedule";
            ppcPowerStateTemplate.Dock = DockStyle.Top;
            ppcPowerStateTemplate.Name = "ppcPowerStateTemplate";
            pnlContainer.Controls.Add(schedule);
            pnlContainer.Controls.Add(ppcPowerStateTemplate);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PowerStateTaskControl";
            ((System.ComponentModel.ISupportInitialize)(pnlContainer)).EndInit();
            pnlContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
