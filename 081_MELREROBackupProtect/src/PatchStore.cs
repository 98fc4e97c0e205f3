/*
 * Copies files from the patch directory into a backup package and writes them back again. Backup
 * picks files last accessed within 90 days, newest first, up to 10 GiB in total. It writes each
 * one as a compressed part under protect/patchStore, named by its escaped file name. Restore lists
 * the parts under that path and writes each one back into the patch directory. Both loops check
 * cancellation before each file, split 100 percent across the files through
 * PercentageProgressRouter and one shared ProgressThrottle, and log a file that fails with an IO
 * or access error, then continue. FindFilesAndRelatedLanguageFiles separately matches names
 * already in the patch directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;

using Res = MELRERO.Backup.Protect.Properties.Resources;

namespace MELRERO.Backup.Protect {

	/// <summary>
	/// Backs up any patches recently used on this lead MELRERO Console.
	/// </summary>
	internal static class PatchStore {

		/// <summary>
		/// Cap on the summed length of the files Backup takes: 10 × 1024³ = 10,737,418,240 bytes.
		/// </summary>
		private const long TenGigabytes = 10L * 1024 * 1024 * 1024;

		/// <summary>
		/// Files not accessed within this span are left out of a backup.
		/// </summary>
		private static readonly TimeSpan _maxFileUsageAge = TimeSpan.FromDays(90);

		private static string? _patchStorePath;

		/// <summary>
		/// Resolved on first use and cached in _patchStorePath, so a later change to the configured
		/// directory is not picked up.
		/// </summary>
		private static string FolderPath {
			get {
				return _patchStorePath ??=
					MELRERO.BusinessObjects.Configuration.STEnvironment.PatchDirectory;
			}
		}

		internal static void AddFileToPackage(
			BackupPackage package,
			FileInfo file,
			string partPath,
			IProgress<int> progress
		) {

			// The part name depends only on the file name, e.g. partPath protect/patchStore and
			// C:\x\a b.msu give protect/patchStore/a%20b.msu.
			string filePartName =
				CreateFilePartPath(partPath, file.FullName);

			// An existing part is left as it is, so a file already in the package is not copied
			// twice.
			if(package.PartExists(filePartName))
				return;

			using var stream = file.OpenRead();

			// Polls the source stream's position while CopyTo runs and reports percentages of
			// file.Length. It is disposed before the stream, so polling ends while the stream is
			// still open.
			using var _ =
				PollingStreamProgress.Monitor(stream, file.Length, progress);

			using var part = package.AddPart(
				filePartName,
				CompressionOption.Normal
			);

			stream.CopyTo(part);
		}

		internal static void Backup(
			BackupPackage package,
			CancellationToken cancellationToken,
			IProgress<OperationStepState> progress
		) {

			Trace.Out().Information("Starting backup of patch store.");

			// ToArray fixes the file list once, so the size total and the loop see the same files.
			var recentFiles = FindRecentFileInfos(_maxFileUsageAge, TenGigabytes).ToArray();

			var throttle = new ProgressThrottle(progress);

			const string partPath = "protect/patchStore";
			long totalSize = recentFiles.Sum(info => info.Length);
			double alreadyCompleted = 0;

			foreach(var recentFile in recentFiles) {

				cancellationToken.ThrowIfCancellationRequested();

				// This file's share of the step's 100 percent, e.g. a 300 MB file in a 1,200 MB
				// set gives 25.
				double relativeCost = recentFile.Length * 100d / totalSize;

				// Maps the file's own 0–100 onto alreadyCompleted plus its share. Both values are
				// truncated to int, so the reported overall progress can lag the true total by a
				// few points.
				var filePartProgressRouter = new PercentageProgressRouter(
					throttle,
					OperationStep.PatchStore,
					Res.BackingUpPatchStoreFiles,
					(int)relativeCost,
					(int)alreadyCompleted
				);

				try {
					AddFileToPackage(package, recentFile, partPath, filePartProgressRouter);
				}
				catch(IOException ex) {
					// The failure is logged and the part for this file is deleted, so no partly
					// written part is left in the package. The loop then moves on to the next
					// file.
					Trace.Out().Warning("Failed to add a file '{0}' to the package: {1}", recentFile.Name, ex);
					package.DeletePart(CreateFilePartPath(partPath, recentFile.FullName));
				}
				catch(UnauthorizedAccessException ex) {
					Trace.Out().Warning("Failed to add a file '{0}' to the package: {1}", recentFile.Name, ex);
					package.DeletePart(CreateFilePartPath(partPath, recentFile.FullName));
				}

				// Added even after a failure, so later files start from the right offset.
				alreadyCompleted += relativeCost;

				// Reports the file's full share. Polling fires only every two seconds and may
				// never have reached 100 for a short copy.
				filePartProgressRouter.Report(100);
			}

			Trace.Out().Information("Finished backup of patch store.");
		}

		internal static string ExtractFileNameFromPart(string filePartName) {
			// Reverses the escaping done by CreateFilePartPath and keeps the last segment, e.g.
			// protect/patchStore/a%20b.msu gives a b.msu.
			var uri = new Uri(filePartName, UriKind.Relative);

			return Path.GetFileName(uri.GetComponents(UriComponents.SerializationInfoString, UriFormat.Unescaped));
		}

		/// <summary>
		/// Finds existing file names, along with any files for translated languages, in
		/// the patch store.
		/// </summary>
		/// <param name="candidateFileNames">
		/// The file names to search for.  These may include file extensions.
		/// </param>
		/// <returns>
		/// All matching file names.
		/// </returns>
		internal static string[] FindFilesAndRelatedLanguageFiles(
			IEnumerable<string> candidateFileNames
		) {
			// Duplicate names are removed so each one searches for language files once. The final
			// Union also drops repeats between the two lists.
			var baseFileNames = candidateFileNames.Distinct().ToArray();

			string storePath = FolderPath;

			IEnumerable<string> existingFiles =
				FindExistingFiles(baseFileNames, storePath);

			// Each name, stripped of its extension, becomes a pattern of the form name_*, so
			// report.msu matches files such as report_x.msu.
			IEnumerable<string> relatedLanguageFiles = baseFileNames
				.SelectMany(baseFileName =>
					FindRelatedLanaguageFiles(storePath, baseFileName));

			return existingFiles.Union(relatedLanguageFiles).ToArray();
		}

		internal static void Restore(
			BackupPackage package,
			CancellationToken cancellationToken,
			IProgress<OperationStepState> progress
		) {

			Trace.Out().Information("Starting restore of patch store files.");

			// An empty result means the package holds no patch store files, and the method returns
			// at once.
			string[] filePartNames =
				package.GetChildPartNames("protect/patchStore");

			if(filePartNames.Length == 0) {
				Trace.Out().Information("Part '{0}' does not exist, no patch store files will be restored.", "protect/patchStore");
				return;
			}

			const int relativeFileCost = 100;
			// Every file gets an equal share, e.g. 3 files give 33.33 each. The routers then
			// receive a cost of 33 and offsets of 0, 33 and 66 after truncation.
			double relativePartCost =
				(double)relativeFileCost / filePartNames.Length;
			double completed = 0;

			var throttle = new ProgressThrottle(progress);

			foreach(var filePartName in filePartNames) {

				cancellationToken.ThrowIfCancellationRequested();

				var fileProgress = new PercentageProgressRouter(
					throttle,
					OperationStep.PatchStore,
					Res.RestoringPatchStoreFiles,
					(int)relativePartCost,
					(int)completed
				);

				try {
					// Errors are only logged, and the next part is still tried.
					RestoreFile(package, filePartName, fileProgress);
				}
				catch(IOException ex) {
					Trace.Out().Warning("Failed to restore a part '{0}' to '{1}': {2}", filePartName, FolderPath, ex);
				}
				catch(UnauthorizedAccessException ex) {
					Trace.Out().Warning("Failed to restore a part '{0}' to '{1}': {2}", filePartName, FolderPath, ex);
				}

				completed += relativePartCost;

				fileProgress.Report(100);
			}

			Trace.Out().Information("Completed restore of patch store files.");
		}

		/// <summary>
		/// Restores into the configured patch directory.
		/// </summary>
		internal static void RestoreFile(
			BackupPackage package,
			string filePartName,
			IProgress<int> fileProgress
		) => RestoreFile(package, filePartName, FolderPath, fileProgress);

		internal static void RestoreFile(
			BackupPackage package,
			string filePartName,
			string destinationFolder,
			IProgress<int> fileProgress
		) {

			string fileName = ExtractFileNameFromPart(filePartName);

			using var partStream = package.GetPart(filePartName);

			string filePath = Path.Combine(destinationFolder, fileName);

			// File.Create truncates, so an existing file with the same name is overwritten.
			using var fileStream = File.Create(filePath);

			// Polls the destination's position against the part's length as the total.
			using var _ = PollingStreamProgress.Monitor(fileStream, partStream.Length, fileProgress);

			partStream.CopyTo(fileStream);
		}

		/// <summary>
		/// Combines a plugin-dependent subpath with some file path and returns
		/// the result.
		/// </summary>
		/// <param name="partPath">
		/// The part-specific path to prepend.
		/// </param>
		/// <param name="filePath">
		/// The file path for which to create a part.
		/// </param>
		/// <returns>
		/// The resulting part path.
		/// </returns>
		private static string CreateFilePartPath(
			string partPath,
			string filePath
		) {
			// Only the file name is used; the directory part of filePath is dropped.
			string fileName = Path.GetFileName(filePath);

			return string.Format(
				CultureInfo.InvariantCulture,
				"{0}/{1}",
				partPath,
				Uri.EscapeDataString(fileName)
			);
		}

		/// <summary>
		/// Finds existing files within a given folder that match the
		/// specified candidate file names.
		/// </summary>
		/// <param name="candidateFileNames">
		/// A set of file names to search for.  May include extensions.
		/// </param>
		/// <param name="storePath">
		/// The path to search in.
		/// </param>
		/// <returns>
		/// The matching file names.
		/// </returns>
		private static IEnumerable<string> FindExistingFiles(
			IEnumerable<string> candidateFileNames,
			string storePath
		) {
			// Matches directory entries to candidates by file name, ignoring case. The results are
			// the full paths found on disk, not the candidate strings.
			var actualPaths = Directory.EnumerateFiles(storePath);

			string fileNameFromPath(string path) =>
				Path.GetFileName(path);

			string trimmedFileNameSelector(string candidate) =>
				candidate;

			string aggregateResult(
				string actualPath,
				string candidateFileName
			) => actualPath;

			return actualPaths.Join(
				candidateFileNames,
				fileNameFromPath,
				trimmedFileNameSelector,
				aggregateResult,
				StringComparer.OrdinalIgnoreCase);
		}

		private static IEnumerable<FileInfo> FindRecentFileInfos(
			TimeSpan referencedWithin,
			long maxTotalSize
		) {

			string storePath = FolderPath;

			long totalSize = 0;

			var cuttoff = DateTime.UtcNow - referencedWithin;

			// The order matters: newest first, then the age filter, then TakeWhile stops at the
			// first file that would push the running total past maxTotalSize. With files of 6, 5
			// and 1 GiB, only the 6 GiB file is kept, because 11 exceeds 10 and the 1 GiB file
			// after it is never reached. totalSize is captured by the lambda, so the sequence must
			// be enumerated once, as Backup does with ToArray.
			return Directory.EnumerateFiles(storePath)
				.Select(filePath => new FileInfo(filePath))
				.OrderByDescending(info => info.LastAccessTimeUtc)
				.Where(info => info.LastAccessTimeUtc >= cuttoff)
				.TakeWhile(info => (totalSize += info.Length) <= maxTotalSize);
		}

		private static IEnumerable<string> FindRelatedLanaguageFiles(
			string storePath,
			string fileName
		) {
			return Directory.EnumerateFiles(
				storePath,
				ToForeignLangSearchPattern(fileName)
			);
		}

		/// <summary>
		/// GetFileNameWithoutExtension drops only the last extension, e.g. a.b.msu gives a.b_*.
		/// </summary>
		private static string ToForeignLangSearchPattern(string baseFileName) =>
			string.Format(
				CultureInfo.InvariantCulture,
				"{0}_*",
				Path.GetFileNameWithoutExtension(baseFileName));

	}

}
