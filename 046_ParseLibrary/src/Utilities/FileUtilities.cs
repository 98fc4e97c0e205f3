/*
 * File helpers for generated output: writing a file only when its content differs, and reducing
 * paths to a comparable form.
 */
namespace ParseLibrary.Utilities
{
    using System;
    using System.IO;
    using System.Text;

    public class FileUtilities
    {
        /// <summary>
        /// Returns true when the file was written. Unless forced, an existing file with identical
        /// text is left untouched and false is returned. A missing file or different text is
        /// written as UTF-8, and forcing skips the read and always writes.
        /// </summary>
        public static bool
        WriteIfChanged(string fileName, string content, bool logToConsole, bool forceAlwaysWrite)
        {
            bool result = true;

            if (!forceAlwaysWrite && File.Exists(fileName))
            {
                string existingContent = File.ReadAllText(fileName);
                if (content == existingContent)
                {
                    result = false;
                }
            }

            if (forceAlwaysWrite || result)
            {
                System.IO.File.WriteAllText(fileName, content, Encoding.UTF8);
                if (logToConsole)
                {
                    Console.WriteLine($"Successfully written: {fileName}");
                }
            }
            else
            {
                if (logToConsole)
                {
                    Console.WriteLine($"Not written '{fileName}' as there were no changes.");
                }
            }

            return result;
        }

        public static string
        NormalizePath(string path)
        {
            // Takes the full path, trims trailing separators and upper-cases it invariantly. Paths
            // that differ only in case or a trailing slash then compare equal as strings.
            return Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).ToUpperInvariant();
        }
    }
}
