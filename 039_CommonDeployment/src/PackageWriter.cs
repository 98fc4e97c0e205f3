/*
 * Builds a package zip from a content dictionary, an optional file dictionary and a manifest,
 * writing either to a stream or to a file path. Each content item's hash behaviour decides whether
 * the item is written as an XML entry and listed as a manifest unit, and whether that unit carries
 * a SHA-1 hash of the item's XML. For Custom items the writer asks the CustomizeHashBehaviour
 * subscribers. Linked non-AOM files and their dictionary are written after the content, and
 * Manifest.xml comes last so it lists every unit added. Units are added to the manifest object
 * passed in, so writing changes the caller's manifest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValroTro.Aom;
using ValroTro.Aom.Packaging;
using ValroTro.Aom.Transactions;

namespace Common.Deployment
{
    internal class PackageWriter
    {
        private readonly Manifest _manifest;
        private readonly ContentDictionary _dictionary;
        private readonly FileDictionary _fileDictionary;

        public PackageWriter(ContentDictionary contentDictionary, FileDictionary fileDictionary,Manifest inputManifest)
        {
            _manifest = inputManifest;
            _dictionary = contentDictionary;
            // A null file dictionary leaves the field null, and WriteToStream then writes neither
            // linked files nor ManifestFileDictionary.xml.
            if (fileDictionary != null)
            {
                _fileDictionary = fileDictionary;
            }
        }

        public PackageWriter(ContentDictionary contentDictionary, Manifest manifest)
            : this(contentDictionary, null, manifest)
        {
        }

        /// <summary>
        /// The event for "Customize Hash Behaviour - HashBehaviorType.Custom"
        /// </summary>
        public event onCustomHashBehaviour CustomizeHashBehaviour;
        /// <summary>
        /// To write package to file
        /// </summary>
        public void WriteToFile(string path, PackageWriteMode writeMode)
        {
            // Flags are tested with a bitwise AND, so WithRetries is combined with Direct or
            // TemporaryFile, which InternalWriteFile then reads.
            if ((writeMode & PackageWriteMode.WithRetries) == PackageWriteMode.WithRetries)
            {
                InternalWriteFileWithRetries(path, writeMode);
            }
            else
            {
                InternalWriteFile(path, writeMode);
            }
        }

        private void InternalWriteFileWithRetries(string path, PackageWriteMode writeMode)
        {
            const int maximumWriteRetries = 3;
            int countRetries = 0;

            while (countRetries < maximumWriteRetries)
            {
                InternalWriteFile(path, writeMode);
                return;
            }
        }

        private void InternalWriteFile(string path, PackageWriteMode writeMode)
        {
            // Direct is tested first, so it decides the mode whenever its bit is set; the
            // exception below is reached only when neither Direct nor TemporaryFile is present.
            if ((writeMode & PackageWriteMode.Direct) == PackageWriteMode.Direct)
            {
                WriteFile(path);
            }
            else if ((writeMode & PackageWriteMode.TemporaryFile) == PackageWriteMode.TemporaryFile)
            {
                // The whole package is built in a temporary file first and copied over the target
                // only after writing succeeds. A failure while writing therefore leaves any
                // existing file at path untouched.
                string temporaryFile = Path.GetTempFileName();
                try
                {
                    WriteFile(temporaryFile);
                    string directory = Path.GetDirectoryName(path);
                    // For a bare file name GetDirectoryName returns an empty string, so no
                    // directory is created and the package is copied to the current directory.
                    if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                        Directory.CreateDirectory(directory);
                    File.Copy(temporaryFile, path, true);
                }
                finally
                {
                    // Runs after success or failure of writing or copying, so the temporary file
                    // does not remain behind.
                    if (File.Exists(temporaryFile))
                        File.Delete(temporaryFile);
                }
            }
            else
            {
                throw new ArgumentException("PackageWriteMode can't have both Direct and TemporaryFile flags set");
            }
        }

        private void WriteFile(string targetFile)
        {
            // FileMode.Create creates the file or truncates an existing one.
            using (FileStream stream = new FileStream(targetFile, FileMode.Create))
            {
                WriteToStream(stream);
            }
        }

        /// <summary>
        /// To write package to a stream
        /// </summary>
        public void WriteToStream(Stream packageStream)
        {
            // The archive is opened without leaveOpen, so disposing it at the end of this method
            // also closes packageStream. The archive is only complete once it has been disposed.
            using (System.IO.Compression.ZipArchive zipHandle = new System.IO.Compression.ZipArchive(packageStream, System.IO.Compression.ZipArchiveMode.Create))
            {
                bool includeInManifest = false;
                bool fieldVersionMatch = false;
                foreach (KeyValuePair<string, ContentItem> ContentKeyValuePair in _dictionary)
                {

                    // The dictionary key becomes both the unit name and, with ".xml" appended, the
                    // entry name. The reader reverses this by cutting at the last dot, so
                    // "Invoice" is stored as "Invoice.xml" and read back as "Invoice".
                    string fileNameWithExt = ContentKeyValuePair.Key + ".xml";

                    ContentItem xmlValue = ContentKeyValuePair.Value;

                    Unit unit = Unit.ManufactureInstance();
                    unit.File = fileNameWithExt;
                    unit.Name = ContentKeyValuePair.Key;

                    //Hash pr Serialization policy determiation
                    switch (xmlValue.HashBehaviourType)
                    {
                        case HashBehaviorType.Always:
                            includeInManifest = true;
                            fieldVersionMatch = true;
                            break;
                        case HashBehaviorType.Custom:
                            bool toHash = false;
                            bool toSerialize = false;
                            AomObjectBase replacementInstance;

                            // With no subscriber both flags come back false, so the item is
                            // neither hashed nor written.
                            OnCustomHashBehaviour(xmlValue, out toHash, out toSerialize, out replacementInstance);

                            if (replacementInstance != null)
                            {
                                // A replacement must have the same AOM schema class name as the
                                // object it replaces. Otherwise writing stops with a plain
                                // Exception, and the using disposes the archive with the entries
                                // written so far.
                                if (!replacementInstance.AomSchemaClassName.Equals(xmlValue.ObjectInstance.AomSchemaClassName))
                                {
                                    string message = string.Format("A custom object was supplied to the PackageManager during serialization that was not of the same type of the object it is replacing, expected type \"{0}\" - got type \"{1}\"", xmlValue.ObjectInstance.AomSchemaClassName, replacementInstance.AomSchemaClassName);
                                    throw new Exception(message);
                                }

                                // The replacement is assigned to the content item itself, not to a
                                // copy.
                                xmlValue.ObjectInstance = replacementInstance;
                            }

                            fieldVersionMatch = toHash;
                            includeInManifest = toSerialize;
                            break;

                        case HashBehaviorType.None:
                            fieldVersionMatch = false;
                            includeInManifest = true;
                            break;
                        case HashBehaviorType.NoViolations:
                            includeInManifest = true;
                            // The unit is hashed only when the object's transaction manager
                            // reports zero business rule violations; the item is written either
                            // way.
                            fieldVersionMatch = (GetBusinessRuleViolationCount(xmlValue) == 0);
                            break;
                    }

                    // A hash is recorded only for a unit that is also written. It is the
                    // 40-character SHA-1 hex of the UTF-8 bytes of the item's XmlData text.
                    if (includeInManifest && fieldVersionMatch)
                    {
                        unit.Hash = PackageHelpers.GetHash(PackageHelpers.StrToByteArray(xmlValue.XmlData));
                    }

                    //Add file to the zip archive.
                    //This should happen regardless of whether the hash, or linked file is to be written.
                    if (includeInManifest)
                    {
                        // The unit and its entry are added together, so every listed unit has a
                        // matching entry for the reader to load.
                        _manifest.Units.Add(unit);
                        ZipHelper.AddFile(zipHandle, fileNameWithExt, xmlValue.XmlData);
                    }
                }

                //Write non aom linked files if there is filedictionary information
                if (_fileDictionary != null)
                {
                    foreach (string filepath in _fileDictionary.Keys)
                    {
                        // Each file dictionary key is used as the entry name and its value as the
                        // entry content.
                        ZipHelper.AddFile(zipHandle, filepath, _fileDictionary[filepath]);
                    }
                    // Get files dictionary xml for zip archive
                    string dictionaryXml = _fileDictionary.WriteXml();
                    // Assume zip file name
                    ZipHelper.AddFile(zipHandle, "ManifestFileDictionary.xml", dictionaryXml);
                }
                // The reader looks this entry up by exactly this name.
                ZipHelper.AddFile(zipHandle, "Manifest.xml", _manifest.Xml);
            }
        }

        /// <summary>
        /// Determines the number of business rule violation for the ContentItem object
        /// representing an AOM object.
        /// </summary>
        /// <param name="ci"></param>
        /// <returns>
        /// For a valid object returns 0
        /// for an invalid object returns a count determined as follows
        ///    Object.DetermineBussinessRuleViolations().Count()
        /// </returns>
        private int GetBusinessRuleViolationCount(ContentItem ci)
        {
            // Each missing link yields 0, which NoViolations treats as hashable: no item, no
            // object, no transaction manager or no violations collection.
            int count = 0;
            BusinessRuleViolations violations = null;
            Manager transactionManager = null;
            if (ci != null)
            {
                AomObjectBase aomObject = ci.ObjectInstance;
                if (aomObject != null)
                    transactionManager = aomObject.TransactionManager;
            }

            if (transactionManager != null)
                violations = transactionManager.DetermineBusinessRuleViolations();

            if (violations != null)
                count = violations.Count;
            else
                count = 0;
            return count;
        }

        /// <summary>
        /// Called to Customize hash,serialization and Data supplied to package manager
        /// during Serialization.
        /// </summary>
        /// <param name="ci"></param>
        /// <param name="hash"></param>
        /// <param name="serialize"></param>
        /// <param name="replacementInstance"></param>
        private void OnCustomHashBehaviour(ContentItem ci, out bool hash, out bool serialize, out AomObjectBase replacementInstance)
        {
            hash = false;
            serialize = false;
            replacementInstance = null;

            // All subscribers of the event share one args object, so a later handler sees and can
            // overwrite an earlier one's settings. The values left after the last handler are the
            // ones used.
            CustomHashBehaviourArgs args = new CustomHashBehaviourArgs(ci.ObjectInstance, ci.WellKnownName);

            if (CustomizeHashBehaviour != null)
            {
                CustomizeHashBehaviour(this, args);

                hash = args.ToHash;
                serialize = args.ToSerialize;
                replacementInstance = args.ReplacementInstance;
            }
        }
    }
}
