/*
 * Holds the result of discovery filtering: the machine groups to resolve and the per-container
 * resolution results. ResolvableMachineGroupAdapter.ConvertMachines builds it.
 */
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Engines.MachineResolver;

namespace MELRERO.BusinessObjects.MachineResolver 
{
	public sealed class DiscoveryFilterResult
	{
		private readonly ContainerResolutionResult[] _containerResolutionResults;
		private readonly ResolvableMachineGroup[] _resolvableMachineGroups;

		public DiscoveryFilterResult(IReadOnlyCollection<ResolvableMachineGroup> resolvableEntities, IReadOnlyCollection<ContainerResolutionResult> containerResolutionResults)
		{
			Argument.NotNull(resolvableEntities, nameof(resolvableEntities));
			Argument.NotNull(containerResolutionResults, nameof(containerResolutionResults));

			// Both collections are copied into new arrays, so later changes to the caller's
			// collections do not show through the properties. Null inputs are rejected before any
			// copying.
			_containerResolutionResults = containerResolutionResults.ToArray();
			_resolvableMachineGroups = resolvableEntities.ToArray();
		}

		public IReadOnlyList<ContainerResolutionResult> ContainerResolutionResults => _containerResolutionResults;
		public IReadOnlyList<ResolvableMachineGroup> ResolvableMachineGroups => _resolvableMachineGroups;
	}
}
