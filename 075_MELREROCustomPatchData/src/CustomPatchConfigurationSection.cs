/*
 * Reads and writes a configuration section that lists custom patch files. DeserializeSection walks
 * the XML, takes the directory from a CustomPatchFiles element, and adds a CustomFile for each
 * File element inside it whose file exists in that directory. SerializeSection writes the current
 * list back out, stamped with a version and the current UTC time. Both methods share the list and
 * directory fields, which the two properties expose.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.CustomPatch.Data
{
	/// <summary>Defines a section of a Config file to get the custom patch file information.</summary>
	internal sealed class CustomPatchConfigurationSection : ConfigurationSection
	{
		#region Fields

		private IList<CustomFile> _customFileList;
		private string _customFilesDirectory;

		#endregion

		#region Constructors

		internal CustomPatchConfigurationSection()
			: base()
		{
			// Starts empty, so deserialization appends to a ready list; the CustomFileList setter
			// can later replace it.
			_customFileList = new List<CustomFile>();
		}

		#endregion

		#region Methods

		protected override void DeserializeSection(XmlReader reader)
		{
			Argument.NotNull(reader, "reader");

			// True only between a CustomPatchFiles start tag and its end tag, so File elements
			// outside that element are ignored.
			var customPatchFilesStarted = false;

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == "CustomPatchFiles")
					{
						_customFilesDirectory = reader.GetAttributeAsString("directory");
						customPatchFilesStarted = true;
					}

					if (reader.Name == "File" && customPatchFilesStarted)
					{
						var objCustomFile = new CustomFile();

						objCustomFile.SetFileNameRaw(reader.GetAttributeAsString("fileName"));
						objCustomFile.UseInScan = reader.GetAttributeAsBoolean("inScan");
						// Each file takes the directory of the most recently read CustomPatchFiles
						// element.
						objCustomFile.Directory = _customFilesDirectory;

						// Entries whose file is missing on disk are dropped without notice, so
						// they are also absent from any later SerializeSection output unless the
						// list is replaced.
						if (File.Exists(Path.Combine(objCustomFile.Directory, objCustomFile.UniqueFileName)))
						{
							_customFileList.Add(objCustomFile);
						}
					}
				}

				if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "CustomPatchFiles")
				{
					customPatchFilesStarted = false;
				}
			}
		}

		protected override String SerializeSection(ConfigurationElement parentElement,
			String name,
			ConfigurationSaveMode saveMode)
		{
			var now = DateTime.UtcNow;

			using (var writer = new StringWriter(CultureInfo.InvariantCulture))
			{
				var setting = new XmlWriterSettings { OmitXmlDeclaration = true };

				using (var xmlWriter = XmlWriter.Create(writer, setting))
				{
					xmlWriter.WriteStartElement("CustomPatchFiles");
					xmlWriter.WriteAttributeString("version", "1.0");
					// With a UTC time and RoundtripKind, the timestamp is written with a trailing
					// Z.
					xmlWriter.WriteAttributeString("lastModified", XmlConvert.ToString(now, XmlDateTimeSerializationMode.RoundtripKind));
					xmlWriter.WriteAttributeString("directory", _customFilesDirectory);

					foreach (var customFile in _customFileList)
					{
						xmlWriter.WriteStartElement("File");
						// Writes UniqueFileName, the same name used for the existence check on
						// load.
						xmlWriter.WriteAttributeString("fileName", customFile.UniqueFileName);
						xmlWriter.WriteAttributeString("inScan", XmlConvert.ToString(customFile.UseInScan));
						xmlWriter.WriteEndElement();
					}

					xmlWriter.WriteEndElement();
				}

				return writer.ToString();
			}
		}

		#endregion

		#region Properties

		internal IList<CustomFile> CustomFileList
		{
			get
			{
				return _customFileList;
			}

			set
			{
				_customFileList = value;
			}
		}

		internal string CustomFilesDirectory
		{
			get
			{
				return _customFilesDirectory;
			}

			set
			{
				_customFilesDirectory = value;
			}
		}

		#endregion
	}
}
