/*
 * Turns a DeploymentAudit XML document for one machine into a single-machine Result carrying one
 * deployment record and the product levels it touched. ReadResult reads the root and configuration
 * attributes, then walks the rest of the document. Each patchActions or servicePackActions section
 * goes to ParsePatchElements with the matching per-element parser. Each patch element becomes one
 * AssessedProductLevelDto holding a single DetectedPatchDto. A dictionary keyed by
 * ProductLevelComparer merges entries with the same product and level name, concatenating their
 * patches, and the merged keys and lists are copied back into the result after the walk.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using MELRERO.Agent.Common;
using MELRERO.Core.Xml;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Import.Properties;
using DeploymentResult = MELRERO.Data.Protect.Deployments.DeploymentResult;

namespace MELRERO.Services.Import.Patch
{
    internal static class PatchDeploymentParser
    {
        internal static Result<PatchResultDto> ReadResult(XmlReader reader, AgentResultHeader resultHeader)
        {
            reader.MoveToContent();
            // The root must be DeploymentAudit. scanID must be a valid GUID, or Guid.Parse throws.
            reader.MustBeOnElement("DeploymentAudit");
            var scanId = Guid.Parse(reader.GetAttributeAsString("scanID"));
            Result<PatchResultDto> result = ScanMachineParser.ToSingleMachineResult<PatchResultDto>(resultHeader, scanId, ResultType.Deployment);
            // Exactly one result is expected, because a DeploymentAudit describes one machine.
            result.ExpectedResultCount = 1;
            result.DataDate = reader.GetAttributeAsDateTime("dataPublished");
            // Round-tripping through Version normalises the text, so "01.02.3" is stored as
            // "1.2.3". A malformed version throws.
            result.DataVersion = Version.Parse(reader.GetAttributeAsString("dataVersion")).ToString();
            result.Ended = reader.GetAttributeAsDateTime("scanEnded");
            result.EngineVersion = reader.GetAttributeAsString("engineVersion");
            var deployment = new DeployResultDto
            {
                Ended = reader.GetAttributeAsDateTime("endTime"),
                Id = Guid.Parse(reader.GetAttributeAsString("deploymentID")),
                ResultId = resultHeader.SubmissionId,
            };
            // Returns the reader from any attribute node to the element, so ReadToDescendant
            // searches from DeploymentAudit.
            reader.MoveToElement();
            if (!reader.ReadToDescendant("configuration"))
            {
                // A document without a configuration element is rejected rather than given default
                // options.
                throw new InvalidDataException(string.Format(CultureInfo.CurrentCulture, Resources.MissingRequiredElement_1, "configuration"));
            }
            reader.MustBeOnElement("configuration");
            deployment.BackupFiles = reader.GetAttributeAsBoolean("backupFiles");
            // Combines the launching user's authority and name, so "DOMAIN" and "admin" become
            // "DOMAIN\admin".
            deployment.DeployedBy = string.Format(CultureInfo.InvariantCulture, @"{0}\{1}",
                                                  resultHeader.LaunchingUserAuthorityName,
                                                  resultHeader.LaunchingUserName);
            // Every parsed audit is recorded as an initial patch deployment, whatever the XML
            // says.
            deployment.Source = SourceType.InitialDeployment;
            deployment.DeployType = DeploymentTypeDto.Patch;
            deployment.IsQuiteMode = reader.GetAttributeAsBoolean("quietMode");
            deployment.RemoveTempFiles = reader.GetAttributeAsBoolean("removeTempFiles");
            deployment.ShutdownExchange = reader.GetAttributeAsBoolean("shutdownExchange");
            deployment.ShutdownIis = reader.GetAttributeAsBoolean("shutdownIIS");
            deployment.ShutdownSql = reader.GetAttributeAsBoolean("shutdownSQL");
            reader.MoveToElement();

            // Keys compare by product name and current level name, ignoring case. Patches for the
            // same product level therefore collect in one list.
            var productLevels = new ConcurrentDictionary<AssessedProductLevelDto, List<DetectedPatchDto>>(new ProductLevelComparer());

            // Reads to the end of the document. Only nodes named patchActions or
            // servicePackActions are acted on, and every other node is skipped.
            while (reader.Read())
            {
                switch (reader.LocalName)
                {
                    case "patchActions":
                        ParsePatchElements(reader, deployment, productLevels, ParsePatchDeployment);
                        break;
                    case "servicePackActions":
                        ParsePatchElements(reader, deployment, productLevels, ParseServicePackDeployment);
                        break;
                }
            }
            // ResolutionResults[0] is the single machine entry created by ToSingleMachineResult
            // above.
            result.ResolutionResults[0].AssessedProducts = productLevels.Keys.ToArray();
            // Each key kept by the dictionary is the first instance added for that product level.
            // Its DetectedPatches is now replaced by the merged list, which includes patches from
            // later equal instances.
            foreach (KeyValuePair<AssessedProductLevelDto, List<DetectedPatchDto>> level in productLevels)
            {
                level.Key.DetectedPatches = level.Value.ToArray();
            }
            result.ResolutionResults[0].Deployments = new[] { deployment };
            return result;
        }

        #region Comparers

        /// <summary>
        /// Groups product levels by product name plus current level name, both ordinal and
        /// case-insensitive.
        /// </summary>
        private sealed class ProductLevelComparer : EqualityComparer<AssessedProductLevelDto>
        {
            public override bool Equals(AssessedProductLevelDto x, AssessedProductLevelDto y)
            {
                if (ReferenceEquals(x, y)) return true;
                if (ReferenceEquals(x, null)) return false;
                if (ReferenceEquals(y, null)) return false;

                return x.Name.Equals(y.Name, StringComparison.OrdinalIgnoreCase)
                    && x.CurrentProductLevel.Name.Equals(y.CurrentProductLevel.Name, StringComparison.OrdinalIgnoreCase);
            }

            /// <summary>
            /// Uses the same case-insensitive hashing as Equals, so "SQL"/"sp1" and "sql"/"SP1"
            /// hash alike and land on the same key.
            /// </summary>
            public override int GetHashCode(AssessedProductLevelDto productLevel)
            {
                if (productLevel == null) return 0;
                var nameHashCode = StringComparer.OrdinalIgnoreCase.GetHashCode(productLevel.Name);
                var servicePackLevelHashCode = StringComparer.OrdinalIgnoreCase.GetHashCode(productLevel.CurrentProductLevel.Name);

                return nameHashCode ^ servicePackLevelHashCode;
            }
        }

        #endregion Comparers

        #region Helpers

        /// <summary>
        /// Every detected patch starts with an Unknown evidence rule.
        /// </summary>
        private static DetectedPatchDto CreateDetectedPatch()
        {
            return new DetectedPatchDto { EvidenceRule = EvidenceRuleDto.Unknown };
        }

        /// <summary>
        /// Builds the deployment record from the attributes of the current patch element, then
        /// returns the reader to that element.
        /// </summary>
        private static PatchDeploymentDto ParseDeploymentAction(XmlReader reader, Guid deploymentId)
        {
            var patchDeployment = new PatchDeploymentDto { DeploymentId = deploymentId };
            var isComplete = reader.GetAttributeAsBoolean("completed");
            // A completed action becomes Success with state Done. Anything else becomes Unknown
            // with state Aborted.
            patchDeployment.DeployStatus = (int)(isComplete ? DeploymentResult.Success : DeploymentResult.Unknown);
            patchDeployment.OverallState = (byte)(isComplete ? DeploymentState.Done : DeploymentState.Aborted);
            patchDeployment.Sequence = 100; //because if it completed there is no evidence it will have any other statuses
            patchDeployment.InstallStart = reader.GetAttributeAsDateTime("startTime");
            patchDeployment.InstallEnd = reader.GetAttributeAsDateTime("endTime");
            // The last update time is taken to be the install end time.
            patchDeployment.LastUpdated = patchDeployment.InstallEnd;
            // The exit code is read as a 64-bit value and narrowed to int.
            patchDeployment.NativeCode = (int)reader.GetAttributeAsInt64("exitCode");
            reader.MoveToElement();

            return patchDeployment;
        }

        /// <summary>
        /// languageId is hexadecimal, so "409" gives 1033. An empty, unparsable or zero value gives
        /// null.
        /// </summary>
        private static int? ParseLanguageId(XmlReader reader)
        {
            string valueStr = reader.GetAttributeAsString("languageId");
            if (!string.IsNullOrEmpty(valueStr) && int.TryParse(valueStr, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out int value) && value != 0)
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Parses one patch element from patchActions into a product level holding one missing
        /// patch and its deployment.
        /// </summary>
        private static AssessedProductLevelDto ParsePatchDeployment(XmlReader reader, Guid deploymentId)
        {
            // The subtree reader is rooted at this patch element. Disposing it leaves the outer
            // reader at the end of the element, ready for ParsePatchElements to continue.
            using (XmlReader xmlReader = reader.ReadSubtree())
            {
                xmlReader.MoveToContent();
                AssessedProductLevelDto productLevel = ParseProductLevel(xmlReader);

                DetectedPatchDto patch = CreateDetectedPatch();
                // Both readers sit on the same patch element here, so attributes read from the
                // outer reader come from that element too.
                patch.Name = reader.GetAttributeAsString("name");
                patch.BulletinId = reader.GetAttributeAsString("bulletinID");
                patch.QNumber = reader.GetAttributeAsString("qNumber");
                patch.State = InstallStateDto.Missing;
                patch.PatchUid = Guid.Parse(reader.GetAttributeAsString("patchUid"));
                productLevel.DetectedPatches = new[] { patch };

                PatchDeploymentDto patchDeployment = ParseDeploymentAction(xmlReader, deploymentId);
                patchDeployment.TargetPath = patch.Name;

                patch.PatchDeployments = new[] { patchDeployment };
                // InstalledOn is set only for a successful deployment and stays unset otherwise.
                if (patchDeployment.DeployStatus == (int)DeploymentResult.Success)
                {
                    patch.InstalledOn = patchDeployment.InstallEnd;
                }

                return productLevel;
            }
        }

        /// <summary>
        /// Consumes the children of one actions section, turning each patch element into a product
        /// level through parseDeployment and merging it into productLevels.
        /// </summary>
        private static void ParsePatchElements(XmlReader reader, DeployResultDto deployment, ConcurrentDictionary<AssessedProductLevelDto, List<DetectedPatchDto>> productLevels, Func<XmlReader, Guid, AssessedProductLevelDto> parseDeployment)
        {
            // A self-closing section such as <patchActions/> has no end tag to stop at, so it is
            // skipped here.
            if (reader.IsEmptyElement) return;

            while (reader.Read())
            {
                if (string.Equals(reader.LocalName, "patch", StringComparison.Ordinal))
                {
                    // On return the parser has consumed the whole patch element.
                    AssessedProductLevelDto productLevel = parseDeployment(reader, deployment.Id);

                    // The first product level of a kind is stored with a copy of its patches. A
                    // later equal level has its patches appended by UpdateDetectedPatches, so two
                    // patches for one product and service pack give one key with two patches.
                    productLevels.AddOrUpdate(productLevel, new List<DetectedPatchDto>(productLevel.DetectedPatches), UpdateDetectedPatches);

                    reader.MoveToContent();
                }

                // Stops at the section's closing tag. The outer loop in ReadResult then reads past
                // it.
                if (string.Equals(reader.LocalName, "patchActions", StringComparison.Ordinal) ||
                    string.Equals(reader.LocalName, "servicePackActions", StringComparison.Ordinal))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads product and service pack attributes from the current patch element. productUid,
        /// servicePackUid and instance are optional, and both GUIDs stay null when absent. The
        /// GUIDs must parse, and ordinal must be present.
        /// </summary>
        private static AssessedProductLevelDto ParseProductLevel(XmlReader reader)
        {
            return new AssessedProductLevelDto
            {
                Uid = reader.GetOptionalAttributeAsString("productUid") is string productUidStr ? Guid.Parse(productUidStr) : (Guid?)null,
                Language = ParseLanguageId(reader),
                Name = reader.GetAttributeAsString("productName"),
                CurrentProductLevel = new ServicePackDto
                {
                    Name = reader.GetAttributeAsString("servicePackName"),
                    Ordinal = reader.GetAttributeAsInt32("ordinal"),
                    Uid = reader.GetOptionalAttributeAsString("servicePackUid") is string servicePackUidStr ? Guid.Parse(servicePackUidStr) : (Guid?)null
            },
                Instance = reader.GetOptionalAttributeAsString("instance")
            };
        }

        /// <summary>
        /// Parses one servicePackActions patch element. The service pack's qNumber serves as the
        /// level name, so the comparer groups these entries by product name plus qNumber.
        /// </summary>
        private static AssessedProductLevelDto ParseServicePackDeployment(XmlReader reader, Guid deploymentId)
        {
            using (XmlReader xmlReader = reader.ReadSubtree())
            {
                xmlReader.MoveToContent();
                string qNumber = xmlReader.GetAttributeAsString("qNumber");
                var productLevel = new AssessedProductLevelDto
                {
                    CurrentProductLevel = new ServicePackDto
                    {
                        Name = qNumber,
                    },
                    Instance = reader.GetOptionalAttributeAsString("instance"),
                    Language = ParseLanguageId(reader),
                    Name = reader.GetAttributeAsString("productName")
                };

                DetectedPatchDto patch = CreateDetectedPatch();
                // For a service pack, the bulletin field holds the product name and the patch name
                // holds the qNumber.
                patch.BulletinId = productLevel.Name;
                patch.State = InstallStateDto.Properties;
                patch.QNumber = qNumber;
                patch.Name = qNumber;

                string name = reader.GetAttributeAsString("name");
                PatchDeploymentDto patchDeployment = ParseDeploymentAction(xmlReader, deploymentId);
                patchDeployment.DeployedServicePackName = qNumber;
                // The element's name attribute becomes the target path, while the qNumber is
                // recorded as the deployed service pack.
                patchDeployment.TargetPath = name;
                patch.PatchDeployments = new[] { patchDeployment };
                if (patchDeployment.DeployStatus == (int)DeploymentResult.Success)
                {
                    patch.InstalledOn = patchDeployment.InstallEnd;
                }

                productLevel.DetectedPatches = new[] { patch };

                return productLevel;
            }
        }

        /// <summary>
        /// Called by AddOrUpdate when an equal key already exists. It appends the incoming level's
        /// patches to the existing list and returns that same list.
        /// </summary>
        private static List<DetectedPatchDto> UpdateDetectedPatches(AssessedProductLevelDto level, List<DetectedPatchDto> detectedPatches)
        {
            detectedPatches.AddRange(level.DetectedPatches);
            return detectedPatches;
        }

        #endregion Helpers
    }
}
