using System;
using System.ComponentModel;
using System.Windows.Forms;
using AM;
using DevExpress.XtraEditors;

namespace AMConsole.Views
{
    /// <summary>
    /// The validation page of the executable control settings: which kinds of file the engine
    /// validates (system processes, Windows Installer packages, Windows Script Host scripts,
    /// registry files, PowerShell scripts, Java archives). Each check box shows and sets one
    /// DefaultRules flag.
    /// </summary>
    public class ExecutableControlValidationView : XtraUserControl
    {
        private readonly CheckEdit validateSystemProcessesCheck = new CheckEdit();
        private readonly CheckEdit validateMsiCheck = new CheckEdit();
        private readonly CheckEdit validateWshCheck = new CheckEdit();
        private readonly CheckEdit validateRegCheck = new CheckEdit();
        private readonly CheckEdit validatePshCheck = new CheckEdit();
        private readonly CheckEdit validateJarCheck = new CheckEdit();

        /// <summary>
        /// Must be assigned before the view loads: the check boxes are bound to the instance
        /// present at Load.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DefaultRules DefaultRules { get; set; } = DefaultRules.ManufactureInstance();

        public ExecutableControlValidationView()
        {
            var layout = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
            };

            AddCheck(layout, validateSystemProcessesCheck, "System processes",
                v => DefaultRules.ValidateSystemProcesses = v, () => DefaultRules.ValidateSystemProcesses);
            AddCheck(layout, validateMsiCheck, "Windows Installer packages (.msi)",
                v => DefaultRules.ValidateMSI = v, () => DefaultRules.ValidateMSI);
            AddCheck(layout, validateWshCheck, "Windows Script Host scripts (VBScript, JScript)",
                v => DefaultRules.ValidateWSH = v, () => DefaultRules.ValidateWSH);
            AddCheck(layout, validateRegCheck, "Registry files (.reg)",
                v => DefaultRules.ValidateREG = v, () => DefaultRules.ValidateREG);
            AddCheck(layout, validatePshCheck, "PowerShell scripts",
                v => DefaultRules.ValidatePSH = v, () => DefaultRules.ValidatePSH);
            AddCheck(layout, validateJarCheck, "Java archives (.jar)",
                v => DefaultRules.ValidateJAR = v, () => DefaultRules.ValidateJAR);

            Controls.Add(layout);
            Load += ViewLoad;
        }

        /// <summary>
        /// A check box writes its flag back only when it differs from the model, so the value the
        /// binding has just copied in is not written again.
        /// </summary>
        private void AddCheck(FlowLayoutPanel layout, CheckEdit check, string text, Action<bool> set, Func<bool> get)
        {
            check.Text = text;
            check.AutoSize = true;
            check.CheckedChanged += (s, e) =>
            {
                if (get() != check.Checked)
                {
                    set(check.Checked);
                }
            };
            layout.Controls.Add(check);
        }

        /// <summary>
        /// Bindings only push model values into the check boxes; writing back is left to the
        /// CheckedChanged handlers.
        /// </summary>
        private void ViewLoad(object sender, EventArgs e)
        {
            validateSystemProcessesCheck.DataBindings.Add("Checked", DefaultRules, "ValidateSystemProcesses", false, DataSourceUpdateMode.Never);
            validateMsiCheck.DataBindings.Add("Checked", DefaultRules, "ValidateMSI", false, DataSourceUpdateMode.Never);
            validateWshCheck.DataBindings.Add("Checked", DefaultRules, "ValidateWSH", false, DataSourceUpdateMode.Never);
            validateRegCheck.DataBindings.Add("Checked", DefaultRules, "ValidateREG", false, DataSourceUpdateMode.Never);
            validatePshCheck.DataBindings.Add("Checked", DefaultRules, "ValidatePSH", false, DataSourceUpdateMode.Never);
            validateJarCheck.DataBindings.Add("Checked", DefaultRules, "ValidateJAR", false, DataSourceUpdateMode.Never);
        }
    }
}
