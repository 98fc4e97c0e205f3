namespace MELRERO.Core.Win32 {
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Win32.SafeHandles;

    /// <summary>
    /// A process started by <see cref="ProcessExtensions.CreateProcessAsUser"/>; holds its handle
    /// until disposed.
    /// </summary>
    public sealed class ProcessInformation : IDisposable {
        private readonly SafeProcessHandle _handle;
        private readonly Int32 _processId;

        internal ProcessInformation(SafeProcessHandle handle, Int32 processId) {
            _handle = handle;
            _processId = processId;
        }

        /// <summary>Gets the process id.</summary>
        public Int32 ProcessId {
            get { return _processId; }
        }

        /// <summary>Returns whether the process has ended.</summary>
        public Boolean HasExited() {
            return NativeMethods.WaitForSingleObject(_handle, 0) == NativeMethods.WAIT_OBJECT_0;
        }

        /// <summary>Returns the exit code; 259 (STILL_ACTIVE) while the process runs.</summary>
        public Int32 GetExitCode() {
            UInt32 exitCode;
            if (!NativeMethods.GetExitCodeProcess(_handle, out exitCode)) {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return unchecked((Int32)exitCode);
        }

        /// <summary>Completes when the process ends; cancelling stops the wait, not the process.</summary>
        public Task WaitForExitAsync(CancellationToken cancellationToken) {
            var completion = new TaskCompletionSource<Object>();
            var waitHandle = new ManualResetEvent(false) { SafeWaitHandle = new SafeWaitHandle(_handle.DangerousGetHandle(), false) };
            RegisteredWaitHandle registration = ThreadPool.RegisterWaitForSingleObject(waitHandle, (state, timedOut) => completion.TrySetResult(null), null, Timeout.Infinite, true);
            CancellationTokenRegistration cancellation = cancellationToken.Register(() => completion.TrySetCanceled());
            completion.Task.ContinueWith(t => {
                registration.Unregister(null);
                cancellation.Dispose();
                waitHandle.Dispose();
            }, TaskScheduler.Default);
            return completion.Task;
        }

        /// <summary>Closes the process handle; the process goes on.</summary>
        public void Dispose() {
            _handle.Dispose();
        }
    }
}
