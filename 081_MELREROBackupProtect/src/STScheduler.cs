/*
 * Backs up and restores scheduled task definitions kept in subfolders of a fixed task folder.
 * Backup walks the existing subfolders, keeps only the five known names, and stores each task's
 * XML as UTF-8 under protect/stScheduler/taskService/folder/task. Restore goes through each known
 * folder, gets or creates it, reads each stored part and registers it under the part's last
 * segment. Packages at version 9.4.34544 or earlier are read from older part names for two of the
 * folders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

using MELRERO.BusinessObjects.TaskScheduler;

namespace MELRERO.Backup.Protect {

	internal static class STScheduler {

		private const string _rootTaskFolder = "\\Quamenia\\Security Controls";

		private const string _rootBackupPartPath = "protect/stScheduler/taskService";

		private const string _legacyBackupDistributionServerTasksPartName = "DistributionServer";

		private const string _legacyBackupDownloadTasksPartName = "Download";

		/// <summary>
		/// Packages at or below this version hold Distribution Servers and Downloads tasks under
		/// the older part names.
		/// </summary>
		private static readonly Version _maxLegacyVersion = new Version(9, 4, 34544);

		internal static void Backup(BackupPackage package, CancellationToken cancellationToken) {

			Trace.Out().Information("Starting backup of STScheduler.");

			BackupTaskServiceTasks(package, cancellationToken);

			Trace.Out().Information("Finished backup of STScheduler.");
		}

		internal static void Restore(BackupPackage package, CancellationToken cancellationToken) {

			Trace.Out().Information("Starting restore of STScheduler.");

			RestoreTaskServiceTasks(package, cancellationToken);

			Trace.Out().Information("Finished restore of STScheduler.");
		}

		private static void BackupTaskServiceTasks(BackupPackage package, CancellationToken cancellationToken) {

			string[] knownFolders = GetKnownTaskFolders();

			using(var taskService = new TaskService()) {
				using(var folder = taskService.GetOrCreateFolder(_rootTaskFolder)) {
					using(var subFolders = folder.GetFolders()) {
						foreach(var subFolder in subFolders) {

							cancellationToken.ThrowIfCancellationRequested();

							// Folder names are compared ignoring case, but the part path keeps the
							// subfolder's own casing.
							string? known = Array.Find(knownFolders, knownFolder =>
								string.Equals(knownFolder, subFolder.Name, StringComparison.OrdinalIgnoreCase));

							if(known == null) {
								Trace.Out().Information("Task folder '{0}' will not be backed up.", subFolder.Path);
							}
							else {
								using(var tasks = subFolder.GetTasks(true)) {
									foreach(var task in tasks) {

										// E.g. folder Scans and task Weekly give
										// protect/stScheduler/taskService/Scans/Weekly.
										string partPath = string.Format(
											CultureInfo.InvariantCulture,
											"{0}/{1}/{2}",
											_rootBackupPartPath,
											subFolder.Name,
											task.Name
										);

										package.AddPart(partPath, Encoding.UTF8.GetBytes(task.Definition.XmlText));
									}
								}
							}

						}
					}
				}
			}
		}
		private static string[] GetKnownTaskFolders() => new[] {
			"Distribution Servers",
			"Downloads",
			"Maintenance",
			"Reports",
			"Scans"
		};

		private static Dictionary<string, string> GetLegacyTaskFoldersMapping() => new(StringComparer.OrdinalIgnoreCase) {
			["Distribution Servers"] = _legacyBackupDistributionServerTasksPartName,
			["Downloads"] = _legacyBackupDownloadTasksPartName
		};

		private static void RestoreTaskServiceTasks(BackupPackage package, CancellationToken cancellationToken) {

			string[] knownFolders = GetKnownTaskFolders();

			// Uses Version comparison, so 9.4.34544 itself counts as legacy.
			Dictionary<string, string>? legacyMappings = package.Version <= _maxLegacyVersion ?
				GetLegacyTaskFoldersMapping() :
				null;

			using(var taskService = new TaskService()) {

				foreach(var knownFolder in knownFolders) {

					cancellationToken.ThrowIfCancellationRequested();

					string folderName = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", _rootTaskFolder, knownFolder);

					using(var folder = taskService.GetOrCreateFolder(folderName)) {

						//backups of older versions
						if(legacyMappings == null || !legacyMappings.TryGetValue(knownFolder, out string? legacyFolderName)) {
							// Newer packages, and known folders without a legacy entry, read from
							// the folder's own name. In a legacy package, Downloads reads from
							// .../Download.
							legacyFolderName = knownFolder;
						}

						foreach(string taskName in package.GetChildPartNames(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", _rootBackupPartPath, legacyFolderName))) {

							using(var definition = taskService.NewTask()) {
								using(var stream = package.GetPart(taskName))
								using(var reader = new StreamReader(stream, Encoding.UTF8)) {
									// The stored XML becomes the new task's definition.
									definition.XmlText = reader.ReadToEnd();
								}

								// The task name is the part's last path segment. The returned
								// object is disposed at once, since only registration matters.
								using(folder.RegisterTaskDefinition(Path.GetFileName(taskName), definition)) {
									//Nothing to do.
								}
							}
						}
					}
				}
			}
		}

	}
}
