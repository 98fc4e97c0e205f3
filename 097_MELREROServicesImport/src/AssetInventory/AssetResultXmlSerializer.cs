/*
 * Reads an asset inventory result document from a forward-only XmlReader into a
 * Result<AssetResultDto> and fills its first machine result. Deserialize checks the optional
 * binary header and lets AgentError.HandleErrors cut error documents short. ReadResult then builds
 * the result envelope, either from the agent header or, with no usable header, from the root
 * element's attributes. It hands the reader on through ParseAssetScanConfiguration,
 * ParseMachineInResultDetails and finally the generic asset parser. Each step expects the reader
 * on a named element and leaves it on the next, so the calls must stay in this order and the
 * element order in the XML is fixed. A "CredentialUser" property found in the configuration step
 * is copied onto the machine result in the details step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;

using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;
using MELRERO.Services.Import.Properties;
using Machine = MELRERO.Engines.ResultEntities.Machine;
using MachineType = MELRERO.Engines.ResultEntities.MachineType;
using Platform = MELRERO.Engines.ResultEntities.Platform;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

namespace MELRERO.Services.Import.AssetInventory
{
    /// <summary>
    ///     Deserializes asset inventory results.
    /// </summary>
    /// <seealso cref="ST.Engines.ResultEntities.IResultXmlSerializer{TResultEntity}" />
    internal sealed class AssetResultXmlSerializer : IResultXmlSerializer<AssetResultDto>
    {
        /// <inheritdoc cref="IResultXmlSerializer.Deserialize" />
        public Result<AssetResultDto> Deserialize(Guid id, XmlReader reader, BinaryHeader resultHeader)
        {
            Argument.NotNull(reader, nameof(reader));
            // With no header, or one that TryCreate does not turn into an agent header,
            // agentResultHeader stays null and ReadResult reads the document as an agentless
            // result.
            AgentResultHeader agentResultHeader =
                resultHeader == null ? null : AgentResultHeader.TryCreate(resultHeader);
            // An agent header without a machine name is logged as incomplete and dropped by
            // returning null, not a result carrying an error.
            if (agentResultHeader != null && string.IsNullOrEmpty(agentResultHeader.AgentMachineName))
            {
                Trace.Out().Error("Asset result document with id '{0}' is an incomplete agent result.", id);
                return null;
            }

            // A non-null result from the error handler ends deserialization here, and the body is
            // not parsed.
            Result<AssetResultDto> assetResultDto = AgentError.HandleErrors<AssetResultDto>(reader, agentResultHeader);
            if (assetResultDto != null)
            {
                return assetResultDto;
            }

            return ReadResult(reader, agentResultHeader);
        }

        /// <summary>
        /// Maps the VirtualImageType text: "1", "2" and "3" give OfflineImage, OfflineHostedImage
        /// and OfflineHostedTemplate. Any other integer, such as "7", or any non-numeric text gives
        /// OnlineSystem.
        /// </summary>
        private static MachineType MapMachineType(string virtualImageTypeString)
        {
            MachineType result = MachineType.OnlineSystem;
            if (!int.TryParse(virtualImageTypeString, NumberStyles.Integer, CultureInfo.InvariantCulture,
                out int virtualImageType))
            {
                return result;
            }

            switch (virtualImageType)
            {
                case 1:
                    result = MachineType.OfflineImage;
                    break;
                case 2:
                    result = MachineType.OfflineHostedImage;
                    break;
                case 3:
                    result = MachineType.OfflineHostedTemplate;
                    break;
            }

            return result;
        }

        private static void ParseAssetScanConfiguration(XmlReader reader,
            Result<AssetResultDto> scan)
        {
            // The template id, credential and scanner version read below come from attributes of
            // this RealInventoryResult element.
            reader.MustBeOnElement("RealInventoryResult");
            List<ExtendedProperty> extendedProperties = new List<ExtendedProperty>(2);

            // A missing or non-numeric templateId adds no property rather than failing.
            if (int.TryParse(
                reader.GetAttribute("templateId"),
                NumberStyles.Integer,
                CultureInfo.InvariantCulture,
                out int templateId))
            {
                extendedProperties.Add(new ExtendedProperty("AssetTemplateId", templateId));
            }

            string rawCredentialSki = reader.GetOptionalAttributeAsString("CredentialUserSubjectKeyIdentifier");
            if (!string.IsNullOrEmpty(rawCredentialSki))
            {
                extendedProperties.Add(new ExtendedProperty("CredentialUser", rawCredentialSki));
            }

            scan.EngineVersion = reader.GetAttributeAsString("ScannerVersion");
            // Moves forward to the next DataSource element, whose attributes hold the data date,
            // format version and expected count read below.
            reader.ReadToFollowing("DataSource");

            // If XMLRevisionDate is missing or cannot be parsed, only a warning is logged.
            // dataDate then keeps default(DateTime), which is still stored below. A date without
            // an offset is read as UTC.
            if (!DateTime.TryParse(
                reader.GetAttribute("XMLRevisionDate"),
                CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeUniversal,
                out DateTime dataDate))
            {
                Trace.Out().Warning("Could not parse XML revision date.");
            }

            scan.DataDate = dataDate;
            string rawDataVersionString = reader.GetAttributeAsString("XMLVersion");
            // Version.Parse throws on a missing or malformed XMLVersion, which fails the whole
            // document. The parse-and-print round trip normalizes the text, so "01.2" is stored as
            // "1.2".
            Version fileFormatVersion = Version.Parse(rawDataVersionString);
            scan.DataVersion = fileFormatVersion.ToString();
            scan.ExpectedResultCount = reader.GetOptionalAttributeAsInt32("expectedResultTotal");
            // Replaces any extended properties the envelope already had with the template id and
            // credential user found above, which may be none, one or both.
            scan.ExtendedProperties = extendedProperties.ToArray();

            // Leaves the reader on the DataSource element itself; the next step moves from there
            // to its Machine sibling.
            reader.MoveToElement();
        }

        /// <summary>
        /// Missing or empty credential text yields null, so the caller adds nothing. Non-empty text
        /// that is not a valid GUID makes XmlConvert.ToGuid throw.
        /// </summary>
        private static ExtendedProperty ParseCredential(string rawCredentialUid)
        {
            if (string.IsNullOrEmpty(rawCredentialUid))
            {
                return null;
            }

            Guid credentialUid = XmlConvert.ToGuid(rawCredentialUid);
            return new ExtendedProperty("CredentialUid", credentialUid);
        }

        /// <summary>
        /// Reads the list element, then VirtualImageType, then any image-specific elements, in that
        /// order. It sets the machine type and virtual machine on machineResult and returns the
        /// extra properties for the caller to append.
        /// </summary>
        private static List<ExtendedProperty> ParseExtendedMachineAttributes(
            XmlReader reader,
            MachineResult machineResult)
        {
            reader.MoveToRequiredElementOrSibling("list");
            List<ExtendedProperty> extendedProperties = new List<ExtendedProperty>();
            // Content that is not an integer silently drops the managed list id. This parse uses
            // the current culture.
            if (int.TryParse(reader.ReadElementContentAsString(), out int managedListId))
            {
                extendedProperties.Add(new ExtendedProperty("managedListId", managedListId));
            }

            reader.MoveToRequiredElementOrSibling("VirtualImageType");
            machineResult.Machine.MachineType = MapMachineType(reader.ReadElementContentAsString());

            // An online system reads nothing further, an offline image reads only its system path,
            // and hosted images and templates also read the host, the port and an optional
            // credential.
            switch (machineResult.Machine.MachineType)
            {
                case MachineType.OfflineImage:
                    reader.MoveToRequiredElementOrSibling("OfflineSystemPath");
                    machineResult.Machine.VirtualMachine =
                        new MELRERO.Engines.ResultEntities.VirtualMachine(reader.ReadElementContentAsString());
                    break;
                case MachineType.OfflineHostedTemplate:
                case MachineType.OfflineHostedImage:
                    reader.MoveToRequiredElementOrSibling("HostName");
                    string serverIpAddress = reader.ReadString();
                    reader.MoveToRequiredElementOrSibling("serverPort");
                    int serverPort = reader.ReadElementContentAsInt();

                    reader.MoveToRequiredElementOrSibling("serverCredentialUid");
                    // An empty serverCredentialUid element adds no property; the next move then
                    // goes on to the OfflineSystemPath sibling.
                    if (!reader.IsEmptyElement)
                    {
                        extendedProperties.Add(
                            new ExtendedProperty(
                                "VirtualServerCredentialUid",
                                XmlConvert.ToGuid(reader.ReadElementContentAsString())));
                    }

                    reader.MoveToRequiredElementOrSibling("OfflineSystemPath");
                    machineResult.Machine.VirtualMachine =
                        new MELRERO.Engines.ResultEntities.VirtualMachine(
                            serverIpAddress,
                            serverPort,
                            reader.ReadElementContentAsString());
                    break;
            }

            return extendedProperties;
        }

        /// <summary>
        ///     Parse the Machine Group properties
        /// </summary>
        private static IReadOnlyList<ExtendedProperty> ParseMachineGroupProperties(XmlReader reader)
        {
            var properties = new List<ExtendedProperty>(2);
            // The name attribute is added only when present, and the group id in the element
            // content only when it parses as an integer, so the list holds zero, one or two
            // properties.
            var machineGroupName = reader.GetOptionalAttributeAsString("name");
            if (machineGroupName != null)
            {
                properties.Add(new ExtendedProperty("MachineGroupName", machineGroupName));
            }

            // ReadElementContentAsString needs the reader on the element itself, not on one of its
            // attributes.
            reader.MoveToElement();

            if (int.TryParse(reader.ReadElementContentAsString(), NumberStyles.Integer, CultureInfo.InvariantCulture,
                out int macGroupId))
            {
                properties.Add(new ExtendedProperty("MachineGroupId", macGroupId));
            }

            return properties;
        }

        private static void ParseMachineInResultDetails(
            XmlReader reader,
            Result<AssetResultDto> scanResult)
        {
            // Assumes the result already holds at least one machine result; only the first one is
            // filled.
            AssetResultDto assetResult = scanResult.ResolutionResults[0];
            Machine machine = assetResult.Machine;
            reader.MoveToRequiredElementOrSibling("Machine");
            List<ExtendedProperty> extendedProperties = new List<ExtendedProperty>();

            // If the configuration step found a scan-level credential user, it is also attached to
            // the machine result.
            ExtendedProperty credentialUserProperty = scanResult.ExtendedProperties?.FirstOrDefault(extendedProperty =>
                string.Equals(extendedProperty.Name, "CredentialUser", StringComparison.Ordinal));
            if (credentialUserProperty != null)
            {
                extendedProperties.Add(credentialUserProperty);
            }

            // Steps into the first child of Machine. Each pass of the loop then consumes one child
            // element, until the reader reaches ScannedBy or a node that is not an element.
            reader.Read();
            while ((reader.NodeType == XmlNodeType.Element) &&
                   (!reader.IsOnElement("ScannedBy")))
            {
                switch (reader.LocalName)
                {
                    case "MachineGroupID":
                        extendedProperties.AddRange(ParseMachineGroupProperties(reader));
                        break;
                    case "WmiError":
                        bool isWmiError;
                        // Only text that parses as true, in any letter case, sets the WMI
                        // annotation. "false" or malformed text leaves the annotation unchanged.
                        if (!bool.TryParse(reader.ReadElementContentAsString(), out isWmiError) || !isWmiError)
                        {
                            break;
                        }

                        machine.Annotation = Resources.WmiConnectionError;
                        break;
                    case "OS":
                        assetResult.Machine.OperatingSystemName = reader.ReadElementContentAsString();
                        // SP must directly follow OS; any other element between them throws.
                        reader.MustBeOnElement("SP");
                        machine.OperatingSystemServicePackLevel = reader.ReadElementContentAsString();
                        break;
                    case "IP":
                        machine.Address = PreferredAddress.DeterminePreferredAddress(machine, reader.ReadElementContentAsString());
                        break;
                    case "credentialUid":
                        var credentialUid = ParseCredential(reader.ReadElementContentAsString());
                        if (credentialUid != null)
                        {
                            extendedProperties.Add(credentialUid);
                        }

                        break;
                    case "MachineType":
                        int machineTypeFlags;
                        // Text that cannot be parsed stores 0, meaning no server type flags.
                        assetResult.ServerTypeMask = int.TryParse(
                            reader.ReadElementContentAsString(),
                            NumberStyles.Integer,
                            CultureInfo.InvariantCulture,
                            out machineTypeFlags)
                            ? machineTypeFlags
                            : 0;
                        break;
                    case "SystemLanguage":
                        string rawLcidString = reader.ReadElementContentAsString();

                        // The language id is read as hexadecimal, so "0409" becomes 1033. Text
                        // that cannot be parsed gives 0.
                        machine.LanguageLcid =
                            int.TryParse(
                                rawLcidString,
                                NumberStyles.HexNumber,
                                NumberFormatInfo.InvariantInfo,
                                out int languageLcid)
                                ? languageLcid
                                : 0;
                        break;
                    default:
                        // Unknown children are skipped whole, so extra elements in the document do
                        // not break the loop.
                        reader.Skip();
                        break;
                }
            }

            // ScannedBy, ScannedBySid and userDefinedScanName are required in this order, and each
            // read moves the reader on to the next.
            reader.MustBeOnElement("ScannedBy");
            scanResult.OriginatorSite.ContextUser = reader.ReadElementContentAsString();

            reader.MustBeOnElement("ScannedBySid");
            // Replaces the originator's extended properties with just the context user SID.
            scanResult.OriginatorSite.ExtendedProperties = new[]
            {
                new ExtendedProperty("ContextUserSid", reader.ReadElementContentAsString())
            };

            reader.MustBeOnElement("userDefinedScanName");
            scanResult.FriendlyName = reader.ReadElementContentAsString();

            // The trailing list block is optional; without it, the machine type and virtual
            // machine are left as they were.
            if (reader.IsOnElement("list"))
            {
                extendedProperties.AddRange(ParseExtendedMachineAttributes(reader, assetResult));
            }

            assetResult.ExtendedProperties = extendedProperties.ToArray();
        }

        private static Result<AssetResultDto> ReadResult(XmlReader reader, AgentResultHeader agentResultHeader)
        {
            reader.MoveToContent();
            reader.MustBeOnElement("result");
            // A missing or invalid id attribute gets a fresh GUID instead of failing.
            Guid id = Guid.TryParse(reader.GetAttributeAsString("id"), out Guid idAttributeValue)
                ? idAttributeValue
                : Guid.NewGuid();

            Result<AssetResultDto> scanResult;

            if (agentResultHeader != null)
            {
                scanResult = agentResultHeader.ToSingleMachineResult<AssetResultDto>(id, ResultType.Asset);
                // For agent results the envelope comes from the header, so the root's attributes
                // are not read. The reader moves to the root's first content node, which must be
                // RealInventoryResult.
                reader.Read();
                reader.MoveToContent();
            }
            else
            {
                DateTime ended = reader.GetAttributeAsDateTime("ended");
                DateTime started = reader.GetAttributeAsDateTime("started");
                // Guid.Parse throws when submissionId is missing or malformed, so an agentless
                // document without it fails.
                Guid sessionId = Guid.Parse(reader.GetAttributeAsString("submissionId"));
                scanResult = new Result<AssetResultDto>
                {
                    OriginatorSite = ResultsOriginatorSource.CreateLocalConsoleOriginator(),
                    Ended = ended,
                    EngineId = AgentEngineId.AgentlessAssetEngine,
                    Id = id,
                    OperationSource = SourceType.InitialCheck,
                    ResultType = ResultType.Asset,
                    Started = started,
                };

                reader.MoveToElement();
                reader.ReadToDescendant("machine");
                // An ipAddress attribute that is missing or is not a valid address leaves the
                // machine address null.
                byte[] address = IPAddress.TryParse(reader.GetOptionalAttributeAsString("ipAddress"), out IPAddress ipAddress) ? ipAddress.GetAddressBytes() : null;
                AssetResultDto result = new AssetResultDto
                {
                    Id = sessionId,
                    Ended = ended,
                    Machine = new Machine
                    {
                        NetBiosName = reader.GetAttributeAsString("name"),
                        NetBiosDomain = reader.GetOptionalAttributeAsString("domain"),
                        DnsName = reader.GetOptionalAttributeAsString("dnsName"),
                        Address = address,
                        Platform = new Platform
                        {
                            Architecture = (byte) reader.GetAttributeAsInt16("architecture"),
                            OSType = (byte) reader.GetAttributeAsInt16("ostype"),
                            PlatformVersion = reader.GetOptionalAttributeAsString("version"),
                            Distribution = reader.GetOptionalAttributeAsString("distribution"),
                        },
                        ConnectionMethod = (ConnectionMethod) reader.GetAttributeAsInt16("connectionMethod"),
                    }
                };

                scanResult.ResolutionResults = new[] { result };
                reader.MoveToElement();

                reader.Read();
                reader.MoveToContent();
                // An error element after machine ends parsing: the error is stored on the machine
                // result and no inventory is read.
                EngineError error = AgentError.ParseError(reader);

                if (error != null)
                {
                    result.Error = error;
                    return scanResult;
                }
            }

            // Both branches meet here, with the reader required to be on RealInventoryResult.
            reader.MustBeOnElement("RealInventoryResult");
            ParseAssetScanConfiguration(reader, scanResult);
            ParseMachineInResultDetails(reader, scanResult);
            MELRERO.Services.Import.Serializers.AssetResultXmlSerializer.ParseGenericAssets(reader, scanResult.ResolutionResults[0]);

            return scanResult;
        }
    }
}
