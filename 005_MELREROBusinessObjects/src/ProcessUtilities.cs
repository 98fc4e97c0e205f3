/*
 * Starts external processes: it runs a program with arguments, opens a file with its shell verb or
 * in Notepad, and opens URLs one at a time. A failure to open a URL is traced and turned into a
 * UserViewableException, which OpenUrlsAsync either rethrows or publishes as an ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Tracing;

namespace MELRERO.BusinessObjects
{
    public static class ProcessUtilities
    {
        public static void Execute(string file, string args, string directory)
        {
            ExecuteCore(file, args, directory);
        }

        public static void OpenFile(string file)
        {
            Argument.NotNullOrEmpty(file, "file");

            // Disposing the Process object after Start only releases this side's resources; the
            // started program keeps running.
            using (var process = new Process())
            {
                process.StartInfo.FileName = file;
                process.StartInfo.Verb = "open";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
            }
        }

        public static void OpenFileInNotepad(string file)
        {
            Argument.NotNullOrEmpty(file, "file");

            using (var process = new Process())
            {
                process.StartInfo.FileName = "Notepad";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = file;
                process.Start();
            }
        }

        public static void OpenUrl(Uri url)
        {
            if (url == null)
            {
                // A null URL is ignored rather than rejected.
                return;
            }

            try
            {
                Process.Start(url.AbsoluteUri);
            }
            catch (Win32Exception exception)
            {
                Trace.Out().Error(exception);
                // The Win32 failure is traced first and then kept as the inner exception of the
                // user-facing one.
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.CannotOpenUrl_1, url.AbsoluteUri), Properties.Resources.DefaultBrowserWarning, exception);
            }
        }

        public static Task OpenUrlAsync(Uri url)
        {
            return ThreadingExtensions.Run(OpenUrl, url, CancellationToken.None);
        }

        public static async Task OpenUrlsAsync(IReadOnlyCollection<Uri> urls, IEventAggregator errorEventTarget = null)
        {
            if (urls == null || !urls.Any())
            {
                return;
            }

            var multipleUriOpenTimeOut = TimeSpan.FromSeconds(1);
            try
            {
                foreach (Uri url in urls)
                {
                    await OpenUrlAsync(url).ConfigureAwait(false);
                    // Each URL waits until the previous one has been handed off, then pauses for a
                    // second, so three URLs take at least three seconds.
                    await Task.Delay(multipleUriOpenTimeOut).ConfigureAwait(false);
                }
            }
            catch (UserViewableException exception)
            {
                Trace.Out().Error(exception);
                // The first failure stops the loop, so later URLs are not opened; without an event
                // target, the exception goes back to the caller.
                if (errorEventTarget == null)
                {
                    throw;
                }

                errorEventTarget.Publish(new ErrorMessage(exception.Message, exception.SecondaryMessage));
            }
        }

        static void ExecuteCore(string file, string args, string directory)
        {
            Argument.NotNullOrEmpty(file, "file");
            Trace.Out().Verbose("Attempting to execute '{0} ({1})' in '{2}', current directory is '{3}'.", file, args, directory, Directory.GetCurrentDirectory());

            using (var process = new Process())
            {
                process.StartInfo.ErrorDialog = true;
                process.StartInfo.FileName = file;
                process.StartInfo.Arguments = args;
                // Only a null directory falls back, first to the folder holding file and then to
                // the current directory; for C:\tools\run.exe that folder is C:\tools. An empty
                // string is used as given.
                process.StartInfo.WorkingDirectory = directory ?? Path.GetDirectoryName(file) ?? Directory.GetCurrentDirectory();
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
            }
        }
    }
}
