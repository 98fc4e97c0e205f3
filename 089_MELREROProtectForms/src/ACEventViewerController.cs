using System;
using System.Diagnostics;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Represents a controller that opens/closes AC EventViewer
    /// </summary>
    public sealed class ACEventViewerController : IDisposable
    {
        // usage of this process is limited to controlling the lifetime of EventViewer process
        // we never read STDOUT/STDERR of the process
        private Process _eventViewerProcess = null;

        /// <summary>
        /// Closes the event viewer.
        /// </summary>
        public void CloseEventViewer()
        {
            // Posting WM_CLOSE only asks the window to close and returns at once; nothing here
            // waits for the process to exit.
            if ((_eventViewerProcess != null) && (!_eventViewerProcess.HasExited))
            {
                NativeMethods.PostMessage(_eventViewerProcess.MainWindowHandle, NativeMethods.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Shows the event viewer.
        /// </summary>
        public void ShowEventViewer()
        {
            void LogTelemetry()
            {
                StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.StartView, "ac.eventvwr"));
            }

            // The first call creates and starts the process; later calls reuse the same Process
            // object and its StartInfo.
            if (_eventViewerProcess == null)
            {
                _eventViewerProcess = new Process();
                _eventViewerProcess.StartInfo.FileName = "MELRERO.AC.EventViewer.exe";
                _eventViewerProcess.StartInfo.UseShellExecute = false;
                _eventViewerProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                _eventViewerProcess.Start();

                LogTelemetry();
            }
            else if (_eventViewerProcess.HasExited)
            {
                _eventViewerProcess.Start();

                LogTelemetry();
            }
            else
            {
                // The viewer is still running, so its window is only brought forward and no
                // telemetry is sent.
                _eventViewerProcess.MainWindowHandle.ShowProcessWindow();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (_eventViewerProcess != null)
            {
                // The close request goes out before the handle is released; the viewer may still
                // be shutting down after Dispose returns.
                CloseEventViewer();

                _eventViewerProcess.Dispose();
                // With the field cleared, a second Dispose does nothing, and a later
                // ShowEventViewer starts a fresh process.
                _eventViewerProcess = null;
            }
        }

        #endregion
    }
}
