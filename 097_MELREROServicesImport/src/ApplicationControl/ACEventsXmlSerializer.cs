/*
 * Converts an agent's application control events XML into a single Result that wraps one
 * ACEventsDto. Deserialize first turns the binary header into an agent header and drops results
 * that lack one or have no machine name. It then lets AgentError.HandleErrors return an error
 * result; if that yields nothing, ReadResult parses the Events element and fills in timing,
 * identity and machine data from the header.
 */
namespace MELRERO.Services.Import.ApplicationControl
{
	using System;
	using System.Linq;
	using System.Xml;

	using MELRERO.Agent.Common;
	using MELRERO.Core;
	using MELRERO.Core.Sockets;
	using MELRERO.Core.Xml;
	using MELRERO.Engines;
	using MELRERO.Engines.ResultEntities;
	using MELRERO.Services.Import.BatchImporter;

	using static AppControl.Capability.AppControlCapability;

	/// <summary>
	/// Provides logic for deserializing Application Manager XML result data.
	/// </summary>
	internal sealed class ACEventsXmlSerializer : IResultXmlSerializer<ACEventsDto>
	{
		/// <inheritdoc />
		public Result<ACEventsDto> Deserialize( Guid id, XmlReader reader, BinaryHeader resultHeader )
		{
			Argument.NotNull( reader, "reader" );

			var agentResultHeader = resultHeader != null ? AgentResultHeader.TryCreate( resultHeader ) : null;

			// A null header, a header that TryCreate rejects, or an empty machine name all end
			// here with a logged error and a null result rather than an exception.
			if(agentResultHeader == null || string.IsNullOrEmpty( agentResultHeader.AgentMachineName ))
			{
				Trace.Out().Error( "AppControl Events result document with id '{0}' is an incomplete agent result.", id );
				return null;
			}

			// A non-null result from AgentError.HandleErrors is returned as is, and only when it
			// yields null does ReadResult parse the events.
			return AgentError.HandleErrors<ACEventsDto>( reader, agentResultHeader ) ?? ReadResult( reader, agentResultHeader );
		}

		/// <summary>
		/// Read the results and map to a <see cref="Result{ACEvents}"/>.
		/// </summary>
		private static Result<ACEventsDto> ReadResult( XmlReader reader, AgentResultHeader agentResultHeader )
		{
			reader.MoveToContent();
			// MoveToContent skips the declaration and whitespace first, so this check applies to
			// the root element.
			reader.MustBeOnElement( "Events" );
			var acResults = ACEventsDto.LoadFromXml( reader );
			var endTime = agentResultHeader.SubmissionTime;

			//The startTime is not supplied by the agent, so we just use the endTime here
			Result<ACEventsDto> acEventResult = new Result<ACEventsDto>
			{
				OriginatorSite = agentResultHeader?.ToOriginatorSite() ?? ResultsOriginatorSource.CreateLocalConsoleOriginator(),
				Ended = endTime,
				EngineId = ApplicationManagerEngineGuid,
				Id = AppControl.Capability.CollectEventsOperation.OperationGuid,
				OperationSource = SourceType.Operation,
				Started = endTime,
			};

			acResults.AgentIdentity = agentResultHeader.AgentId;
			// Takes the first routable address; this is null when Addresses is null or none is
			// routable, and that null is passed on to ParseMachine.
			var firstAddress = agentResultHeader.Addresses?.FirstOrDefault( ip => ip.IsRoutable() );
			acResults.Machine = ScanMachineParser.ParseMachine( agentResultHeader, firstAddress);
			// The result carries exactly this one DTO.
			acEventResult.ResolutionResults = new[]{ acResults };

			return acEventResult;
		}
	}
}
