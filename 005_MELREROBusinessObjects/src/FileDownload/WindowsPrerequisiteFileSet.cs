/*
 * Turns a list of Windows prerequisites into a downloadable file set that keeps only the files
 * needing download under the given overwrite behavior, and attaches a signature check to
 * installers, libraries and executables while other file types are accepted as they are.
 */
using MELRERO.Engines.Crypto;
using MELRERO.Engines.Catalog;
using MELRERO.Core;

using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.BusinessObjects.FileDownload
{
	/// <summary>
	/// A <see cref="FileSet"/> wholly from <see cref="WindowsPrerequisite"/>'s.
	/// </summary>
	internal sealed class WindowsPrerequisiteFileSet : FileSet
	{
		internal WindowsPrerequisiteFileSet(
			string destinationDirectory,
			FileOverwriteBehavior overwriteBehavior,
			IReadOnlyList<WindowsPrerequisite> prerequisites)
			: base(destinationDirectory, null)
		{
			Argument.NotNull(prerequisites, nameof(prerequisites));

			// Each prerequisite is converted first and then dropped if ShouldDownload rejects it
			// for the overwrite behavior.
			foreach (DownloadableFile f in prerequisites.Select(ToDownloadableFile).Where(df => df.ShouldDownload(overwriteBehavior)))
			{
				Files.Add(f);
			}
		}

		private DownloadableFile ToDownloadableFile(WindowsPrerequisite prerequisite)
		{
			Func<string, bool> validator;
			if (prerequisite.FileType == FileType.Installer ||
				prerequisite.FileType == FileType.Library ||
				prerequisite.FileType == FileType.Executable)
			{
				validator = SignatureVerifier.IsSigned;
			}
			else
			{
				// Any other file type gets a validator that accepts every path.
				validator = _ => true;
			}

			return new DownloadableFile(
				this,
				prerequisite.FileName,
				0,
				prerequisite.DownloadUri,
				validator,
				prerequisite.FileType,
				prerequisite.Version);
		}
	}
}
