/*
 * Loads the file table used by bulletin file tests from the encoded files part. It skips the
 * branches section, reads each file's id, name and location id, then reads the location strings
 * and copies each file's location into its Path. Sections are searched as siblings in the order
 * branches, files, locations. If one is missing, parsing stops and returns what was read so far.
 * BulletinPatchCatalog.Parse resolves file ids through FilesById.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;

namespace MELRERO.Data.CatalogData
{
    public sealed class FilePatchCatalog
    {
        readonly Dictionary<int, string> _fileLocationsById;
        readonly Dictionary<int, AssessmentFile> _filesById;

        FilePatchCatalog(Dictionary<int, AssessmentFile> filesById, Dictionary<int, string> fileLocationsById)
        {
            _filesById = filesById;
            _fileLocationsById = fileLocationsById;
        }

        /// <summary>
        /// A read-only view of the same dictionary that WindowsPatchCatalog.AddFileLocation writes
        /// to, so later additions appear here.
        /// </summary>
        public IReadOnlyDictionary<int, string> FileLocations
        {
            get
            {
                return FileLocationsById;
            }
        }

        public IReadOnlyCollection<AssessmentFile> Files
        {
            get
            {
                return FilesById.Values;
            }
        }

        internal Dictionary<int, string> FileLocationsById
        {
            get
            {
                return _fileLocationsById;
            }
        }

        internal Dictionary<int, AssessmentFile> FilesById
        {
            get
            {
                return _filesById;
            }
        }

        internal static FilePatchCatalog Parse(VersionedContainerAccessor containerAccessor)
        {
            var filesById = new Dictionary<int, AssessmentFile>(23300);
            var fileLocationsById = new Dictionary<int, string>(2667);

            using(Stream rootStream = containerAccessor.OpenPart("/assessment/files.obf"))
            using(Stream contentStream = EncodedFile.GetDecodeStream(rootStream))
            using(XmlReader reader = contentStream.CreateContentOnly())
            {
                // Without a branches element no files or locations are read, even if those
                // sections exist.
                if(!reader.ReadToDescendant("branches"))
                {
                    return new FilePatchCatalog(filesById, fileLocationsById);
                }
                reader.ReadToDescendant("branch");
                while(reader.IsOnElement("branch"))
                {
                    // Nothing to do with the branch info for now.
                    reader.ReadToNextSibling("branch");
                }

                if(!reader.ReadToNextSibling("files"))
                {
                    return new FilePatchCatalog(filesById, fileLocationsById);
                }

                reader.ReadToDescendant("file");
                while(reader.IsOnElement("file"))
                {
                    int fileId = reader.GetAttributeAsInt32("id");
                    string fileName = reader.GetAttributeAsString("name");
                    int locationId = reader.GetAttributeAsInt32("locationId");
                    // Dictionary.Add throws ArgumentException on a repeated file id.
                    filesById.Add(fileId, new AssessmentFile(fileId, fileName, locationId));

                    reader.ReadToNextSibling("file");
                }

                // When locations are missing, the files are returned without Path being set.
                if(!reader.ReadToNextSibling("locations"))
                {
                    return new FilePatchCatalog(filesById, fileLocationsById);
                }

                reader.ReadToDescendant("location");
                while(reader.IsOnElement("location"))
                {
                    int locationId = reader.GetAttributeAsInt32("id");
                    reader.MoveToElement();
                    // Reads the element's text and moves past its end tag, which moves the loop on
                    // to the next element without a ReadToNextSibling call.
                    string location = reader.ReadElementContentAsString();
                    fileLocationsById.Add(locationId, location);
                }

                // Example: a file with locationId 7 gets the text of location 7 as its Path. A
                // location id with no entry makes the indexer throw KeyNotFoundException.
                foreach(AssessmentFile assessmentFile in filesById.Values)
                {
                    assessmentFile.Path = fileLocationsById[assessmentFile.LocationId];
                }
            }

            return new FilePatchCatalog(filesById, fileLocationsById);
        }
    }
}
