namespace MELRERO.Core.Win32 {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// Starting processes under another user's token, and waiting for processes asynchronously.
    /// </summary>
    public static class ProcessExtensions {

        /// <summary>
        /// Starts the program of <paramref name="startInfo"/> (file name, arguments, working
        /// directory, window options) under the identity's primary token, with that user's
        /// environment; a null identity starts it as the current user.
        /// </summary>
        public static ProcessInformation CreateProcessAsUser(WindowsIdentity identity, ProcessStartInfo startInfo) {
            Argument.NotNull(startInfo, "startInfo");
            Argument.NotNullOrEmpty(startInfo.FileName, "startInfo.FileName");

            var commandLine = new StringBuilder();
            commandLine.Append('"').Append(startInfo.FileName).Append('"');
            if (!String.IsNullOrEmpty(startInfo.Arguments)) {
                commandLine.Append(' ').Append(startInfo.Arguments);
            }

            var startup = new NativeMethods.STARTUPINFO { cb = Marshal.SizeOf(typeof(NativeMethods.STARTUPINFO)) };
            if (startInfo.WindowStyle == ProcessWindowStyle.Hidden) {
                startup.dwFlags = NativeMethods.STARTF_USESHOWWINDOW;
                startup.wShowWindow = 0;
            }

            UInt32 flags = NativeMethods.CREATE_UNICODE_ENVIRONMENT;
            if (startInfo.CreateNoWindow) {
                flags |= NativeMethods.CREATE_NO_WINDOW;
            }

            String directory = String.IsNullOrEmpty(startInfo.WorkingDirectory) ? null : startInfo.WorkingDirectory;
            NativeMethods.PROCESS_INFORMATION info;
            Boolean created;
            if (identity == null) {
                created = NativeMethods.CreateProcess(null, commandLine, IntPtr.Zero, IntPtr.Zero, false, flags & ~NativeMethods.CREATE_UNICODE_ENVIRONMENT, IntPtr.Zero, directory, ref startup, out info);
            }
            else {
                IntPtr environment;
                if (!NativeMethods.CreateEnvironmentBlock(out environment, identity.Token, false)) {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }

                try {
                    created = NativeMethods.CreateProcessAsUser(identity.Token, null, commandLine, IntPtr.Zero, IntPtr.Zero, false, flags, environment, directory, ref startup, out info);
                }
                finally {
                    NativeMethods.DestroyEnvironmentBlock(environment);
                }
            }

            if (!created) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            NativeMethods.CloseHandle(info.hThread);
            return new ProcessInformation(new SafeProcessHandle(info.hProcess, true), info.dwProcessId);
        }

        /// <summary>Completes when the process ends; cancelling stops the wait, not the process.</summary>
        public static Task WaitForExitAsync(this Process process, CancellationToken cancellationToken) {
            Argument.NotNull(process, "process");

            var completion = new TaskCompletionSource<Object>();
            EventHandler exited = (sender, e) => completion.TrySetResult(null);
            process.EnableRaisingEvents = true;
            process.Exited += exited;
            if (process.HasExited) {
                completion.TrySetResult(null);
            }

            CancellationTokenRegistration cancellation = cancellationToken.Register(() => completion.TrySetCanceled());
            completion.Task.ContinueWith(t => {
                process.Exited -= exited;
                cancellation.Dispose();
            }, TaskScheduler.Default);
            return completion.Task;
        }
    }
}
