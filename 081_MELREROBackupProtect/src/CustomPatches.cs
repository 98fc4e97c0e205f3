/*
 * Copies custom patch data into a BackupPackage and restores it from one. Backup stores the local
 * config file in a fixed part, then reads each config entry's definition file. It copies that file
 * into a definitions folder and parses its XML for deployment base file names. Those names are
 * expanded with related language files and stored under a patch store folder. Restore rewrites the
 * config's customFilesDirectory to a local data directory, writes each definition there plus a
 * renamed copy in a shortcut folder, and restores the deployment parts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Threading;
using System.Xml;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Xml;
using MELRERO.CustomPatch.Data;

namespace MELRERO.Backup.Protect
{
	internal static class CustomPatches
	{
        /// <summary>
        /// The CustomPatches step's progress runs to 30 by the end of the definition phase.
        /// DeployFilesOperationWithProgress then spreads the remaining 70 over the deployment
        /// files, so the two constants add up to 100.
        /// </summary>
        private const double ConfigPercentage = 30;
        private const double DeployPercentage = 70;

        private const string CustomPatchConfigPart = "protect/customPatch/st.customPatch.config";
        private const string CustomPatchDefinitionFolder = "protect/customPatch/definitions";
        private const string CustomPatchDeployFileFolder = "protect/patchStore/custom";

        #region Interface

		internal static void Backup(BackupPackage package, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
		{
            Trace.Out().Information("Starting backup of custom patches.");

            // With no config file, nothing is added to the package, and Restore later skips
            // everything because the config part is missing.
            if (!File.Exists(STEnvironment.CustomPatchConfigFilePath))
            {
                Trace.Out().Information("Finished backup of '{0}' custom patches.", 0);
                return;
            }

            // The config bytes are stored unchanged; the directory attribute they contain is
            // rewritten only at restore time.
            using (var s = File.OpenRead(STEnvironment.CustomPatchConfigFilePath))
            using (var patchConfigStream = package.AddPart(CustomPatchConfigPart, CompressionOption.Normal))
                s.CopyTo(patchConfigStream);

            progress.Report(OperationStepState.Progess(OperationStep.CustomPatches, Properties.Resources.CompletedCustomPatchConfigurationBackup, 5));
            cancellationToken.ThrowIfCancellationRequested();

			// The same config file is read a second time, now as a collection, to list the
			// definition entries.
			var patchConfig = new CustomFileCollection(STEnvironment.CustomPatchConfigFilePath);
            var deployFileNamesRequired = new List<string>();

            foreach (var f in patchConfig)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The source path combines the entry's Directory and UniqueFileName, but the part
                // name uses only UniqueFileName.
                var filePath = Path.Combine(f.Directory, f.UniqueFileName);
                // The definition is stored before it is parsed, so a definition that fails to
                // parse is already in the package.
                BackupDefinitionFile(package, f.UniqueFileName, filePath);

                // find all custom deployment files associated to this definition file
                using (var stream = OpenDefinitionsFile(filePath))
                    deployFileNamesRequired.AddRange(ParseDeployFileNames(stream));
            }

            // This 30 matches ConfigPercentage, the point where the deployment phase starts.
            progress.Report(OperationStepState.Progess(OperationStep.CustomPatches, Properties.Resources.CompletedCustomPatchDefinitionBackup, 30));

            BackupDeployFiles(package, deployFileNamesRequired, cancellationToken, progress);

            progress.Report(OperationStepState.Progess(OperationStep.CustomPatches, Properties.Resources.CompletedCustomPatchDeployFilesBackup, 100));

            Trace.Out().Information("Finished backup of '{0}' custom patches.", patchConfig.Count);
		}

        internal static void Restore(BackupPackage package, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            Trace.Out().Information("Starting restore of custom patches.");

            if (!package.PartExists(CustomPatchConfigPart))
            {
                Trace.Out().Information("Part '{0}' does not exist, custom patches will not be restored.", CustomPatchConfigPart);
                return;
            }

            // This must run first because it creates the local directory that every definition
            // file is written into.
            var localCustomFileDirectory = PersistAndUpdateCustomPatchConfig(package);

            var shortcutDirectory = RestoredFiles.CustomPatchFolder;
            var customDefinitionParts = package.GetChildPartNames(CustomPatchDefinitionFolder);

            foreach (var part in customDefinitionParts)
            {
                cancellationToken.ThrowIfCancellationRequested();

                var fileName = PatchStore.ExtractFileNameFromPart(part);

                // The file name comes from the part name, so each restored definition keeps the
                // name it was backed up under.
                var destination = Path.Combine(localCustomFileDirectory, fileName);

                using (var definitionStream = package.GetPart(part))
                using (var customDestinationStream = File.Create(Path.Combine(localCustomFileDirectory, fileName)))
                    definitionStream.CopyTo(customDestinationStream);

                var shortCutName = GetUserFriendlyDefinitionName(fileName);
                // The shortcut copy gets a name derived from the unique file name, and any
                // existing file of that name is overwritten.
                File.Copy(destination, Path.Combine(shortcutDirectory, shortCutName), true);
            }

            progress.Report(OperationStepState.Progess(OperationStep.CustomPatches, Properties.Resources.CompletedRestoringCustomDefinitionFiles, 30));

            RestoreDeployFiles(package, cancellationToken, progress);

            progress.Report(OperationStepState.Progess(OperationStep.CustomPatches, Properties.Resources.CompletedRestoringCustomDeployFiles, 100));

            // The count logged here is the number of definition parts, not the number of
            // deployment files.
            Trace.Out().Information("Finished restore of '{0}' custom patches.", customDefinitionParts.Length);
        }

        #endregion Interface

        #region Helper Methods

        private static void BackupDefinitionFile (BackupPackage package, string fileName, string definitionPath)
        {
            var directory = CustomPatchDefinitionFolder;
            // For example, fileName "a.xml" gives the part
            // "protect/customPatch/definitions/a.xml".
            var partName = string.Format(CultureInfo.InvariantCulture, "{0}/{1}", directory, fileName);

            using (var defintionStream = File.OpenRead(definitionPath))
            using (var partStream = package.AddPart(partName, CompressionOption.Normal))
                defintionStream.CopyTo(partStream);
        }

        /// <summary>
        /// Adapts a deployment file path to the Action signature that
        /// DeployFilesOperationWithProgress calls for each file.
        /// </summary>
        private static void BackupDeployFile(BackupPackage package, string customPatchDeployFilePath, IProgress<int> fileProgress)
        {
            var file = new FileInfo(customPatchDeployFilePath);
            PatchStore.AddFileToPackage(package, file, CustomPatchDeployFileFolder, fileProgress);
        }

        private static void BackupDeployFiles(BackupPackage package, IEnumerable<string> baseFileNames, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            // This returns the collection that is counted and iterated, so related language files
            // take their own progress slices.
            var customPatchDeployFiles = PatchStore.FindFilesAndRelatedLanguageFiles(baseFileNames);
            DeployFilesOperationWithProgress(package, customPatchDeployFiles, BackupDeployFile, Properties.Resources.AddingCustomDeployFile, cancellationToken, progress);
        }

        private static void DeployFilesOperationWithProgress(BackupPackage package, ICollection<string> fileIdentifiers, Action<BackupPackage, string, IProgress<int>> fileAction, string progressMessage, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            // With 4 files each gets 17.5, so the slices start at 30, 47.5, 65 and 82.5 before the
            // int casts. With 0 files the double division gives infinity, but the loop body never
            // runs.
            double tickIncrement = DeployPercentage / fileIdentifiers.Count;

            // set starting point in after config...and after partially completed step
            double currentFileProgress = ConfigPercentage;

            foreach (var fileIdentifier in fileIdentifiers)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The router is passed int-truncated values, so 17.5 at 47.5 becomes a slice of 17
                // starting at 47.
                var fileProgress = new PercentageProgressRouter(progress, OperationStep.CustomPatches, progressMessage, (int)tickIncrement, (int)currentFileProgress);

                fileAction(package, fileIdentifier, fileProgress);

                currentFileProgress += tickIncrement;
                // Reporting 100 after the action fills the file's whole slice, even if the action
                // itself reported less.
                fileProgress.Report(100);
            }
        }

        /// <summary>
        /// The legacy encoded format is tried first, and a Win32Exception falls back to reading
        /// plain bytes. The caller disposes the returned stream.
        /// </summary>
        private static Stream OpenDefinitionsFile(string filePath)
        {
            try
            {
                return Engines.Crypto.EncodedFile.GetDecodeStream(filePath);
            }
            catch (Win32Exception e)
            {
                Trace.Out().Information("File '{0}' could not be opened as legacy format, assuming new format: {1}.", filePath, e.Message);
                return File.OpenRead(filePath);
            }
        }

        private static string GetUserFriendlyDefinitionName(string uniqueFileName)
        {
            // A throwaway CustomFile is used only to turn the raw unique name into its FileName
            // form.
            var shortcutCustomPatchItem = new CustomFile();
            shortcutCustomPatchItem.SetFileNameRaw(uniqueFileName);
            return shortcutCustomPatchItem.FileName;
        }

        /// <summary>
        /// Reads Custom, then each Patch, then the first Deployment inside it, and collects every
        /// non-empty BaseFilename. The results of the first two reads are not checked; the while
        /// condition alone decides whether any Patch is processed.
        /// </summary>
        private static List<string> ParseDeployFileNames(Stream fs)
        {
            var settings = new XmlReaderSettings
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            var list = new List<string>();

            using (var xr = XmlReader.Create(fs, settings))
            {
                xr.ReadToDescendant("Custom");
                xr.ReadToDescendant("Patch");
                while (xr.NodeType == XmlNodeType.Element && xr.Name == "Patch")
                {
                    if (xr.ReadToDescendant("Deployment"))
                    {
                        var fileName = xr.GetAttributeAsString("BaseFilename");
                        if (!string.IsNullOrEmpty(fileName))
                            list.Add(fileName);
                        // Returns the reader from any attribute to the Deployment element, so Read
                        // advances to its first child or the next node.
                        xr.MoveToElement();
                        xr.Read();
                        // A Languages child is skipped whole, and ReadEndElement then consumes the
                        // end tag of Deployment.
                        if (xr.NodeType == XmlNodeType.Element && xr.Name == "Languages")
                        {
                            xr.Skip();
                            xr.ReadEndElement();
                        }
                    }

                    // The loop stops when no further Patch sibling leaves the reader on a Patch
                    // element.
                    xr.ReadToNextSibling("Patch");
                }
            }


            return list;
        }


        private static string PersistAndUpdateCustomPatchConfig(BackupPackage package)
        {
            // The directory is created if it is missing and is otherwise left as it is.
            var localCustomFileDirectory = Path.Combine(STEnvironment.DataFilesDirectory, "CustomPatchFiles");
            Directory.CreateDirectory(localCustomFileDirectory);

            // With no resolver, loading the part does not fetch any external DTDs or entities.
            var doc = new XmlDocument
            {
                XmlResolver = null
            };

            using (var partStream = package.GetPart(CustomPatchConfigPart))
            using (var reader = Utility.CreateXmlReader(partStream))
                doc.Load(reader);

            // The first CustomPatchFiles element anywhere in the document is used. If there is
            // none, the part is reported as invalid.
            var root = doc.SelectSingleNode("//CustomPatchFiles") as XmlElement;
            if (root == null)
                throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidPart_1, CustomPatchConfigPart));

            root.SetAttribute("customFilesDirectory", localCustomFileDirectory);

            // The rewritten config replaces the local config file, pointing it at the directory
            // the definitions are restored into.
            doc.Save(STEnvironment.CustomPatchConfigFilePath);

            return localCustomFileDirectory;
        }

        private static void RestoreDeployFiles(BackupPackage package, CancellationToken cancellationToken, IProgress<OperationStepState> progress)
        {
            // Each deployment part name under the folder is passed to PatchStore.RestoreFile as
            // its identifier.
            var baseFileNames = package.GetChildPartNames(CustomPatchDeployFileFolder);
            DeployFilesOperationWithProgress(package, baseFileNames, PatchStore.RestoreFile, Properties.Resources.RestoringCustomPatchDeploymentFiles, cancellationToken, progress);
        }

        #endregion
    }
}
