using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Serialization.Attributes;
using ValroTro.Aom.Xml.Serialization;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Events;
using Common.Deployment;
using Common.Deployment.Schema;
using ValroTro.Aom.Packaging;

namespace Common.Deployment
{
	#region ManifestBuilder class
	/// <summary>
	/// Build helper class of Manifest package building.
	/// </summary>
	public class ManifestBuilder
	{
		private Application application;
		private Manifest container;

		/// <summary>
		/// Constructs a new ManifestBuilder class.
		/// </summary>
		public ManifestBuilder()
		{
			application = new Application();
			// The manifest is the one owned by a freshly created Application, so it starts out
			// empty for each builder.
			container = application.Container;
		}
		/// <summary>
		/// Gets the container manifest object which has been constructed.
		/// </summary>
		public Manifest Container
		{
			get { return container; }
		}

		/// <summary>
		/// Arguments are the build root path and filename for optional elements.
		/// </summary>
		public void Prepare(string rootDirectory, string filename)
		{
			Directory.CreateDirectory(rootDirectory);
			// The path is built by string concatenation, with no separator check, so rootDirectory
			// should not end in a backslash.
			WriteModel(rootDirectory + ".\\" + filename, Container);
		}

		private void WriteModel(string filename, AomObjectBase instance)
		{
			// CreateText overwrites any existing file and writes UTF-8.
			using (StreamWriter sw = File.CreateText(filename))
			{
				StringBuilder sb = new StringBuilder();
				sb.Append(instance.Xml);
				sw.Write(sb.ToString());
			}
		}

		/// <summary>
		/// Converts a string into a byte array.
		/// </summary>
		/// <param name="str">The string to convert.</param>
		/// <returns>The bytes converted.</returns>
		public static byte[] StrToByteArray(string str)
		{
			UTF8Encoding encoding = new UTF8Encoding();
			return encoding.GetBytes(str);
		}

		private string GetHash(string content)
		{
			string digest = "";
			using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
			{
				// The string is hashed as UTF-8 bytes, so the same text always yields the same
				// digest whatever the platform code page.
				byte[] buffer = sha1.ComputeHash(StrToByteArray(content));

				for (int i = 0; i < buffer.Length; i++)
				{
					// "X" alone drops the leading zero, so the pad to two digits is what gives a
					// fixed 40-character uppercase hex digest; for example 0x0A becomes "0A", not
					// "A".
					String tmpstr = String.Format("{0:X}", buffer[i]);
					digest += tmpstr.PadLeft(2, '0');
				}

				return digest;
			}
		}

	}
	#endregion ManifestBuilder class

	#region PackageManager class
	/// <summary>
	/// A generic package deployment package class.
	/// </summary>
	public class PackageManager
	{
		ContentDictionary contentDictionary;
		FileDictionary _fileDictionary;
		Manifest _manifest;

		/// <summary>
		/// Constructs a new PackageManager instance.
		/// </summary>
		public PackageManager()
		{
			contentDictionary = new ContentDictionary();
			_manifest = Manifest.ManufactureInstance();
		}


		/// <summary>
		/// Event handler that allows you to customize the hash calculation behaviour. 
		/// This is useful for deployment packages that require exclusion of fields during
		/// the hash calculation, e.g. date fields that are likely to be variant will invalidate the hash code upon deserialization.
		/// You can use this method to suspend hash calculations on 'live' instances during packaging and swap in a copy
		/// of the data that excludes such fields.
		/// </summary>
		public event onCustomHashBehaviour CustomizeHashBehaviour;

		/// <summary>
		/// Gets the Deployment Package Manifest.
		/// </summary>
		public Manifest Manifest
		{
			get { return _manifest; }
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <remarks>
		/// You mark members you wish to be packaged with the AomUnitAttribute attribute. 
		/// </remarks>
		public void WritePackage(string path, object applicationInstance)
		{
			WritePackage(path, applicationInstance, _manifest, PackageWriteMode.TemporaryFile);
		}

		/// <summary>
		/// Gets if the package is an extended package version, i.e. the manifest holds a creator version.
		/// </summary>
		public bool IsExtendedFormat
		{
			get
			{ 
				// A manifest with no creator version counts as the plain format.
				return !string.IsNullOrEmpty(_manifest.CreatorVersion);
			}
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <param name="inputManifest">A fully prepared manifest file (i.e. creator information populated). None of the values will be changed during the package write.</param>
		/// <remarks>
		/// You mark members you wish to be packaged with the AomUnitAttribute attribute. 
		/// </remarks>
		public void WritePackage(string path, object applicationInstance, Manifest inputManifest)
		{
			WritePackage(path, applicationInstance, inputManifest, PackageWriteMode.TemporaryFile);
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <param name="inputManifest">A fully prepared manifest file (i.e. creator information populated). None of the values will be changed during the package write.</param>
		/// <remarks>
		/// You mark members you wish to be packaged with the AomUnitAttribute attribute. 
		/// </remarks>
		public void WritePackage(string path, object applicationInstance, Manifest inputManifest, PackageWriteMode writeMode)
		{
			WritePackage(path, applicationInstance, null, inputManifest, writeMode);
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <param name="inputManifest">A fully prepared manifest file (i.e. creator information populated). None of the values will be changed during the package write.</param>
		/// <remarks>
		/// You mark members you wish to be packaged with the AomUnitAttribute attribute. 
		/// </remarks>
		public void WritePackage(string path, object applicationInstance, FileDictionary fileDictionary, Manifest inputManifest, PackageWriteMode writeMode)
		{
			// The write mode is checked before any state changes, so a bad mode leaves the stored
			// content and manifest untouched.
			ValidatePackageWriteMode(writeMode);

			// Content is rebuilt from scratch on each write, which discards anything loaded
			// earlier by ReadPackage(path).
			contentDictionary.Clear();
			BuildContent(applicationInstance);
			// The caller's manifest replaces the stored one and is kept after the write.
			_manifest = inputManifest;
			PackageWriter writer = new PackageWriter(contentDictionary, fileDictionary, _manifest);
			// The writer's hash event is forwarded to this manager's subscribers for the length of
			// the write only.
			writer.CustomizeHashBehaviour += new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
			writer.WriteToFile(path, writeMode);
			// Unsubscribing a new delegate instance works because delegates to the same method on
			// the same target compare equal; this line is skipped if the write throws.
			writer.CustomizeHashBehaviour -= new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <param name="inputManifest">A fully prepared manifest file (i.e. creator information populated). None of the values will be changed during the package write.</param>
		/// <remarks>
		/// You mark members you wish to be packaged with the AomUnitAttribute attribute. 
		/// </remarks>
		public void WritePackage(Stream packageStream, object applicationInstance, FileDictionary fileDictionary, Manifest inputManifest)
		{
			// The stream overload skips write-mode validation.
			contentDictionary.Clear();
			BuildContent(applicationInstance);
			_manifest = inputManifest;
			PackageWriter writer = new PackageWriter(contentDictionary, fileDictionary, _manifest);
			writer.CustomizeHashBehaviour += new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
			writer.WriteToStream(packageStream);
			writer.CustomizeHashBehaviour -= new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
		}

		/// <summary>
		/// Writes an Generic deployment package to the specified file path from the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		public void WritePackage(string path)
		{
			// Writes whatever was last loaded by ReadPackage(path), or built by an earlier write;
			// if neither has run, the file dictionary is null.
			PackageWriter writer = new PackageWriter(contentDictionary, _fileDictionary, _manifest);
			writer.CustomizeHashBehaviour += new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
			writer.WriteToFile(path, PackageWriteMode.TemporaryFile);
			writer.CustomizeHashBehaviour -= new onCustomHashBehaviour(Writer_CustomizeHashBehaviour);
		}

		private static void ValidatePackageWriteMode(PackageWriteMode mode)
		{
			// Both flags are allowed together; only a mode with neither flag is rejected.
			if (((mode & PackageWriteMode.TemporaryFile) == 0)
			 && ((mode & PackageWriteMode.Direct) == 0))
			{
				throw new System.ArgumentException("PackageWriteMode must have one of the Direct or TemporaryFile flags set");
			}
		}

		private void Writer_CustomizeHashBehaviour(object sender, CustomHashBehaviourArgs theArgs)
		{
			if (CustomizeHashBehaviour != null)
			{
				CustomizeHashBehaviour(this, theArgs);
			}
		}

		/// <summary>
		/// Reads an Generic package and populates the members marked with AomUnit within the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to read the Generic package in from.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <remarks>
		/// You mark members you wish to be serialized from the package with the AomUnitAttribute attribute. 
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public void ReadPackage(string path, object applicationInstance, List<string> listRawObjectsAsXml = null)
		{
			PackageReader reader = new PackageReader();
			reader.Read(path);
			ReadPackage(reader, applicationInstance, listRawObjectsAsXml);
		}

		/// <summary>
		/// Reads an Generic package and populates the members marked with AomUnit within the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to read the Generic package in from.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <remarks>
		/// You mark members you wish to be serialized from the package with the AomUnitAttribute attribute. 
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public void ReadPackage(Stream packageStream, object applicationInstance, List<string> listRawObjectsAsXml = null)
		{
			PackageReader reader = new PackageReader();
			reader.Read(packageStream);
			ReadPackage(reader, applicationInstance, listRawObjectsAsXml);
		}

		private void ReadPackage(PackageReader reader, object applicationInstance, List<string> listRawObjectsAsXml)
		{
			// A package with no content dictionary leaves the manifest and the application
			// unchanged, and raises no error.
			if (reader.Dictionary != null)
			{
				_manifest = reader.Manifest;
				SetContent(applicationInstance, reader.Dictionary, listRawObjectsAsXml);
			}
		}

		/// <summary>
		/// ReadManifest
		/// </summary>
		/// <param name="path"></param>
		public void ReadManifest(string path)
		{
			PackageReader reader = new PackageReader();
			reader.Read(path);
			if (reader.Dictionary != null)
			{
				_manifest = reader.Manifest;
			}
		}

		/// <summary>
		/// Reads an Generic package and populates the members marked with AomUnit within the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to read the Generic package in from.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <remarks>
		/// You mark members you wish to be serialized from the package with the AomUnitAttribute attribute. 
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public void ReadPackage(string path, object applicationInstance, Directives directives)
		{
			PackageReader reader = new PackageReader();
			reader.Read(path);
			ReadPackage(reader, applicationInstance, directives);
		}

		/// <summary>
		/// Reads an Generic package and populates the members marked with AomUnit within the input applicationInstance.
		/// </summary>
		/// <param name="path">The file path to read the Generic package in from.</param>
		/// <param name="applicationInstance">The application instance marked with the AomUnit attribute which you wish to create a package from.</param>
		/// <remarks>
		/// You mark members you wish to be serialized from the package with the AomUnitAttribute attribute. 
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public void ReadPackage(Stream packageStream, object applicationInstance, Directives directives)
		{
			PackageReader reader = new PackageReader();
			reader.Read(packageStream);
			ReadPackage(reader, applicationInstance, directives);
		}

		private void ReadPackage(PackageReader reader, object applicationInstance, Directives directives)
		{
			if (reader.Dictionary != null)
			{
				_manifest = reader.Manifest;
				SetContent(applicationInstance, reader.Dictionary, directives);
			}
		}

		/// <summary>
		/// Reads an Generic package for future use by a call to WritePackage where it is used as the base dictionary for any new content.
		/// </summary>
		/// <param name="path">The file path to write the Generic package out to.</param>
		/// <remarks>
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public void ReadPackage(string path)
		{
			PackageReader reader = new PackageReader();
			reader.Read(path);
			if (reader.Dictionary != null)
			{
				_manifest = reader.Manifest;
				contentDictionary = reader.Dictionary;
				// The package is opened a second time to collect the extra files.
				_fileDictionary = GetNonAOMFiles(path);
			}
		}

		/// <summary>
		/// Gets the raw Xml from the package.
		/// </summary>
		/// <param name="filePath">The file path to read the Generic package out to.</param>
		/// <returns>A dictionary of the raw xml strings keyed on the object name.</returns>
		/// <remarks>
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public Dictionary<string, string> GetPackageFiles(string filePath)
		{
			PackageReader reader = new PackageReader();
			reader.Read(filePath);
			return GetPackageFiles(reader);
		}

		/// <summary>
		/// Gets the raw Xml from the package.
		/// </summary>
		/// <param name="filePath">The file path to read the Generic package out to.</param>
		/// <returns>A dictionary of the raw xml strings keyed on the object name.</returns>
		/// <remarks>
		/// The reader will throw AomException if the WellKnownNames within the package do not match those marked within the application.
		/// </remarks>
		public Dictionary<string, string> GetPackageFiles(Stream packageStream)
		{
			PackageReader reader = new PackageReader();
			reader.Read(packageStream);
			return GetPackageFiles(reader);
		}

		private Dictionary<string, string> GetPackageFiles(PackageReader reader)
		{
			Dictionary<string, string> rawXml = new Dictionary<string, string>();
			if (reader.Dictionary != null)
			{
				// Side effect: the manager's manifest is replaced by the one from the package
				// being read.
				_manifest = reader.Manifest;
				foreach (KeyValuePair<string, ContentItem> kvpItem in reader.Dictionary)
				{
					// Add throws on a duplicate key.
					rawXml.Add(kvpItem.Key, kvpItem.Value.XmlData);
				}
			}
			return rawXml;

		}

		/// <summary>
		/// GetProductVersion
		/// </summary>
		/// <param name="filePath"></param>
		public static string GetProductVersion(string filePath)
		{
			// Read only the manifest
			PackageReader reader = new PackageReader();
			// Only the manifest is read, so this stays cheap even for large packages.
			reader.Read(filePath, ReadMode.ManifestOnly);
			return reader.Manifest.ProductVersion;
		}

		/// <summary>
		/// Read non-AOM files into FileDictionary.
		/// </summary>
		/// <param name="filePath"></param>
		public FileDictionary GetNonAOMFiles(string filePath)
		{
			PackageReader reader = new PackageReader();
			reader.ReadNonAomFiles(filePath);
			return reader.FileDictionary;
		}

		/// <summary>
		/// Read non-AOM files into FileDictionary.
		/// </summary>
		/// <param name="packageStream"></param>
		public FileDictionary GetNonAOMFiles(Stream packageStream)
		{
			PackageReader reader = new PackageReader();
			reader.ReadNonAomFiles(packageStream);
			return reader.FileDictionary;
		}

		private void BuildContent(object applicationInstance)
		{
			Type type = applicationInstance.GetType();
			// GetMembers returns public members only, so private fields marked AomUnit are never
			// packaged.
			MemberInfo [] members = type.GetMembers();
			foreach (MemberInfo member in members)
			{
				Attribute attr = Attribute.GetCustomAttribute(member, typeof(AomUnit));
				if (attr != null)
				{
					AomUnit unit = attr as AomUnit;
					if (member.MemberType == MemberTypes.Field)
					{
						FieldInfo info = member as FieldInfo;
						Object value = info.GetValue(applicationInstance);
						// Marked fields that hold null are left out of the package.
						if (value != null)
						{
							AomObjectBase instance = value as AomObjectBase;
							if (instance != null)
							{
								// The member name becomes the well-known name that SetContent
								// later uses to match the field when reading.
								AddContentItem(member.Name, instance.Xml, instance, unit.HashBehavior);
							}
							else
							{
								string message = string.Format("The member in the Application marked with the [AomUnit] attribute named {0} did not derive from AomObjectBase.", member.Name);
								// Thrown for a non-null field that is not an AomObjectBase; the
								// exception type stays as it is for existing callers.
								throw new System.NullReferenceException(message);
							}
						}
					}
				}
			}
		}

		private static void SetContent(object applicationInstance, ContentDictionary contentDictionary, List<string> listRawObjectsAsXml = null)
		{
			Type type = applicationInstance.GetType();
			foreach(KeyValuePair<string, ContentItem> kvp in contentDictionary)
			{
				ContentItem item = kvp.Value;
				string wellKnownName = item.WellKnownName;
				// Package entries with no matching public member, or with more than one, are
				// silently ignored.
				MemberInfo [] members = type.GetMember(wellKnownName);
				if (members.Length == 1)
				{
					MemberInfo member = members[0];
					if (member.MemberType == MemberTypes.Field)
					{
						FieldInfo info = member as FieldInfo;
						Object value = info.GetValue(applicationInstance);
						// Parsing goes into the existing field object, so a null field is skipped
						// rather than created.
						if (value != null)
						{
							AomObjectBase instance = value as AomObjectBase;
							if (instance != null)
							{
								if (listRawObjectsAsXml != null)
								{
									// The raw XML is recorded only for members that will actually
									// be parsed.
									listRawObjectsAsXml.Add(kvp.Value.XmlData);
								}
								instance.ParseXml(kvp.Value.XmlData);
							}
							else
							{
								string message = string.Format("The member in the Application marked with the [AomUnit] attribute named {0} did not derive from AomObjectBase.", member.Name);
								throw new System.NullReferenceException(message);
							}
						}
					}
				}
			}
		}

		private static void SetContent(object applicationInstance, ContentDictionary contentDictionary, Directives directives)
		{
			Type type = applicationInstance.GetType();
			foreach(KeyValuePair<string, ContentItem> kvp in contentDictionary)
			{
				ContentItem item = kvp.Value;
				string wellKnownName = item.WellKnownName;
				MemberInfo [] members = type.GetMember(wellKnownName);
				if (members.Length == 1)
				{
					MemberInfo member = members[0];
					if (member.MemberType == MemberTypes.Field)
					{
						FieldInfo info = member as FieldInfo;
						Object value = info.GetValue(applicationInstance);
						if (value != null)
						{
							AomObjectBase instance = value as AomObjectBase;
							if (instance != null)
							{
								instance.ParseXml(kvp.Value.XmlData, directives);
							}
							else
							{
								string message = string.Format("The member in the Application marked with the [AomUnit] attribute named {0} did not derive from AomObjectBase.", member.Name);
								throw new System.NullReferenceException(message);
							}
						}
					}
				}
			}
		}
		private void AddContentItem(string wellKnownName, string value, AomObjectBase instance, HashBehaviorType hashBehaviour)
		{
			ContentItem item			= new ContentItem();
			item.WellKnownName			= wellKnownName;
			item.XmlData				= value;
			item.HashBehaviourType		= hashBehaviour;
			item.ObjectInstance			= instance;
			// Add throws on a duplicate well-known name.
			contentDictionary.Add(item.WellKnownName, item);
		}


	}
	#endregion PackageManager class

	#region ContentItem class

	/// <summary>
	/// Holds one packaged object: its XML, its hash behaviour and the live instance it was taken
	/// from.
	/// </summary>
	internal class ContentItem
	{
		private string _wellKnownName;
		private string _xmlData;
		private HashBehaviorType _hashBehaviourType;
		private AomObjectBase _object;

		public AomObjectBase ObjectInstance
		{
			get { return _object; }
			set { _object = value; }
		}
		public HashBehaviorType HashBehaviourType
		{
			get { return _hashBehaviourType; }
			set { _hashBehaviourType = value; }
		}
		public string WellKnownName
		{
			get { return _wellKnownName; }
			set { _wellKnownName = value; }
		}
		public string XmlData
		{
			get { return _xmlData; }
			set { _xmlData = value; }
		}
	}
	#endregion ContentItem class

	#region ContentDictionary class

	internal class ContentDictionary : Dictionary<string, ContentItem>
	{
		public ContentDictionary()
		{
		}
	}
	#endregion ContentDictionary class
	#region FileDictionary class

	/// <summary>
	/// FileDictionary
	/// </summary>
	public class FileDictionary : Dictionary<string, byte[]>
	{
		/// <summary>
		/// FileDictionary
		/// </summary>
		public FileDictionary()
		{
		}

		/// <summary>
		/// Add range
		/// </summary>
		/// <param name="fd"></param>
		public void AddRange(FileDictionary fd)
		{
			foreach (string key in fd.Keys)
			{
				// Existing entries win, so keys already present are never overwritten.
				if (!ContainsKey(key))
				{
					Add(key, fd[key]);
				}
			}
		}

		/// <summary>
		/// Parse xml
		/// </summary>
		/// <param name="fileDictionaryContents"></param>
		/// <param name="zip"></param>
		internal void ParseXml(string fileDictionaryContents, ZipArchive zip)
		{
			XmlDocument fileDictionaryXml = new XmlDocument();
			// A null resolver stops external entities and DTDs from being fetched while loading.
			fileDictionaryXml.XmlResolver = null;
			fileDictionaryXml.LoadXml(fileDictionaryContents);
			// Only direct File children of the root are read; a File node without a FileName
			// attribute throws NullReferenceException.
			XmlNodeList fileNodes = fileDictionaryXml.DocumentElement.SelectNodes("File");

			foreach (XmlNode node in fileNodes)
			{
				string filepath = node.Attributes["FileName"].Value;
				byte[] fileData;
				ZipHelper.ReadFile(zip, filepath, out fileData);
				
				// add file to file dictionary 
				Add(filepath, fileData);
			}
		}

		/// <summary>
		/// Write xml
		/// </summary>
		public string WriteXml()
		{
			using (var sw = new StringWriter())
			{
				using (var xtw = new XmlTextWriter(sw))
				{
					// Only the file names are written here; the file bytes are stored elsewhere in
					// the package.
					xtw.WriteStartElement("Files");
					foreach (string key in Keys)
					{
						xtw.WriteStartElement("File");
						xtw.WriteAttributeString("FileName", key);
						xtw.WriteEndElement();
					}
					xtw.WriteEndElement();

					// Closing flushes the writer, and that must happen before the text is read
					// back.
					xtw.Close();

					return sw.ToString();
				}
			}
		}
	}
	#endregion
}
