/*
 * Edits a MessageSettings object through three check boxes and a wait-time spinner. On Load each
 * control gets a one-way binding that copies settings into the control, and the change handlers
 * copy edits back to the settings only when the values differ. Assign MessageSettings before Load,
 * because the bindings capture whichever instance is set at that point.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

// Purpose: Display Time Limits view.

namespace AMConsole.Views
{
    public sealed partial class TimeLimitsView : DevExpress.XtraEditors.XtraUserControl
    {
        //Constructor here for use on the Designer
        internal TimeLimitsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hidden keeps the designer from serializing this object. The default instance lets the
        /// view work when no settings are assigned.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal AM.MessageSettings MessageSettings { get; set; } = AM.MessageSettings.ManufactureInstance();

        private void checkCloseApplication_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.MessageSettings.CloseApplication != this.checkCloseApplication.Checked)
            {
                this.MessageSettings.CloseApplication = this.checkCloseApplication.Checked;
            }
        }

        private void checkDisplayInitialMessage_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.MessageSettings.DisplayInitialWarningMessage != this.checkDisplayInitialMessage.Checked)
            {
                this.MessageSettings.DisplayInitialWarningMessage = this.checkDisplayInitialMessage.Checked;
            }
        }

        private void checkTerminateApplication_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.MessageSettings.TerminateApplication != this.checkTerminateApplication.Checked)
            {
                this.MessageSettings.TerminateApplication = this.checkTerminateApplication.Checked;
            }
        }

        private void spinEditWaitTime_EditValueChanged(object sender, System.EventArgs e)
        {
            // The int WaitTime is promoted to decimal for this comparison. The designer limits the
            // spinner to 2 through 9999, so the conversion below fits in an int.
            if (this.MessageSettings.WaitTime != this.spinEditWaitTime.Value)
            {
                this.MessageSettings.WaitTime = Convert.ToInt32(this.spinEditWaitTime.Value);
            }
        }

        private void TimeLimitsView_Load(object sender, System.EventArgs e)
        {
            // With DataSourceUpdateMode.Never the binding never writes back. When it sets Checked,
            // the handler fires, finds the values equal, and leaves the settings unchanged.
            _ = this.checkDisplayInitialMessage.DataBindings.Add("Checked", this.MessageSettings, "DisplayInitialWarningMessage", false, DataSourceUpdateMode.Never);
            _ = this.checkCloseApplication.DataBindings.Add("Checked", this.MessageSettings, "CloseApplication", false, DataSourceUpdateMode.Never);
            _ = this.checkTerminateApplication.DataBindings.Add("Checked", this.MessageSettings, "TerminateApplication", false, DataSourceUpdateMode.Never);
            _ = this.spinEditWaitTime.DataBindings.Add("Value", this.MessageSettings, "WaitTime", false, DataSourceUpdateMode.Never);
        }
    }
}
