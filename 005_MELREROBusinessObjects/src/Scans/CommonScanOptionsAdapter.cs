/*
 * Builds the scan options that scan commands share. It turns the local console's identity into an
 * originator site, converts the discovery result's machine groups and container resolution results
 * into serializable forms, and loads the environment settings for the engine operation limit. The
 * connection timeouts come from the machine registry settings, which are given in seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using STData = MELRERO.Data;
using MELRERO.Data.Services.Configuration;
using STEngines = MELRERO.Engines;
using CExtended = MELRERO.Engines.Client;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.BusinessObjects.Scans
{
    public static class CommonScanOptionsAdapter
    {
        #region Methods

        public static async Task<CExtended.CommonScanOptions> CreateCommonOptionsAsync(
            string name,
            STEngines.SourceType source,
            DiscoveryFilterResult discoveryFilterResult,
            bool useGlobalExclusion,
            CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotNull(discoveryFilterResult, "discoveryFilterResult");

            STEngines.Site originatorSite = await CreateOriginatorSiteAsync(cancellationToken).ConfigureAwait(false);
            ResolvableMachineGroup[] serializableGroups = ResolvableMachineGroup.ConvertResolvableMachineGroups(
                discoveryFilterResult.ResolvableMachineGroups);

            // The Select is deferred, so the DTOs are created each time the sequence is
            // enumerated, and every enumeration produces fresh Guid ids and Ended times rather
            // than one fixed set.
            IEnumerable<ResolutionResultDto> containerResultDtos = discoveryFilterResult
                .ContainerResolutionResults
                .Select(cr =>
                {
                    var dto = new ResolutionResultDto
                              {
                                  Id = Guid.NewGuid(),
                                  ExtendedProperties = MELRERO.Engines.ResultEntities.ExtendedProperty.FromPropertyBag(cr.ExtendedProperties),
                                  Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)cr.Code,
                                  Ended = DateTime.UtcNow
                              };

                    return dto;
                });

            EnvironmentSettings environmentSettings = await STEnvironment
                .LoadEnvironmentSettingsAsync(cancellationToken)
                .ConfigureAwait(false);

            // Both timeouts are read as whole seconds, so a setting of 30 becomes a TimeSpan of
            // 00:00:30.
            return new CExtended.CommonScanOptions(
                serializableGroups,
                containerResultDtos,
                name,
                originatorSite,
                useGlobalExclusion,
                source,
                environmentSettings.ConsoleSettings.MaxEngineOperationCount,
                TimeSpan.FromSeconds(MachineRegistryConfigurationSettings.ScanConnectionTimeout),
                TimeSpan.FromSeconds(MachineRegistryConfigurationSettings.NixScanConnectionTimeout));
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Reads the identity record of the configured console and turns it into the site that
        /// marks where the scan originates.
        /// </summary>
        private static async Task<STEngines.Site> CreateOriginatorSiteAsync(CancellationToken cancellationToken)
        {
            return SiteCreator.CreateFromLocalConsole(
                await STData
                    .RepositoryFactory
                    .Current
                    .CreateInstance<STData.Protect.Console.IConsoleIdentityRepository>()
                    .FindAsync(
                        Configuration.STEnvironment.ConsoleId,
                        cancellationToken)
                    .ConfigureAwait(false));
        }

        #endregion
    }
}
