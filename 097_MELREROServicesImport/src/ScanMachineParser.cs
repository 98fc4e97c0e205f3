/*
 * Converts an agent result header into engine result entities. ToResult builds the top-level
 * result from the originator, submission time, engine id and operation id. It attaches the
 * launching user and SID when the header has them. ToSingleMachineResult places one machine result
 * for the agent's own machine, built by ParseMachine, beneath that result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using MELRERO.Agent.Common;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using Platform = MELRERO.Engines.ResultEntities.Platform;

namespace MELRERO.Services.Import
{
	internal static class ScanMachineParser
	{
		internal static Result<T> ToResult<T>(AgentResultHeader resultHeader, Guid operationId, ResultType type)
			where T : MachineResult
		{
			var result = new Result<T>
			{
				OriginatorSite = resultHeader.ToOriginatorSite(),
				Ended = resultHeader.SubmissionTime,
				EngineId = resultHeader.EngineId,
				Id = operationId,
				OperationSource = SourceType.UnknownAgent,
				ResultType = type
			};

			if (resultHeader.LaunchingUserAuthorityName != null && resultHeader.LaunchingUserName != null)
			{
				result.OriginatorSite.ContextUser = string.Format(
					CultureInfo.InvariantCulture,
					"{0}\\{1}",
					resultHeader.LaunchingUserAuthorityName, 
					resultHeader.LaunchingUserName);
			}

			if (resultHeader.LaunchingUserSid != null)
			{
				result.OriginatorSite.ExtendedProperties = new[]
				{
					new ExtendedProperty("ContextUserSid", resultHeader.LaunchingUserSid)
				};
			}

			return result;
		}

		/// <summary>
		/// The machine takes the first routable header address, or none when the header has no
		/// addresses or none is routable. The machine result uses the submission id, while the
		/// top-level result uses the operation id.
		/// </summary>
		internal static Result<T> ToSingleMachineResult<T>(this AgentResultHeader resultHeader, Guid operationId, ResultType type)
			where T : MachineResult, new()
		{
			IPAddress routableAddress = resultHeader.Addresses?.FirstOrDefault(IPAddressExtensions.IsRoutable);

			var machineResult = new T
			{
				Machine = ParseMachine(resultHeader, routableAddress),
				Id = resultHeader.SubmissionId,
				Ended = resultHeader.SubmissionTime
			};

			Result<T> result = ToResult<T>(resultHeader, operationId, type);
			result.ResolutionResults = new[] { machineResult };

			return result;
		}

		/// <summary>
		/// The NetBIOS domain falls back to the agent domain when blank, and architecture and OS
		/// type are narrowed to bytes.
		/// </summary>
		internal static Machine ParseMachine(AgentResultHeader resultHeader, IPAddress address) =>
			new Machine
			{
				Address = address?.GetAddressBytes(),
				NetBiosName = resultHeader.AgentMachineName,
				NetBiosDomain = !string.IsNullOrWhiteSpace(resultHeader.AgentNetBiosDomain) ?
					resultHeader.AgentNetBiosDomain : resultHeader.AgentDomain,
				DnsName = resultHeader.AgentDnsName,
				Platform = new Platform
				{
					Architecture = (byte)resultHeader.AgentArchitecture,
					Distribution = resultHeader.AgentDistributionName,
					OSType = (byte)resultHeader.AgentOSType,
					PlatformVersion = resultHeader.AgentOSVersion
				}
			};
	}
}
