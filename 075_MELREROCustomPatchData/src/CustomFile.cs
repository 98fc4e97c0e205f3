/*
 * Describes one user-supplied custom patch file and the stored copy that has a unique name. The
 * stored name is a fresh GUID, "___" and the plain name. FileName strips the prefix, and equality
 * and hashing use the plain name, ignoring case.
 */
using System;
using System.Globalization;
using System.IO;
using MELRERO.Core;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CustomFile : IEquatable<CustomFile>
    {
        private string _directory;
        private string _fileName;
        private bool _useInScan;

        public CustomFile()
        {
        }

        public CustomFile(string fileName, string directory)
        {
            SetFileName(fileName);
            _directory = directory;
        }

        public string Directory
        {
            get { return _directory; }
            set { _directory = value; }
        }

        public string FileName
        {
            get { return StripUniqueName(_fileName); }
        }

        public string UniqueFileName
        {
            get { return _fileName; }
        }

        public bool UseInScan
        {
            get { return _useInScan; }
            set { _useInScan = value; }
        }

        public string FindSummary(WindowsPatchCatalogModelWrapper model)
        {
            MELRERO.Core.Argument.NotNull(model, "model");

            // Loads the stored copy, so Directory and the unique name must both be set. A stored
            // copy that is not well-formed XML has no summary, so the file list still opens.
            try
            {
                return CustomPatchFile.LoadFromFile(Path.Combine(_directory, _fileName), model, true).Summary;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public void SetFileName(string fileName)
        {
            // "scan.xml" becomes a name like "{new GUID}___scan.xml", so two imports of one name
            // get different stored names.
            SetFileNameRaw(string.Format(CultureInfo.InvariantCulture, "{0}___{1}", Guid.NewGuid(), fileName));
        }

        public void SetFileNameRaw(string fileName)
        {
            _fileName = fileName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CustomFile);
        }

        public override int GetHashCode()
        {
            // Hashing uses the same case-insensitive plain name as Equals, so "Scan.XML" and
            // "scan.xml" share a hash.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(FileName);
        }

        public bool Equals(CustomFile other)
        {
            if (other == null) { return false; }
            if (this == other) { return true; }

            return string.Equals(FileName, other.FileName, StringComparison.OrdinalIgnoreCase);
        }

        private static string StripUniqueName(string fileName)
        {
            // The text after the first "___" is kept, so "{GUID}___scan.xml" gives "scan.xml"; a
            // name without "___" is returned as is.
            var pos = fileName.IndexOf("___", StringComparison.Ordinal);
            if (-1 != pos)
            {
                return fileName.Substring(pos + 3);
            }

            return fileName;
        }
    }
}
