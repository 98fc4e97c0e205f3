/*
 * Persists virtual machine state as XML files in the configured machine state directory, one file
 * per item named by its id with a .vmstate extension. Save and Delete each address a single file
 * by id. Load scans the directory and rebuilds a dictionary keyed by each state's Id.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using MELRERO.Core;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace MELRERO.Services.VirtualDeployment
{
	public sealed class VirtualMachineStatePersistManager : IPersist
	{
		public void Save(string itemId, IXmlSerializable item)
		{
			// Items of any other type are ignored without error.
			if (!(item is VirtualMachineState))
			{
				return;
			}

            using (var writer = XmlWriter.Create(GetFileName(itemId)))
            {
                writer.WriteStartDocument();
                item.WriteXml(writer);
            }
        }

		public void Delete(string itemId)
		{
			DeleteFile(itemId);
		}

		public ICollection Load()
		{
			XmlReaderSettings settings = new XmlReaderSettings { XmlResolver = null };
			var dict = new Dictionary<string, VirtualMachineState>();
			var badFileNameList = new List<string>();

			foreach (string fileName in Directory.GetFiles(VirtualDeploymentConfigurationManager.MachineStateDirectory, "*.vmstate"))
			{
				try
				{
					var vmState = new VirtualMachineState();

					using (var reader = XmlReader.Create(fileName, settings))
					{
						vmState.ReadXml(reader);
					}

					dict.Add(vmState.Id, vmState);
				}
				catch (InvalidOperationException ex)
				{
					Trace.Out().Error(ex, "fileName = {0}", fileName);
				}
				catch (XmlException ex)
				{
					Trace.Out().Error(ex, "fileName = {0}", fileName);
				}
				catch (XmlSchemaValidationException ex)
				{
					// Only schema validation failures are queued for removal; files that fail with
					// the other caught exceptions are logged and left on disk.
					badFileNameList.Add(fileName);
					Trace.Out().Error(ex, "fileName = {0}", fileName);
				}
			}

			foreach (string fileName in badFileNameList)
			{
				Trace.Out().Information("Deleting file {0}", fileName);
				File.Delete(fileName);
			}

			return dict;
		}

		private static void DeleteFile(string id)
		{
			File.Delete(GetFileName(id));
		}

		private static string GetFileName(string id)
		{
			// For example, id "vm1" maps to vm1.vmstate inside the machine state directory.
			return Path.Combine(VirtualDeploymentConfigurationManager.MachineStateDirectory, id + ".vmstate");
		}
	}
}
