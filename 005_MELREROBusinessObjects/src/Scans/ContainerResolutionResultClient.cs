/*
 * Packages container resolution results from a scan into a batch holding one result and hands it
 * to an injected result sink. The public entry points either take the originating console site or
 * look it up from the local console identity, then build one scan-level result whose children are
 * the mapped resolution results. The batch is written by a shared data contract serializer into an
 * in-memory buffer behind a binary header, compressed with gzip, and pushed to the sink with a
 * short retry loop for communication and timeout failures. An empty result collection ends the
 * call before anything is built or sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.BusinessObjects.Scans
{
    public sealed class ContainerResolutionResultClient
    {
        readonly IResultSink _resultSink;
        /// <summary>
        /// Static, so every instance shares it; it is created once for the DTO type and used only
        /// while writing a batch.
        /// </summary>
        private readonly static DataContractSerializer _serializer = SerializerFactory.CreateSerializer<ResolutionResultDto>();

        public ContainerResolutionResultClient(IResultSink resultSink)
        {
            _resultSink = resultSink;
        }

        /// <summary>
        /// Convenience overload that first resolves the originating console from the local console
        /// identity, so the repository lookup happens even when the result collection turns out to
        /// be empty.
        /// </summary>
        public async  Task SubmitAsync(string scanName, Guid scanId, ResultType scanType, Guid engineUid, Version engineVersion, IReadOnlyCollection<ContainerResolutionResult> containerResolvableResults, CancellationToken cancellationToken)
        {
            var originatingConsole = await FindConsoleSiteAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

            await SubmitAsync(originatingConsole, scanName, scanId, scanType, engineUid, engineVersion, containerResolvableResults, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
        public async Task SubmitAsync(Site originatingConsole, string scanName, Guid scanId, ResultType scanType, Guid engineUid, Version engineVersion, IReadOnlyCollection<ContainerResolutionResult> containerResolvableResults, CancellationToken cancellationToken)
        {
            Argument.NotNull(originatingConsole, "originatingConsole");
            Argument.NotNull(engineVersion, "engineVersion");
            Argument.NotNull(containerResolvableResults, "containerResolvableResults");

            // Nothing is sent for an empty collection: no batch is created and the sink is never
            // called.
            if (containerResolvableResults.Count == 0)
            {
                return;
            }

            var scanResult = CreateScanResult(originatingConsole, scanName, scanId, scanType, engineUid, engineVersion);
            // Each input result becomes its own DTO with a fresh id and its own end timestamp.
            scanResult.ResolutionResults = containerResolvableResults.Select(MapContainerResolvableResult).ToArray();

            var batch = CreateResultBatch(scanResult);

            await SubmitBatchAsync(batch, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }
        /// <summary>
        /// Wraps exactly one scan result; the batch originator is the same object as the result's
        /// originator, and each call gives the batch a new random id.
        /// </summary>
        static ResultBatch<ResolutionResultDto> CreateResultBatch(Result<ResolutionResultDto> scanResult)
        {
            return new ResultBatch<ResolutionResultDto>
            {
                Originator = scanResult.OriginatorSite,
                Id = Guid.NewGuid(),
                Results = new[]
                {
                    scanResult
                }
            };
        }
        /// <summary>
        /// The scan end time is taken now, in UTC, rather than passed in; the originator records
        /// the console URI plus the current process user's name, and that user's SID as an extended
        /// property.
        /// </summary>
        static Result<ResolutionResultDto> CreateScanResult(Site originatingConsole, string scanName, Guid scanId, ResultType scanType, Guid engineUid, Version engineVersion)
        {
            return new Result<ResolutionResultDto>
            {
                Ended = DateTime.UtcNow,
                EngineId = engineUid,
                EngineVersion = engineVersion.ToString(),
                FriendlyName = scanName,
                Id = scanId,
                OriginatorSite = new ResultsOriginator
                {
                    Uri = originatingConsole.Uri.ToString(),
                    ContextUser = EnvironmentExtensions.GetUserName(UserNameFormat.DomainWithoutDomainSeparator),
                    ExtendedProperties = new[]
            {
                new ExtendedProperty("ContextUserSid", EnvironmentExtensions.GetUserSid().Value)
            }
                },
                ResultType = scanType
            };
        }
        static async Task<Site> FindConsoleSiteAsync(CancellationToken cancellationToken)
        {
            var consoleRepo = RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>();
            ConsoleIdentity consoleInfo = await consoleRepo.FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            return SiteCreator.CreateFromLocalConsole(consoleInfo);
        }
        /// <summary>
        /// The code is converted by a numeric cast, so each ContainerResolutionResult code value
        /// must have the same number in ResolutionResultCodeDto.
        /// </summary>
        static ResolutionResultDto MapContainerResolvableResult(ContainerResolutionResult containerResolutionResult)
        {
            return new ResolutionResultDto
            {
                Id = Guid.NewGuid(),
                ExtendedProperties = ExtendedProperty.FromPropertyBag(containerResolutionResult.ExtendedProperties),
                Code = (ResolutionResultCodeDto)containerResolutionResult.Code,
                Ended = DateTime.UtcNow
            };
        }
        async Task SubmitBatchAsync(ResultBatch<ResolutionResultDto> batch, CancellationToken cancellationToken)
        {
            using (var buffer = new MemoryStream())
            {
                // The header is written uncompressed ahead of the gzip data and always uses the
                // Console result type, whatever scan type the batch carries.
                BinaryHeader resultHeader = ResultTypeId.ToResultTypeId(ResultType.Console).CreateResultHeader(SerializationFormat.Gzip);
                BinaryHeader.Write(resultHeader, buffer);
                // leaveOpen is true, so disposing the XML and gzip writers flushes the compressed
                // tail into the buffer without closing it; the buffer is then rewound so the sink
                // reads from the header onward.
                using (var gzip = new GZipStream(buffer, CompressionMode.Compress, true))
                {
                    using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(gzip))
                    {
                        _serializer.WriteObject(writer, batch);
                    }
                }
                buffer.Seek(0L, SeekOrigin.Begin);

                // Allows up to three sends. After a CommunicationException or TimeoutException,
                // attempts 0 and 1 wait two seconds and try again, and attempt 2 rethrows, so the
                // worst case waits four seconds before failing. Any other exception, including
                // cancellation during the delay, escapes at once.
                var attempt = 0;

                while (attempt < 3)
                {
                    try
                    {
                        await _resultSink.AddAsync(buffer, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

                        return;
                    }
                    catch (CommunicationException)
                    {
                        if (attempt >= 2)
                        {
                            throw;
                        }
                        await Task.Delay(TimeSpan.FromSeconds(2.0), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    }
                    catch (TimeoutException)
                    {
                        if (attempt >= 2)
                        {
                            throw;
                        }
                        await Task.Delay(TimeSpan.FromSeconds(2.0), cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                    }
                    attempt++;
                }
            }
        }
    }
}
