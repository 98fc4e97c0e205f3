/*
 * One script element of the script catalog. It gives the script's Uid, the container path of its
 * text, and its script and schema versions as raw strings.
 */
using System;
using System.Xml.Serialization;

namespace MELRERO.BusinessObjects.PowerShell
{
    [XmlRoot("script")]
    public sealed class ScriptCatalogScript
    {
        private string _name = default(string);
        private string _path = default(string);
        /// <summary>
        /// Kept as text; the importer parses it with Version.Parse when adding or updating a
        /// script.
        /// </summary>
        private string _schemaVersion = default(string);
        private Guid _uid = default(Guid);
        private string _version = default(string);

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute("path")]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        [XmlAttribute("schemaVersion")]
        public string SchemaVersion
        {
            get { return _schemaVersion; }
            set { _schemaVersion = value; }
        }

        [XmlAttribute("scriptVersion")]
        public string ScriptVersion
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// A uid attribute that is not a valid GUID makes deserialization of the whole catalog
        /// fail.
        /// </summary>
        [XmlAttribute("uid")]
        public Guid Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
    }
}
