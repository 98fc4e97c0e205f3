/*
 * Builds names that are valid on disk and reads free disk space. CreateFileNameAsync sanitizes a
 * base name and stamps it with the current time. When a directory is given, it claims the first
 * unused name by creating an empty file there. The other helpers replace invalid file-name
 * characters and query free space through NativeMethods.GetDiskFreeSpaceEx.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using MELRERO.Core;

namespace MELRERO.BusinessObjects
{
    public static class FileUtilities
    {
        /// <summary>
        /// Holds one slot, shared by every caller in the process, so the check-then-create of a
        /// name runs for one caller at a time.
        /// </summary>
        static readonly System.Threading.SemaphoreSlim _createFileName = new System.Threading.SemaphoreSlim(1, 1);

        public static async Task<string> CreateFileNameAsync(string directory, string baseFileName, string fileExtension, int maxCount = 100)
        {
            Argument.NotNullOrEmpty(baseFileName, "baseFileName");
            Argument.Positive(maxCount, "maxCount");

            await _createFileName.WaitAsync().ConfigureAwait(false);

            try
            {
                string safeBaseName = baseFileName.SanitizeNameForFileSystem();

                for (var i = 0; i < maxCount; i++)
                {
                    // The first try has no suffix and later tries add 1, 2 and so on, so maxCount
                    // 3 gives base_(timestamp), base_(timestamp)_1 and base_(timestamp)_2; the
                    // timestamp is read again on each try.
                    string suffix = (i == 0) ? string.Empty : i.ToString(NumberFormatInfo.CurrentInfo);

                    string fileName = string.IsNullOrWhiteSpace(suffix)
                                          ? string.Format(CultureInfo.CurrentCulture, "{0}_({1})", safeBaseName, DateTime.Now.ToString("yyyy_MM_dd_HH-mm-ss", CultureInfo.CurrentCulture))
                                          : string.Format(CultureInfo.CurrentCulture, "{0}_({1})_{2}", safeBaseName, DateTime.Now.ToString("yyyy_MM_dd_HH-mm-ss", CultureInfo.CurrentCulture), suffix);

                    // The extension is appended, so dots in the base name are kept.
                    if (!string.IsNullOrWhiteSpace(fileExtension))
                    {
                        fileName = fileName + (fileExtension.StartsWith(".", StringComparison.Ordinal) ? fileExtension : "." + fileExtension);
                    }

                    // With no directory, the first candidate is returned without touching the
                    // disk.
                    if (string.IsNullOrEmpty(directory))
                    {
                        return fileName;
                    }

                    string compoundName = Path.Combine(directory, fileName);
                    if (!File.Exists(compoundName))
                    {
                        // Creating the empty file reserves the name before the semaphore is
                        // released, so a later caller sees it as taken; only the bare name is
                        // returned, not the combined path.
                        File.WriteAllText(compoundName, string.Empty);
                        return fileName;
                    }
                }

                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.NoUniqueFileName_1, directory));
            }
            finally
            {
                _createFileName.Release();
            }
        }

        public static string CreateFileSystemSafeNameWithTimestamp(this string name)
        {
            Argument.NotNull(name, "name");


            // The "G" time format can hold characters such as '/' or ':', which is why the result
            // is sanitized after the time is added.
            string nameWithTime = string.Format(CultureInfo.CurrentCulture, "{0} {1}", name, DateTime.Now.ToString("G", DateTimeFormatInfo.CurrentInfo));
            return nameWithTime.SanitizeNameForFileSystem();
        }

        public static long GetAvailableDiskSpace(string path)
        {
            Argument.NotNullOrEmpty(path, "path");

            long freeBytesAvailable;
            // A path made of a single backslash is swapped for the system directory before the
            // query.
            if (!NativeMethods.GetDiskFreeSpaceEx(path.Length == 1 && path[0] == '\\' ? Environment.SystemDirectory : path, out freeBytesAvailable, out _, out _))
            {
                throw new Win32Exception(string.Format(CultureInfo.CurrentCulture, "Failed to get disk free space for '{0}'", path));
            }

            return freeBytesAvailable;
        }

        public static string SanitizeNameForFileSystem(this string name)
        {
            Argument.NotNull(name, "name");

            var safeNameBuilder = new StringBuilder();
            char[] invalidCharacters = Path.GetInvalidFileNameChars();
            foreach (char ch in name)
            {
                // Each invalid character is replaced one for one with an underscore, so "a/b"
                // becomes "a_b" and the length never changes.
                safeNameBuilder.Append(invalidCharacters.Contains(ch) ? '_' : ch);
            }
            return safeNameBuilder.ToString();
        }
    }
}
