/*
 * Lets the user pick either a saved console template or a script with its own settings, and turns
 * that choice into a CalmeRioRunState. SetAvailableConsoleScriptsAsync fills the template combo
 * and loads scripts into the embedded script configuration. Both radio buttons send CheckedChanged
 * to ScriptSourceChanged, which enables the chosen source's editor and disables the other.
 * BuildTaskStateAsync reads whichever mode is checked and adds the PowerShell SSL and port
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scheduling;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed partial class ScriptOperationSelector : UI.UserControls.STUserControl
    {
        public ScriptOperationSelector()
        {
            InitializeComponent();
            // Template mode is the default, and the Enabled values below match what
            // ScriptSourceChanged sets for that mode.
            rbTemplate.Checked = true;
            cmbTemplates.Enabled = true;
            rbScript.Checked = false;
            uxScriptConfiguration.Enabled = false;
        }

        private bool IsScriptSelected => rbScript.Checked;

        private bool IsTemplateSelected => rbTemplate.Checked;

        private SummaryItem SelectedTemplate => (SummaryItem)cmbTemplates.SelectedItem;

        internal async Task<CalmeRioRunState> BuildTaskStateAsync()
        {
            // ConfigureAwait(true) resumes on the UI thread, which the control reads below need.
            var settings = await EnvironmentSettingsController.CreateAsync(CancellationToken.None).ConfigureAwait(true);
            if (IsScriptSelected)
            {
                var type = uxScriptConfiguration.ExecutionType;
                var maxThreadCount = uxScriptConfiguration.MaximumThreadCount;
                var script = uxScriptConfiguration.SelectedScript.ScriptUid;
                var parameters = CalmeRioTemplatePresenter.SerializeParameters(uxScriptConfiguration.Parameters);
                return new CalmeRioRunState(
                    script, maxThreadCount, type, parameters, settings.PowerShellUseSsl,
                    settings.PowerShellPort, UI.UserControls.StateEventAggregator.Default);
            }

            if (IsTemplateSelected)
            {
                return new CalmeRioRunState(
                    SelectedTemplate.SummaryId, settings.PowerShellUseSsl,
                    settings.PowerShellPort, UI.UserControls.StateEventAggregator.Default);
            }

            // Reached only when neither radio button is checked.
            throw new InvalidOperationException("Invalid UI state for selecting script operation");
        }

        internal async Task SetAvailableConsoleScriptsAsync(CancellationToken cancellationToken)
        {
            var templates = await CalmeRioTemplateController.FindAllConsoleTemplatesAsync(cancellationToken).ConfigureAwait(true);
            PopulateTemplates(templates);
            // Templates are filled first, so an empty template list has already switched the
            // control to script mode before scripts load.
            await uxScriptConfiguration.LoadConsoleScriptsAsync().ConfigureAwait(true);
        }

        private void PopulateTemplates(IReadOnlyCollection<CalmeRioTemplateDetails> templates)
        {
            if (templates.Count == 0)
            {
                // Checking the script radio fires ScriptSourceChanged, which enables the script
                // configuration, and the template radio is then disabled since there is nothing to
                // pick.
                rbScript.Checked = true;
                rbTemplate.Enabled = false;
                return;
            }

            // Each item is a SummaryItem, the type SelectedTemplate casts the selection back to.
            cmbTemplates.Fill(templates.Select(template => new SummaryItem(
                template, UI.UserControls.SvgImages.PowerShellTemplate, template.UniqueId)).ToList());
        }

        // Event Handlers
        private void ScriptSourceChanged(object sender, EventArgs e)
        {
            if (IsScriptSelected)
            {
                cmbTemplates.Enabled = false;
                uxScriptConfiguration.Enabled = true;
            }
            else if (IsTemplateSelected)
            {
                cmbTemplates.Enabled = true;
                uxScriptConfiguration.Enabled = false;
            }
        }
    }
}
