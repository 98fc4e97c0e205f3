/*
 * Shows application-termination settings as an on/off switch, three trigger check boxes, three
 * action check boxes and a wait-time spinner. On Load the controls are bound one-way to
 * ApplicationTerminationSettings and its Triggers, so they only display the stored values. Each
 * change handler writes its control's value back by hand, and only when it differs. The enable
 * switch also turns every other option on or off through EnableOptions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AMConsole.Views
{
    public partial class ApplicationTerminationView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Hidden keeps the designer from writing this object into InitializeComponent. It starts
        /// as a ManufactureInstance result, and any replacement must be assigned before Load,
        /// because the bindings are attached to whichever instance is set at that moment.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AM.ApplicationTerminationSettings ApplicationTerminationSettings { get; set; } = AM.ApplicationTerminationSettings.ManufactureInstance();

        public ApplicationTerminationView() { InitializeComponent(); }

        private void ApplicationTerminationView_Load(object sender, EventArgs e)
        {
            // Bindings are added here rather than in the constructor so that a settings object
            // assigned after construction but before the control loads is the one displayed.
            BindAppTerminationData();

            // This call is needed because the enable handler only calls EnableOptions when the
            // check state differs from the stored value. When binding copies the stored value into
            // the check box, the two are already equal, so the dependent controls would otherwise
            // keep their designer state.
            EnableOptions(checkEnableAppTermination.Checked);
        }

        #region Data binding
        private void BindAppTerminationData()
        {
            // DataSourceUpdateMode.Never means none of these bindings writes to the settings.
            // Edits flow back only through the CheckedChanged and EditValueChanged handlers below.
            this.checkEnableAppTermination.DataBindings.Add("Checked", this.ApplicationTerminationSettings, "Enabled", false, DataSourceUpdateMode.Never);
            this.checkConfigAppliedTrigger.DataBindings.Add("Checked", this.ApplicationTerminationSettings.Triggers, "TerminateOnConfigurationChange", false, DataSourceUpdateMode.Never);
            this.checkIpAddressChangedTrigger.DataBindings.Add("Checked", this.ApplicationTerminationSettings.Triggers, "TerminateOnComputerIPAddressChanged", false, DataSourceUpdateMode.Never);
            this.checkConnectiongDeviceChangedTrigger.DataBindings.Add("Checked", this.ApplicationTerminationSettings.Triggers, "TerminateOnConnectingDeviceChanged", false, DataSourceUpdateMode.Never);
            this.checkDisplayInitialMessage.DataBindings.Add("Checked", this.ApplicationTerminationSettings, "DisplayInitialWarningMessage", false, DataSourceUpdateMode.Never);
            this.checkCloseApplication.DataBindings.Add("Checked", this.ApplicationTerminationSettings, "CloseApplication", false, DataSourceUpdateMode.Never);
            this.checkTerminateApplication.DataBindings.Add("Checked", this.ApplicationTerminationSettings, "TerminateApplication", false, DataSourceUpdateMode.Never);
            this.spinEditWaitTime.DataBindings.Add("Value", this.ApplicationTerminationSettings, "WaitTime", false, DataSourceUpdateMode.Never);
        }
        #endregion Data binding

        #region Event Handlers
        private void checkCloseApplication_CheckedChanged(object sender, EventArgs e)
        {
            // The guard skips the write when the value came from the binding itself, because the
            // control then already matches the setting.
            if (ApplicationTerminationSettings.CloseApplication != checkCloseApplication.Checked)
            {
                ApplicationTerminationSettings.CloseApplication = checkCloseApplication.Checked;
            }
        }

        private void checkConfigAppliedTrigger_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange != checkConfigAppliedTrigger.Checked)
            {
                ApplicationTerminationSettings.Triggers.TerminateOnConfigurationChange = checkConfigAppliedTrigger.Checked;
            }
        }

        private void checkConnectiongDeviceChangedTrigger_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged != checkConnectiongDeviceChangedTrigger.Checked)
            {
                ApplicationTerminationSettings.Triggers.TerminateOnConnectingDeviceChanged = checkConnectiongDeviceChangedTrigger.Checked;
            }
        }

        private void checkDisplayInitialMessage_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.DisplayInitialWarningMessage != checkDisplayInitialMessage.Checked)
            {
                ApplicationTerminationSettings.DisplayInitialWarningMessage = checkDisplayInitialMessage.Checked;
            }
        }

        private void checkEnableAppTermination_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.Enabled != checkEnableAppTermination.Checked)
            {
                ApplicationTerminationSettings.Enabled = checkEnableAppTermination.Checked;
                // The dependent options follow the switch only after a real change. Load sets the
                // initial state.
                EnableOptions(checkEnableAppTermination.Checked);
            }
        }

        private void checkIpAddressChangedTrigger_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged != checkIpAddressChangedTrigger.Checked)
            {
                ApplicationTerminationSettings.Triggers.TerminateOnComputerIPAddressChanged = checkIpAddressChangedTrigger.Checked;
            }
        }

        private void checkTerminateApplication_CheckedChanged(object sender, EventArgs e)
        {
            if (ApplicationTerminationSettings.TerminateApplication != checkTerminateApplication.Checked)
            { 
                ApplicationTerminationSettings.TerminateApplication = checkTerminateApplication.Checked;
            }
        }

        #endregion Event Handlers

        #region Help Methods
        /// <summary>
        /// The enable switch itself is left out, so the user can still turn the feature back on
        /// after disabling it. The two labels are dimmed along with their controls.
        /// </summary>
        private void EnableOptions(bool status)
        {
            this.labelTriggerSelection.Enabled = status;
            this.checkConfigAppliedTrigger.Enabled = status;
            this.checkIpAddressChangedTrigger.Enabled = status;
            this.checkConnectiongDeviceChangedTrigger.Enabled = status;
            this.labelActions.Enabled = status;
            this.checkDisplayInitialMessage.Enabled = status;
            this.checkCloseApplication.Enabled = status;
            this.checkTerminateApplication.Enabled = status;
            this.spinEditWaitTime.Enabled = status;
        }

        private void spinEditWaitTime_EditValueChanged(object sender, EventArgs e)
        {
            // The designer limits the spinner to the range 2 to 9999.
            if (ApplicationTerminationSettings.WaitTime != spinEditWaitTime.Value)
            {
                // Convert.ToInt32 on a decimal rounds half to even. For example, 2.5 becomes 2 and
                // 3.5 becomes 4, so a fractional entry is stored as a whole number.
                ApplicationTerminationSettings.WaitTime = Convert.ToInt32(spinEditWaitTime.Value);
            }
        } 
        #endregion Help Methods
    }
}
