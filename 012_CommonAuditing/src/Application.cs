using System;
using System.IO;

namespace Common.Auditing
{
	/// <summary>
	/// Contains all objects an application requires
	/// </summary>
	public class Application
	{
		/// <summary>
		/// Holds the instance made by the manager in the constructor, so it is the configuration
		/// the manager writes and the one whose Xml the files task saves.
		/// </summary>
		public readonly Configuration Configuration;
		public readonly ValroTro.Aom.BranchManagement.IBranchManager ConfigurationManager;

		public Application() 
		{
			// we store a reference to the ConfigurationManager so the application gets a default manager for Write operations 
			ConfigurationManager = new ConfigurationManager();
			// we store a direct reference to the embedded Configuration so that the 
			// Deployment Create Files Task can easily determine the Xml and (possibly) binary versions of the embedded Configuration	       
		Configuration = ConfigurationManager.ManufactureInstance() as Configuration;
		}

		/// <summary>
		/// Writes the configuration XML to the destination folder under the given file name,
		/// replacing any file already there.
		/// </summary>
		private void Deployment_CreateFilesTaskConstructor(string FullyQualifiedDestinationPath,
			string ConfigurationFilename)
		{
			if (FullyQualifiedDestinationPath == null)
				throw(new ArgumentNullException("FullyQualifiedDestinationPath"));
			if (ConfigurationFilename == null)
				throw(new ArgumentNullException("ConfigurationFilename"));

			// Strings of only whitespace are rejected as well as null, so the joined path below
			// always has a folder and a file part.
			if (FullyQualifiedDestinationPath.Trim().Length == 0)
				throw(new ArgumentException("FullyQualifiedDestinationPath"));
			if (ConfigurationFilename.Trim().Length == 0)
				throw(new ArgumentException("ConfigurationFilename"));

			// The separator is always appended, so a path that already ends in a backslash gives a
			// doubled one.
			using (StreamWriter sw = File.CreateText((FullyQualifiedDestinationPath + @"\" + ConfigurationFilename)))
			{
				sw.Write(Configuration.Xml);
			}
		}

	}
}
