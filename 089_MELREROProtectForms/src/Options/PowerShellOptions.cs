using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.Protect.Forms.Options
{
    /// <summary>
    /// Options page for the PowerShell remoting the console uses to run scripts on machines: the
    /// port and whether the connection uses SSL. The values go into the environment settings, which
    /// the options container saves.
    /// </summary>
    public sealed class PowerShellOptions : OptionsPageBase
    {
        private readonly EnvironmentSettingsController _environmentSettings;
        private readonly Label lblPort;
        private readonly NumericUpDown numPort;
        private readonly CheckBox chkUseSsl;

        public PowerShellOptions(EnvironmentSettingsController environmentSettings)
        {
            Argument.NotNull(environmentSettings, nameof(environmentSettings));
            _environmentSettings = environmentSettings;

            lblPort = new Label { AutoSize = true, Location = new Point(12, 16), Text = FormResources.PowerShellRemotingPort };
            numPort = new NumericUpDown { Location = new Point(220, 12), Width = 90, Minimum = 1, Maximum = 65535, Name = "numPort" };
            chkUseSsl = new CheckBox { AutoSize = true, Location = new Point(12, 48), Text = FormResources.PowerShellRemotingUseSsl, Name = "chkUseSsl" };
            Controls.AddRange(new Control[] { lblPort, numPort, chkUseSsl });

            // The stored values are shown before the change handlers are attached, so loading
            // them does not count as a change.
            numPort.Value = Math.Min(Math.Max(environmentSettings.PowerShellPort, 1), 65535);
            chkUseSsl.Checked = environmentSettings.PowerShellUseSsl;
            numPort.ValueChanged += OnChangeMade;
            chkUseSsl.CheckedChanged += OnChangeMade;
        }

        /// <summary>
        /// Puts the page's values into the environment settings.
        /// </summary>
        public Task<bool> SaveAsync(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            _environmentSettings.PowerShellPort = (int)numPort.Value;
            _environmentSettings.PowerShellUseSsl = chkUseSsl.Checked;
            return Task.FromResult(true);
        }
    }
}
