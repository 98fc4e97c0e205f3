/*
 * Opens a package zip from a path or a stream and parses its Manifest.xml. In full mode it also
 * loads every file the manifest lists into a fresh content dictionary, keyed by file name without
 * extension. A second set of overloads parses the manifest with serialization directives and then
 * loads the listed files the same way. ReadNonAomFiles separately fills FileDictionary from
 * ManifestFileDictionary.xml. The Read calls replace Dictionary and Manifest but never touch
 * FileDictionary, so a caller needing both runs both calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValroTro.Aom.Packaging;

namespace Common.Deployment
{
    internal class PackageReader
    {
        public ContentDictionary Dictionary { get; set; }
        public FileDictionary FileDictionary { get; set; }

        public Manifest Manifest { get; private set; }

        public void Read(string packagePath)
        {
            Read(packagePath, ReadMode.Full);
        }

        public void Read(string packagePath, ReadMode readMode)
        {
            using (var stream = System.IO.Compression.ZipFile.OpenRead(packagePath))
            {
                ReadFromZipArchive(stream, readMode);
            }
        }

        public void Read(Stream packageStream)
        {
            Read(packageStream, ReadMode.Full);
        }

        public void Read(Stream packageStream, ReadMode readMode)
        {
            // leaveOpen is true, so disposing the archive here leaves the caller's stream open and
            // the caller keeps ownership of it.
            using (System.IO.Compression.ZipArchive stream = new System.IO.Compression.ZipArchive(packageStream, System.IO.Compression.ZipArchiveMode.Read, true))
            {
                ReadFromZipArchive(stream, readMode);
            }
        }

        private void ReadFromZipArchive(System.IO.Compression.ZipArchive zipArchive, ReadMode readMode)
        {
            // Both are replaced before parsing, so a failed read leaves a new, possibly partly
            // filled dictionary and manifest rather than the previous contents.
            Dictionary = new ContentDictionary();
            Manifest = Manifest.ManufactureInstance();
            try
            {
                string fileName;
                // The out string receives the text of the Manifest.xml entry; a missing entry
                // raises FileNotFoundException, which the catch below wraps.
                ZipHelper.ReadFile(zipArchive, "Manifest.xml", out fileName);
                Manifest.ParseXml(fileName);

                // In any other mode only the manifest is parsed and Dictionary stays empty.
                if (readMode.Equals(ReadMode.Full))
                {
                    LoadDictionaryFromManifest(zipArchive, Manifest);
                }
            }
            catch (Exception exception)
            {
                // Any failure, whether a missing entry, bad manifest XML or a bad unit file,
                // surfaces as InvalidZipStructureException with the original exception as its
                // inner exception.
                throw new Common.Deployment.ExceptionHandlers.InvalidZipStructureException(CommonDeploymentResources.CorruptZipStructure, exception);
            }
        }

        private void LoadDictionaryFromManifest(System.IO.Compression.ZipArchive zip, Manifest manifest)
        {
            foreach (Unit unit in manifest.Units.ArrayView)
            {
                string fileData;
                ZipHelper.ReadFile(zip, unit.File, out fileData);

                ContentItem ci = new ContentItem();
                // The key is the file name up to its last dot, so "Order.Line.xml" becomes
                // "Order.Line". A name with no dot passes a length of -1 to Substring, which
                // throws, and the caller wraps that exception.
                ci.WellKnownName = unit.File.Substring(0, unit.File.LastIndexOf('.'));
                ci.XmlData = fileData;

                //Zip structure only contains hashed items, therefore when read,
                //hashing can't be disabled.
                if (unit.Hash.Length > 0)
                {
                    // With NoViolations, writing this item back hashes it again only while its
                    // object reports no business rule violations.
                    ci.HashBehaviourType = HashBehaviorType.NoViolations;
                }

                Dictionary.Add(ci.WellKnownName, ci);
            }
        }


        #region Read Objects
        /// <summary>
        /// To read files with AOM Directives
        /// </summary>
        public void Read(string packagePath, ValroTro.Aom.Xml.Serialization.Directives directives)
        {
            using (var stream = System.IO.Compression.ZipFile.OpenRead(packagePath))
            {
                ReadFromZipArchive(stream, directives);
            }
        }

        public void Read(Stream packageStream, ValroTro.Aom.Xml.Serialization.Directives directives)
        {
            using (System.IO.Compression.ZipArchive stream = new System.IO.Compression.ZipArchive(packageStream, System.IO.Compression.ZipArchiveMode.Read, true))
            {
                ReadFromZipArchive(stream, directives);
            }
        }

        /// <summary>
        /// Unlike the ReadMode path this one has no try/catch, so a missing entry propagates as
        /// FileNotFoundException, and no hash behaviour is set on the loaded items.
        /// </summary>
        private void ReadFromZipArchive(System.IO.Compression.ZipArchive zipArchive, ValroTro.Aom.Xml.Serialization.Directives directives)
        {
            Dictionary = new ContentDictionary();
            Manifest = Manifest.ManufactureInstance();

            string fileName;
            ZipHelper.ReadFile(zipArchive, "Manifest.xml", out fileName);
            Manifest.ParseXml(fileName, directives);

            foreach (Unit unit in Manifest.Units.ArrayView)
            {
                string fileData;
                ZipHelper.ReadFile(zipArchive, unit.File, out fileData);

                ContentItem ci = new ContentItem();
                ci.WellKnownName = unit.File.Substring(0, unit.File.LastIndexOf('.'));
                ci.XmlData = fileData;

                Dictionary.Add(ci.WellKnownName, ci);
            }
        }
        #endregion Read Objects


        #region Read File Dictionary
        public void ReadNonAomFiles(string packagePath)
        {
            using (var stream = System.IO.Compression.ZipFile.OpenRead(packagePath))
            {
                ReadNonAomFiles(stream);
            }
        }

        public void ReadNonAomFiles(Stream packageStream)
        {
            using (System.IO.Compression.ZipArchive stream = new System.IO.Compression.ZipArchive(packageStream, System.IO.Compression.ZipArchiveMode.Read, true))
            {
                ReadNonAomFiles(stream);
            }
        }

        private void ReadNonAomFiles(System.IO.Compression.ZipArchive zipArchive)
        {
            // Replaced on every call, so a package without the dictionary entry leaves an empty
            // FileDictionary rather than null or the earlier one.
            FileDictionary = new FileDictionary();

            // Only a missing ManifestFileDictionary.xml is tolerated, because ZipHelper.ReadFile
            // raises FileNotFoundException for it; parse errors still propagate.
            try
            {
                string fileName;
                ZipHelper.ReadFile(zipArchive, "ManifestFileDictionary.xml", out fileName);
                FileDictionary.ParseXml(fileName,zipArchive);
            }
            catch (FileNotFoundException)
            {
            }
        }
        #endregion Read File Dictionary
    }
}
