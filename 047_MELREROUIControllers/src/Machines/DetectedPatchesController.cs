/*
 * Builds patch deployment and uninstall inputs from machine selections, loads detected patch
 * details against the Windows patch catalog model, and expands one patch into per-KB machine
 * copies tagged as installed or missing. The class has no fields, and each call creates its
 * repositories from RepositoryFactory.Current, so calls share no state. Several entry points check
 * their arguments and then hand the work to RunOnDefaultAsync. Whenever composites are built, the
 * catalog model is loaded first, because both the repository query and
 * DetectedPatchDetailCompositeStore.Build need it. A null model yields an empty result instead of
 * an exception.
 */
namespace MELRERO.UI.Controllers.Machines
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using BusinessObjects;
    using BusinessObjects.Patch;
    using BusinessObjects.Security;
    using Core;
    using Core.Collections.Generic;
    using Core.Messaging;
    using Data;
    using Data.CatalogData;
    using Data.CatalogData.Patch;
    using Data.Protect;
    using Data.Protect.Deployments;
    using Data.Protect.Machines;
    using Data.Protect.Patches;
    using Data.Protect.Patches.Results;
    using Patches;
    using Properties;
    using static System.FormattableString;
    using static BusinessObjects.ThreadingExtensions;
    using static CatalogData.CatalogDataController;
    using static Deploy.DeploySet;
    using static Data.CatalogData.ContentCultureInfo;
    using static Data.CatalogData.WindowsPatchCatalogExtensions;
    using Trace = MELRERO.UI.Controllers.Trace;

    public static class DetectedPatchesController
    {
        /// <summary>
        /// Only machines and selectedPatches are checked here; deploySet and scanId go unchanged to
        /// the internal method. The cancellation token goes both to RunOnDefaultAsync and to the
        /// inner work.
        /// </summary>
        public static Task<IReadOnlyList<PatchDeploymentInformation>> CreatePatchDeploymentInputAsync( IReadOnlyCollection<Machine> machines, IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches, Deploy.DeploySet deploySet, int scanId, CancellationToken cancellationToken )
        {
            Argument.NotNull( machines, nameof( machines ) );
            Argument.NotNull( selectedPatches, nameof( selectedPatches ) );

            return RunOnDefaultAsync( () => CreatePatchDeploymentInputInternalAsync( machines, selectedPatches, deploySet, scanId, cancellationToken ), cancellationToken );
        }

        public static async Task<IReadOnlyList<PatchDeploymentInformation>> CreatePatchUninstallInputAsync( IReadOnlyCollection<Machine> machines, IReadOnlyCollection<DetectedPatchDetailComposite> patches, int scanId, CancellationToken cancellationToken )
        {
            Argument.NotNull( machines, nameof( machines ) );
            Argument.NotNull( patches, nameof( patches ) );

            // An empty selection is logged as an error and returns an empty list, so no repository
            // is created and no query is issued.
            if ( patches.Count == 0 )
            {
                Trace.Error( "No patch selected." );
                return Array.Empty<PatchDeploymentInformation>();
            }

            try
            {
                var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentInformationRepository>();
                // The current user comes from the credential controller's adapter, cast to
                // ICredentialUserContext, and is passed to every repository query below.
                var currentUser = ( (ICredentialUserContext)Credentials.CredentialController.Create().UserCertificateManagerAdapter ).GetCurrent();

                IReadOnlyList<PatchDeploymentInformation>[] arrays;
                // Only a scanId of exactly 0 takes the lookup without a scan; any other value,
                // negatives included, goes to the scan-specific query.
                if ( scanId == 0 )
                {
                    // One query per patch, all awaited together. Each query is narrowed to the
                    // machine ids the patch reports through ContainsManagedMachine, so a patch on
                    // 2 of 5 selected machines queries only those 2 ids.
                    arrays = await Task.WhenAll( patches.Select( patch => repository.FindByMachineIdsPatchProductIdAsync( machines.Select( machine => machine.UniqueId.Item1 ).Where( patch.ContainsManagedMachine ).AsReadOnlyList(), patch.PatchProductId, currentUser, cancellationToken ) ) ).ConfigureAwait( false );
                }
                else
                {
                    arrays = await Task.WhenAll( patches.Select( patch => repository.FindByMachineIdsPatchProductIdScanIdAsync( machines.Select( machine => machine.UniqueId.Item1 ).Where( patch.ContainsManagedMachine ).AsReadOnlyList(), patch.PatchProductId, scanId, currentUser, cancellationToken ) ) ).ConfigureAwait( false );
                }

                // The per-patch results are joined in patch order, and duplicates are not removed.
                return arrays.SelectMany( x => x ).AsReadOnlyList();
            }
            catch ( AggregateException ex )
            {
                Trace.Error( ex );

                // Handle throws a new AggregateException if any inner exception is not an
                // InvalidOperationException; if all of them are, control falls through to the
                // empty result.
                ex.Flatten().Handle( e => e is InvalidOperationException );
            }
            catch ( InvalidOperationException ex )
            {
                Trace.Error( ex );
            }

            // Reached only after a logged InvalidOperationException, thrown either directly or
            // inside an aggregate.
            return Array.Empty<PatchDeploymentInformation>();
        }

        public static Task<IReadOnlyCollection<DetectedPatchDetailComposite>> FindAllDetectedPatchItemsAsync( IReadOnlyCollection<Machine> machines, string downloadPath, IEventAggregator eventAggregator, CancellationToken cancellationToken )
        {
            Argument.NotNull( machines, nameof( machines ) );

            // Unlike the scan overload, this one does not stop early on an empty machine list, and
            // it does not pass the token to RunOnDefaultAsync.
            return RunOnDefaultAsync( () => FindAllDetectedPatchItemsInternalAsync( machines, downloadPath, eventAggregator, cancellationToken ) );
        }

        /// <summary>
        /// Scan-specific overload. An empty machine list returns an empty result with a warning,
        /// before any catalog load.
        /// </summary>
        public static async Task<IReadOnlyCollection<DetectedPatchDetailComposite>> FindAllDetectedPatchItemsAsync( IReadOnlyCollection<Machine> machines, string downloadPath, int scanId, IEventAggregator eventAggregator, CancellationToken cancellationToken )
        {
            Argument.NotNull( machines, nameof( machines ) );

            if ( machines.Count == 0 )
            {
                Trace.Warning( "No machines provided." );
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            var model = await FindWindowsPatchCatalogAsync( eventAggregator, cancellationToken ).ConfigureAwait( false );
            if ( model is null )
            {
                Trace.Verbose( "Failed to load model; unable to find detected patches" );
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            // Only the repository query goes through RunOnDefaultAsync; the machines are turned
            // into summaries inside that delegate.
            var patches = await RunOnDefaultAsync( () => RepositoryFactory.Current.CreateInstance<IDetectedPatchDetailRepository>().FindAsync( machines.ToMachineSummaries(), scanId, model, cancellationToken ) ).ConfigureAwait( false );
            return DetectedPatchDetailCompositeStore.Build( patches, downloadPath, model );
        }

        /// <summary>
        /// The result always holds the configured default culture and AllLanguages, even when the
        /// repository returns no ids or the catalog fails to load. The capacity ids.Count + 2
        /// leaves room for both.
        /// </summary>
        public static async Task<ISet<ContentCultureInfo>> FindDetectedProductCulturesAsync( CancellationToken cancellationToken )
        {
            var ids = await RunOnDefaultAsync( () => RepositoryFactory.Current.CreateInstance<IDetectedPatchRepository>().FindDetectedProductCulturesAsync( cancellationToken ) ).ConfigureAwait( false );
            // The three awaits run one after another: repository ids, then the console option,
            // then the catalog.
            var patchViewDefault = await Configuration.ConsoleOptionsController.FindPatchDownloadStatusCultureAsync().ConfigureAwait( false );
            var model = await FindWindowsPatchCatalogAsync( null, cancellationToken ).ConfigureAwait( false );

            var set = new HashSet<ContentCultureInfo>( ids.Count + 2 )
            {
                patchViewDefault,
                AllLanguages // Always include 'all languages' option
            };

            if ( model is null )
            {
                Trace.Verbose( "Failed to load model; unable to resolve detected product cultures" );
                return set;
            }

            foreach ( var id in ids )
            {
                // Each id is resolved through the catalog model. The HashSet drops repeats, so an
                // id that resolves to the default culture adds nothing.
                set.Add( model.FindContentCultureInfo( id ) );
            }

            return set;
        }

        /// <summary>
        /// Returns copies of machines, one per matching KB per machine, each tagged with whether
        /// the patch was found installed or missing.
        /// </summary>
        public static async Task<IReadOnlyCollection<Machine>> SelectMachinesWithPatchDetectedAsync( PatchBase patch, IEventAggregator eventAggregator, CancellationToken cancellationToken )
        {
            Argument.NotNull( patch, nameof( patch ) );

            // Both lookups start before either is awaited, so they run at the same time; once
            // WhenAll completes, reading Result does not block.
            var installed = MachineController.FindMachinesWithBulletinInstalledAsync( patch.BulletinId, eventAggregator, cancellationToken );
            var missing   = MachineController.FindMachinesWithBulletinMissingAsync( patch.BulletinId, eventAggregator, cancellationToken );

            await Task.WhenAll( installed, missing ).ConfigureAwait( false );

            // The two machine lists are merged and passed through Distinct, so a machine in both
            // is queried once. The empty download path is enough because only KB and machine
            // membership are read below.
            var patches = await FindAllDetectedPatchItemsAsync( installed.Result.Concat( missing.Result ).Distinct().AsReadOnlyList(), String.Empty, eventAggregator, cancellationToken ).ConfigureAwait( false );
            // The key joins BulletinId and KB as one string. Indexing a lookup with a key it lacks
            // gives an empty sequence, so a patch with no matching composites simply adds no
            // machines.
            var installedByBulletin = patches.Where( DetectedPatchDetailComposite.IsFoundPatchOrInformationalItem ).ToLookup( p => p.BulletinId + p.KB );
            var missingByBulletin   = patches.Where( DetectedPatchDetailComposite.IsMissingPatchOrServicePack ).ToLookup( p => p.BulletinId + p.KB );

            // Duplicates are judged by Machine equality; each copy has MakeUnique called with its
            // KB before it is added.
            var expandedMachines = new HashSet<Machine>();
            // Installed copies go in before missing ones, and both go into the same set.
            MarkAsInstalled( installed.Result, installedByBulletin[ patch.BulletinId + patch.KB ], expandedMachines );
            MarkAsMissing( patch, missing.Result, missingByBulletin[ patch.BulletinId + patch.KB ], expandedMachines );

            return expandedMachines.AsReadOnlyCollection();
        }

        /// <summary>
        /// Loads every detected item for the machines, with no scan filter, and keeps those whose
        /// ProductInstanceName matches ignoring case. The check on machines happens in
        /// FindAllDetectedPatchItemsAsync.
        /// </summary>
        public static async Task<IReadOnlyList<DetectedPatchDetailComposite>> SelectProductLevelInfoByNameAsync( IReadOnlyCollection<Machine> machines, string productInstanceName, string downloadPath, IEventAggregator eventAggregator, CancellationToken cancellationToken )
        {
            var all = await FindAllDetectedPatchItemsAsync( machines, downloadPath, eventAggregator, cancellationToken ).ConfigureAwait( false );
            return all.Where( patch => String.Equals( patch.ProductInstanceName, productInstanceName, StringComparison.OrdinalIgnoreCase ) ).AsReadOnlyList();
        }

        /// <summary>
        /// The same comment is written to every id in uniquePatchIds; neither argument is checked
        /// here.
        /// </summary>
        public static Task UpdateCommentAsync( IReadOnlyCollection<int> uniquePatchIds, string userComment, CancellationToken cancellationToken )
        {
            return RunOnDefaultAsync( () => RepositoryFactory.Current.CreateInstance<IDetectedPatchDetailRepository>().UpdateCommentAsync( uniquePatchIds, userComment, cancellationToken ), cancellationToken );
        }

        internal static Task<DetectedPatch> FindDetectedPatchTraceAsync( DetectedPatchDetail patch )
        {
            // The lookup uses CancellationToken.None, so the caller cannot cancel it.
            return RunOnDefaultAsync( () => RepositoryFactory.Current.CreateInstance<IDetectedPatchRepository>().FindAsync( patch.UniqueId, CancellationToken.None ) );
        }

        private static async Task<IReadOnlyList<PatchDeploymentInformation>> CreatePatchDeploymentInputInternalAsync( IReadOnlyCollection<Machine> machines, IReadOnlyCollection<DetectedPatchDetailComposite> selectedPatches, Deploy.DeploySet deploySet, int scanId, CancellationToken cancellationToken )
        {
            // Item1 of each machine's UniqueId serves as the managed machine id in the deployment
            // queries.
            var managedMachineIds  = machines.Select( machine => machine.UniqueId.Item1 ).AsReadOnlyList();
            var currentUser        = ( (ICredentialUserContext)Credentials.CredentialController.Create().UserCertificateManagerAdapter ).GetCurrent();
            var deployments        = RepositoryFactory.Current.CreateInstance<IPatchDeploymentInformationRepository>();
            // A scanId above 0 picks the scan-specific query; 0 or a negative value loads all
            // deployments for the machines.
            var scanMachineAndItem = scanId > 0 ? await deployments.FindByMachineIdsScanIdAsync( managedMachineIds, scanId, currentUser, cancellationToken ).ConfigureAwait( false ) : await deployments.FindByMachineIdsAsync( managedMachineIds, currentUser, cancellationToken ).ConfigureAwait( false );

            // AllAvailable or an empty selection returns the repository result unfiltered.
            // Otherwise only the rows that belong to the selected patches are kept.
            if ( deploySet == AllAvailable || selectedPatches.Count == 0 )
            {
                return scanMachineAndItem;
            }

            // Collects the (scan machine id, scan item id) pairs of every selected composite;
            // UnionWith keeps one copy when two patches expand to the same pair.
            var expandedMachinesAndPatches = new HashSet<PatchScanMachineAndItemPair>();
            foreach ( var item in selectedPatches )
            {
                expandedMachinesAndPatches.UnionWith( item.SelectScanMachineAndItemIds() );
            }

            // The filter relies on PatchScanMachineAndItemPair equality and keeps the repository's
            // order.
            return scanMachineAndItem.Where( item => expandedMachinesAndPatches.Contains( new PatchScanMachineAndItemPair( item.ScanMachineId, item.ScanItemId ) ) ).AsReadOnlyList();
        }

        private static async Task<IReadOnlyCollection<DetectedPatchDetailComposite>> FindAllDetectedPatchItemsInternalAsync( IReadOnlyCollection<Machine> machines, string downloadPath, IEventAggregator eventAggregator, CancellationToken cancellationToken )
        {
            var model = await FindWindowsPatchCatalogAsync( eventAggregator, cancellationToken ).ConfigureAwait( false );
            if ( model is null )
            {
                Trace.Verbose( "Failed to load model; unable to find detected patches" );
                return Array.Empty<DetectedPatchDetailComposite>();
            }

            var machineSummaries = machines.ToMachineSummaries();

            // The repository is called with CancellationToken.None, so the caller's token affects
            // only the catalog load above.
            var patches = await RepositoryFactory.Current.CreateInstance<IDetectedPatchDetailRepository>().FindAsync( machineSummaries, model, CancellationToken.None ).ConfigureAwait( false );
            return DetectedPatchDetailCompositeStore.Build( patches, downloadPath, model );
        }

        /// <summary>
        /// For each installed machine, adds one copy per composite that contains it, labelled
        /// Installed with that composite's KB; a machine matching two KBs yields two copies.
        /// </summary>
        private static void MarkAsInstalled( IReadOnlyList<Machine> installed, IEnumerable<DetectedPatchDetailComposite> installedByBulletin, ISet<Machine> expandedMachines )
        {
            foreach ( var machine in installed )
            {
                foreach ( var item in installedByBulletin.Where( p => p.ContainsManagedMachine( machine.ManagedMachineId ) ) )
                {
                    var installedOnMachine = Machine.CreateCopy( machine );
                    installedOnMachine.SourceKB    = item.KB;
                    installedOnMachine.SourceQuery = Resources.Installed;
                    installedOnMachine.MakeUnique( item.KB );
                    expandedMachines.Add( installedOnMachine );
                }
            }
        }

        private static void MarkAsMissing( PatchBase patch, IReadOnlyList<Machine> missing, IEnumerable<DetectedPatchDetailComposite> missingByBulletin, ISet<Machine> expandedMachines )
        {
            foreach ( var machine in missing )
            {
                foreach ( var item in missingByBulletin.Where( p => p.ContainsManagedMachine( machine.ManagedMachineId ) ) )
                {
                    var installedOnMachine = Machine.CreateCopy( machine );
                    installedOnMachine.SourceKB    = item.KB;
                    // The label depends on the requested patch rather than on each item: service
                    // packs get ProductLevelMissing, and everything else gets Missing.
                    installedOnMachine.SourceQuery = patch.IsServicePack ? Resources.ProductLevelMissing : Resources.Missing;
                    installedOnMachine.MakeUnique( item.KB );
                    expandedMachines.Add( installedOnMachine );
                }
            }
        }
    }
}
