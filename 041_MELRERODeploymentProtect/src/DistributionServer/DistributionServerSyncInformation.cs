/*
 * Summarizes one comparison run across distribution servers: it keeps the per-server results and
 * builds one list of every file name found in their directory results. File names are merged
 * case-insensitively, so "A.cab" reported for one server and "a.cab" for another become a single
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers;
using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Deployment.Protect.DistributionServer
{
    public sealed class DistributionServerSyncInformation
    {
        private readonly List<DistributionServerInformation> _referencedDistributionServers;
        private readonly string[] _referencedFileNames;

        /// <summary>
        /// The caller's list is stored as the same object, not copied, so later changes to it show
        /// through ReferencedDistributionServers.
        /// </summary>
        internal DistributionServerSyncInformation( List<DistributionServerInformation> distributionServerInformations)
        {
            _referencedDistributionServers = distributionServerInformations;

            HashSet<string> referencedFileNames = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
            var distributionServerDirectoryInformation = distributionServerInformations.SelectMany( distributionServerInformation => distributionServerInformation.DistributionServerDirectoryInformation );
            foreach ( DistributionServerDirectoryInformation serverDirectoryInformation in distributionServerDirectoryInformation )
            {
                referencedFileNames.UnionWith( serverDirectoryInformation.DistributionFileInfo.Select( n => n.Name ) );
            }

            // HashSet order is not defined, so ReferencedFileNames has no guaranteed order. A
            // server built only with a SyncError has an empty directory dictionary and adds no
            // names.
            _referencedFileNames = referencedFileNames.ToArray();
        }

        /// <summary>
        /// A collection of distribution servers.
        /// </summary>
        public IReadOnlyList<DistributionServerInformation> ReferencedDistributionServers
        {
            get { return _referencedDistributionServers; }
        }

        /// <summary>
        /// A collection of files on directories on distribution servers
        /// </summary>
        public IReadOnlyList<string> ReferencedFileNames
        {
            get { return _referencedFileNames; }
        }
    }
}
