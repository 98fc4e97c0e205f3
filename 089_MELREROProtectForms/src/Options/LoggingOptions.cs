/*
 * Loads the current UI and services tracing levels and the diagnostic-scan setting into two combo
 * boxes and a check box, and writes them back on save. OnLoadAsync fills both combos from the
 * supported levels, hooks their change events, selects the stored levels and then clears the
 * change flag. Bind must supply the container result before a save that has changes, since Save
 * compares the selections with its original levels. A changed services level also marks the
 * console service as needing a restart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class LoggingOptions : OptionsPageBase
    {
        private OptionsContainerResult _result;
        private bool _tracingLevelChangeMade;

        public LoggingOptions()
        {
            InitializeComponent();
        }

        public bool Save()
        {
            // With no change made, nothing is written and _result is never read.
            if (!_tracingLevelChangeMade)
            {
                return true;
            }

            // Both combos are read as the ComboBoxItem<SourceLevels> items filled in OnLoadAsync.
            var selectedUILevel = ((ComboBoxItem<SourceLevels>)cmbUITracing.SelectedItem).Value;
            var selectedServicesLevel = ((ComboBoxItem<SourceLevels>)cmbServicesTracing.SelectedItem).Value;

            if (_result.OriginalUITraceLevel != selectedUILevel)
            {
                TracingLevelController.SetUISourceLevels(selectedUILevel);
            }

            if (_result.OriginalServicesTraceLevel != selectedServicesLevel)
            {
                TracingLevelController.SetServicesSourceLevels(selectedServicesLevel);
                ConsoleServiceController.RequiresRestart = true;
            }

            // Written on every save that gets past the early return, changed or not.
            TracingLevelController.DiagnosticScansEnabled = chkScannerDiagnostic.Checked;

            return true;
        }

        protected override Task OnLoadAsync()
        {
            cmbUITracing.Fill(SelectSupportedSourceLevels());
            cmbUITracing.EditValueChanged += TracingSourceLevelSelectionChangeCommitted;
            cmbServicesTracing.Fill(SelectSupportedSourceLevels());
            cmbServicesTracing.EditValueChanged += TracingSourceLevelSelectionChangeCommitted;

            SelectSourceLevel(cmbUITracing, TracingLevelController.UISourceLevels);
            SelectSourceLevel(cmbServicesTracing, TracingLevelController.ServicesSourceLevels);

            chkScannerDiagnostic.Checked = TracingLevelController.DiagnosticScansEnabled;

            // Selecting the levels and setting Checked above can raise the change handlers, so the
            // flag is reset here and a freshly loaded page counts as unchanged.
            _tracingLevelChangeMade = false;

            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            lblServiceWarning.ApplyWarningStyle();
        }

        protected override void RestrictViewByLicense()
        {
        }

        internal void Bind(OptionsContainerResult result)
        {
            _result = result;
        }

        private void BtnHelpLoggingClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(442);
        }

        private void ChkScannerDiagnosticCheckedChanged(object sender, EventArgs e)
        {
            _tracingLevelChangeMade = true;
            OnChangeMade(sender, e);
        }

        private static void SelectSourceLevel(STComboBox comboBox, SourceLevels level)
        {
            // Clears the ActivityTracing bit, so a stored Verbose | ActivityTracing is matched as
            // Verbose.
            var removedActivityTracingFlags = level & ~SourceLevels.ActivityTracing;
            comboBox.SelectIndexWithValue(removedActivityTracingFlags);
        }

        private static IReadOnlyList<ComboBoxItem<SourceLevels>> SelectSupportedSourceLevels()
        {
            // Each item pairs MapLevel's result with the level itself.
            return TracingLevelController.GetSupportedLevels()
                .Select(traceLevel => new ComboBoxItem<SourceLevels>(TracingLevelController.MapLevel(traceLevel), traceLevel)).ToList();
        }

        private void TracingSourceLevelSelectionChangeCommitted(object sender, EventArgs e)
        {
            // Shared by both combos.
            _tracingLevelChangeMade = true;
            OnChangeMade(sender, e);
        }
    }
}
