/*
 * Holds the four file-related settings of a patch deployment, fixed at construction and read back
 * through read-only properties. The three path strings go through Argument.NotNullOrEmpty before
 * any field is stored; the temp-file flag is not checked.
 */
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Deployment
{
	/// <summary>
	/// Data contract serialization reads and writes the private fields marked as data members and
	/// does not run this constructor, so a deserialized instance never passes through these checks.
	/// </summary>
	[DataContract]
	public sealed class FileOptions
	{
		public FileOptions ( string dataFilesDirectory, string patchDirectory, bool removeTempFiles, string windowsPatchCatalogPath )
		{
			Argument.NotNullOrEmpty ( dataFilesDirectory, "dataFilesDirectory" );
			Argument.NotNullOrEmpty ( patchDirectory, "patchDirectory" );
			Argument.NotNullOrEmpty ( windowsPatchCatalogPath, "windowsPatchCatalogPath" );

			_dataFilesDirectory = dataFilesDirectory;
			_patchDirectory = patchDirectory;
			_removeTempFiles = removeTempFiles;
			_windowsPatchCatalogPath = windowsPatchCatalogPath;
		}

		public string DataFilesDirectory
		{ get { return _dataFilesDirectory; } }

		public string PatchDirectory
		{ get { return _patchDirectory; } }

		public bool RemoveTempFiles
		{ get { return _removeTempFiles; } }

		public string WindowsPatchCatalogPath
		{ get { return _windowsPatchCatalogPath; } }

		[DataMember]
		private readonly string _dataFilesDirectory;
		[DataMember]
		private readonly string _patchDirectory;
		[DataMember]
		private readonly bool _removeTempFiles;
		[DataMember]
		private readonly string _windowsPatchCatalogPath;
	}
}
