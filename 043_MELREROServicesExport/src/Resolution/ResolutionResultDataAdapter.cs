/*
 * Loads the data for a resolution-result export and maps it to transfer objects. The console
 * identity and the export model each come from a repository built from the connection string. Each
 * is cached in a field on its first successful lookup, so later calls reuse that object for the
 * adapter's lifetime. Static helpers turn a scan into a result envelope and one resolution result
 * into a DTO.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Resolution;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities;

namespace MELRERO.Services.Export.Resolution
{
    internal sealed class ResolutionResultDataAdapter
    {
        private readonly string _connectionString;
        private ConsoleIdentity _console;
        private ResolutionResultExportModel _resolutionResultModel;
        private readonly HashSet<ResultImportExport> _resolutionResultsToExport;

        internal ResolutionResultDataAdapter(string connectionString, IEnumerable<ResultImportExport> resultsToExport)
        {
            _connectionString = connectionString;
            // Copying into a HashSet collapses entries that ResultImportExport's equality treats
            // as the same before the repository query.
            _resolutionResultsToExport = new HashSet<ResultImportExport>(resultsToExport);
        }

        /// <summary>
        /// Copies the scan's timing, data, engine and naming fields into a new envelope whose
        /// ResolutionResults are left for the caller to fill. The originator site records the
        /// scan's user, and its Uri comes from the given console.
        /// </summary>
        internal static Result<ResolutionResultDto> CreateScanResult(Scan scan, ConsoleIdentity sourceConsole, ResultType resultType)
        {
            var result = new Result<ResolutionResultDto>
            {
                Ended = scan.Date,
                DataDate = scan.DataReleaseDate,
                DataVersion = scan.DataVersion,
                EngineId = scan.ScanType.ToEngineId(),
                EngineVersion = scan.ScannerVersion,
                ExpectedResultCount = scan.ExpectedResolutionResultTotal,
                FriendlyName = scan.Name,
                ResultType = resultType,
                Id = scan.UniqueId,
                OriginatorSite = new ResultsOriginator
                {
                    ContextUser = scan.User
                },
                OperationSource = scan.OperationSource,
                Started = scan.Started
            };

            // The SID is added as an extended property only when the scan has one. Otherwise
            // ExtendedProperties is left unset.
            if (scan.UserSid != null)
            {
                result.OriginatorSite.ExtendedProperties = new[] { new ExtendedProperty("ContextUserSid", scan.UserSid.Value) };
            }

            result.OriginatorSite.Uri = MELRERO.BusinessObjects.Configuration.SiteCreator.CreateFromLocalConsole(sourceConsole).Uri.ToString();
            return result;
        }

        internal async Task<ConsoleIdentity> FindConsoleIdentityAsync(System.Threading.CancellationToken cancellationToken)
        {
            // A null result from the lookup is not cached, so the next call queries again.
            if (_console == null)
            {
                ConsoleIdentity console = await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository, string>(_connectionString)
                    .FindAsync(STEnvironment.ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                _console = console;
            }

            return _console;
        }

        internal async Task<ResolutionResultExportModel> FindResolutionResultExportModelAsync(System.Threading.CancellationToken cancellationToken)
        {
            if (_resolutionResultModel == null)
            {
                // The whole deduplicated set goes to the repository in a single call.
                ResolutionResultExportModel resolutionExportModel = await RepositoryFactory.Current.CreateInstance<IResolutionResultRepository, string>(_connectionString)
                    .FindAsync(_resolutionResultsToExport, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                _resolutionResultModel = resolutionExportModel;
            }

            return _resolutionResultModel;
        }

        /// <summary>
        /// Code is converted by numeric value from the data enum to the DTO enum. Error is always
        /// null, and the filter type is stored as its int value.
        /// </summary>
        internal static ResolutionResultDto MapResolutionResult(ResolutionResult resolutionResult)
        {
            return new ResolutionResultDto
            {
                Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)resolutionResult.Code,
                Ended = resolutionResult.Created,
                Error = null,
                ExtendedProperties = new[]
                {
                    new ExtendedProperty("DiscoveryFilterName", resolutionResult.DiscoveryFilterName),
                    new ExtendedProperty("DiscoveryFilterType", (int) resolutionResult.DiscoveryFilterType),
                    new ExtendedProperty("MachineGroupName", resolutionResult.MachineGroupName)
                },
                Id = resolutionResult.Uid,
                Message = resolutionResult.Message,
                NativeCode = resolutionResult.NativeCode,
            };
        }
    }
}
