/*
 * Reads an agent's patch result XML into a Result<PatchResultDto>. Deserialize lets agent error
 * documents return early, then requires a patchScan or deploymentAudit root and an agent header
 * that carries a machine name. Deployment audits go to PatchDeploymentParser. Scans are read
 * forward-only: the scan attributes and machine element, then one platform element, then any
 * sibling product elements. Platform and product readers skip applicableProductLevels and read
 * optional missingPatches and notMissingAndInstalledPatches lists, each of which must hold at
 * least one patch. Each reader leaves the XmlReader on the node the next step expects, so the call
 * order and every Read or ReadEndElement matter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using MELRERO.Agent.Common;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.Nix
{
    /// <summary>
    /// A serializer for <see cref="PatchResultDto"/> instances that matches the patch-result.xsd v1.7 format.
    /// </summary>
    internal sealed class PatchResultXmlSerializer : IResultXmlSerializer<PatchResultDto>
    {
        private const string SupportedScanElement = "patchScan";
        private const string SupportedDeployElement = "deploymentAudit";
        private const int ServerType = 2;
        private const int WorkStationType = 1;
        /// <summary>
        /// Conclusion code stored on a patch trace when failedPackageTestConclusion is absent.
        /// </summary>
        private const byte notTested = 0;

        /// <summary>
        /// Deserializes a <see cref="Result{TResultEntityDto}"/> containing a well-formed 
        /// <see cref="PatchResultDto"/> instance in the specified <paramref name="reader"/>
        /// that adheres to the patch-result.xsd v1.7 format. Assumes that the reader is 
        /// positioned at the start of the content.
        /// </summary>
        /// <param name="id">Unique Id of the serialized result.</param>
        /// <param name="reader">The <see cref="XmlReader"/> positioned at the XML content.</param>
        /// <param name="resultHeader">The <see cref="BinaryHeader"/> instance describing the serialized result.</param>
        /// <returns>A <see cref="Result{TResultEntityDto}"/> instance.</returns>
        /// <exception cref="ArgumentNullException">
        /// Thrown when one or more arguments is null.
        /// </exception>
        /// <exception cref="XmlException">
        /// Thrown when the input data is not valid XML.
        /// </exception>
        /// <exception cref="InvalidDataException">
        /// Thrown when the input data does not satisfy format and/or object contract requirements.
        /// </exception>
        public Result<PatchResultDto> Deserialize(Guid id, XmlReader reader, BinaryHeader resultHeader)
        {
            Argument.NotNull(reader, nameof(reader));
            Argument.NotNull(resultHeader, nameof(resultHeader));

            // May yield null; the machine-name check below treats a null header as not
            // persistable.
            var agentHeader = AgentResultHeader.TryCreate(resultHeader);
            // Skips any declaration, comments or whitespace so the root element can be inspected.
            reader.MoveToContent();

            // A non-null return is the agent's error result. It is passed back as is, before the
            // root element name is checked.
            var errorResult = AgentError.HandleErrors<PatchResultDto>(reader, agentHeader);
            if (errorResult != null)
            {
                return errorResult;
            }

            // && binds tighter than ||. So this rejects a document whose root is neither patchScan
            // nor deploymentAudit, or whose header lacks an agent machine name.
            if (!reader.IsOnElement(SupportedScanElement) && !reader.IsOnElement(SupportedDeployElement) || string.IsNullOrEmpty(agentHeader?.AgentMachineName))
            {
                Trace.Out().Error("Nix patch result document with id '{0}' is not persist-able.", id);
                // An unsupported document yields null rather than an exception.
                return null;
            }

            return ReadResult(reader, agentHeader);
        }

        private static void ReadMachine(XmlReader reader, MachineResult machineResult)
        {
            var isServer = reader.GetAttributeAsBoolean("isServer");
            // isServer read as true gives ServerTypeMask 2; false gives 1.
            machineResult.ServerTypeMask = isServer ? ServerType : WorkStationType;
            machineResult.Machine.MachineType = MachineType.OnlineSystem; //isVM never used
        }

        private static DetectedPatchDto ReadPatch(XmlReader reader)
        {
            // All trace attributes are optional. A single trace is built only when packageBaseName
            // is present; otherwise PatchTraces stays null.
            var failedPackageTestConclusionCode = reader.GetOptionalAttributeAsInt16("failedPackageTestConclusion");
            var packageBaseName = reader.GetOptionalAttributeAsString("packageBaseName");
            var pVersionFound = reader.GetOptionalAttributeAsString("pVersionFound");
            var pVersionExpected = reader.GetOptionalAttributeAsString("pVersionExpected");
            var pReleaseFound = reader.GetOptionalAttributeAsString("pReleaseFound");
            var pReleaseExpected = reader.GetOptionalAttributeAsString("pReleaseExpected");

            var originalPatch = new DetectedPatchDto
            {
                InstallState = reader.GetAttributeAsInt32("installState"),
                PatchTraces = packageBaseName is null
                ? null
                : new[]
                {
                    new PatchTraceDto
                    {
                        // A missing attribute maps to notTested, and a present value is cast to
                        // byte.
                        ConclusionCode = failedPackageTestConclusionCode is null ? notTested : (byte)failedPackageTestConclusionCode.Value,
                        Name = packageBaseName,
                        VersionFound = pVersionFound,
                        VersionExpected = pVersionExpected,
                        ReleaseFound = pReleaseFound,
                        ReleaseExpected = pReleaseExpected
                    }
                },
            };
            // Attributes are read from the patch start tag before this Read. patchId and region
            // then come from the node that follows it, and the second Read moves past that node.
            reader.Read();

            var patchIdAttributeText = reader.GetAttributeAsString("patchId");
            // Guid.Parse throws FormatException if the patchId text is not a GUID.
            originalPatch.Id = Guid.Parse(patchIdAttributeText);

            originalPatch.Region = reader.GetAttributeAsInt32("region");
            reader.Read();

            return originalPatch;
        }

        private static IReadOnlyList<DetectedPatchDto> ReadPatches(XmlReader reader)
        {
            var detectedPatches = new List<DetectedPatchDto>();
            // A list element with no patch descendant is rejected, so an empty list is invalid.
            if (reader.ReadToDescendant("patch"))
            {
                while (reader.IsOnElement("patch"))
                {
                    detectedPatches.Add(ReadPatch(reader));
                    // When no further patch sibling exists, the reader stops on the parent's end
                    // tag and the loop ends. The caller consumes that tag with ReadEndElement.
                    reader.ReadToNextSibling("patch");
                }
            }
            else
            {
                throw new InvalidDataException(
                    string.Format(CultureInfo.CurrentCulture, Resources.MissingRequiredElement_1, "patch"));
            }

            return detectedPatches;
        }

        private static AssessedProductDto ReadPlatform(XmlReader reader)
        {
            var platform = new AssessedProductDto
            {
                Id = PatchIdentifierExtensions.CreatePlatformUid(reader.GetAttributeAsInt32("platformId"))
            };

            // Returns from attribute reading to the platform element; Read then steps to its first
            // child.
            reader.MoveToElement();
            reader.Read();

            //skip applicable product levels
            if (reader.IsOnElement("applicableProductLevels"))
            {
                reader.Skip();
            }

            if (reader.IsOnElement("missingPatches"))
            {
                platform.MissingPatches = ReadPatches(reader).ToArray();
                reader.ReadEndElement();
            }
            else
            {
                platform.MissingPatches = Array.Empty<DetectedPatchDto>();
            }

            if (reader.IsOnElement("notMissingAndInstalledPatches"))
            {
                platform.NotMissingAndInstalledPatches = ReadPatches(reader).ToArray();
                reader.ReadEndElement();
            }
            else
            {
                platform.NotMissingAndInstalledPatches = Array.Empty<DetectedPatchDto>();
            }
            // Consumes the platform end tag when the reader sits on it.
            if(reader.NodeType == XmlNodeType.EndElement)
            {
                reader.ReadEndElement();
            }


            return platform;
        }

        /// <summary>
        /// Mirrors ReadPlatform but leaves the product end tag unconsumed; ReadResult's
        /// ReadToNextSibling moves past it.
        /// </summary>
        private static AssessedProductDto ReadProduct(XmlReader reader)
        {
            var originalProduct = new AssessedProductDto
            {
                Id = PatchIdentifierExtensions.CreateUid(reader.GetAttributeAsInt32("productId"))
            };
            reader.MoveToElement();
            reader.Read();
            //skip applicable product levels
            if (reader.IsOnElement("applicableProductLevels"))
            {
                reader.Skip();
            }

            if (reader.IsOnElement("missingPatches"))
            {
                originalProduct.MissingPatches = ReadPatches(reader).ToArray();
                reader.ReadEndElement();
            }
            else
            {
                originalProduct.MissingPatches = Array.Empty<DetectedPatchDto>();
            }

            if (reader.IsOnElement("notMissingAndInstalledPatches"))
            {
                originalProduct.NotMissingAndInstalledPatches = ReadPatches(reader).ToArray();
                reader.ReadEndElement();
            }
            else
            {
                originalProduct.NotMissingAndInstalledPatches = Array.Empty<DetectedPatchDto>();
            }

            return originalProduct;
        }

        private static Result<PatchResultDto> ReadResult(XmlReader reader, AgentResultHeader resultHeader)
        {
            // Deployment audits are parsed in full elsewhere and skip the platform and product
            // reading below.
            if (reader.IsOnElement(SupportedDeployElement))
            {
                return PatchDeploymentParser.ParseDeploymentAuditResult(reader, resultHeader);
            }

            var result = ReadScanMachine(reader, resultHeader);

            // Patch scan should have a single machine, one resolution
            if (!reader.ReadToNextSibling("platform"))
            {
                throw new InvalidDataException(
                    string.Format(CultureInfo.CurrentCulture, Resources.MissingRequiredElement_1, "platform"));
            }

            // The platform and products attach to the same resolution result that ReadScanMachine
            // fills with machine data.
            result.ResolutionResults[0].AssessedPlatform = ReadPlatform(reader);

            reader.Read();

            var products = new List<AssessedProductDto>();
            // Zero products is allowed and gives an empty AssessedProducts array.
            while (reader.IsOnElement("product"))
            {
                products.Add(ReadProduct(reader));
                reader.ReadToNextSibling("product");
            }
            result.ResolutionResults[0].AssessedProducts = products.ToArray();

            return result;
        }

        private static Result<PatchResultDto> ReadScanMachine(XmlReader reader, AgentResultHeader resultHeader)
        {
            // XmlConvert.ToGuid throws FormatException for malformed scanId text.
            var scanId = XmlConvert.ToGuid(reader.GetAttributeAsString("scanId"));
            var result = ScanMachineParser.ToSingleMachineResult<PatchResultDto>(resultHeader, scanId, ResultType.Asset);
            result.OriginatorSite.ExtendedProperties = null;
            result.Started = reader.GetAttributeAsDateTime("scanStartDateUtc");
            result.Ended = reader.GetAttributeAsDateTime("scanEndDateUtc");
            var softwareVersion = reader.GetAttributeAsString("scannerVersion");
            var softwareRelease = reader.GetAttributeAsString("scannerRelease");
            // For example, scannerVersion "9" and scannerRelease "2" combine to an EngineVersion
            // of "9.2".
            result.EngineVersion = string.Join(".", softwareVersion, softwareRelease);
            result.DataVersion = reader.GetAttributeAsString("contentVersion");
            result.DataDate = reader.GetAttributeAsDateTime("contentRevisionDate");
            result.ExpectedResultCount = 1;
            result.ExpectedResolutionResultCount = 0;

            // Leaves attribute mode so ReadToDescendant searches the children of the scan element.
            reader.MoveToElement();
            if (!reader.ReadToDescendant("machine"))
            {
                throw new InvalidDataException(
                    string.Format(CultureInfo.CurrentCulture, Resources.MissingRequiredElement_1, "machine"));
            }

            ReadMachine(reader, result.ResolutionResults[0]);
            // Steps past the machine start tag before ReadResult searches for the platform
            // element.
            reader.Read();

            return result;
        }
    }
}
