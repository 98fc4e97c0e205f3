/*
 * Edits a script template's run settings. The embedded settings editor chooses the script and its
 * parameters, while the advanced group holds the concurrency box and the remoting options. The
 * other properties read their values straight from these child controls. LoadSettings fills the
 * controls from a template, and the editor's events keep the concurrency value and the advanced
 * group's state in step with the chosen script.
 */
using System;
using System.Collections.Generic;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed partial class ScriptConfiguration : STUserControl
    {
        public ScriptConfiguration()
        {
            InitializeComponent();
            settingsEditor.MaxConcurrencyChanged += SettingsEditorMaxConcurrencyChanged;
            settingsEditor.ChangeMade += UxScriptSettingsChangeMade;
        }

        /// <summary>
        /// Invalid when no script is selected.
        /// </summary>
        internal ScriptExecutionTypes ExecutionType => SelectedScript?.ExecutionType ?? ScriptExecutionTypes.Invalid;

        /// <summary>
        /// Truncated to int; the designer bounds the value to 1–256.
        /// </summary>
        internal int MaximumThreadCount => (int)numMaxConcurrency.Value;

        internal IList<ScriptParameterViewItem> Parameters => settingsEditor.Parameters;

        internal int Port => remotingOptions.Port;

        internal CalmeRioItem SelectedScript => settingsEditor.SelectedScript;

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Visuals")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowAdvancedSettings {
            get { return grpAdvanced.Visible; }
            set { grpAdvanced.SetVisibility(value); }
        }

        internal bool UseSsl => remotingOptions.UseSsl;

        internal System.Threading.Tasks.Task LoadConsoleScriptsAsync() => settingsEditor.LoadConsoleScriptsAsync();

        internal void LoadSettings(CalmeRioTemplateDetails template, IReadOnlyList<CalmeRioItem> scripts)
        {
            settingsEditor.SetTemplate(template);
            settingsEditor.LoadScripts(scripts);
            remotingOptions.SetTemplate(template);

            // A new template keeps the box's current value, which is 1 by default.
            if(!template.IsNew)
            {
                numMaxConcurrency.Value = template.MaximumThreadCount;
            }
        }

        /// <summary>
        /// Lets the editor push a concurrency value straight into the box.
        /// </summary>
        void SettingsEditorMaxConcurrencyChanged(object sender, GenericEventArgs<int> e) => numMaxConcurrency.Value = e.Item;

        void UxScriptSettingsChangeMade(object sender, EventArgs e)
        {
            // The advanced group is enabled only when a script is selected and its execution type
            // is not console-only. Only remote types then enable and show the remoting options.
            grpAdvanced.Enabled = SelectedScript != null && !CalmeRioController.IsConsoleOnly(ExecutionType);

            if(grpAdvanced.Enabled)
            {
                var enableRemotingOptions = CalmeRioController.IsRemote(ExecutionType);
                remotingOptions.Enabled = enableRemotingOptions;
                layoutControlItem2.SetVisibility(enableRemotingOptions);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // Unhooks only the concurrency handler before the components and the base are
                // disposed.
                settingsEditor.MaxConcurrencyChanged -= SettingsEditorMaxConcurrencyChanged;
            }

            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
