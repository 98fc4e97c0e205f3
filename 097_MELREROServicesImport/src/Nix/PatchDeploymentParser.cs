/*
 * Turns a patch deployment audit XML element into a single-machine result that holds one
 * resolution result. ParseDeploymentAuditResult reads the root attributes into result metadata and
 * a DeployResultDto, and skips an optional configuration element. It then walks the patch elements
 * under patchActions. ReadPatchDeployment and ReadPatchDeploymentAction each read through a
 * subtree reader, so every nested read stops at its own element and the caller's reader lands
 * ready for the next sibling. Unknown enum strings become a -1 sentinel instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using MELRERO.Agent.Common;
using MELRERO.Core.Xml;
using MELRERO.Data.Protect.Nix;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Import.Nix
{
    static class PatchDeploymentParser
    {
        /// <summary>
        /// The parse ignores case, and Enum.TryParse also accepts numeric text, so "7" parses to 7
        /// whether or not that member is defined; any other failure returns -1.
        /// </summary>
        static ActionState ToActionState(string type)
        {
            if (!Enum.TryParse(type, true, out ActionState state))
            {
                return (ActionState)(-1);
            }

            return state;
        }

        /// <summary>
        /// Works the same way as ToActionState, for the error step type.
        /// </summary>
        static PatchDeploymentErrorStep ToPatchDeploymentErrorStep(string type)
        {
            if (!Enum.TryParse(type, true, out PatchDeploymentErrorStep state))
            {
                return (PatchDeploymentErrorStep)(-1);
            }

            return state;
        }

        /// <summary>
        /// Expects the reader on the audit root element with its attributes readable; on return the
        /// reader has moved past the configuration and patchActions content.
        /// </summary>
        internal static Result<PatchResultDto> ParseDeploymentAuditResult(XmlReader reader,
                                                                          AgentResultHeader resultHeader)
        {
            // XmlConvert.ToGuid throws FormatException for malformed text, and nothing here
            // catches it.
            Guid scanId = XmlConvert.ToGuid(reader.GetAttributeAsString("scanId"));

            Result<PatchResultDto> result =
                ScanMachineParser.ToSingleMachineResult<PatchResultDto>(resultHeader, scanId, ResultType.PatchDeployment);
            result.OriginatorSite.ExtendedProperties = null;
            result.Started = reader.GetAttributeAsDateTime("scanStartTime");
            result.Ended = reader.GetAttributeAsDateTime("scanEndTime");
            string engineVersion = reader.GetAttributeAsString("engineVersion");
            string engineRelease = reader.GetAttributeAsString("engineRelease");
            // Joins version and release with a dot; for example engineVersion "9" and
            // engineRelease "2" give "9.2".
            result.EngineVersion = string.Join(".", engineVersion, engineRelease);
            result.DataVersion = reader.GetAttributeAsString("dataVersion");
            result.DataDate = reader.GetAttributeAsDateTime("dataPublished");
            Guid platformUid = reader.GetAttributeAsInt32("platformId").CreatePlatformUid();

            // The same generator is run on both the engine and here, so it is deterministic on the same platform.
            result.ExpectedResultCount = 1;
            result.ExpectedResolutionResultCount = 0;

            var deploymentInfo = new DeployResultDto
                                 {
                                     DeployedBy = result.OriginatorSite.ContextUser,
                                     StartedOn = reader.GetAttributeAsDateTime("deploymentStartTime"),
                                     EndedOn = reader.GetAttributeAsDateTime("deploymentEndTime"),
                                     Id = XmlConvert.ToGuid(reader.GetAttributeAsString("deploymentId")),
                                     IsRebootRequested = reader.GetAttributeAsBoolean("deploymentRebootRequested"),
                                     IsRebootScheduled = reader.GetAttributeAsBoolean("deploymentRebootScheduled"),
                                     ResultId = resultHeader.SubmissionId
                                 };

            // Assumes ToSingleMachineResult created at least one resolution result; index 0 is
            // used throughout.
            result.ResolutionResults[0].Deployments = new[] { deploymentInfo };

            // Read to the configuration element and skip it.
            reader.MoveToElement();
            // MoveToElement brings the reader back from the attributes, and Read then steps to the
            // first node inside the root element.
            reader.Read();

            // The configuration element is optional; Skip moves past its whole subtree to the next
            // sibling.
            if (reader.IsOnElement("configuration"))
            {
                reader.Skip();
            }

            // Both arrays start empty, so an audit without patches yields empty arrays rather than
            // nulls.
            result.ResolutionResults[0].AssessedPlatform = new AssessedProductDto
                                                           {
                                                               Id = platformUid,
                                                               NotMissingAndInstalledPatches = Array.Empty<DetectedPatchDto>(),
                                                               MissingPatches = Array.Empty<DetectedPatchDto>()
                                                           };

            // patchActions must come directly after configuration, or first if configuration is
            // absent. If patchActions has no patch child, MissingPatches stays empty.
            if (reader.IsOnElement("patchActions") && reader.ReadToDescendant("patch"))
            {
                // Read ahead to the first patch element and create missing patches.
                var detectedPatches = new List<DetectedPatchDto>();

                while (reader.IsOnElement("patch"))
                {
                    detectedPatches.Add(ReadPatchDeployment(reader, deploymentInfo));
                    // The subtree reader disposed in ReadPatchDeployment leaves this reader on the
                    // patch end tag, so ReadToNextSibling finds the next patch. It returns false
                    // after the last one, which ends the loop.
                    reader.ReadToNextSibling("patch");
                }

                // Every deployed patch goes into MissingPatches; none go into
                // NotMissingAndInstalledPatches.
                result.ResolutionResults[0].AssessedPlatform.MissingPatches = detectedPatches.ToArray();
            }

            return result;
        }

        static DetectedPatchDto ReadPatchDeployment(XmlReader parentReader, DeployResultDto deployResultDto)
        {
            var patchInfo = new DetectedPatchDto
                            {
                                // Patch was selected for deployment but wasn't installed.
                                InstallState = (int)InstallState.Selected
                            };

            using (XmlReader patchReader = parentReader.ReadSubtree())
            {
                patchReader.MoveToContent();
                patchInfo.Id = XmlConvert.ToGuid(patchReader.GetAttributeAsString("patchUid"));
                var patchDeploymentInfo = new PatchDeploymentDto
                                          {
                                              DeploymentId = deployResultDto.Id,
                                              InstallStartedOn = patchReader.GetAttributeAsDateTime("startTime"),
                                              InstallEndedOn = patchReader.GetAttributeAsDateTime("endTime"),
                                              CompletionCode = patchReader.GetAttributeAsInt16("completionCode")
                                          };

                // Read past the start element to the first child.
                patchReader.Read();

                // errorStatus is recognised only as the first child of the patch element.
                if (patchReader.IsOnElement("errorStatus"))
                {
                    patchDeploymentInfo.ErrorStep =
                        (byte)ToPatchDeploymentErrorStep(patchReader.GetAttributeAsString("type"));
                    patchDeploymentInfo.ErrorCode = patchReader.GetAttributeAsInt16("exitCode");
                    patchReader.Read();

                    if (patchReader.IsOnElement("errorNote"))
                    {
                        patchDeploymentInfo.ErrorNote = patchReader.ReadElementContentAsString();
                    }

                    // With an errorNote present, ReadElementContentAsString has already left the
                    // note, and this Read steps past the errorStatus end tag so associatedItems
                    // can be tested.
                    patchReader.Read();
                }

                // Each item is read through its own subtree reader, so ReadToNextSibling continues
                // from that item's end tag.
                if (patchReader.IsOnElement("associatedItems") && patchReader.ReadToDescendant("item"))
                {
                    var actions = new List<PatchDeploymentActionDto>();

                    while (patchReader.IsOnElement("item"))
                    {
                        actions.Add(ReadPatchDeploymentAction(patchReader));
                        patchReader.ReadToNextSibling("item");
                    }

                    patchDeploymentInfo.PatchDeploymentActions = actions.ToArray();
                }

                patchInfo.PatchDeployment = patchDeploymentInfo;
            }

            return patchInfo;
        }

        static PatchDeploymentActionDto ReadPatchDeploymentAction(XmlReader parentReader)
        {
            using (XmlReader reader = parentReader.ReadSubtree())
            {
                reader.MoveToContent();

                var actionInfo = new PatchDeploymentActionDto();
                actionInfo.Name = reader.GetAttributeAsString("shortName");
                actionInfo.FullName = reader.GetAttributeAsString("fullName");
                actionInfo.CurrentVersion = reader.GetOptionalAttributeAsString("currentVersion");
                actionInfo.CurrentRelease = reader.GetOptionalAttributeAsString("currentRelease");
                actionInfo.PreviousVersion = reader.GetOptionalAttributeAsString("previousVersion");
                actionInfo.PreviousRelease = reader.GetOptionalAttributeAsString("previousRelease");
                // Unknown state strings yield -1, which is stored as 255.
                actionInfo.State = (byte)ToActionState(reader.GetAttributeAsString("state"));
                actionInfo.IsDependency = reader.GetAttributeAsBoolean("isDependency");
                actionInfo.InstalledOn = reader.GetOptionalAttributeAsDateTime("deploymentTime");
                reader.MoveToElement();

                return actionInfo;
            }
        }
    }
}
