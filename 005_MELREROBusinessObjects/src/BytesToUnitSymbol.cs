using System.Globalization;
using System.IO;
using MELRERO.Core;

namespace MELRERO.BusinessObjects
{
    /// <summary>
    /// This class is used to translate byte size to a valid unit symbol string value.
    /// </summary>
    public sealed class BytesToUnitSymbol
    {
        readonly double _size;
        /// <summary>
        /// Units go up in steps of 1024, with TB as the largest unit.
        /// </summary>
        readonly string[] _sizes = { "B", "kB", "MB", "GB", "TB" };

        /// <summary>
        /// Constructs a <see cref="BytesToUnitSymbol"/> instance containing the size of the passed <see cref="FileInfo"/> object.
        /// </summary>
        /// <param name="file">The <see cref="FileInfo"/> object for which to format a size.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="file"/> is a null reference.</exception>
        public BytesToUnitSymbol(FileInfo file)
        {
            Argument.NotNull(file, "file");

            _size = file.Length;
        }

        /// <summary>
        /// Constructs a <see cref="BytesToUnitSymbol"/> instance containing the size of the file
        /// pointed to by <paramref name="filePath"/>.
        /// </summary>
        /// <param name="filePath">The path to the file from which the file size is to be read from.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="filePath"/> is a null reference.</exception>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="filePath"/> is empty or consists solely of whitespace.
        /// </exception>
        /// <exception cref="System.IO.FileNotFoundException">If the file pointed to by <paramref name="filePath"/> is not found.</exception>
        public BytesToUnitSymbol(string filePath) : this(new FileInfo(filePath)) {}

        /// <summary>
        /// Negative sizes never enter the scaling loop and are shown in bytes.
        /// </summary>
        public BytesToUnitSymbol(double size)
        {
            _size = size;
        }


        public static string FormatBytes(long value)
        {
            return new BytesToUnitSymbol(value).ToString();
        }

        /// <summary>
        /// Formats a value in megabytes; auto scales into appropriate next unit if over 1024 MB.
        /// </summary>
        /// <param name="megabytes">A value in megabytes.</param>
        /// <returns>A formatted string indicating a value in MB or GB (if over 1024 MB).</returns>
        public static string FormatMegabytes(long megabytes)
        {
            double value = megabytes;

            int order = 0;
            string[] sizes = { "MB", "GB", "TB" };

            // Scaling stops at TB, so 2097152 MB gives "2 TB" and larger values stay in TB above
            // 1024.
            while (value >= 1024 && order + 1 < sizes.Length)
            {
                order++;
                value /= 1024;
            }

            // Up to two decimals, formatted in the current culture; for example 1536 gives "1.5
            // GB".
            return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", value, sizes[order]);
        }

        /// <summary>
        /// Returns a <see cref="string"/> representation of the programs current bytesToUnitSymbol
        /// </summary>
        /// <returns>A <see cref="string"/> representation of the programs current bytesToUnitSymbol</returns>
        public override string ToString()
        {
            double bytesToUnitSymbol = _size;

            int order = 0;

            // For example 1536 bytes gives "1.5 kB", and 1048576 bytes gives "1 MB".
            while (bytesToUnitSymbol >= 1024 && order + 1 < _sizes.Length)
            {
                order++;
                bytesToUnitSymbol /= 1024;
            }

            return string.Format(CultureInfo.CurrentCulture, "{0:0.##} {1}", bytesToUnitSymbol, _sizes[order]);
        }
    }
}
