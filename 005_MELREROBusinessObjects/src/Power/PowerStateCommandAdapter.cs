/*
 * Builds a PowerStateCommand from a discovery filter result by converting its machine groups to
 * the service-interface type, turning each container resolution result into a fresh DTO, and
 * reading the scan connection timeout from configuration.
 */
using System;
using System.Linq;

using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Core;
using MELRERO.Engines.Client.Power;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.BusinessObjects.Power {
	public static class PowerStateCommandAdapter {
		public static PowerStateCommand CreatePowerStateCommand(
			string name,
			DiscoveryFilterResult discoveryFilterResult,
			PowerStateAction action,
			bool useGlobalExclusion,
			Uri receiverLocation) {
			Argument.NotNullOrEmpty(name, nameof(name));
			Argument.NotNull(discoveryFilterResult, nameof(discoveryFilterResult));
			Argument.NotNull(receiverLocation, nameof(receiverLocation));
			var resolvableMachineGroups =
				MELRERO.Services.Interfaces.Engines.ResolvableMachineGroup.ConvertResolvableMachineGroups(
					discoveryFilterResult.ResolvableMachineGroups);
			// The projection is deferred, so each enumeration creates new DTOs, each with a new Id
			// and an Ended time taken at that moment.
			var powerStateMachineGroupResults = discoveryFilterResult.ContainerResolutionResults
				.Select(
					cr => {
						var dto = new ResolutionResultDto();
						dto.Id = Guid.NewGuid();
						dto.ExtendedProperties = MELRERO.Engines.ResultEntities.ExtendedProperty.FromPropertyBag(cr.ExtendedProperties);
						// Casting between enum types copies the numeric value, so each code maps
						// to the member with the same number.
						dto.Code = (MELRERO.Engines.ResultEntities.ResolutionResultCodeDto)cr.Code;
						dto.Ended = DateTime.UtcNow;
						return dto;
					});
			// The configured setting is read as seconds; a setting of 30, for example, gives a
			// 00:00:30 timeout.
			var scanConnectionTimeout = TimeSpan.FromSeconds(
				Configuration.MachineRegistryConfigurationSettings.ScanConnectionTimeout);
			var powerStateCommand = new PowerStateCommand(
				name,
				resolvableMachineGroups,
				powerStateMachineGroupResults,
				action,
				useGlobalExclusion,
				receiverLocation,
				scanConnectionTimeout);
			return powerStateCommand;
		}
	}
}
