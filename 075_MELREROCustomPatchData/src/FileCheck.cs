using System;
using System.Xml;
using System.Globalization;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
    /// <summary>
    /// Encapsulates a file check.
    /// </summary>
    public sealed class FileCheck : ChangeNotifyItem
    {
        /// <summary>
        /// Gets the type of the file check as a user-friendly string.
        /// </summary>
        /// <param name="type">The File Check Type</param>
        /// <returns>A user-friendly string describing the check if action is taken.</returns>
        public static string GetFileCheckTypeDescription(FileCheckType type)
        {
            switch (type)
            {
                case FileCheckType.GreaterThanIfExists:
                    return Properties.Resources.GreaterThanIfExists;
                case FileCheckType.MustExist:
                    return Properties.Resources.MustExist;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the help text for the file check type.
        /// </summary>
        /// <param name="type">The File Check Type.</param>
        /// <returns>User-friendly help text.</returns>
        public static string GetFileCheckTypeHelpText(FileCheckType type)
        {
            switch (type)
            {
                case FileCheckType.GreaterThanIfExists:
                    return Properties.Resources.GreaterThanIfExistsDescription;
                case FileCheckType.MustExist:
                    return Properties.Resources.MustExistDescription;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the type of the file check.
        /// </summary>
        /// <value>The type of the file check.</value>
        public FileCheckType CheckType
        {
            get { return _checkType; }
            set 
            {
                _checkType = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the ID of the file change to be displayed to the user.
        /// </summary>
        public int FileChangeId
        {
            get { return _fileChangeId; }
            set {_fileChangeId = value;}
        }

        /// <summary>
        /// Gets or sets the name of the file to check the presence of.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set 
            {
                _fileName = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the file location.
        /// </summary>
        public string Location
        {
            get { return _location; }
            set 
            { 
                _location = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets the location ID used for underlying schema options.
        /// </summary>
        public int LocationId
        {
            get { return _locationId; }
            set {_locationId = value;}
        }

        /// <summary>
        /// Gets or sets the version to compare to the existing file version.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set 
            { 
                _version = value;
                OnItemChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads the specified XML into the current <see cref="FileCheck"/>.
        /// </summary>
        /// <param name="reader">A reader that contains the data to read.</param>
        public void Deserialize(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));
            // Trims on load. GetAttributeAsString is expected to return non-null for required
            // attributes.
            _location = reader.GetAttributeAsString("FileLocation").Trim();
            _fileName = reader.GetAttributeAsString("Filename").Trim();
            _version = reader.GetAttributeAsString("Version").Trim();
            _checkType = ReadCheckTypeOutputValue(reader.GetAttributeAsString("CheckType"));
        }

        /// <summary>
        /// Serializes the file check to XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void Serialize(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            writer.WriteStartElement("FileCheck", CustomPatchFile.Namespace);
            // Only Location is trimmed on save. The other values are written as stored.
            writer.WriteAttributeString("FileLocation", Location.Trim());
            writer.WriteAttributeString("Version", Version);
            writer.WriteAttributeString("Filename", FileName);
            writer.WriteStartAttribute("CheckType");
            writer.WriteString(GetCheckTypeOutputValue(CheckType));
            writer.WriteEndAttribute();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the output value of the check type, to be placed in SMS
        /// </summary>
        /// <param name="ct">The ct.</param>
        private static string GetCheckTypeOutputValue(FileCheckType ct)
        {
            // The single-letter codes are the persisted form and must stay in step with
            // ReadCheckTypeOutputValue.
            switch (ct)
            {
                case FileCheckType.GreaterThanIfExists:
                    return "e";
                case FileCheckType.MustExist:
                    return "a";
                default:
                    throw new NotSupportedException(
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidFileCheckType, ct));
            }
        }

        /// <summary>
        /// Reads the check type from a string into a <see cref="FileCheckType"/>.
        /// </summary>
        /// <param name="ouputValue">The ouput value.</param>
        /// <returns>Returns the file check type.</returns>
        private static FileCheckType ReadCheckTypeOutputValue(string ouputValue)
        {
            switch (ouputValue)
            {
                case "e":
                    return FileCheckType.GreaterThanIfExists;
                case "a":
                    return FileCheckType.MustExist;
            }
            // An unknown or missing code falls back to MustExist instead of failing.
            return FileCheckType.MustExist;
        }

        #region Members
        private FileCheckType _checkType;
        private int _fileChangeId;
        private int _locationId;
        private string _fileName = string.Empty;
        private string _location = string.Empty;
        private string _version = string.Empty;
        #endregion
    }
}
