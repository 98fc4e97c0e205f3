/*
 * Provides folders for restored files under a RestoredFiles folder beside the data files
 * directory. Each subfolder is built and created on first access, then cached.
 */
using System.IO;

using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.Backup.Protect {
	internal static class RestoredFiles {

		private static string? _customPatchFolder;

		internal static string CustomPatchFolder {
			get {
				if(_customPatchFolder == null) {
					_customPatchFolder = Path.Combine(GetRestoreFolder(), "CustomPatch");
					Directory.CreateDirectory(_customPatchFolder);
				}

				return _customPatchFolder;
			}
		}

		private static string? _fileLinksFolder;

		internal static string FileLinksFolder {
			get {
				if(_fileLinksFolder == null) {
					_fileLinksFolder = Path.Combine(GetRestoreFolder(), "FileLinks");
					Directory.CreateDirectory(_fileLinksFolder);
				}

				return _fileLinksFolder;
			}
		}

		/// <summary>
		/// The '..' segment resolved by GetFullPath gives a sibling folder, e.g. C:\Data\Files
		/// gives C:\Data\RestoredFiles.
		/// </summary>
		internal static string GetRestoreFolder() =>
			Path.GetFullPath(Path.Combine(STEnvironment.DataFilesDirectory, "..", "RestoredFiles"));

	}
}
