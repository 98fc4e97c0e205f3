using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml;
using MELRERO.Backup.Protect.DbAccess;
using MELRERO.Backup.Protect.Properties;
using MELRERO.Core.Net;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Backup.Protect
{
	using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;

	/// <summary>
	/// Backs up files referenced by database link records into the package and, on restore, writes
	/// them to a local folder and repoints the records.
	/// </summary>
	internal static class FileLinks
	{
		/// <summary>
		/// Saves all linked files the <paramref name="package"/> and stores the definition information in the package.
		/// </summary>
		/// <param name="package">The package to store the linked files in.</param>
		/// <param name="cancellationToken">The backup cancellation token.</param>
		/// <returns>A <see cref="Task"/> that represents the completion of the backup.</returns>
		internal static async Task BackupAsync(BackupPackage package, CancellationToken cancellationToken)
		{
			Trace.Out().Information("Starting backup of linked files.");
			LinkedFile[] linkedFiles = await FindLinkedFilesAsync(cancellationToken).ConfigureAwait(false);
			// With no linked files, neither the definitions part nor any file part is written, and
			// RestoreAsync returns null for such a package.
			if (linkedFiles.Length != 0)
			{
				// Definitions are written for every link, even if its file is later skipped;
				// restore checks for the file part before using a definition.
				SerializeDefinitions(package, linkedFiles);
				BackupLinkedFiles(package, linkedFiles);
			}

			Trace.Out().Information("Finished backup of '{0}' linked files.", linkedFiles.Length);
		}

		/// <summary>
		/// Restores linked files from the <paramref name="package"/>.
		/// </summary>
		/// <param name="package">The package to restore the contents from.</param>
		/// <param name="cancellationToken">The restore cancellation token.</param>
		/// <returns>A <see cref="Task"/>, whose result is the full path to the targeted restore folder.</returns>
		internal static async Task<string> RestoreAsync(BackupPackage package, CancellationToken cancellationToken)
		{
			Trace.Out().Information("Starting restore of linked files.");
			if (!package.PartExists("protect/linkedFiles/definitions.xml"))
			{
				Trace.Out().Information("Part '{0}' does not exist, linked files will not be restored.", "protect/linkedFiles/definitions.xml");
				return null;
			}

			// Names are made unique before anything is written, so two links with the same file
			// name never overwrite each other in the restore folder.
			var linkedFiles = PrepareForRestore(DeserializeDefinitions(package));
			var restoredFiles = RestoreFiles(package, linkedFiles);
			// The database is touched only when at least one file was written.
			if (restoredFiles.Count != 0)
			{
				await UpdateDatabaseEntriesAsync(restoredFiles, cancellationToken).ConfigureAwait(false);
			}

			Trace.Out().Information("Finished restore of '{0}' linked files.", restoredFiles.Count);
			return RestoredFiles.GetRestoreFolder();
		}

		private static void BackupLinkedFiles(BackupPackage package, IEnumerable<LinkedFile> linkedFiles)
		{
			foreach (LinkedFile linkedFile in linkedFiles)
			{
				// Missing or unreadable files are skipped with no part, so one bad link does not
				// stop the backup.
				if (!File.Exists(linkedFile.OriginalPath))
				{
					continue;
				}

				// The part is named after PartUid in N format (32 hex digits, no dashes), so it is
				// independent of the original file name.
				string partName = string.Format(CultureInfo.InvariantCulture, "{0}/{1:N}.txt", "protect/linkedFiles/files", linkedFile.PartUid);
				try
				{
					using (var file = File.OpenRead(linkedFile.OriginalPath))
					using (var part = package.AddPart(partName, CompressionOption.Normal))
					{
						file.CopyTo(part);
					}
				}
				catch (IOException e)
				{
					Trace.Out().Error(e, "Unable to access a linked file for backup. Skipping backup of '{0}'.", linkedFile.OriginalPath);
				}
				catch (UnauthorizedAccessException e)
				{
					Trace.Out().Error(e, "Unable to access a linked file for backup. Skipping backup of '{0}'.", linkedFile.OriginalPath);
				}
			}
		}

		/// <summary>
		/// Returns true only if the file exists and can be opened for reading; access errors are
		/// logged and give false.
		/// </summary>
		private static bool CanAccessFile(string filePath)
		{
			if (!File.Exists(filePath))
			{
				return false;
			}

			try
			{
				using (var file = File.OpenRead(filePath))
				{
					// noop - only intersted if we can open the file
				}

				return true;
			}
			catch (IOException e)
			{
				Trace.Out().Error(e, "Unable to access file '{0}'", filePath);
			}
			catch (UnauthorizedAccessException e)
			{
				Trace.Out().Error(e, "Unable to access file '{0}'", filePath);
			}

			return false;
		}

		private static string CreateUniqueFileName(LinkedFile linkedFile, ICollection<string> namesInUse)
		{
			string fileName = linkedFile.OriginalFileName;
			// Tries name-1.ext up to name-99.ext: for report.pdf, report-1.pdf, then
			// report-1-2.pdf, since each suffix is added to the previous try.
			for (int count = 1; count < 100; count++)
			{
				if (!namesInUse.Contains(fileName))
				{
					return fileName;
				}

				string name = Path.GetFileNameWithoutExtension(fileName);
				string extension = Path.GetExtension(fileName);
				fileName = string.Format(CultureInfo.InvariantCulture, "{0}-{1}{2}", name, count, extension);
			}

			// After 99 tries, falls back to the PartUid with a .txt extension, as used for the
			// part itself.
			return Path.ChangeExtension(linkedFile.PartUid.ToString("N", CultureInfo.InvariantCulture), "txt");
		}

		private static List<LinkedFile> DeserializeDefinitions(BackupPackage package)
		{
			XmlReaderSettings settings = new XmlReaderSettings
			{
				IgnoreComments = true,
				IgnoreWhitespace = true,
				IgnoreProcessingInstructions = true
			};

			List<LinkedFile> linkedFiles = new List<LinkedFile>();

			using (Stream stream = package.GetPart("protect/linkedFiles/definitions.xml"))
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				// ReadToDescendant leaves the reader at the end when nothing is found, so an empty
				// or foreign document yields an empty list.
				reader.ReadToDescendant("linkedFiles"); // Move to root
				reader.ReadToDescendant("linkedFile"); // Move to first
				while(reader.NodeType == XmlNodeType.Element && reader.Name == "linkedFile")
				{
					linkedFiles.Add(LinkedFile.Deserialize(reader));
					reader.ReadToNextSibling("linkedFile");
				}
			}

			return linkedFiles;
		}

		private static async Task<LinkedFile[]> FindLinkedFilesAsync(CancellationToken cancellationToken)
		{
			IList<LinkedFileAccessor> candidateLinkedFiles;
			using (Connection conn = new Connection(DatabaseConfiguration.ConnectionString))
			{
				await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

				LinkedFilePersistManager mgr = new LinkedFilePersistManager(conn);
				candidateLinkedFiles = await mgr.SelectWithFileReferenceTypeAsync(cancellationToken).ConfigureAwait(false);
			}

			return LinkedFile.Bind(candidateLinkedFiles);
		}

		/// <summary>
		/// True only for an absolute URI on another machine whose file can still be opened; such
		/// links keep their path and are not restored.
		/// </summary>
		private static bool IsValidRemoteFile(string filePath)
		{
			// A relative or malformed path throws UriFormatException here and aborts the restore.
			Uri uri = new Uri(filePath, UriKind.Absolute);
			return !string.IsNullOrEmpty(uri.Host) &&
				!DnsExtensions.IsLocalMachine(uri.Host) &&
				CanAccessFile(filePath);
		}

		/// <summary>
		/// Prepares the deserialized <paramref name="candidateLinkedFiles"/> for restore.
		/// </summary>
		/// <param name="candidateLinkedFiles">The deserialized linked files.</param>
		/// <remarks>
		/// We need the following date to restore linked files:
		/// - a destination file name: use the original file name or a unique one if the others are already using it,
		/// - we need to be able to find the file in the backup package.
		/// </remarks>
		private static IEnumerable<EvaluatedLinkedFile> PrepareForRestore(IEnumerable<LinkedFile> candidateLinkedFiles)
		{
			// First we generate the lookup to answer the question of "Who do we have that have the same file name?"
			ILookup<string, EvaluatedLinkedFile> linkedFilesByFileName = candidateLinkedFiles.ToLookup(
				file => file.OriginalFileName,
				EvaluatedLinkedFile.FromLinkedFile,
				StringComparer.OrdinalIgnoreCase);

			// Then we pick up the existing keys, create a new hashset and popolate it - this will be used to
			// generate a unique file name.
			HashSet<string> uniqueFileNames = new HashSet<string>(
				linkedFilesByFileName.Select(files => files.Key),
				StringComparer.OrdinalIgnoreCase);

			// Loop through to find ambiguous names and generate a unique file name for them
			foreach (var group in linkedFilesByFileName.Where(files => files.Count() > 1))
			{
				// Since we convert it to single array we avoid looping the ILookup<> in the foreach
				EvaluatedLinkedFile[] groupedFiles = group.ToArray();
				// Every file after the first in a same-name group gets a new name, added to the
				// set so later files avoid it; the first keeps its original name.
				foreach (EvaluatedLinkedFile linkedFile in groupedFiles)
				{
					// First item in the grouped contains a unique file name, hence we skip it to give it
					// the unique name generated by CreateUniqueFileName.
					if (linkedFile.PartUid != groupedFiles[0].PartUid)
					{
						linkedFile.UniqueFileName = CreateUniqueFileName(linkedFile, uniqueFileNames);
						uniqueFileNames.Add(linkedFile.UniqueFileName);
					}
				}
			}

			return linkedFilesByFileName.SelectMany(files => files);
		}

		private static string RestoreFile(BackupPackage package, EvaluatedLinkedFile linkedFile, string restoreFolder)
		{
			// Without a UniqueFileName, the original name is used.
			var destinationFilePath = Path.Combine(restoreFolder, linkedFile.UniqueFileName ?? linkedFile.OriginalFileName);
			// A name with folder parts or ".." could escape the restore folder; such a definition
			// is rejected as an invalid part.
			if (!IsInsideFolder(restoreFolder, destinationFilePath))
			{
				throw new BackupException(
					string.Format(CultureInfo.CurrentCulture,
						Resources.InvalidPart_1,
						"protect/linkedFiles/definitions.xml"));
			}

			using (Stream partStream = package.GetPart(linkedFile.ToFilePartName()))
			using (FileStream fileStream = File.Create(destinationFilePath))
			{
				partStream.CopyTo(fileStream);
			}

			return destinationFilePath;
		}

		private static bool IsInsideFolder(string folder, string filePath)
		{
			// An empty folder means the current directory; the trailing separator stops a sibling
			// such as "restore2" from matching "restore".
			string root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
			{
				root += Path.DirectorySeparatorChar;
			}

			string fullPath = Path.GetFullPath(filePath);
			// The comparison ignores case, and the path must name something below the folder, not
			// the folder itself.
			return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase) && fullPath.Length > root.Length;
		}

		/// <summary>
		/// Restores the prepared <paramref name="linkedFiles"/>.
		/// </summary>
		/// <param name="package">The backup package.</param>
		/// <param name="linkedFiles">The prepared, and evaluated, linked files.</param>
		/// <returns><see cref="IEnumerable{T}"/>, returns if <see cref="EvaluatedLinkedFile.RestoredPath"/> differs compared to the outcome of <see cref="EvaluatedLinkedFile.ToFilePartName"/>.</returns>
		private static List<EvaluatedLinkedFile> RestoreFiles(BackupPackage package, IEnumerable<EvaluatedLinkedFile> linkedFiles)
		{
			List<EvaluatedLinkedFile> result = new List<EvaluatedLinkedFile>();
			string restoreFolder = RestoredFiles.FileLinksFolder;
			foreach (EvaluatedLinkedFile linkedFile in linkedFiles)
			{
				// A file is restored only if the original is not a reachable remote file and its
				// content part exists in the package.
				if (!IsValidRemoteFile(linkedFile.OriginalPath) && package.PartExists(linkedFile.ToFilePartName()))
				{
					string path = RestoreFile(package, linkedFile, restoreFolder);
					linkedFile.RestoredPath = path;
					result.Add(linkedFile);
				}
			}

			return result;
		}

		private static void SerializeDefinitions(BackupPackage package, IEnumerable<LinkedFile> linkedFiles)
		{
			using (Stream stream = package.AddPart("protect/linkedFiles/definitions.xml", CompressionOption.Normal))
			using (XmlWriter writer = XmlWriter.Create(stream))
			{
				writer.WriteStartElement("linkedFiles");
				foreach (LinkedFile linkedFile in linkedFiles)
				{
					linkedFile.Serialize(writer);
				}

				writer.WriteEndElement();
			}
		}

		private static async Task UpdateDatabaseEntriesAsync(IEnumerable<EvaluatedLinkedFile> linkedFiles, CancellationToken cancellationToken)
		{
			// Lazy; the query runs during BulkInsertAsync, after RestoredPath has been set on
			// every file.
			var accessors = linkedFiles.Select(
				linkedFile => new LinkedFileAccessor
				{
					Id = linkedFile.Id,
					LinkType = (int)linkedFile.LinkType,
					Name = linkedFile.RestoredPath
				});

			using (var tx = TransactionFactory.CreateCommittableTransaction())
			using (Connection conn = new Connection(DatabaseConfiguration.ConnectionString))
			{
				await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

				LinkedFilePersistManager mgr = new LinkedFilePersistManager(conn);

				// Using a temporary table and a bulk insert will probably increase performance if there are
				// lots and lots of linked files.
				await mgr.CreateTempTableAsync(cancellationToken).ConfigureAwait(false);
				// Temp table, bulk insert and path update run in one transaction; if any step
				// throws, the transaction is disposed uncommitted and no paths change.
				await mgr.BulkInsertAsync(accessors, cancellationToken).ConfigureAwait(false);
				await mgr.UpdateFilePathAsync(cancellationToken).ConfigureAwait(false);
				await tx.CommitAsync().ConfigureAwait(false);
			}
		}

	}
}
