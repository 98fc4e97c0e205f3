/*
 * Reads a windowsPrerequisites XML section into immutable records holding a download URI, file
 * type and version. ReadPrerequisiteSection walks each windowsPrerequisite element, reads its
 * optional attributes, then gives a subtree reader to ParseDownloadLocation to pick one URL.
 * Entries that yield no URL are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MELRERO.Core.Xml;
using MELRERO.Engines.Catalog;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>Windows prerequisite.</summary>
    public sealed class WindowsPrerequisite
    {
        private readonly Uri _downloadUri;
        private readonly string _fileName;
        private readonly FileType _fileType;
        private readonly Version _version;

        private WindowsPrerequisite(Uri downloadUri, FileType fileType, Version version)
        {
            _downloadUri = downloadUri;
            _fileType = fileType;
            _version = version;
            // Takes the last URI path segment, so a path of /a/b/setup.msu has segments "/", "a/",
            // "b/", "setup.msu" and yields "setup.msu".
            _fileName = downloadUri.Segments.Last();
        }

        /// <summary>Gets the URI.</summary>
        /// <value>The URI.</value>
        public Uri DownloadUri
        {
            get { return _downloadUri; }
        }

        /// <summary>Gets the name of the file.</summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileName; }
        }

        /// <summary>Gets the type.</summary>
        /// <value>The type.</value>
        public FileType FileType
        {
            get { return _fileType; }
        }

        /// <summary>Gets the version.</summary>
        /// <value>The version.</value>
        public Version Version
        {
            get { return _version; }
        }

        /// <summary>
        /// The reader must be on the windowsPrerequisites element; an unparsable type becomes
        /// FileType.Unknown and an unparsable version becomes null.
        /// </summary>
        internal static IReadOnlyList<WindowsPrerequisite> ReadPrerequisiteSection(XmlReader reader)
        {
            reader.MustBeOnElement("windowsPrerequisites");

            List<WindowsPrerequisite> result = new List<WindowsPrerequisite>();
            
            reader.ReadToDescendant("windowsPrerequisite");

            while (reader.IsOnElement("windowsPrerequisite"))
            {
                string fallbackLocale = reader.GetOptionalAttributeAsString("installFallbackLocale") ?? string.Empty;
                FileType fileType = Enum.TryParse(reader.GetOptionalAttributeAsString("type") ?? string.Empty, out FileType type) 
                    ? type 
                    : FileType.Unknown;
                Version version = Version.TryParse(reader.GetOptionalAttributeAsString("version") ?? string.Empty, out Version ver)
                    ? ver 
                    : null;
                
                // Attribute reads can leave the reader on an attribute node, and ReadSubtree needs
                // it back on the element.
                reader.MoveToElement();

                string url;
                // The subtree reader keeps ParseDownloadLocation inside this element. Disposing it
                // leaves the outer reader at the element's end, so the sibling search below can
                // continue.
                using (XmlReader subtree = reader.ReadSubtree())
                {
                    url = ParseDownloadLocation(subtree, fallbackLocale);
                }

                if (url != null)
                    result.Add(new WindowsPrerequisite(new Uri(url), fileType, version));

                reader.ReadToNextSibling("windowsPrerequisite");
            }

            return result;
        }
        
        private static string ParseDownloadLocation(XmlReader reader, string fallbackLocale)
        {
            reader.ReadToDescendant("downloadLocations");

            Dictionary<string, string> locales = new Dictionary<string, string>();

            reader.ReadToDescendant("downloadLocation");

            while (reader.IsOnElement("downloadLocation"))
            {
                string url = reader.GetAttributeAsString("url");

                reader.MoveToElement();

                // With no nested locale data, or no fallback locale to match, the first location's
                // URL wins without looking further.
                if (reader.IsEmptyElement || String.IsNullOrEmpty(fallbackLocale))
                    return url;

                reader.ReadToDescendant("osRequirement");

                reader.ReadToDescendant("locales");

                reader.ReadToDescendant("locale");

                while (reader.IsOnElement("locale"))
                {
                    string local = reader.GetAttributeAsString("name");
                    
                    reader.MoveToElement();

                    // A locale name that appears under two download locations makes Dictionary.Add
                    // throw.
                    locales.Add(local, url);

                    reader.ReadToNextSibling("locale");
                }

                // These two reads step over closing tags of the nested locale structure so the
                // sibling search can reach the next downloadLocation.
                reader.Read();
                reader.Read();

                reader.ReadToNextSibling("downloadLocation");
            }

            // With locales {en-US: u1, de-DE: u2}, a fallback of de-DE gives u2. A fallback of
            // fr-FR gives the value of whichever entry First() returns. No collected locales gives
            // null.
            return fallbackLocale != null && locales.TryGetValue(fallbackLocale, out string result) ? result : locales.Count == 0 ? null : locales.First().Value;
        }
    }
}
