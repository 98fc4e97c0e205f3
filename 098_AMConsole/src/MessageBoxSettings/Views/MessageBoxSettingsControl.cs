/*
 * Shows a combo of the message box types for CurrentFeature. Choosing an entry replaces the
 * panel's content with the settings control for that index, built from MessageSettings. Both
 * properties must be set before LoadView runs.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using AM;

namespace AMConsole.MessageBoxSettings.Views
{
    internal sealed partial class MessageBoxSettingsControl : XtraUserControl
    {
        #region Constructors

        internal MessageBoxSettingsControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Internal Methods

        internal void LoadView()
        {
            cmbMessageBoxType.Properties.Items.AddRange(MessageBoxes.GetAvailableMessageBoxes(CurrentFeature));
            // Setting index 0 raises SelectedIndexChanged, so the first type's settings appear
            // without user action.
            cmbMessageBoxType.SelectedIndex = 0;
        }

        #endregion Internal Methods

        #region Private Event Methods

        private void cmbMessageBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The panel holds at most one settings control. If MessageBoxes returns null for the
            // selected index, the panel stays empty.
            pnlSettings.Controls.Clear();
            var control = MessageBoxes.GetMessageSettingsUserControl(cmbMessageBoxType.SelectedIndex, CurrentFeature, MessageSettings);
            if (control != null)
            {
                control.Dock = DockStyle.Top;
                pnlSettings.Controls.Add(control);
            }
        }

        #endregion Private Event Methods

        #region Internal Properties

        internal MessageBoxes.Feature CurrentFeature { get; set; }

        internal MessageSettings MessageSettings { get; set; }

        #endregion Internal Properties
    }
}
