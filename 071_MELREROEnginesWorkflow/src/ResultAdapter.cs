/*
 * Builds the envelopes sent to the result sink. Every batch holds exactly one scan result, stamped
 * with the scan's identity, the engine, the originator and the current user. That scan result
 * carries either a set of resolution results or expected counts. CreateScanResult fills the common
 * fields, and the CreateBatch overloads add the payload and wrap it under a fresh batch Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.BusinessObjects.Configuration;

using MELRERO.Core;

using MELRERO.Engines.ResultEntities;

namespace MELRERO.Engines.Workflow
{
    internal static class ResultAdapter<TResolutionEntityDto>
        where TResolutionEntityDto : ResolutionEntityDto
    {
        internal static ResultBatch<TResolutionEntityDto> CreateBatch(ScanResultParameters resultParams, IEnumerable<TResolutionEntityDto> resolutionResults)
        {
            Result<TResolutionEntityDto> scanResult = CreateScanResult(null, null, resultParams, null);
            // A null sequence leaves ResolutionResults null. Otherwise, the sequence is copied to
            // an array at this point, so later changes to the source are not seen.
            scanResult.ResolutionResults = resolutionResults?.ToArray();

            return CreateBatch(scanResult);
        }

        internal static ResultBatch<TResolutionEntityDto> CreateBatch(Result<TResolutionEntityDto> scanResult)
        {
            // The batch originator is the same object as the scan result's originator site.
            return new ResultBatch<TResolutionEntityDto>
            {
                Originator = scanResult.OriginatorSite,
                Id = Guid.NewGuid(),
                Results = new[] { scanResult }
            };
        }

        /// <summary>
        /// Progress and completion batches use this overload: they carry counts but no resolution
        /// results.
        /// </summary>
        internal static ResultBatch<TResolutionEntityDto> CreateBatch(ScanResultParameters resultParams, int expectedResultCount, int? expectedResolutionResultCount)
        {
            Result<TResolutionEntityDto> scanResult = CreateScanResult(null, null, resultParams, null);
            scanResult.ExpectedResultCount = expectedResultCount;
            scanResult.ExpectedResolutionResultCount = expectedResolutionResultCount;

            return CreateBatch(scanResult);
        }

        /// <summary>
        /// Content date, version and start time come from the caller and may be null; every
        /// CreateBatch overload passes null for all three. Ended is the moment of creation.
        /// </summary>
        internal static Result<TResolutionEntityDto> CreateScanResult(DateTime? contentDate, string contentVersion, ScanResultParameters resultParams, DateTime? startedOn)
        {
            // The template id is tagged ScanTemplateId for Asset results and AssetTemplateId for
            // every other result type; without a template id, there are no extended properties.
            // The originator records the running account's name and SID.
            return new Result<TResolutionEntityDto>
            {
                DataDate = contentDate,
                DataVersion = contentVersion,
                Ended = DateTime.UtcNow,
                EngineId = resultParams.EngineUid,
                EngineVersion = STEnvironment.ProductVersion.ToString(),
                ExtendedProperties = resultParams.TemplateId.HasValue
                    ? new[]
                    {
                        new ExtendedProperty(resultParams.ResultType == ResultType.Asset ? 
                            "ScanTemplateId" : "AssetTemplateId", 
                            resultParams.TemplateId.Value)
                    }
                    : null,
                FriendlyName = resultParams.ScanName,
                Id = resultParams.ScanUid,
                OriginatorSite = new ResultsOriginator
                {
                    Uri = resultParams.OriginatorSite.Uri.ToString(),
                    ContextUser = EnvironmentExtensions.GetUserName(UserNameFormat.SamCompatible),
                    ExtendedProperties =
                        new[]
                        {
                            new ExtendedProperty("ContextUserSid", EnvironmentExtensions.GetUserSid().Value)
                        }
                },
                OperationSource = resultParams.Source,
                ResultType = resultParams.ResultType,
                Started = startedOn
            };
        }
    }

}
