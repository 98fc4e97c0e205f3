/*
 * Turns an agent's patch result XML into a Result of PatchResultDto, taking machine platform data
 * from the agent header derived from the binary header. Deserialize returns any agent error result
 * first. It then requires a result root and an agent machine name before ReadResult picks a
 * branch: a DeploymentAudit element goes wholly to PatchDeploymentParser, while a PatchScan
 * element is read here. On the scan path, ParseScanMachine reads the scan attributes and the
 * Machine element into a single-machine result, and ParseMachineResult hands the rest of the
 * document to the Serializers.PatchResultXmlSerializer. Each step expects the reader where the
 * previous one left it, so their order can't change.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Xml;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using Platform = MELRERO.Engines.ResultEntities.Platform;
using MELRERO.Services.Import.Properties;
using MELRERO.Services.Import.Serializers;
using AgentResultHeader = MELRERO.Agent.Common.AgentResultHeader;
using XmlSerializer = MELRERO.Services.Import.Serializers.PatchResultXmlSerializer;

namespace MELRERO.Services.Import.Patch
{
    using Engines = MELRERO.Engines;

    
    internal sealed class PatchResultXmlSerializer : IResultXmlSerializer<Engines.ResultEntities.Patch.PatchResultDto>
    {
        public Result<PatchResultDto> Deserialize(Guid id, 
            XmlReader reader, BinaryHeader resultHeader)
        {
            Argument.NotNull(reader, "reader");
            Argument.NotNull(resultHeader, "resultHeader");

            // The ?. check below treats a null agent header the same as a missing machine name.
            AgentResultHeader agentResultHeader = AgentResultHeader.TryCreate(resultHeader);

            // Skips any declaration, comments or whitespace so the element checks see the root
            // element.
            reader.MoveToContent();
            var agentError = AgentError.HandleErrors<PatchResultDto>(reader, agentResultHeader);
            if (agentError != null)
                return agentError;

            // Rejected documents return null rather than throwing, and because a null header is
            // rejected here, ReadResult and its helpers always receive a non-null header.
            if (!reader.IsOnElement("result") || String.IsNullOrEmpty(agentResultHeader?.AgentMachineName))
            {
                Trace.Out().Error("Patch result document with id '{0}' is not persist-able.", id);
                return null;
            }

            // Moves off the result start tag so ReadResult sees the node that follows it.
            reader.Read();
            return ReadResult(reader, agentResultHeader);
        }

        /// <summary>
        /// Forces bit 0x2 on and bit 0x1 off for a server, or the reverse otherwise. The &amp; ~
        /// clears a bit whether or not it was set: for a server with mask 0x3 or 0x2 the result
        /// is 0x2.
        /// </summary>
        static int FixupServerTypeMask(bool isServer, int serverTypeMask)
        {
            if (isServer)
            {
                serverTypeMask |= 0x00000002;
                serverTypeMask &= ~0x00000001;
            }
            else
            {
                // For a non-server, 0x6 becomes 0x5 and 0x2 becomes 0x1.
                serverTypeMask &= ~0x00000002;
                serverTypeMask |= 0x00000001;
            }

            return serverTypeMask;
        }

        static void ParseCommonScanProperties(Result<PatchResultDto> scan, XmlReader reader)
        {
            scan.OriginatorSite.ContextUser = reader.GetAttributeAsString("ScannedBy");
            // The scanning account's SID is stored as an extended property, replacing any extended
            // properties the originator site had.
            scan.OriginatorSite.ExtendedProperties =
                new[] {new ExtendedProperty("ContextUserSid", reader.GetAttributeAsString("ScannedBySid"))};
            scan.Started = reader.GetAttributeAsDateTime("utcStartDate");
            scan.Ended = reader.GetAttributeAsDateTime("utcEndDate");
            scan.EngineVersion = reader.GetAttributeAsString("ScannerVersion");
            // Version.Parse followed by ToString normalises the text, so 01.2.3 becomes 1.2.3;
            // malformed text throws.
            scan.DataVersion = Version.Parse(reader.GetAttributeAsString("XMLVersion")).ToString();
            scan.DataDate = reader.GetAttributeAsDateTime("XMLRevisionDate");
        }

        static void ParseExtendedScanProperties(Result<PatchResultDto> scan, XmlReader reader)
        {
            int? scanTemplateId = reader.GetOptionalAttributeAsInt32("ScanTemplateID");
            if (!scanTemplateId.HasValue)
                return;

            // Replaces the scan's extended properties with the single template entry; a missing
            // attribute leaves them untouched.
            scan.ExtendedProperties = new[] {new ExtendedProperty("ScanTemplateId", scanTemplateId)};
        }

        static void ParseMachine(AgentResultHeader resultHeader, XmlReader reader, MachineResult machineResult)
        {
            // Reuses the machine already on the result when there is one, so only the fields set
            // below change.
            Machine machine = machineResult.Machine ?? new Machine();

            String netBiosName = reader.GetOptionalAttributeAsString("Name");
            machine.Address = PreferredAddress.DeterminePreferredAddress(machine, reader.GetOptionalAttributeAsString("IP"));
            machine.DnsName = reader.GetOptionalAttributeAsString("dnsName");
            machine.NetBiosDomain = reader.GetOptionalAttributeAsString("Domain");
            machine.NetBiosName = netBiosName;
            // The platform fields come from the agent header, not from the XML.
            machine.Platform = new Platform
            {
                Architecture = (byte) resultHeader.AgentArchitecture,
                Distribution = resultHeader.AgentDistributionName,
                OSType = (byte) resultHeader.AgentOSType,
                PlatformVersion = resultHeader.AgentOSVersion
            };
            // A missing VirtualImageType becomes 0 before the cast to MachineType.
            machine.MachineType = (MachineType) (reader.GetOptionalAttributeAsInt32("VirtualImageType") ?? 0);

            var extendedProperties = new System.Collections.Generic.List<ExtendedProperty>();

            // A missing Server attribute counts as not a server, which decides how the mask is
            // fixed up.
            var isServer = reader.GetOptionalAttributeAsBoolean("Server") ?? false;
            machineResult.ServerTypeMask = ParseServerTypeMask(reader, isServer);

            extendedProperties.AddRange(ParseMachineExtendedProperties(reader));

            // Replaces any extended properties the result had with only those read from this
            // element.
            machineResult.ExtendedProperties = extendedProperties.ToArray();
            machineResult.Machine = machine;
        }

        static System.Collections.Generic.IList<ExtendedProperty> ParseMachineExtendedProperties(XmlReader reader)
        {
            System.Collections.Generic.IList<ExtendedProperty> extendedProperties =
                new System.Collections.Generic.List<ExtendedProperty>();
            // Each attribute adds an entry only when present, so an element with none of them
            // yields an empty list.
            string groupName = reader.GetOptionalAttributeAsString("groupName");
            if (groupName != null)
            {
                extendedProperties.Add(new ExtendedProperty("MachineGroupName", groupName));
            }

            int? listId = reader.GetOptionalAttributeAsInt32("list");
            if (listId != null)
            {
                extendedProperties.Add(new ExtendedProperty("managedListId", listId));
            }

            int? groupId = reader.GetOptionalAttributeAsInt32("group");
            if (groupId != null)
            {
                extendedProperties.Add(new ExtendedProperty("MachineGroupId", groupId));
            }

            string credentialUid = reader.GetOptionalAttributeAsString("credentialUid");
            if (credentialUid != null)
            {
                // XmlConvert.ToGuid throws FormatException when the attribute text isn't a GUID.
                extendedProperties.Add(new ExtendedProperty("CredentialUid", XmlConvert.ToGuid(credentialUid)));
            }

            string serverCredentialUid = reader.GetOptionalAttributeAsString("serverCredentialUid");
            if (serverCredentialUid != null)
            {
                extendedProperties.Add(new ExtendedProperty("VirtualServerCredentialUid", XmlConvert.ToGuid(serverCredentialUid)));
            }

            return extendedProperties;
        }

        static void ParseMachineResult(XmlReader reader, Result<PatchResultDto> scanResult)
        {
            // Relies on ParseScanMachine having filled element 0, the single machine result.
            PatchResultDto resolution = scanResult.ResolutionResults[0];
            if (String.IsNullOrEmpty(resolution.Machine.NetBiosName))
            {
                // Without a NetBIOS name, the textual form of the address is used as the name.
                if (resolution.Machine.Address != null)
                {
                    resolution.Machine.NetBiosName = new IPAddress(resolution.Machine.Address).ToString();
                }
            }
            XmlSerializer.ParseResult(reader, resolution);
        }

        static Result<PatchResultDto> ParseScanMachine(XmlReader reader, AgentResultHeader resultHeader)
        {
            // ScanID is required as a GUID, and XmlConvert.ToGuid throws FormatException
            // otherwise.
            Guid scanId = XmlConvert.ToGuid(reader.GetAttributeAsString("ScanID"));

            var scanResult = ScanMachineParser.ToSingleMachineResult<PatchResultDto>(resultHeader, scanId,
                ResultType.Patch);
            scanResult.ExpectedResultCount = 1;
            scanResult.ExpectedResolutionResultCount = 0;

            ParseCommonScanProperties(scanResult, reader);
            ParseExtendedScanProperties(scanResult, reader);

            // Returns the reader to the PatchScan element if it is positioned on an attribute, so
            // ReadToDescendant searches that element's children.
            reader.MoveToElement();
            if (!reader.ReadToDescendant("Machine"))
            {
                throw new InvalidDataException(String.Format(CultureInfo.CurrentCulture,
                    Resources.MissingRequiredElement_1, "Machine"));
            }

            ParseMachine(resultHeader, reader, scanResult.ResolutionResults[0]);
            return scanResult;
        }

        static int? ParseServerTypeMask(XmlReader reader, bool isServer)
        {
            long? machineTypeMask = reader.GetOptionalAttributeAsInt64("machineType");
            if (!machineTypeMask.HasValue)
            {
                return null;
            }

            // Values from UInt32.MaxValue up are rejected, so 4294967295 itself throws; a negative
            // value passes this check but makes Convert.ToUInt32 throw an OverflowException.
            if (machineTypeMask.Value >= UInt32.MaxValue)
            {
                throw new InvalidDataException(String.Format(CultureInfo.CurrentCulture,
                    Resources.InvalidMachineTypeMask_1, machineTypeMask.Value));
            }

            int serverTypeMask = (int) Convert.ToUInt32(machineTypeMask.Value);

            return FixupServerTypeMask(isServer, serverTypeMask);
        }

        static Result<PatchResultDto> ReadResult(XmlReader reader, AgentResultHeader resultHeader)
        {
            if (reader.IsOnElement("DeploymentAudit"))
            {
                return PatchDeploymentParser.ReadResult(reader, resultHeader);
            }

            reader.MustBeOnElement("PatchScan");

            var result = ParseScanMachine(reader, resultHeader);
            // Read and MoveToContent step from the Machine element to the next content node, where
            // ParseMachineResult starts.
            reader.Read();
            reader.MoveToContent();

            ParseMachineResult(reader, result);
            return result;
        }
    }
}
