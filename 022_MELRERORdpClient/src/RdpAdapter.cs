/*
 * Interprets the first argument case-insensitively and either shows an about or usage box or opens
 * a remote desktop session. A session is opened for a machine found by managed ID or by name.
 * Lookups block on async MachineController calls. A missing, unnamed or local machine produces a
 * logged error box and returns without a session. Otherwise a connection dialog is shown, and
 * unless it is cancelled, the RdpClient form runs its own message loop until closed.
 */
namespace MELRERO.RdpClient {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;

    using MELRERO.Core;
    using MELRERO.Core.Net;
    using MELRERO.Protect.Forms.RemoteAccess;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.UserControls;

    internal static class RdpAdapter {
        internal static void ProcessCommands(string[] commandLine) {
            Argument.NotNull(commandLine, nameof(commandLine));
            // Main guarantees at least one element; ToUpperInvariant makes "-name", "-Name" and
            // "-NAME" equivalent.
            switch (commandLine[0].ToUpperInvariant()) {
                case "-ABOUT":
                    DisplayAbout();
                    break;
                case "-HELP":
                case "--HELP":
                    DisplayUsage();
                    break;
                case "-MANAGEDMACHINEID":
                case "-MANAGEDMACHINE":
                    // "-managedmachine 42" opens machine 42. A missing second argument or
                    // non-numeric text throws, and Main catches and logs it.
                    OpenRdp(Convert.ToInt32(commandLine[1], NumberFormatInfo.CurrentInfo));
                    break;
                case "-MACHINENAME":
                case "-NAME":
                    OpenRdp(commandLine[1]);
                    break;
                default:
                    // Unknown switches are not shown to the user; Main only logs them.
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Unknown command '{0}'", commandLine[0]));
            }
        }

        private static void DisplayAbout() => MessageBox.Show(Properties.Resources.About, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, 0);

        private static void DisplayUsage() => MessageBox.Show(Properties.Resources.Help, Properties.Resources.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, 0);

        private static void OpenMachineInternal(Machine machine) {
            // RDP to local host is not supported
            if (machine.MachineName.IsLocalMachine()) {
                Trace.Out().Error(Properties.Resources.RDPToLocalNotSupported);
                STMessageBox.ShowError(owner: null, Properties.Resources.RDPToLocalNotSupported, Properties.Resources.Error);
                return;
            }

            // Retry count and delay come from Protect settings; a delay setting of 5 gives five
            // seconds between attempts.
            var rc = new RdpClientConfiguration(machine.MachineName, machine.IPAddress, machine.RemoteDesktopPort) {
                ManagedMachineId = machine.ManagedMachineId,
                MaxRetryAttempts = Protect.RdpRetryCount,
                DelayBetweenRetries = TimeSpan.FromSeconds(Protect.RdpRetryDelaySeconds)
            };
            OpenRdpInternal(rc);
        }

        private static void OpenRdp(int managedMachineId) {
            // Blocking on Result; lookup failures arrive wrapped in an AggregateException.
            var machinesDict = MachineController.FindMachinesAsync(new HashSet<int> { managedMachineId }, StateEventAggregator.Default, default).Result;
            if (machinesDict.Count == 0) {
                var message = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachineNotFound_1, managedMachineId);
                Trace.Out().Error(message);
                STMessageBox.ShowError(owner: null, message, Properties.Resources.Error);
                return;
            }

            // Only the first returned entry is used.
            OpenMachineInternal(machinesDict.First());
        }

        private static void OpenRdp(string machineName) {
            // Catches an empty or blank name, e.g. "-name \"\"", before any lookup.
            if (string.IsNullOrWhiteSpace(machineName)) {
                var message = Properties.Resources.NameEmpty;
                Trace.Out().Error(message);
                STMessageBox.ShowError(owner: null, message, Properties.Resources.Error);
                return;
            }

            // When several machines match the name, the first is taken; none yields null.
            var machine = MachineController.FindMachineByNameAsync(machineName, StateEventAggregator.Default, default).Result.FirstOrDefault();
            if (machine == null) {
                var message = string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachineNameNotFound_1, machineName);
                Trace.Out().Error(message);
                STMessageBox.ShowError(owner: null, message, Properties.Resources.Error);
                return;
            }

            OpenMachineInternal(machine);
        }

        private static void OpenRdpInternal(RdpClientConfiguration configuration) {
            using (var form = new RdpConnectionConfig(configuration) {
                StartPosition = FormStartPosition.CenterScreen
            }) {
                // Only Cancel aborts; any other dialog result proceeds, and the dialog is disposed
                // before the session starts.
                if (form.ShowDialog() == DialogResult.Cancel) {
                    return;
                }
            }

            // Blocks until the RdpClient form closes, after which control returns to Main and the
            // process exits.
            Application.Run(new RdpClient(configuration));
        }
    }
}
