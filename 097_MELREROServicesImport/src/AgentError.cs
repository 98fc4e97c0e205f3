/*
 * Detects whether an agent result document reports an error instead of results. If it does, the
 * error is logged as a failed operation and an empty result is returned. HandleErrors calls
 * ParseError to read the error element. LogEngineErrors picks an operation name from the engine
 * and OS type and logs only for flagged pairs. CreateEmptyResult copies the header's identity
 * fields, so the submission still gets a result with no machine results.
 */
using System;
using System.Globalization;
using System.Xml;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.Services.Logging;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import
{
	internal static class AgentError
	{
		internal static Result<TResultDto> HandleErrors<TResultDto>(XmlReader reader, AgentResultHeader resultHeader)
			 where TResultDto : MachineResult
		{
			var engineError = AgentError.ParseError(reader);

			// Null means the document is not an error, so the caller goes on to parse real
			// results.
			if (engineError == null)
			{
				return null;
			}

			AgentError.LogEngineErrors(resultHeader, engineError);

			return AgentError.CreateEmptyResult<TResultDto>(resultHeader);
		}

		internal static EngineError ParseError(XmlReader reader)
		{
			// Skips declarations, whitespace and comments so the element check looks at the root.
			reader.MoveToContent();

			if (!reader.IsOnElement("error"))
			{
				return null;
			}

			long number = reader.GetAttributeAsInt64("number");
			// ReadSubtree needs the reader on the element, not on the attribute just read.
			reader.MoveToElement();

			// Disposing the subtree reader at the end of this block leaves the outer reader on the
			// error element's end tag.
			using (var subReader = reader.ReadSubtree())
			{
				string description = null;

				// Read steps from the description element onto its text node so Value holds the
				// message; without a description element the message stays null.
				if (subReader.ReadToFollowing("description"))
				{
					subReader.Read();
					description = subReader.Value;
				}

				return new EngineError(number, description);
			}
		}

		/// <summary>
		/// On LinuxRemote and WindowsMacAgent only the listed engines are flagged, so errors from
		/// any other engine there are not logged. Every other OS type is flagged under the general
		/// agent operation name.
		/// </summary>
		private static (bool IsErrorForSupplementalResults, string OperationName) ConvertEngineIdToName(Guid engineId, OSType osType)
		{
			switch (osType)
			{
				case OSType.LinuxRemote:
					if (engineId == AgentEngineId.SafeRebootEngine)
					{
						return (true, Resources.PowerManagement);
					}

					if (engineId == AgentEngineId.LinuxPatchEngineId)
					{
						return (true, Resources.Linux);
					}

					return (false, Resources.Linux);

				case OSType.WindowsMacAgent:
					if (engineId == AgentEngineId.WindowsPatchEngine)
					{
						return (true, Resources.Patch);
					}

					if (engineId == AgentEngineId.AssetEngine)
					{
						return (true, Resources.AssetInventory);
					}

					if (engineId == AgentEngineId.SafeRebootEngine)
					{
						return (true, Resources.PowerManagement);
					}

					if (engineId == AgentEngineId.WindowsPatchDeployEngine)
					{
						return (true, Resources.Windows);
					}

					return (false, Resources.Windows);

				default:
					return (true, Resources.GeneralAgentOperation);
			}
		}

		private static Result<TResultDto> CreateEmptyResult<TResultDto>(AgentResultHeader resultHeader) where TResultDto : MachineResult
		{
			return new Result<TResultDto>
			{
				Ended = resultHeader.SubmissionTime,
				EngineId = resultHeader.EngineId,
				ResolutionResults = Array.Empty<TResultDto>(),
				OriginatorSite = resultHeader.ToOriginatorSite(),
				Id = resultHeader.SubmissionId,
			};
		}

		private static void LogEngineErrors(AgentResultHeader header, EngineError error)
		{
			(bool isErrorForSupplementalResults, string operationName) = ConvertEngineIdToName(header.EngineId, header.AgentOSType);

			if (isErrorForSupplementalResults)
			{
				// The log text is the machine name, " - ", then the message from
				// LookupErrorMessage.
				OperationLogTracker.CreateAndComplete(operationName, OperationType.AgentEngine, OperationStatus.Failed, header.AgentMachineName + " - " + AgentError.LookupErrorMessage(error));
			}
		}

		private static string LookupErrorMessage(EngineError engineError)
		{
			switch (engineError.Code)
			{
				case 0xE0640066L:
					return Resources.DispatchErrorInvalidEngine;

				case 0xE0640067L:
					return Resources.DispatchErrorInvalidTask;

				case 0xE0640068L:
					return Resources.DispatchErrorAccessDenied;

				case 0xE0640069L:
					return Resources.DispatchErrorEngineFailed;

				case 0xE064006AL:
					return Resources.DispatchErrorEngineUnavailable;

				case 0xE064006BL:
					return Resources.DispatchErrorUnsupported;

				case 0xE064006CL:
					return Resources.DispatchErrorNoPolicy;

				default:
					// Unknown codes are traced with their raw message when it has text, then
					// reported with the generic unexpected-error text formatted with the code.
					if (!string.IsNullOrWhiteSpace(engineError.Message))
					{
						Trace.Out().Error("Unknown error: '{0}' Message: '{1}'", engineError.Code, engineError.Message);
					}

					return string.Format(CultureInfo.CurrentCulture, Resources.DispatchErrorUnexpected_1, engineError.Code);
			}
		}
	}
}
