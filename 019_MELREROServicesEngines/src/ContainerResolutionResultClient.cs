/*
 * Packages container resolution results for one scan run and hands them to a result sink as
 * compressed binary XML. A client is built once per run by CreateClientForPowerShell, which fixes
 * the engine id, engine version, run name, run id and caller site, and those values are stamped on
 * every result it sends. SubmitAsync sends one batch per container result. SubmitCompletionAsync
 * sends a final batch that carries the expected count and no resolution results. Both go through
 * CreateScanResult, CreateResultBatch and SubmitBatchAsync, so every batch holds exactly one scan
 * result.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.Policy;
using MELRERO.Engines.PowerShell;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.Services.Engines
{
	internal sealed class ContainerResolutionResultClient
	{
		private readonly Guid _engineUid;
		private readonly Version _engineVersion;
		private readonly ResultsOriginator _originator;
		private readonly IResultSink _resultSink;
		private readonly Guid _scanId;
		private readonly string? _scanName;

		private ContainerResolutionResultClient(IResultSink resultSink, ResultsOriginator originator, Guid engineUid, Version engineVersion, string? scanName, Guid scanId)
		{
			Argument.NotNull(resultSink, nameof(resultSink));
			Argument.NotNull(originator, nameof(originator));
			Argument.NotNull(engineVersion, nameof(engineVersion));

			_resultSink = resultSink;
			_originator = originator;
			_engineUid = engineUid;
			_engineVersion = engineVersion;
			_scanName = scanName;
			_scanId = scanId;
		}

		internal static ContainerResolutionResultClient CreateClientForPowerShell(IResultSink resultSink, Guid runUid, ScriptEngineInput engineInitialization)
		{
			Argument.NotNull(engineInitialization, nameof(engineInitialization));

			// The version reported is that of the assembly holding MultiMachineJalreNix, not
			// that of this service.
			var engineVersion = Assembly.GetAssembly(typeof(MultiMachineJalreNix)).GetName().Version;

			var originator = new ResultsOriginator
			{
				Uri = engineInitialization.CallerSite
			};

			return new ContainerResolutionResultClient(resultSink, originator, AgentEngineId.PowerShellEngine, engineVersion, engineInitialization.RunInformationData.RunName, runUid);
		}

		internal Task SubmitAsync(ContainerResolutionResult containerResolutionResult, CancellationToken cancellationToken)
		{
			var scanResult = CreateScanResult();
			// Exactly one DTO goes out per call. A run with three container results therefore
			// sends three batches plus the completion batch.
			scanResult.ResolutionResults = new[] { MapContainerResult(containerResolutionResult) };

			var resultBatch = CreateResultBatch(scanResult);

			return SubmitBatchAsync(resultBatch, cancellationToken);
		}

		internal Task SubmitCompletionAsync(int expectedResolutionResultCount, CancellationToken cancellationToken)
		{
			var scanResult = CreateScanResult();
			scanResult.ExpectedResultCount = expectedResolutionResultCount;
			scanResult.ResolutionResults = Array.Empty<ResolutionResultDto>();

			var resultBatch = CreateResultBatch(scanResult);

			return SubmitBatchAsync(resultBatch, cancellationToken);
		}

		private static ResultBatch<ResolutionResultDto> CreateResultBatch(Result<ResolutionResultDto> scanResult)
		{
			var resultBatch = new ResultBatch<ResolutionResultDto>();

			resultBatch.Originator = scanResult.OriginatorSite;
			// Each batch gets a new Id, while the scan result inside it reuses the run id, so all
			// batches of one run share a scan Id.
			resultBatch.Id = Guid.NewGuid();

			resultBatch.Results = new[] { scanResult };

			return resultBatch;
		}

		private Result<ResolutionResultDto> CreateScanResult()
		{
			var scanResult = new Result<ResolutionResultDto>();

			scanResult.Ended = DateTime.UtcNow;
			scanResult.EngineId = _engineUid;
			scanResult.EngineVersion = _engineVersion.ToString();
			scanResult.FriendlyName = _scanName;
			scanResult.Id = _scanId;

			scanResult.OriginatorSite = new ResultsOriginator
			{
				ContextUser = EnvironmentExtensions.GetUserName(UserNameFormat.DomainBackslashUser),
				ExtendedProperties = new[] { new ExtendedProperty("ContextUserSid", EnvironmentExtensions.GetUserSid().Value) },
				Uri = _originator.Uri
			};

			scanResult.ResultType = ResultType.ResolutionResult;

			return scanResult;
		}

		private static ResolutionResultDto MapContainerResult(ContainerResolutionResult containerResult)
		{
			// The code is cast by numeric value, so the two enums must keep matching member
			// values.
			var resolutionResultDto = new ResolutionResultDto
			{
				Id = Guid.NewGuid(),
				ExtendedProperties = ExtendedProperty.FromPropertyBag(containerResult.ExtendedProperties),
				Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)containerResult.Code,
				Ended = DateTime.UtcNow
			};

			if (containerResult.Code == ResolutionResultCode.None)
			{
				resolutionResultDto.NativeCode = null;
				resolutionResultDto.Message = null;
			}
			else
			{
				// Don't search InnerException recursively.
				if (containerResult.Error?.InnerException is Win32Exception win32)
				{
					resolutionResultDto.NativeCode = win32.NativeErrorCode;
					resolutionResultDto.Message = win32.Message;
				}
				else if (containerResult.Error != null)
				{
					// An Error wrapping a Win32Exception reports the inner NativeErrorCode and
					// message. Any other Error reports its own HResult and message. A null Error
					// leaves both fields unset.
					resolutionResultDto.NativeCode = containerResult.Error.HResult;
					resolutionResultDto.Message = containerResult.Error.Message;
				}
			}

			return resolutionResultDto;
		}

		private async Task SubmitBatchAsync(ResultBatch<ResolutionResultDto> batch, CancellationToken cancellationToken)
		{
			var serializer = SerializerFactory.CreateSerializer<ResolutionResultDto>();

			using var results = new MemoryStream();
			// The header is written uncompressed ahead of the gzip data, so a reader can learn the
			// result type and format before decompressing.
			BinaryHeader.Write(BinaryHeaderExtensions.CreateResultHeader(ResultTypeId.ToResultTypeId(ResultType.ResolutionResult), SerializationFormat.Xml), results);
			// leaveOpen is true, so disposing the gzip stream flushes its final block without
			// closing the MemoryStream. The block must end before rewinding, or the payload is cut
			// short.
			using (var gzipStream = new GZipStream(results, CompressionMode.Compress, true))
			using (var dictionaryWriter = XmlDictionaryWriter.CreateBinaryWriter(gzipStream))
			{
				serializer.WriteObject(dictionaryWriter, batch);
			}

			results.Position = 0;

			// The stream, rewound to include the header, is disposed only after AddAsync's task
			// completes.
			await _resultSink.AddAsync(results, cancellationToken).ConfigureAwait(false);
		}
	}
}
