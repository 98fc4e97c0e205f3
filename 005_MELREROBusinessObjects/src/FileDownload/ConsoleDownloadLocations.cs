using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>Console download locations.</summary>
    public sealed class ConsoleDownloadLocations
    {
        /// <summary>
        /// Both fields are always set, because missing rows are replaced with defaults when the
        /// object is built. The properties can therefore write through without null checks.
        /// </summary>
        private readonly DownloadFileLocation _definitionsDownload;
        private readonly DownloadFileLocation _patchesDownload;

        private ConsoleDownloadLocations(DownloadFileLocation definitionsDownload, DownloadFileLocation patchesDownload)
        {
            _definitionsDownload = definitionsDownload;
            _patchesDownload = patchesDownload;
        }

        /// <summary>Gets or sets the definitions custom location.</summary>
        /// <value>The definitions custom location.</value>
        public string DefinitionsCustomLocation
        {
            get => _definitionsDownload.CustomDownloadLocation;
            set => _definitionsDownload.CustomDownloadLocation = value;
        }

        /// <summary>Gets or sets the distribution server identifier of the definitions.</summary>
        /// <value>The distribution server identifier.</value>
        public int DefinitionsDistributionServerId
        {
            // A missing distribution server reads as 0. Setting any value, including 0, stores a
            // non-null identifier.
            get => _definitionsDownload.DistributionServerId.GetValueOrDefault();
            set => _definitionsDownload.DistributionServerId = value;
        }

        /// <summary>Gets or sets the definitions download source option.</summary>
        /// <value>The definitions download source option.</value>
        public DownloadSourceOption DefinitionsDownloadSourceOption
        {
            get => _definitionsDownload.DownloadSource;
            set => _definitionsDownload.DownloadSource = value;
        }

        /// <summary>Gets or sets the patches custom location.</summary>
        /// <value>The patches custom location.</value>
        public string PatchesCustomLocation
        {
            get => _patchesDownload.CustomDownloadLocation;
            set => _patchesDownload.CustomDownloadLocation = value;
        }

        /// <summary>Gets or sets the distribution server identifier of the patches.</summary>
        /// <value>The distribution server identifier.</value>
        public int PatchesDistributionServerId
        {
            // A missing distribution server reads as 0. Setting any value, including 0, stores a
            // non-null identifier.
            get => _patchesDownload.DistributionServerId.GetValueOrDefault();
            set => _patchesDownload.DistributionServerId = value;
        }

        /// <summary>Gets or sets the patches download source option.</summary>
        /// <value>The patches download source option.</value>
        public DownloadSourceOption PatchesDownloadSourceOption
        {
            get => _patchesDownload.DownloadSource;
            set => _patchesDownload.DownloadSource = value;
        }

        /// <summary>Creates the asynchronous.</summary>
        /// <param name="cancellationToken">A <see cref="CancellationToken" />.</param>
        /// <returns>An asynchronous result that yields a ConsoleDownloadLocations</returns>
        public static async Task<ConsoleDownloadLocations> CreateAsync(CancellationToken cancellationToken)
        {
            IEnumerable<DownloadFileLocation> locations = await RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>()
                .FindDownloadFileLocationAsync(cancellationToken).ConfigureAwait(false);
            
            return CreateDownloadLocationsInternal(locations);
        }

        /// <summary>Saves the asynchronous.</summary>
        public Task SaveAsync()
        {
            // Both sets are saved together, including defaults built at load time that were never
            // stored. Cancellation is not supported.
            return RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>()
                .UpdateAsync(new[] { _definitionsDownload, _patchesDownload }, CancellationToken.None);
        }
        
        private static ConsoleDownloadLocations CreateDownloadLocationsInternal(IEnumerable<DownloadFileLocation> locations)
        {
            DownloadFileLocation defintionsDownload = null;
            DownloadFileLocation patchesDownload = null;

            // If the repository returns more than one row for a set, the last one wins. Rows for
            // other sets are ignored.
            foreach (DownloadFileLocation location in locations)
            {
                switch (location.DownloadFileSet)
                {
                    case DownloadFileSets.Definitions:
                        defintionsDownload = location;
                        break;

                    case DownloadFileSets.Patches:
                        patchesDownload = location;
                        break;
                }
            }

            if (defintionsDownload == null)
            {
                // With no stored row, definitions default to Other and patches to Update, both
                // with no custom path and no server.
                defintionsDownload = new DownloadFileLocation(DownloadSourceOption.Other, null, null, DownloadFileSets.Definitions);
            }

            if (patchesDownload == null)
            {
                patchesDownload = new DownloadFileLocation(DownloadSourceOption.Update, null, null, DownloadFileSets.Patches);
            }

            return new ConsoleDownloadLocations(defintionsDownload, patchesDownload);
        }
    }
}
