/*
 * Keeps the list of custom patch files and a copy of each in a hidden directory. Both the list and
 * the directory are saved in a CustomPatchFiles section of a mapped configuration file. AddNewFile
 * copies a file at once. Add, Remove and Clear change only the in-memory list and record what
 * changed in _addedFiles and _removedFiles. Save deletes the stored copies of removed files,
 * clears both records and writes the section. RollbackChanges undoes the recorded changes instead.
 * All access to configuration files goes through one lock shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml;

namespace MELRERO.CustomPatch.Data
{
    public sealed class CustomFileCollection : ICollection<CustomFile>
    {
        /// <summary>
        /// Static, so all instances in the process take the same lock for configuration reads and
        /// writes.
        /// </summary>
        private static readonly object _configurationLock = new object();

        private readonly List<CustomFile> _addedFiles;
        private readonly ExeConfigurationFileMap _configurationFileMap;
        private readonly string _customFileDirectory;
        private readonly IList<CustomFile> _list;
        private readonly List<CustomFile> _removedFiles;
        /// <summary>
        /// The files marked UseInScan when the collection was built, which HasPendingChanges
        /// compares against.
        /// </summary>
        private readonly HashSet<CustomFile> _originalSelection;

        public CustomFileCollection(string customPatchConfigurationFileName)
        {
            MELRERO.Core.Argument.NotNullOrEmpty(customPatchConfigurationFileName, "customPatchConfigurationFileName");

            _list = new List<CustomFile>();
            _addedFiles = new List<CustomFile>();
            _removedFiles = new List<CustomFile>();
            // The default storage directory sits next to the configuration file; a stored section
            // replaces it.
            _customFileDirectory = Path.Combine(Path.GetDirectoryName(customPatchConfigurationFileName), "CustomPatchFiles");

            _configurationFileMap = new ExeConfigurationFileMap
            {
                ExeConfigFilename = customPatchConfigurationFileName
            };

            // The section type is upgraded before the configuration is opened, so GetSection below
            // can resolve the section to this assembly's CustomPatchConfigurationSection.
            DoTypeUpgrade();

            lock (_configurationLock)
            {
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(_configurationFileMap, ConfigurationUserLevel.None);
                ConfigurationManager.RefreshSection("CustomPatchFiles");

                if (configuration.GetSection("CustomPatchFiles") is CustomPatchConfigurationSection section)
                {
                    var hasChanges = false;
                    _customFileDirectory = section.CustomFilesDirectory;
                    _list = section.CustomFileList;
                    _originalSelection = section.CustomFileList.Where(x => x.UseInScan).ToHashSet();

                    foreach (var item in _list.ToList())
                    {
                        // Entries whose stored copy is gone are removed from the list directly,
                        // bypassing Remove, so nothing is recorded for deletion or rollback. The
                        // shorter list is then saved: if one of three copies was deleted by hand,
                        // two entries are written back.
                        if (!File.Exists(Path.GetFullPath(Path.Combine(_customFileDirectory, item.UniqueFileName))))
                        {
                            _list.Remove(item);
                            hasChanges = true;
                        }
                    }

                    if (hasChanges)
                    {
                        Save();
                    }
                }
                else
                {
                    _originalSelection = new HashSet<CustomFile>();
                    // No section yet, so Save creates it with an empty list and the default
                    // directory, and the baseline selection is empty.
                    Save();
                }
            }
        }

        public bool HasPendingChanges()
        {
            // The current UseInScan set is compared with the baseline in both directions by
            // plain-name equality. Baseline {a, b} against {a, c} is pending; the same set in
            // another order is not. Files that are not marked for scanning do not count.
            var persistedSelection = this.Where(customFile => customFile.UseInScan).ToArray();

            return _originalSelection.Except(persistedSelection).Any()
                || persistedSelection.Except(_originalSelection).Any();
        }

        public void AddNewFile(string filePath)
        {
            var fileName = Path.GetFileName(filePath);

            // An entry with the same plain name is reused, so importing a file again overwrites
            // its stored copy under the existing unique name.
            var customFile = FindFileByFileName(fileName);
            var isNewFile = customFile == null;
            if (customFile == null)
            {
                customFile = new CustomFile(fileName, _customFileDirectory);
            }

            if (!Contains(customFile))
            {
                Add(customFile);
            }

            // The directory is created if needed and marked hidden. An existing target has its
            // attributes reset to Normal so a read-only copy does not block the overwrite.
            Directory.CreateDirectory(Path.GetFullPath(_customFileDirectory));

            var directoryInfo = new DirectoryInfo(Path.GetFullPath(_customFileDirectory));
            directoryInfo.Attributes |= FileAttributes.Hidden;

            var newPath = Path.Combine(Path.GetFullPath(_customFileDirectory), customFile.UniqueFileName);

            if (File.Exists(newPath))
            {
                File.SetAttributes(newPath, FileAttributes.Normal);
            }

            File.Copy(Path.GetFullPath(filePath), newPath, true);

            // Only a new entry is recorded here; Add already recorded it, so a new file may appear
            // twice in the added list. Rollback handles this because removal and deletion are repeatable.
            if (isNewFile)
            {
                _addedFiles.Add(customFile);
            }
        }

        public CustomFile FindFileByFileName(string fileName)
        {
            // Uses an ordinal, case-insensitive match, like CustomFile equality.
            return this.FirstOrDefault(file => string.Equals(file.FileName, fileName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only the list changes here; the stored copy is deleted on the next Save unless
        /// RollbackChanges restores the entry.
        /// </summary>
        public void RemoveFile(string fileName)
        {
            var customFile = FindFileByFileName(fileName);

            if (customFile != null && Contains(customFile))
            {
                Remove(customFile);
            }
        }

        /// <summary>
        /// Added entries leave the list and their copies are deleted at once. Removed entries are
        /// appended back at the end, not at their old position. Both records are then emptied, so a
        /// second call does nothing.
        /// </summary>
        public void RollbackChanges()
        {
            foreach (var customFile in _addedFiles)
            {
                if (_list.Contains(customFile))
                {
                    _list.Remove(customFile);
                }

                ForceDeleteAssociatedFile(customFile);
            }

            foreach (var customFile in _removedFiles)
            {
                if (!_list.Contains(customFile))
                {
                    _list.Add(customFile);
                }
            }

            _addedFiles.Clear();
            _removedFiles.Clear();
        }

        public void Save()
        {
            // CommitChanges runs first, so after Save there is nothing left for RollbackChanges to
            // undo.
            CommitChanges();

            lock (_configurationLock)
            {
                var config = ConfigurationManager.OpenMappedExeConfiguration(_configurationFileMap, ConfigurationUserLevel.None);

                var section = config.Sections.Get("CustomPatchFiles") as CustomPatchConfigurationSection;

                // A missing section is added and saved once before the list and directory are
                // assigned and saved again.
                if (section == null)
                {
                    section = new CustomPatchConfigurationSection();
                    config.Sections.Add("CustomPatchFiles", section);

                    section.SectionInformation.ForceSave = true;
                    config.Save(ConfigurationSaveMode.Full);
                }

                section.CustomFileList = _list;
                section.CustomFilesDirectory = _customFileDirectory;

                section.SectionInformation.ForceSave = true;
                config.Save(ConfigurationSaveMode.Full);
            }
        }

        public string[] SelectAllEnabledFiles()
        {
            // Returns storage paths, not original names: the directory joined with each unique
            // name such as "{GUID}___scan.xml".
            return this.Where(file => file.UseInScan)
                       .Select(file => Path.Combine(_customFileDirectory, file.UniqueFileName))
                       .ToArray();
        }

        public void Add(CustomFile item)
        {
            // Adding a file whose plain name is already listed replaces that entry and moves it to
            // the end. Either way the item is recorded as added.
            if (_list.Contains(item))
            {
                _list.Remove(item);
            }

            _list.Add(item);
            _addedFiles.Add(item);
        }

        public void Clear()
        {
            // Each entry is recorded for deletion once, even if it was already removed before.
            foreach (var e in _list)
            {
                if (!_removedFiles.Contains(e))
                {
                    _removedFiles.Add(e);
                }
            }

            _list.Clear();
        }

        public bool Contains(CustomFile item)
        {
            return _list.Contains(item);
        }

        public void CopyTo(CustomFile[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _list.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Only an item actually in the list is recorded, so removing an unknown file leaves
        /// nothing to delete or restore.
        /// </summary>
        public bool Remove(CustomFile item)
        {
            if (_list.Contains(item))
            {
                _removedFiles.Add(item);
            }

            return _list.Remove(item);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        public IEnumerator<CustomFile> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        private void CommitChanges()
        {
            foreach (var customFile in _removedFiles)
            {
                ForceDeleteAssociatedFile(customFile);
            }

            _removedFiles.Clear();
            _addedFiles.Clear();
        }

        private void DoTypeUpgrade()
        {
            var section = new CustomPatchConfigurationSection();
            var sectionType = section.GetType();

            if (File.Exists(_configurationFileMap.ExeConfigFilename))
            {
                lock (_configurationLock)
                {
                    // XmlResolver is null on both document and reader, so no external resources
                    // are fetched during the load.
                    var document = new XmlDocument() { XmlResolver = null };
                    using (var xmlReader = XmlReader.Create(_configurationFileMap.ExeConfigFilename, new XmlReaderSettings { XmlResolver = null }))
                    {
                        document.Load(xmlReader);
                    }

                    // Only a section marked version 1.0 is changed: if its declared type differs
                    // from this assembly's type, ignoring case, the type attribute is rewritten
                    // and the file saved.
                    if (document.SelectSingleNode("//configuration/CustomPatchFiles[@version=\"1.0\"]") != null)
                    {
                        var node = document.SelectSingleNode("//configuration/configSections/section[@name=\"CustomPatchFiles\"]");
                        
                        if (node?.Attributes?["type"] != null && !node.Attributes["type"].Value.Equals(sectionType.AssemblyQualifiedName, StringComparison.OrdinalIgnoreCase))
                        {
                            node.Attributes["type"].Value = sectionType.AssemblyQualifiedName;
                            document.Save(_configurationFileMap.ExeConfigFilename);
                        }
                    }
                }
            }
        }

        private void ForceDeleteAssociatedFile(CustomFile file)
        {
            var path = Path.Combine(_customFileDirectory, file.UniqueFileName);

            if (File.Exists(path))
            {
                // Attributes are reset first so a read-only or hidden copy can be deleted; a copy
                // that is already gone is skipped.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }
    }
}
