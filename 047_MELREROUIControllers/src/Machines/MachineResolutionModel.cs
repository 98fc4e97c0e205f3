/*
 * Files completed machine resolution results under their power state in an editable lookup and
 * reads back counts and name-sorted lists per state. AddRange wraps each result in a
 * MachineResolutionResultItem and files it under that item's PowerStatusValue. The count and
 * selection helpers treat a power state with no entries as empty instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Deployment.Protect;

using PType = MELRERO.Data.Protect.PowerStatus.PowerState;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class MachineResolutionModel
    {
        private readonly EditableLookup<PType, MachineResolutionResultItem> _model = new EditableLookup<PType, MachineResolutionResultItem>();

        public MachineResolutionModel()
        {
        }

        public MachineResolutionModel(IEnumerable<MachineResolutionResultCompleted> results)
        {
            Argument.NotNull(results, nameof(results));
            AddRange(results);
        }

        public int ResolvedMachineCount => GetCountInternal(PType.Online);

        public int ResolvedOfflineMachineCount => GetCountInternal(PType.Offline);

        /// <summary>
        /// Machines whose power state is Unknown are the ones reported as resolved with errors.
        /// </summary>
        public int ResolvedWithErrorsMachineCount => GetCountInternal(PType.Unknown);

        public void AddRange(IEnumerable<MachineResolutionResultCompleted> machines)
        {
            // ToArray builds every wrapper before the first Add, so a constructor that throws
            // leaves this batch entirely out of the lookup.
            foreach (MachineResolutionResultItem item in machines.Select(result => new MachineResolutionResultItem(result)).ToArray())
            {
                _model.Add(item.PowerStatusValue, item);
            }
        }

        public MachineResolutionResultItem[] SelectAllMachines()
        {
            // Only the Online, Unknown and Offline groups are included. OrderBy is a stable sort,
            // so items with equal names keep this concatenation order: online first, then unknown,
            // then offline.
            return GetItems(PType.Online)
                .Concat(GetItems(PType.Unknown))
                .Concat(GetItems(PType.Offline))
                .OrderBy(item => item.PresentationName, LogicalStringComparer.Default)
                .ToArray();
        }

        public MachineResolutionResultItem[] SelectOnlineMachines()
        {
            return GetItems(PType.Online).OrderBy(item => item.PresentationName, LogicalStringComparer.Default).ToArray();
        }

        private int GetCountInternal(PType powerState)
        {
            // A power state that was never added has no key in the lookup and counts as 0.
            return !_model.TryGetValue(powerState, out IReadOnlyCollection<MachineResolutionResultItem> items) ? 0 : items.Count;
        }

        private IReadOnlyCollection<MachineResolutionResultItem> GetItems(PType powerState)
        {
            return !_model.TryGetValue(powerState, out IReadOnlyCollection<MachineResolutionResultItem> v) ? Array.Empty<MachineResolutionResultItem>() : v;
        }
    }
}
