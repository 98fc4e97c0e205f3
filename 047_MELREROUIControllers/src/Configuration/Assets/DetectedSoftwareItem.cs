/*
 * Builds display items for installed software found on machines. SoftwareAssetController asks the
 * software asset repository for SoftwareAsset records for the given machines, on a task started
 * through ThreadingExtensions.RunOnDefaultAsync, and passes the caller's cancellation token
 * through. DetectedSoftwareItem.Bind wraps each record. Each wrapper exposes the record's fields
 * read-only, except the language name, which it resolves once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.AssetInventory.Software;
using MELRERO.Data.Protect.Machines;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;

namespace MELRERO.UI.Controllers.Configuration.Assets
{
    /// <summary>
    /// Keyed by the asset's Id, which UniqueId exposes.
    /// </summary>
    public sealed class DetectedSoftwareItem : IKeyedType<Int32>
    {
        private readonly String _language;
        private readonly SoftwareAsset _softwareAsset;

        public DetectedSoftwareItem(SoftwareAsset softwareAsset)
        {
            Argument.NotNull(softwareAsset, "softwareAsset");

            _softwareAsset = softwareAsset;
            // The language name is resolved from LanguageId once, so later reads of Language do no
            // lookup.
            _language = _softwareAsset.LanguageId.FindPresentationCultureName();
        }

        public DateTime? InstallDate => _softwareAsset.InstallDate;

        public String Language => _language;

        public String MachineName => _softwareAsset.MachineName;

        public String Name => _softwareAsset.Name;

        public String Publisher => _softwareAsset.Publisher;

        /// <summary>
        /// Returns the same text as Name.
        /// </summary>
        public String SoftwareName => Name;

        public String Version => _softwareAsset.DisplayVersion;

        public Int32 UniqueId => _softwareAsset.Id;

        internal static DetectedSoftwareItem[] Bind(IEnumerable<SoftwareAsset> softwareAssets)
        {
            return softwareAssets.Select(asset => new DetectedSoftwareItem(asset)).ToArray();
        }
    }

    public static class SoftwareAssetController
    {
        private static async Task<IReadOnlyList<DetectedSoftwareItem>> FindAllSoftwareAssetsInternalAsync(IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            var softwareAssets = await RepositoryFactory.Current.CreateInstance<ISoftwareAssetRepository>().FindAsync(machines.ToMachineSummaries(), cancellationToken).ConfigureAwait(false);

            return DetectedSoftwareItem.Bind(softwareAssets);
        }

        /// <summary>
        /// A null machines argument is rejected. An empty collection returns an already completed
        /// empty list, and the token is never observed in that case.
        /// </summary>
        public static Task<IReadOnlyList<DetectedSoftwareItem>> FindAllSoftwareAssetsAsync(IReadOnlyCollection<Machine> machines, CancellationToken cancellationToken)
        {
            Argument.NotNull(machines, "machines");

            if (machines.Count == 0)
            {
                return Task.FromResult((IReadOnlyList<DetectedSoftwareItem>)Array.Empty<DetectedSoftwareItem>().AsReadOnlyList());
            }

            return ThreadingExtensions.RunOnDefaultAsync(() => FindAllSoftwareAssetsInternalAsync(machines, cancellationToken));
        }
    }
}
