using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Backup.Protect.DbAccess;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Backup.Protect
{
    /// <summary>
    /// Representation of a file that is linked to configuration.
    /// </summary>
    internal class LinkedFile
    {
        /// <summary>
        /// File name part of the original path, taken once in the constructor.
        /// </summary>
        private readonly string _fileName;
        private readonly int _id;
        private readonly FileLinkType _linkType;
        private readonly Guid _partUid;
        private readonly string _path;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkedFile"/> class based on a file accessor.
        /// </summary>
        /// <param name="accessor">The accessor, identifying a linked file.</param>
        private LinkedFile(LinkedFileAccessor accessor)
            : this(accessor.Id, (FileLinkType)accessor.LinkType, accessor.Name, Guid.NewGuid())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkedFile"/> class.
        /// </summary>
        /// <param name="id">The file Id.</param>
        /// <param name="linkType">The type of link.</param>
        /// <param name="path">The original file path.</param>
        /// <param name="partUid">The GUID of the part.</param>
        protected LinkedFile(int id, FileLinkType linkType, string path, Guid partUid)
        {
            _id = id;
            _linkType = linkType;
            _path = path;
            _partUid = partUid;
            _fileName = Path.GetFileName(_path);
        }

        /// <summary>
        /// Gets the Id of the linked file.
        /// </summary>
        internal int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Gets the type of link.
        /// </summary>
        internal FileLinkType LinkType
        {
            get { return _linkType; }
        }

        /// <summary>
        /// The original file name.
        /// </summary>
        internal string OriginalFileName
        {
            get { return _fileName; }
        }

        /// <summary>
        /// Gets the original file path.
        /// </summary>
        internal string OriginalPath
        {
            get { return _path; }
        }

        /// <summary>
        /// Gets the GUID of the file part.
        /// </summary>
        internal Guid PartUid
        {
            get { return _partUid; }
        }

        /// <summary>
        /// Creates a collections of linked files from file accessors.
        /// </summary>
        /// <param name="accessors">The file accessors.</param>
        /// <returns>An array of linked files.</returns>
        internal static LinkedFile[] Bind(IEnumerable<LinkedFileAccessor> accessors)
        {
            return accessors.Select(acc => new LinkedFile(acc)).ToArray();
        }

        /// <summary>
        /// Deserializes a file link from an XML document.
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        /// <returns>A linked file.</returns>
        internal static LinkedFile Deserialize(XmlReader reader)
        {
            Argument.NotNull(reader, "reader");

            // Every attribute written by Serialize is required here; linkType is parsed by enum
            // name, matching how Serialize writes it.
            var id = reader.GetAttributeAsInt32("id");
            var linkType = (FileLinkType)Enum.Parse(typeof(FileLinkType), reader.GetAttributeAsString("linkType"));
            var path = reader.GetAttributeAsString("path");
            var partUid = XmlConvert.ToGuid(reader.GetAttributeAsString("partUid"));

            // Returns the reader to the element after the attributes are read, so the caller
            // continues from the element.
            reader.MoveToElement();

            return new LinkedFile(id, linkType, path, partUid);
        }

        /// <summary>
        /// Serializes the current instance to the provided writer.
        /// </summary>
        /// <param name="writer">The writer to send the serialized file.</param>
        internal void Serialize(XmlWriter writer)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteStartElement("linkedFile");
            writer.WriteAttributeString("id", XmlConvert.ToString(_id));
            writer.WriteAttributeString("linkType", _linkType.ToString());
            writer.WriteAttributeString("path", _path);
            writer.WriteAttributeString("partUid", XmlConvert.ToString(_partUid));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Gets the name of the package part that contains the original file contents.
        /// </summary>
        /// <returns>The package part name.</returns>
        internal string ToFilePartName()
        {
            // The N format gives 32 hex digits without hyphens, for example
            // protect/linkedFiles/files/0123456789abcdef0123456789abcdef.txt.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}/{1:N}.txt",
                "protect/linkedFiles/files",
                _partUid);
        }
    }
}
