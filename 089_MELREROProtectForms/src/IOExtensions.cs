/*
 * Holds file and directory helpers for the forms: reading a file line by line, opening a path or
 * file with the shell, launching Notepad, and checking a chosen directory before use. The
 * shell-open helpers turn Win32Exception into either a UserViewableException that the caller must
 * handle or an error dialog. TestDirectory reports each problem in a dialog parented to the given
 * window and returns false, so callers only need to check the result.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms
{
    internal static class IOExtensions
    {
        internal static void ApplyActionToFileLines(this string fullPath, Action<string> actionForEachLine)
        {
            Argument.NotNullOrEmpty(fullPath, nameof(fullPath));
            Argument.NotNull(actionForEachLine, nameof(actionForEachLine));

            // File.ReadLines streams lazily, so the callback runs on each line as it is read. A
            // relative path resolves against the current directory. IO errors reach the caller,
            // possibly after some lines have already been handled.
            foreach (string deployedPatch in File.ReadLines(Path.GetFullPath(fullPath)))
            {
                actionForEachLine(deployedPatch);
            }
        }

        internal static void OpenDirectory(this string path)
        {
            Argument.NotNullOrEmpty(path, nameof(path), FormResources.LengthMustBeGreaterThanZero);

            try
            {
                // The using block disposes the wait cursor even when OpenFile throws.
                using (new WaitCursor())
                {
                    ProcessUtilities.OpenFile(path);
                }
            }
            catch (Win32Exception exception)
            {
                Trace.Out().Error(exception);
                // Native error code 2 gets the does-not-exist message naming the path. The
                // original exception is kept as the inner exception.
                if (exception.NativeErrorCode == 2)
                {
                    throw new UserViewableException(
                        string.Format(
                            CultureInfo.CurrentCulture,
                            FormResources.RequestedFileDoesNotExist_1, // Template
                            path), string.Empty, exception);
                }
                // Any other Win32 failure is reported with the cannot-open message instead.
                throw new UserViewableException(String.Format(
                    CultureInfo.CurrentCulture,
                    FormResources.CannotOpenUrl_1, // Template.
                    path), string.Empty, exception);
            }
        }

        /// <summary>
        /// Launches notepad from the command line and tells it to open the log file.
        /// </summary>
        /// <param name="file">File to open.</param>
        internal static void OpenFileInNotepad(string file)
        {
            Argument.NotNullOrEmpty(file, nameof(file));

            // Disposing the Process object only releases the handle; Notepad keeps running, and
            // the method does not wait for it.
            using (Process process = new Process())
            {
                process.StartInfo.FileName = "Notepad";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.Arguments = file;
                process.Start();
            }
        }

        /// <summary>
        /// Evaluate and report errors.
        /// </summary>
        /// <param name="owner">Control to parent the dialog boxes.</param>
        /// <param name="path">Supplied directory path.</param>
        internal static bool TestDirectory(this IWin32Window owner, string path)
        {
            // Only a case-insensitive match on the application directory's full name is rejected,
            // so a path to the same place written differently passes this check.
            DirectoryInfo assembly = new DirectoryInfo(MELRERO.UI.Controllers.Configuration.PropertiesController.ApplicationPath);

            if (string.Equals(assembly.FullName, path, StringComparison.OrdinalIgnoreCase))
            {
                var text = string.Format(CultureInfo.CurrentCulture, FormResources.XisAnInvalidDirectoryForY, path, assembly.FullName);
                STMessageBox.ShowError(owner, text, FormResources.InvalidDirectoryTitle);
                return false;
            }

            // An absolute URI is required, so a relative path such as "downloads" is rejected,
            // while a rooted path like "C:\data" parses as a file URI and passes.
            if (!Uri.TryCreate(path, UriKind.Absolute, out var _))
            {
                var text = string.Format(CultureInfo.CurrentCulture, FormResources.PathXIsNotAValidDownloadPath, path);
                STMessageBox.ShowError(owner, text, FormResources.InvalidDirectoryTitle);
                return false;
            }

            // The folder is only prepared after both checks pass, so a rejected path leaves the
            // file system untouched.
            path.EnsureFolderExists();
            return true;
        }

        internal static void TryOpenFile(this IWin32Window owner, string name)
        {
            try
            {
                // Only Win32Exception is caught and shown to the user; any other exception reaches
                // the caller.
                ProcessUtilities.OpenFile(name);
            }
            catch (Win32Exception win32Exception)
            {
                STMessageBox.ShowError(owner, win32Exception.Message, FormResources.OpenFileTitle);
            }
        }
    }
}
