/*
 * Builds the XML documents a patch scanner reads: one initialize document that names the patch
 * catalog and any custom sources, and one scan document per machine. A constructor renders the
 * scan-wide parameters once into an XML fragment string, either from a filtered scan command or
 * from a rescan command with explicit items. Each Create overload writes the node for one machine
 * kind (VMware hosted VM, real machine, or workstation image) into a string.
 * CreateScanMachineInstructions then splices the parameter fragment and the machine node, in that
 * order, under HFNetChkScan/Parameters. Every returned stream is rewound to position 0 and belongs
 * to the caller.
 */
#region CLSULFramework

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Deployment;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Engines.ResultEntities;
using MELRERO.Virtual.Vim;
using VMware.Vim;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

#endregion CLSULFramework

namespace MELRERO.Engines.Workflow.Patch
{
    /// <summary>
    /// An instance holds only the prebuilt parameter string and never changes it after
    /// construction, so one instance can produce scan documents for many machines of one scan.
    /// </summary>
    internal sealed class PatchScanInstructionsAdapter
    {
        /// <summary>
        /// Decoded back to text only in CreateInitializeDocument, where it becomes the Password
        /// attribute of the Datasource element.
        /// </summary>
        [SecurityCritical(SecurityCriticalScope.Everything)]
        private static readonly byte[] _contentOemPassword =
            Encoding.UTF8.GetBytes("CONTENT_OEM_PASSWORD_PLACEHOLDER");
        
        /// <summary>
        /// Written as the default namespace of the HFNetChkScan root; unprefixed elements spliced
        /// in raw under it therefore fall into this namespace too.
        /// </summary>
        const string Namespace = "http://www.calvavex.com/SchemaHFNetChk6Scan";
        /// <summary>
        /// Parameter fragment with several top-level elements, built once by a constructor and
        /// reused unchanged by every Create call.
        /// </summary>
        private readonly string _prebuiltScanInstructions;


        /// <summary>
        /// Scan path: the filter, severity, KB and timeout options of the command are rendered now,
        /// before any machine is known.
        /// </summary>
        internal PatchScanInstructionsAdapter(PatchScanCommand patchScanCommand, Guid scanUid)
        {
            _prebuiltScanInstructions = PreBuildScanInstructions(patchScanCommand, scanUid);
        }

        /// <summary>
        /// Rescan path: rescanItems is enumerated here, during construction, and not again later.
        /// </summary>
        internal PatchScanInstructionsAdapter(PatchRescanCommand patchRescanCommand, Guid scanUid, IEnumerable<RescanItem> rescanItems)
        {
            _prebuiltScanInstructions = PreBuildRescanInstructions(patchRescanCommand, scanUid, rescanItems);
        }


        /// <summary>
        /// A powered-on VM is written as an ipaddresses/ipaddress entry that is reached through its
        /// guest's real-machine address and credentials. Any other power state yields a
        /// HostedImages entry that names the image server and the VM's disk files.
        /// </summary>
        internal Stream Create(VMwareHostedMachine hostedMachine)
        {
            StringBuilder sb = new StringBuilder(512);
            // The declaration is omitted because this string is later inserted raw inside another
            // document, where a second declaration would make the result malformed.
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                if (hostedMachine.PowerState.Equals(VMPowerState.PoweredOn))
                {
                    writer.WriteStartElement("ipaddresses");
                    WriteOnlineHostedMachineXml(writer, hostedMachine);
                }
                else
                {
                    writer.WriteStartElement("HostedImages");
                    WriteOfflineHostedMachineXml(writer, hostedMachine);
                }

                // Closes whichever wrapper element the branch above opened.
                writer.WriteEndElement();
            }

            return CreateScanMachineInstructions(sb.ToString());
        }

        /// <summary>
        /// Ip and Name connection methods produce ipaddresses/ipaddress and hostnames/hostname
        /// entries. Any other value throws InvalidOperationException naming the machine, so no
        /// stream is created for it.
        /// </summary>
        internal Stream Create(RealMachine realMachine)
        {
            StringBuilder sb = new StringBuilder(512);
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                switch (realMachine.ConnectionMethod)
                {
                    case ConnectionMethod.Ip:
                        writer.WriteStartElement("ipaddresses");
                        WriteMachineIPXml(writer, realMachine);
                        writer.WriteEndElement();
                        break;
                    case ConnectionMethod.Name:
                        writer.WriteStartElement("hostnames");
                        WriteMachineNameXml(writer, realMachine);
                        writer.WriteEndElement();
                        break;
                    default:
                        throw new InvalidOperationException(
                            string.Format(
                                CultureInfo.InvariantCulture,
                                "No connection method found for {0}.",
                                realMachine.MachineName));
                }
            }

            return CreateScanMachineInstructions(sb.ToString());
        }

        /// <summary>
        /// Workstation images are always written under OfflineImages, whatever their state.
        /// </summary>
        internal Stream Create(VMwareWorkstationMachine workstationMachine)
        {
            StringBuilder sb = new StringBuilder(512);
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true };
            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                writer.WriteStartElement("OfflineImages");

                WriteWorkstationMachineXml(writer, workstationMachine);

                writer.WriteEndElement();
            }

            return CreateScanMachineInstructions(sb.ToString());
        }

        [SecuritySafeCritical]
        internal static Stream CreateInitializeDocument(PatchGeneralOptions options)
        {
            MemoryStream stream = new MemoryStream(2048);
            // On any exception the stream is disposed and the exception rethrown; only on success
            // does ownership pass to the caller.
            try
            {
                // XmlWriterSettings.CloseOutput defaults to false, so disposing the writer flushes
                // into the stream without closing it, and the stream stays readable afterwards.
                using (XmlWriter writer = XmlWriter.Create(stream))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(
                        "HFNetChkInitialize",
                        "http://www.calvavex.com/SchemaHFNetChk6Initialize");
                    writer.WriteStartElement("Parameters");

                    writer.WriteStartElement("Datasource");
                    writer.WriteAttributeString(
                        "Password",
                        Encoding.UTF8.GetString(PatchScanInstructionsAdapter._contentOemPassword));
                    // The catalog path goes in as the text content of Datasource, beside the
                    // Password attribute.
                    writer.WriteString(options.WindowsPatchCatalogPath);
                    writer.WriteEndElement();

                    // The Customsource element is left out entirely when the list is null or
                    // empty.
                    if (options.CustomXmlFileNames != null && options.CustomXmlFileNames.Any())
                    {
                        writer.WriteStartElement("Customsource");
                        foreach (string customFile in options.CustomXmlFileNames)
                        {
                            writer.WriteElementString("Custom", customFile);
                        }

                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement(); // Parameters
                    writer.WriteEndElement(); // HFNetChkInitialize
                    writer.WriteEndDocument();
                }

                // Rewound so the caller reads the document from its start instead of from the end
                // of the written data.
                stream.Position = 0;
                return stream;
            }
            catch (Exception)
            {
                stream.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Writes the filter part of a normal scan in a fixed order: threads, history, severities,
        /// product include and exclude filters, included KBs, excluded KBs.
        /// </summary>
        private static void BuildScanTemplateParameters(PatchScanCommand patchScanCommand, XmlWriter writer)
        {
            writer.WriteElementString("threads", "0");

            // Only the two listed History values write a history element; any other value writes
            // none.
            switch (patchScanCommand.FilteringOptions.History)
            {
                case HistoryType.AscendingAndDecending:
                    writer.WriteElementString("history", "0");
                    break;
                case HistoryType.OnlyAscending:
                    writer.WriteElementString("history", "5");
                    break;
            }

            writer.WriteStartElement("severities");
            {
                // GroupBy keeps the order in which each PatchType first appears. For example,
                // (1,High), (2,Low), (1,Low) gives patchType 1 with High and Low, then patchType 2
                // with Low. Each severity is written by its enum name.
                foreach (
                    IGrouping<int, PatchSeverity> patchSeverities in
                        patchScanCommand.FilteringOptions.VendorSeverities.GroupBy(
                            ptsp => ptsp.PatchType,
                            ptsp => ptsp.PatchSeverity))
                {
                    writer.WriteStartElement("patchType");
                    {
                        writer.WriteAttributeString("number", XmlConvert.ToString(patchSeverities.Key));

                        foreach (PatchSeverity patchSeverity in patchSeverities)
                        {
                            writer.WriteStartElement("severity");
                            writer.WriteAttributeString("level", patchSeverity.ToString());
                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

            // Each filter block is written only when its descriptor is non-null. A non-null
            // descriptor always writes its wrapper element, even if all four lists inside are
            // empty.
            if (patchScanCommand.FilteringOptions.Includes != null)
                WriteFilterXml(writer, patchScanCommand.FilteringOptions.Includes, "ProductIncludeFilters");

            if (patchScanCommand.FilteringOptions.Excludes != null)
                WriteFilterXml(writer, patchScanCommand.FilteringOptions.Excludes, "ProductExcludeFilters");

            // Three cases: null writes nothing, a non-empty list writes a ScanFors entry per KB,
            // and a non-null empty list writes a scantype element of 2 in place of ScanFors.
            if (patchScanCommand.FilteringOptions.IncludedKBs != null)
            {
                if (patchScanCommand.FilteringOptions.IncludedKBs.Count > 0)
                {
                    writer.WriteStartElement("ScanFors");
                    {
                        foreach (string kb in patchScanCommand.FilteringOptions.IncludedKBs)
                        {
                            writer.WriteStartElement("QNumber");
                            writer.WriteAttributeString("ID", kb);
                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteElementString("scantype", "2");
                }
            }

            // ScanIgnores is written only when the list has at least one KB; null and empty behave
            // the same here.
            if (patchScanCommand.FilteringOptions.ExcludedKBs != null &&
                patchScanCommand.FilteringOptions.ExcludedKBs.Count > 0)
            {
                writer.WriteStartElement("ScanIgnores");
                {
                    foreach (string kb in patchScanCommand.FilteringOptions.ExcludedKBs)
                    {
                        writer.WriteStartElement("QNumber");
                        writer.WriteAttributeString("ID", kb);
                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();
            }
        }

        [SecuritySafeCritical]
        private Stream CreateScanMachineInstructions(string machineNode)
        {
            // The initial capacity is left to the default here; the stream grows as the writer
            // fills it.
            MemoryStream stream = new MemoryStream();
            try
            {
                using (XmlWriter writer = XmlWriter.Create(stream))
                {
                    writer.WriteStartDocument(true);
                    writer.WriteStartElement("HFNetChkScan", Namespace);
                    writer.WriteStartElement("Parameters");
                    
                    writer.WriteRaw(_prebuiltScanInstructions);
                    writer.WriteRaw(machineNode);
                    
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }

                // Rewound for the caller; the catch below disposes the stream only on failure.
                stream.Position = 0;
            }
            catch (Exception)
            {
                stream.Dispose();
                throw;
            }

            return stream;
        }

        private static string PreBuildRescanInstructions(
            PatchRescanCommand patchRescanCommand,
            Guid scanUid,
            IEnumerable<RescanItem> rescanItems)
        {
            XmlWriterSettings settingsRescan = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment };
            StringBuilder optionsRescan = new StringBuilder();
            using (XmlWriter scanForWriter = XmlWriter.Create(optionsRescan, settingsRescan))
            {
                scanForWriter.WriteElementString("uploadResults", "false");
                scanForWriter.WriteElementString("threads", "0");
                scanForWriter.WriteElementString("history", "3");
                // ushort.MaxValue is written as 65535.
                scanForWriter.WriteElementString("patchtypes", ushort.MaxValue.ToString());
                scanForWriter.WriteElementString(
                    "CreateNetworkShareIfMissing",
                    XmlConvert.ToString(patchRescanCommand.GeneralOptions.AllowUseOfGeneratedShares ? 1 : 0));
                scanForWriter.WriteElementString("ScanID", XmlConvert.ToString(scanUid));
 
                scanForWriter.WriteElementString("outputformat", "raw");
              
                // ScanFors is always written; with no rescan items it is simply an empty element.
                scanForWriter.WriteStartElement("ScanFors");
                {
                    foreach (RescanItem rescanItem in rescanItems)
                    {
                        scanForWriter.WriteStartElement("QNumber");
                        scanForWriter.WriteAttributeString("DeployID", XmlConvert.ToString(rescanItem.ScanItemId));
                        scanForWriter.WriteAttributeString("RescanItem", "true");
                        scanForWriter.WriteAttributeString(
                            "SPDeployed",
                            rescanItem.DeployedServicePackName ?? string.Empty);
                        scanForWriter.WriteAttributeString("SP", rescanItem.ServicePackName);
                        scanForWriter.WriteAttributeString("Product", rescanItem.ProductName);
                        scanForWriter.WriteAttributeString("BulletinID", rescanItem.BulletinId);
                        scanForWriter.WriteAttributeString("ID", rescanItem.KB);
                        scanForWriter.WriteEndElement();
                    }
                }

                scanForWriter.WriteEndElement();
            }

            return optionsRescan.ToString();
        }

        private static string PreBuildScanInstructions(PatchScanCommand patchScanCommand, Guid scanUid)
        {
            XmlWriterSettings settingsScan = new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment };
            StringBuilder optionsScan = new StringBuilder(4096);
            using (XmlWriter scanForWriter = XmlWriter.Create(optionsScan, settingsScan))
            {
                if (patchScanCommand.TracingOptions.DiagnosticScansEnabled)
                {
                    scanForWriter.WriteElementString("diagnosticTrace", "dpd");
                }

                // Writes into the same fragment writer, so its elements sit between
                // diagnosticTrace and CreateNetworkShareIfMissing.
                BuildScanTemplateParameters(patchScanCommand, scanForWriter);

                scanForWriter.WriteElementString(
                    "CreateNetworkShareIfMissing",
                    XmlConvert.ToString(patchScanCommand.GeneralOptions.AllowUseOfGeneratedShares ? 1 : 0));

                if (!patchScanCommand.FilteringOptions.UseReplacementPatches)
                {
                    // Written only when replacement patches are turned off; the element has no
                    // content, so its presence alone carries the setting.
                    scanForWriter.WriteElementString("disregardsupersedense", string.Empty);
                }


                scanForWriter.WriteElementString(
                    "userDefinedScanName",
                    patchScanCommand.CommonScanOptions.ScanName);

                scanForWriter.WriteElementString("ScanID", XmlConvert.ToString(scanUid));

                scanForWriter.WriteElementString("outputformat", "raw");

                // TotalSeconds is a double formatted invariantly by XmlConvert. A 30-second
                // timeout gives "30", and 1.5 seconds gives "1.5".
                scanForWriter.WriteElementString(
                    "pingdelay",
                    XmlConvert.ToString(patchScanCommand.CommonScanOptions.ConnectionTimeout.TotalSeconds));
            }

            return optionsScan.ToString();
        }

        /// <summary>
        /// Adds attributes to the element the caller has just opened, so it must run before any
        /// child content is written. A null credential skips both cipher attributes and
        /// credentialUid. group and list appear only when their property is present and not -1.
        /// </summary>
        private static void WriteCommonXml(XmlWriter writer, PropertyBag extendedProperties, Credential credential)
        {
            if (credential != null)
            {
                writer.WriteAttributeString(
                    "cipherUsername",
                    Convert.ToBase64String(credential.UserName.ToProtectedByteArray()));
                writer.WriteAttributeString(
                    "cipherPassword",
                    Convert.ToBase64String(credential.Password.ToProtectedByteArray()));

                // credentialUid is written only together with a credential; callers that pass null
                // and still want it write it themselves.
                Guid credentialUid = extendedProperties.SelectValue("CredentialUid", Guid.Empty);
                if (credentialUid != Guid.Empty)
                {
                    writer.WriteAttributeString("credentialUid", XmlConvert.ToString(credentialUid));
                }
            }

            int machineGroupId = extendedProperties.SelectValue("MachineGroupId", -1);
            if (machineGroupId != -1)
            {
                writer.WriteAttributeString("group", XmlConvert.ToString(machineGroupId));
            }

            int managedListId = extendedProperties.SelectValue("managedListId", -1);
            if (managedListId != -1)
            {
                writer.WriteAttributeString("list", XmlConvert.ToString(managedListId));
            }
        }

        /// <summary>
        /// Always writes an Expected element. When both arguments are null or empty the element has
        /// no attributes, which is how the image callers use it.
        /// </summary>
        private static void WriteExpectedElement(XmlWriter writer, string machineName, string domainName)
        {
            writer.WriteStartElement("Expected");
            if (!string.IsNullOrEmpty(machineName))
            {
                writer.WriteAttributeString("machineName", machineName);
            }

            if (!string.IsNullOrEmpty(domainName))
            {
                writer.WriteAttributeString("domainName", domainName);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one element per filter, carrying its CatalogId as ID; an empty sequence writes
        /// nothing.
        /// </summary>
        private static void WriteFilterItemXml(
            XmlWriter writer,
            IEnumerable<ProductHierarchyFilter> filters,
            string tag)
        {
            foreach (ProductHierarchyFilter filter in filters)
            {
                writer.WriteStartElement(tag);
                writer.WriteAttributeString("ID", XmlConvert.ToString(filter.CatalogId));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Sub-elements always appear in the order Vendor, Family, Version, Product. Only the
        /// writer is argument-checked; the descriptor's lists are enumerated as given.
        /// </summary>
        private static void WriteFilterXml(XmlWriter writer, ProductFilterDescriptor descriptor, string tag)
        {
            Argument.NotNull(writer, "writer");

            writer.WriteStartElement(tag);
            WriteFilterItemXml(writer, descriptor.Vendors, "Vendor");
            WriteFilterItemXml(writer, descriptor.Families, "Family");
            WriteFilterItemXml(writer, descriptor.Versions, "Version");
            WriteFilterItemXml(writer, descriptor.Products, "Product");
            writer.WriteEndElement();
        }

        /// <summary>
        /// The common attributes are written first because attributes must precede the Expected and
        /// Machine children. The IP appears both as an attribute and as the Machine element's text.
        /// </summary>
        private static void WriteMachineIPXml(XmlWriter writer, RealMachine machine)
        {
            writer.WriteStartElement("ipaddress");
            WriteCommonXml(writer, machine.ExtendedProperties, machine.Credential);
            WriteExpectedElement(writer, machine.MachineName, machine.DomainName);

            writer.WriteStartElement("Machine");
            writer.WriteAttributeString("IPAddress", machine.IPAddress.ToString());
            writer.WriteAttributeString("ConnectionMethod", machine.ConnectionMethod.ToString());

            writer.WriteString(machine.IPAddress.ToString());

            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Mirrors the IP variant, but the machine name serves as both the Host attribute and the
        /// element text.
        /// </summary>
        private static void WriteMachineNameXml(XmlWriter writer, RealMachine machine)
        {
            writer.WriteStartElement("hostname");
            WriteCommonXml(writer, machine.ExtendedProperties, machine.Credential);
            WriteExpectedElement(writer, machine.MachineName, machine.DomainName);

            writer.WriteStartElement("Machine");
            writer.WriteAttributeString("Host", machine.MachineName);
            writer.WriteAttributeString("ConnectionMethod", machine.ConnectionMethod.ToString());

            writer.WriteString(machine.MachineName);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Every ImageServer attribute, including the server credential and the common group/list
        /// attributes, is written before the first child element, as XmlWriter requires.
        /// ServerCredential is used with no null check here.
        /// </summary>
        private static void WriteOfflineHostedMachineXml(XmlWriter writer, VMwareHostedMachine machine)
        {
            writer.WriteStartElement("ImageServer");
            writer.WriteAttributeString("HostName", machine.ServerName);
            writer.WriteAttributeString("Thumbprint", machine.GetCertificateThumbprint().ToHexString());
            writer.WriteAttributeString("serverPort", XmlConvert.ToString(machine.Port));
            writer.WriteAttributeString(
                "cipherUsername",
                Convert.ToBase64String(machine.ServerCredential.UserName.ToProtectedByteArray()));
            writer.WriteAttributeString(
                "cipherPassword",
                Convert.ToBase64String(machine.ServerCredential.Password.ToProtectedByteArray()));
            Guid serverCredentialUid = machine.ExtendedProperties.SelectValue(
                "VirtualServerCredentialUid",
                Guid.Empty);
            if (serverCredentialUid != Guid.Empty)
            {
                writer.WriteAttributeString("serverCredentialUid", XmlConvert.ToString(serverCredentialUid));
            }

            // A null credential is passed so only group and list are written; credentialUid is
            // then added just below, because WriteCommonXml writes it only alongside a credential.
            WriteCommonXml(writer, machine.ExtendedProperties, null);
            Guid credentialUid = machine.ExtendedProperties.SelectValue("CredentialUid", Guid.Empty);
            if (credentialUid != Guid.Empty)
            {
                writer.WriteAttributeString("credentialUid", XmlConvert.ToString(credentialUid));
            }

            writer.WriteStartElement("Machine");
            writer.WriteAttributeString("Name", machine.Name);
            writer.WriteAttributeString("InventoryPath", machine.InventoryPath);
            writer.WriteAttributeString("PowerStatus", "0");
            // Templates and ordinary VMs are told apart only by this enum value, which is written
            // as its integer.
            MachineType machineType = machine.IsTemplate ? MachineType.OfflineHostedTemplate : MachineType.OfflineHostedImage;
            writer.WriteAttributeString("VirtualImageType", XmlConvert.ToString((int)machineType));
            foreach (string vmdkPath in machine.VmdkPaths)
            {
                writer.WriteStartElement("HardDrivePath");
                // CDATA carries each disk path without escaping; one HardDrivePath element is
                // written per path, in enumeration order.
                writer.WriteCData(vmdkPath);
                writer.WriteEndElement();
            }

            WriteExpectedElement(writer, null, null);

            writer.WriteEndElement(); // Machine
            writer.WriteEndElement(); // ImageServer
        }

        /// <summary>
        /// Although it describes a VM, the credential, expected name and domain, IP and connection
        /// method all come from the guest's RealMachine. The server port and server credential id
        /// come from the hosted machine.
        /// </summary>
        private static void WriteOnlineHostedMachineXml(XmlWriter writer, VMwareHostedMachine machine)
        {
            writer.WriteStartElement("ipaddress");
            writer.WriteAttributeString("HostName", machine.ServerName);
            writer.WriteAttributeString("serverPort", XmlConvert.ToString(machine.Port));
            Guid serverCredentialUid = machine.ExtendedProperties.SelectValue(
                "VirtualServerCredentialUid",
                Guid.Empty);
            if (serverCredentialUid != Guid.Empty)
            {
                writer.WriteAttributeString("serverCredentialUid", XmlConvert.ToString(serverCredentialUid));
            }

            WriteCommonXml(writer, machine.ExtendedProperties, machine.RealMachine.Credential);
            WriteExpectedElement(writer, machine.RealMachine.MachineName, machine.RealMachine.DomainName);

            writer.WriteStartElement("Machine");
            writer.WriteAttributeString("IPAddress", machine.RealMachine.IPAddress.ToString());
            writer.WriteAttributeString("InventoryPath", machine.InventoryPath);
            writer.WriteAttributeString("ConnectionMethod", machine.RealMachine.ConnectionMethod.ToString());
            // The image type is chosen from IsTemplate in the same way as for powered-off VMs.
            MachineType machineType = machine.IsTemplate ? MachineType.OfflineHostedTemplate : MachineType.OfflineHostedImage;
            writer.WriteAttributeString("VirtualImageType", XmlConvert.ToString((int)machineType));
            writer.WriteEndElement();
            writer.WriteEndElement(); // ipaddress
        }

        /// <summary>
        /// The VMX path stands in the Name attribute, and the credential goes through the common
        /// attributes; the Expected element is always empty here.
        /// </summary>
        private static void WriteWorkstationMachineXml(XmlWriter writer, VMwareWorkstationMachine machine)
        {
            writer.WriteStartElement("OfflineImage");
            WriteCommonXml(writer, machine.ExtendedProperties, machine.Credential);
            WriteExpectedElement(writer, null, null);

            writer.WriteStartElement("Machine");
            writer.WriteAttributeString("Name", machine.VmxPath);
            writer.WriteAttributeString("VirtualImageType", XmlConvert.ToString((int)MachineType.OfflineImage));
            writer.WriteEndElement(); // Machine

            writer.WriteEndElement(); // OfflineImage
        }
    }
}
