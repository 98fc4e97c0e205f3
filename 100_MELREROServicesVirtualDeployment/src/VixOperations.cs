/*
 * Runs an external helper executable to disable or enable sysprep on a virtual machine, passing
 * machine and server details as a single quoted argument. Both operations redirect the process
 * streams, drain the output, and turn a nonzero exit code into a VixException that carries the
 * stderr text. DisableSysPrep also parses stdout into a system root and an optional registry
 * value.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using System.Text;
using MELRERO.Core;
using MELRERO.Virtual.Vim;

namespace MELRERO.Services.VirtualDeployment
{
	internal static class VixOperations
	{
		internal static void DisableSysPrep(VirtualMachine vm, VirtualMachineState vmState, out string registry, out string systemRoot)
		{
			ProcessStartInfo startInfo = CreateProcessStartInfo();
			startInfo.Arguments = BuildCommandLine(DisableSysPrepArg, vm, vmState);

			string result;

			using (Process process = Process.Start(startInfo))
			{
				if (process == null)
				{
					throw new VixException(VixResult.Fail, string.Format(System.Globalization.CultureInfo.CurrentCulture, "Failed to start {0}", Vix));
				}

				// Stderr is read asynchronously while stdout is read synchronously, so neither
				// redirected pipe can fill up and block the child before WaitForExit returns.
				var errorTask = process.StandardError.ReadToEndAsync();
				result = process.StandardOutput.ReadToEnd();
				process.WaitForExit();

				string error = errorTask.Result;

				if (process.ExitCode != 0)
				{
					throw new VixException(process.ExitCode, error);
				}

				// When the exit code is zero, stderr text is only logged as a warning.
				if (error.Length != 0)
				{
					Trace.Out().Warning("{0}", error);
				}
			}

			// Output is split on the same \x1D separator used to build the arguments. The first
			// field becomes the system root, and a second field, if present, becomes the registry
			// value; otherwise registry is null.
			var values = result.Split(new[] { '\x1D' });

			if (values.Length == 0)
			{
				throw new VixException(VixResult.Fail, string.Format(System.Globalization.CultureInfo.CurrentCulture, "Invalid result from disabling sys prep: {0}", result));
			}

			systemRoot = values[0];
			registry = values.Length > 1 ? values[1] : null;
		}

		internal static void EnableSysPrep(VirtualMachine vm, VirtualMachineState vmState)
		{
			ProcessStartInfo startInfo = CreateProcessStartInfo();
			startInfo.Arguments = BuildCommandLine(EnableSysPrepArg, vm, vmState);

			using (Process process = Process.Start(startInfo))
			{
				if (process == null)
				{
					throw new VixException(VixResult.Fail, string.Format(System.Globalization.CultureInfo.CurrentCulture, "Failed to start {0}", Vix));
				}

				var errorTask = process.StandardError.ReadToEndAsync();
				// Stdout is drained and discarded so the child is never blocked writing to it.
				process.StandardOutput.ReadToEnd();
				process.WaitForExit();

				string error = errorTask.Result;

				if (process.ExitCode != 0)
				{
					throw new VixException(process.ExitCode, error);
				}

				if (error.Length != 0)
				{
					Trace.Out().Warning("{0}", error);
				}
			}
		}

		private static string BuildCommandLine(string operation, VirtualMachine vm, VirtualMachineState vmState)
		{
			// The argument is the operation word, a space, then the fields inside double quotes,
			// separated by \x1D, with the VMDK paths joined by \x1E. For example: dsp
			// "inv\x1Ddisk1\x1Edisk2\x1Dserver\x1Dthumb\x1Duser\x1Dpwd".
			var sb = new StringBuilder(operation, 256);

			sb.Append(" \"");

			sb.AppendFormat(
				CultureInfo.InvariantCulture,
				"{0}\x1D{1}\x1D{2}\x1D{3}\x1D{4}\x1D{5}",
				vmState.VirtualMachineInventoryPath,
				string.Join("\x1E", vm.VmdkPaths),
				vmState.VirtualServer,
				vm.GetCertificateThumbprint().ToHexString(),
				vmState.VirtualServerCredential.UserName,
				Convert.ToBase64String(vmState.VirtualServerCredential.Password.ToProtectedByteArray()));

			// Only the enable operation appends a seventh field holding the state's sysprep
			// values.
			if (string.Equals(operation, EnableSysPrepArg, StringComparison.Ordinal))
			{
				sb.AppendFormat(
					CultureInfo.InvariantCulture,
					"\x1D{0}",
					vmState.SysPrepValues());
			}

			sb.Append('"');

			return sb.ToString();
		}

		private static ProcessStartInfo CreateProcessStartInfo()
		{
			return new ProcessStartInfo(Vix)
			{
				CreateNoWindow = true,
				RedirectStandardError = true,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				UseShellExecute = false
			};
		}

		private const string Vix = "STVix.exe";
		private const string DisableSysPrepArg = "dsp";
		private const string EnableSysPrepArg = "esp";
	}
}
