/*
 * Holds one module entry of the module catalog XML, which XmlSerializer maps from the attributes
 * of a module element. Uri and Version values pass through string surrogate properties. Two
 * computed names join Version and Name, one for display and one for the archive file name.
 */
using System;
using System.Xml.Serialization;

namespace MELRERO.BusinessObjects.PowerShell
{
    [XmlRoot("module")]
    public sealed class ModuleCatalogModule
    {
        private DateTime _date = default(DateTime);
        private Uri _downloadUrl = default(Uri);
        private string _name = default(string);
        private long _size = default(long);
        private DateTime _updated = default(DateTime);
        private Version _version = default(Version);

        /// <summary>
        /// The date data type makes the serializer write and read only the calendar date, dropping
        /// the time part.
        /// </summary>
        [XmlAttribute("date", DataType = "date")]
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        [XmlIgnore]
        public Uri DownloadUrl
        {
            get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        /// <summary>
        /// XmlSerializer reaches the Uri field only through this string, and a relative or
        /// malformed value makes the Uri constructor throw during deserialization.
        /// </summary>
        [XmlAttribute("downloadUrl")]
        public string DownloadUrlSurrogate
        {
            get { return _downloadUrl?.ToString(); }
            set { _downloadUrl = (value == null) ? null : new Uri(value); }
        }

        [XmlIgnore]
        public string FullName => $"{Version}\\{Name}";

        [XmlAttribute("name")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlAttribute("size")]
        public long Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [XmlAttribute("updated")]
        public DateTime Updated
        {
            get { return _updated; }
            set { _updated = value; }
        }

        [XmlIgnore]
        public Version Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [XmlAttribute("version")]
        public string VersionSurrogate
        {
            get { return _version?.ToString(); }
            set { _version = (value == null) ? null : new Version(value); }
        }

        /// <summary>
        /// Version 1.2.0 and Name Foo give 1.2.0_Foo.zip, while FullName gives 1.2.0\Foo; a null
        /// Version leaves an empty prefix in both.
        /// </summary>
        [XmlIgnore]
        public string ZipFileName => $"{Version}_{Name}.zip";
    }
}
