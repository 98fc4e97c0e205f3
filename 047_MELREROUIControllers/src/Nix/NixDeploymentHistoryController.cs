/*
 * Loads Linux patch deployment history for a set of machines and wraps each record in a read-only
 * view item that adds the patch from the Linux catalog, plus a hashable key that groups detected
 * patches by their current deployment completion code. FindAllAsync loads the catalog first and
 * then the history rows. Each row is paired with the catalog patch whose ID it carries, and the
 * view item derives its display values from that row and patch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Nix;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Sorters;
using static MELRERO.UI.UserControls.ControlExtensions;
using DeploymentHistoryItem = MELRERO.Data.Protect.Nix.DeploymentHistoryItem;
using IDeploymentHistoryRepository = MELRERO.Data.Protect.Nix.IDeploymentHistoryRepository;

namespace MELRERO.UI.Controllers.Nix
{
    public static class NixDeploymentHistoryController
    {
        public static Task<IReadOnlyList<NixDeploymentHistoryViewItem>> FindAllAsync(
            IReadOnlyCollection<Machine> selectedMachines,
            DateTime? deploymentFrom,
            DateTime? deploymentTo,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // The check runs on the calling thread, before any work is queued to the background.
            Argument.NotNull(selectedMachines, nameof(selectedMachines));

            return ThreadingExtensions.RunOnDefaultAsync<IReadOnlyList<NixDeploymentHistoryViewItem>>(async () =>
            {
                // Without the catalog no patch names can be resolved, so an empty list is returned
                // instead of history rows without names.
                NixPatchCatalog? catalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
                if (catalog == null)
                {
                    Trace.Verbose("Failed to load catalog; unable to find detected patches");
                    return Array.Empty<NixDeploymentHistoryViewItem>();
                }

                // The repository gets the managed machine IDs and the optional date bounds. Each
                // returned row is looked up in the catalog by its PatchId, and only the first
                // tuple element is kept; that element may be null, which leaves PatchName null for
                // that row.
                return (await RepositoryFactory.Current.CreateInstance<IDeploymentHistoryRepository>().FindAsync(
                            selectedMachines.Select(m => m.ManagedMachineId).ToArray(), deploymentFrom, deploymentTo,
                            cancellationToken).ConfigureAwait(false))
                        .Select(deploymentHistoryItem => new NixDeploymentHistoryViewItem(deploymentHistoryItem,
                            catalog.FindPatch(deploymentHistoryItem.PatchId).Item1)).ToArray();
            }, cancellationToken);
        }
    }

    public sealed class NixDeploymentHistoryViewItem : IKeyedType<long>
    {
        private readonly DeploymentHistoryItem _item;
        private readonly DeploymentState _operationState;
        private readonly NixPatch? _patch;
        /// <summary>
        /// Filled on first read of CompletionCode and reused after that.
        /// </summary>
        private string? _completionCode;

        internal NixDeploymentHistoryViewItem(DeploymentHistoryItem item, NixPatch? patch)
        {
            Argument.NotNull(item, nameof(item));
            _item = item;
            _patch = patch;

            // Computed once here because it depends only on the wrapped row.
            _operationState = ToDeploymentState(item);
        }

        /// <summary>
        /// The localized text is built on first access and cached in _completionCode. If two
        /// threads race, the factory may run twice, but both see the same stored value afterwards.
        /// </summary>
        public string CompletionCode =>
            LazyInitializer.EnsureInitialized(
                ref _completionCode,
                () => DataLocalizedResourceExtensions.ToDetectedNixPatchState(_item.CompletionCode));

        public int? ErrorCode => _item.ErrorCode;

        public string? ErrorNote => _item.ErrorNote;

        public PatchDeploymentErrorStep? ErrorStep => _item.ErrorStep;

        public string MachineName => _item.MachineName;

        public DeploymentState OperationState => _operationState;

        public string? PatchName => _patch?.Name;

        /// <summary>
        /// Returns a fixed resource text only when an error note exists, so a view can offer a
        /// details link without showing the full note.
        /// </summary>
        public string? ShortErrorNote => !string.IsNullOrEmpty(_item.ErrorNote) ? Resources.ViewErrorDetails : null;

        public DateTime TimeFinish => _item.InstallEndedOn.ToLocalTime();

        public DateTime TimeStart => _item.InstallStartedOn.ToLocalTime();

        /// <summary>
        /// A null ErrorCode or ErrorStep turns into an empty string through Nullable ToString
        /// rather than throwing. Fields are joined in a fixed order: machine, start, finish, patch,
        /// completion, error code, note, step.
        /// </summary>
        public string ToAutomationFormat()
        {
            return new[]
            {
                MachineName,
                TimeStart.ToGeneralDateString(),
                TimeFinish.ToGeneralDateString(),
                PatchName,
                CompletionCode,
                ErrorCode.ToString(),
                ErrorNote,
                ErrorStep.ToString(),
            }.JoinNotNullOrWhiteSpace(",    ");
        }

        public long UniqueId => _item.Id;

        /// <summary>
        /// Only CompletionCode.Success maps to Complete; any other code maps to Failed, and a null
        /// item yields Invalid.
        /// </summary>
        private static DeploymentState ToDeploymentState(DeploymentHistoryItem? item)
        {
            if (item == null)
            {
                return DeploymentState.Invalid;
            }

            return item.CompletionCode == MELRERO.Data.Protect.Nix.CompletionCode.Success ? DeploymentState.Complete : DeploymentState.Failed;
        }
    }

    /// <summary>
    ///   This class is functionally the same as <see cref="DetectedPatchKey" />, however includes a current deployment
    ///   state so that unique detected patches may be grouped by state rather than uniqueness.
    /// </summary>
    public sealed class DetectedPatchDeploymentKey : IEquatable<DetectedPatchDeploymentKey>
    {
        /// <summary>
        /// Null when the detected patch has no deployment record, or when any link in the chain
        /// read by Create is missing.
        /// </summary>
        private readonly CompletionCode? _currentState;
        private readonly DetectedPatch _detectedPatch;
        /// <summary>
        /// Cached because both fields are readonly and never change after construction.
        /// </summary>
        private readonly int _hashCode;

        private DetectedPatchDeploymentKey(DetectedPatch detectedPatch, CompletionCode? currentState)
        {
            _detectedPatch = detectedPatch;
            _currentState = currentState;

            unchecked
            {
                // Because ^ binds tighter than ??, a null state makes the whole XOR null and the
                // hash becomes 0. Otherwise the hash is the patch hash XOR the state hash.
                _hashCode = _detectedPatch.GetHashCode() ^ _currentState?.GetHashCode() ?? 0;
            }
        }

        public override bool Equals(object? obj)
        {
            return Equals(obj as DetectedPatchDeploymentKey);
        }

        public override int GetHashCode()
        {
            return _hashCode;
        }

        public bool Equals(DetectedPatchDeploymentKey? other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two keys match only when the detected patches are equal and their states match as
            // DoCurrentStatesMatch defines it.
            return _detectedPatch.Equals(other._detectedPatch) && DoCurrentStatesMatch(other);
        }

        /// <summary>
        /// Reads the completion code through null-conditional access, so a missing deployment model
        /// or deployment yields a null state rather than an exception.
        /// </summary>
        internal static DetectedPatchDeploymentKey Create(DetectedPatchDetail patch)
        {
            return new DetectedPatchDeploymentKey(patch.DetectedPatch,
                patch.PatchDeploymentDetectedPatchModel?.PatchDeploymentDetectedPatch?.CompletionCode);
        }

        private bool DoCurrentStatesMatch(DetectedPatchDeploymentKey other)
        {
            // Two null states match, while a null state never matches a set one. For example,
            // Success against null is false, and null against null is true.
            return _currentState?.Equals(other._currentState) ?? other._currentState is null;
        }
    }
}
