/*
 * Shows the executable-control default options held in a DefaultRules object as seven check boxes,
 * and writes each user toggle back into that object. On Load the check boxes are bound one way
 * from DefaultRules, and each CheckedChanged handler copies the new state into the matching
 * DefaultRules property. The local-drives box also drives a warning icon through the error
 * provider, which is refreshed at load and whenever that setting changes. Assign DefaultRules
 * before the view loads, because the bindings are made against the instance present at that
 * moment.
 */
using AM;
using AM.Language;
using DevExpress.XtraLayout;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AMConsole.Views
{
    public partial class ExecutableControlOptionsView : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Default rules for this view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultRules DefaultRules { get; set; } = DefaultRules.ManufactureInstance();

        public ExecutableControlOptionsView()
        {
            InitializeComponent();
        }

        private void AllowCmdForBatchFilesCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The comparison skips the write when the check box only mirrors the stored value, as
            // happens when the binding fills it at load; every other handler follows the same
            // pattern.
            if (DefaultRules.AllowCMDForBatchFiles != allowCmdForBatchFilesCheck.Checked)
            {
                DefaultRules.AllowCMDForBatchFiles = allowCmdForBatchFilesCheck.Checked;
            }
        }

        /// <summary>
        /// Each binding uses DataSourceUpdateMode.Never, so values flow only from DefaultRules into
        /// the check boxes. Edits reach DefaultRules solely through the CheckedChanged handlers
        /// below.
        /// </summary>
        private void BindControls()
        {
            prohibitFilesOnRemovableMedia.DataBindings.Add("Checked", DefaultRules, "ProhibitFilesOnRemovableMedia",
                false, DataSourceUpdateMode.Never);
            prohibitFilesOnNetworkShares.DataBindings.Add("Checked", DefaultRules, "ProhibitFilesOnNetworkShares",
                false, DataSourceUpdateMode.Never);
            ignoreForActiveSetupCheck.DataBindings.Add("Checked", DefaultRules, "IgnoreRestrictionsDuringActiveSetup",
                false, DataSourceUpdateMode.Never);
            extractZipsCheck.DataBindings.Add("Checked", DefaultRules, "ExtractSelfExtractingZIPFiles", false,
                DataSourceUpdateMode.Never);
            ignoreForLogOnCheck.DataBindings.Add("Checked", DefaultRules, "IgnoreRestrictionsDuringLogon", false,
                DataSourceUpdateMode.Never);
            allowCmdForBatchFilesCheck.DataBindings.Add("Checked", DefaultRules, "AllowCMDForBatchFiles", false,
                DataSourceUpdateMode.Never);
            localDrivesAccessibleCheck.DataBindings.Add("Checked", DefaultRules, "LocalDrivesAccessible", false,
                DataSourceUpdateMode.Never);
        }

        private void ExtractZipsCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.ExtractSelfExtractingZIPFiles != extractZipsCheck.Checked)
            {
                DefaultRules.ExtractSelfExtractingZIPFiles = extractZipsCheck.Checked;
            }
        }

        private void IgnoreForActiveSetupCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.IgnoreRestrictionsDuringActiveSetup != ignoreForActiveSetupCheck.Checked)
            {
                DefaultRules.IgnoreRestrictionsDuringActiveSetup = ignoreForActiveSetupCheck.Checked;
            }
        }

        private void IgnoreForLogonCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.IgnoreRestrictionsDuringLogon != ignoreForLogOnCheck.Checked)
            {
                DefaultRules.IgnoreRestrictionsDuringLogon = ignoreForLogOnCheck.Checked;
            }
        }

        private void LocalDrivesAccessibleCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.LocalDrivesAccessible != localDrivesAccessibleCheck.Checked)
            {
                DefaultRules.LocalDrivesAccessible = localDrivesAccessibleCheck.Checked;
                // The warning is refreshed here only when the stored value actually changed;
                // ViewLoad covers the initial state separately.
                LocalDrivesWarning();
            }
        }

        /// <summary>
        /// Shows a warning icon with Phrase.LocalDrivesInaccessibleWarningText next to the
        /// local-drives box while it is unchecked. Once it is checked, the icon is cleared with an
        /// empty message and ErrorType.None.
        /// </summary>
        private void LocalDrivesWarning()
        {
            if (!localDrivesAccessibleCheck.Checked)
            {
                errorProvider.SetError(localDrivesAccessibleCheck,
                        Phrase.LocalDrivesInaccessibleWarningText,
                        DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
            }
            else
            {
                errorProvider.SetError(localDrivesAccessibleCheck, string.Empty,
                       DevExpress.XtraEditors.DXErrorProvider.ErrorType.None);
            }
        }

        private void ProhibitFilesOnNetworkShares_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.ProhibitFilesOnNetworkShares != prohibitFilesOnNetworkShares.Checked)
            {
                DefaultRules.ProhibitFilesOnNetworkShares = prohibitFilesOnNetworkShares.Checked;
            }
        }

        private void ProhibitFilesOnRemovableMedia_CheckedChanged(object sender, EventArgs e)
        {
            if (DefaultRules.ProhibitFilesOnRemovableMedia != prohibitFilesOnRemovableMedia.Checked)
            {
                DefaultRules.ProhibitFilesOnRemovableMedia = prohibitFilesOnRemovableMedia.Checked;
            }
        }

        /// <summary>
        /// Handles the Load event wired in InitializeComponent, so binding waits until DefaultRules
        /// has had a chance to be replaced after construction.
        /// </summary>
        private void ViewLoad(object sender, EventArgs e)
        {
            BindControls();
            // Binding must run first so the check box holds the DefaultRules value before
            // LocalDrivesWarning reads localDrivesAccessibleCheck.Checked.
            LocalDrivesWarning();
        }
    }
}
