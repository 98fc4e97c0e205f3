/*
 * Base class for adapters that map a deserialized result batch into a persistence model supplied
 * at construction. MapDataContractToModel walks each result and picks the console that originated
 * it. It resolves that console's identity through the shared console identity cache. It then has
 * the subclass map the top-level result first and each resolution entity result under it after.
 * Subclasses may also widen the import/export id filter. The static helpers translate engine ids
 * to scan types and engine machine entities to data-layer machine results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MELRERO.BusinessObjects;
using MELRERO.Agent.Common;
using ConsoleIdentity = MELRERO.Data.Protect.Console.ConsoleIdentity;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.Cache;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Data.Protect;
using OperatingSystem = MELRERO.Data.Services.Machines.OperatingSystem;
using Machine = MELRERO.Engines.ResultEntities.Machine;
using MachineResult = MELRERO.Data.Protect.Results.MachineResult;
using Platform = MELRERO.Engines.ResultEntities.Platform;
using AppControl.Capability;

namespace MELRERO.Services.Import
{
	internal abstract class ResultAdapter<TResult, TResolutionEntityResult, TPersistModel>
		: IResultAdapter<TResolutionEntityResult>
		where TResolutionEntityResult : ResolutionEntityDto
		where TPersistModel : IPersistableResultBatch

	{
		protected readonly TPersistModel _persistModel;

		internal ResultAdapter(TPersistModel model)
		{
			_persistModel = model;
		}

		public ResultImportExportFilter GetResultImportExportIds(ResultBatch<TResolutionEntityResult> deserializedResultBatch)
			=> GetAllResultImportExportIds(deserializedResultBatch);

		public void MapDataContractToModel(ResultBatch<TResolutionEntityResult> deserializedResultBatch)
		{
			Argument.NotNull(deserializedResultBatch, nameof(deserializedResultBatch));

			// Results whose own originator site is not a console fall back to this batch
			// originator.
			var deserializedResultBatchOriginator = new Site(new Uri(deserializedResultBatch.Originator.Uri));

			foreach (Result<TResolutionEntityResult> result in deserializedResultBatch.Results)
			{
				var resultOriginator = new Site(new Uri(result.OriginatorSite.Uri));

				Site originatorSite = resultOriginator.IsConsole() ? resultOriginator : deserializedResultBatchOriginator;

				// A console site's identifier is parsed as the console Guid and throws if it is
				// not one. When neither the result nor the batch originator is a console, the
				// local console id is used with the batch originator's name.
				ConsoleIdentity consoleIdentity = ConsoleIdentityCache.GetOrAdd(
					originatorSite.IsConsole() ? Guid.Parse(originatorSite.Identifier) : STEnvironment.ConsoleId, originatorSite.Name);

				TResult topLevelResult = MapTopLevelResult(result, consoleIdentity);

				if (result.ResolutionResults != null)
				{
					foreach (TResolutionEntityResult resolutionEntityResult in result.ResolutionResults)
					{
						// Resolution results receive the result's own originator site, not the
						// console chosen above.
						MapResolutionEntityResult(resultOriginator, resolutionEntityResult, topLevelResult);
					}
				}
			}
		}

		#region Template Methods

		internal abstract void MapResolutionEntityResult(Site originatorSite, TResolutionEntityResult resolutionEntityResult, TResult topLevelResult);

		internal abstract TResult MapTopLevelResult(Result<TResolutionEntityResult> result, ConsoleIdentity console);

		internal virtual ResultImportExportFilter GetAllResultImportExportIds(ResultBatch<TResolutionEntityResult> deserializedResultBatch)
			=> new ResultImportExportFilter(GetCommonResultImportExportIds(deserializedResultBatch));

		#endregion

		#region Protected Methods

		/// <summary>
		/// For results that carry resolution results, the list takes those children's ids. For
		/// results with null or empty resolution results, it takes the result's own id. Union drops
		/// duplicates, and a null Results array gives an empty list. Example: result A with
		/// children a1 and a2, plus result B with none, gives a1, a2, B.
		/// </summary>
		protected static IReadOnlyList<Guid> GetCommonResultImportExportIds(ResultBatch<TResolutionEntityResult> deserializedResultBatch)
		{
			Result<TResolutionEntityResult>[] resultsWithOutputResults = deserializedResultBatch.Results;

			if (resultsWithOutputResults == null)
			{
				return Array.Empty<Guid>();
			}

			return resultsWithOutputResults.Where(scanResult => scanResult.ResolutionResults != null && scanResult.ResolutionResults.Length != 0)
				.SelectMany(scanResult => scanResult.ResolutionResults)
				.Select(machineSpecificResult => machineSpecificResult.Id)
				.Union(
					resultsWithOutputResults.Where(
						scanResult => scanResult.ResolutionResults == null || scanResult.ResolutionResults.Length == 0)
						.Select(scanResult => scanResult.Id))
				.ToArray();
		}

		/// <summary>
		/// The three asset-style engines all map to ScanType.Asset, SafeRebootEngine maps to
		/// PowerOptions, and any unlisted engine id gives ScanType.Unknown.
		/// </summary>
		protected static ScanType MapEngineIdToScanType(Guid engineId)
		{
			if (engineId == AgentEngineId.WindowsPatchEngine)
			{
				return ScanType.WindowsPatch;
			}
			else if (engineId == AgentEngineId.AssetEngine ||
				engineId == AgentEngineId.AgentlessAssetEngine ||
				engineId == AgentEngineId.VirtualInventoryEngine)
			{
				return ScanType.Asset;
			}
			else if (engineId == AgentEngineId.PowerShellEngine)
			{
				return ScanType.PowerShell;
			}
			else if (engineId == AgentEngineId.PowerStatusEngine)
			{
				return ScanType.PowerStatus;
			}
			else if (engineId == AgentEngineId.SafeRebootEngine)
			{
				return ScanType.PowerOptions;
			}
			else if (engineId == AppControlCapability.ApplicationManagerEngineGuid)
			{
				return ScanType.ACEvent;
			}

			return ScanType.Unknown;
		}

		/// <summary>
		/// A pre-filtered duplicate is created under the name from
		/// ScanMachine.CreateDuplicateIndicatorName instead of its NetBIOS name. The OS is set only
		/// for a non-blank OS name. The virtual-machine constructor is used only when the entity
		/// describes a virtual machine.
		/// </summary>
		protected static MachineResult MapMachine(Machine machineEntity, bool isPreFilteredDuplicate)
		{
			OperatingSystem dataModelOs = null;

			if (!string.IsNullOrWhiteSpace(machineEntity.OperatingSystemName))
			{
				dataModelOs = new OperatingSystem(
					machineEntity.OperatingSystemName, machineEntity.OperatingSystemServicePackLevel);
			}

			IPAddress address = GetAddress(machineEntity);

			string creationName = isPreFilteredDuplicate
				? ScanMachine.CreateDuplicateIndicatorName(machineEntity.NetBiosName)
				: machineEntity.NetBiosName;

			VirtualMachineModel virtualMachine = MapVirtualMachine(machineEntity);

			var machine = (virtualMachine == null) ?
				 new MachineResult(machineEntity.NetBiosDomain, creationName, dataModelOs, address, MapPlatform(machineEntity.Platform),
					 machineEntity.ConnectionMethod) :
				 new MachineResult(machineEntity.NetBiosDomain, creationName, dataModelOs, address, virtualMachine,
					 MapPlatform(machineEntity.Platform), machineEntity.ConnectionMethod);

			// DnsName is kept only when present and different, ignoring case, from the creation
			// name. For example, DNS name "HOST1" with creation name "host1" leaves it unset.
			if (!string.IsNullOrEmpty(machineEntity.DnsName) && !string.Equals(machineEntity.DnsName, creationName, StringComparison.OrdinalIgnoreCase))
			{
				machine.DnsName = machineEntity.DnsName;
			}

			machine.LanguageId = machineEntity.LanguageLcid;
			machine.NixOSId = machineEntity.NixOSId;

			return machine;
		}

		/// <summary>
		/// A missing address, the IPv4 or IPv6 None address, or an IPv6 link-local address all give
		/// null, so none of these is stored.
		/// </summary>
		private static IPAddress GetAddress(Machine machineEntity)
		{
			if (machineEntity.Address == null)
			{
				return null;
			}
			IPAddress address = new IPAddress(machineEntity.Address);

			if (address.Equals(IPAddress.None) || address.Equals(IPAddress.IPv6None) || address.IsIPv6LinkLocal)
			{
				return null;
			}

			return address;
		}

		private static Data.Services.Machines.Platform MapPlatform(Platform platform)
		{
			// A null platform fails argument validation before its byte fields are cast to the
			// data-layer enums.
			Argument.NotNull(platform, nameof(platform));
			return new Data.Services.Machines.Platform((OSType)platform.OSType, (Architecture)platform.Architecture, platform.Distribution,
				platform.PlatformVersion);
		}

		private static VirtualMachineModel MapVirtualMachine(Machine machineEntity)
		{
			if (machineEntity.VirtualMachine == null)
			{
				return null;
			}

			// A host server, when present, is recorded with its port alongside the offline path.
			if (machineEntity.VirtualMachine.Server != null)
			{
				return new VirtualMachineModel(machineEntity.VirtualMachine.OfflinePath, new VirtualServerModel(machineEntity.VirtualMachine.Server, machineEntity.VirtualMachine.ServerPort));
			}

			return new VirtualMachineModel(machineEntity.VirtualMachine.OfflinePath);
		}
		#endregion
	}
}
