/*
 * Presents one managed machine row as a read-only summary, optionally linked to a
 * VirtualMachineModel. The constructor converts a few raw fields once: the IP address, the scan
 * dates (marked as UTC) and the version strings. Most properties read the accessor directly. Some
 * derive their value: patch counts become 0 when a patch scan exists but no count was stored, and
 * criticality and agent state are mapped from codes. Equality and hashing use only the managed
 * machine id. The Bind overloads build summaries from accessor lists and attach virtual machines
 * by VirtualMachineId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Xml;
using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using MELRERO.Data.Protect.Machines.DbAccess;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess;
using MELRERO.Data.Services.Agents;
using MELRERO.Data.Services.Machines;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

namespace MELRERO.Data.Protect.Machines
{
	[DebuggerDisplay("MachineName = {MachineName}")]
	public sealed class MachineSummary : IKeyedType<Int32>, IEquatable<MachineSummary>
	{
        /// <summary>
        /// Holds the raw row; pass-through properties read it on every access.
        /// </summary>
        private readonly MachineSummaryAccessor _accessor;
		private readonly Version _agentVersion;
		private readonly Version _assetDefinitionVersion;
		private readonly IPAddress _ipAddress;
		private readonly Version _patchDefinitionVersion;
		private readonly DateTime? _utcLastAssetScanDate;
		private readonly DateTime? _utcLastPatchScanDate;
		private readonly VirtualMachineModel _virtualMachine;

		#region Private Constructors

		/// <summary>
		/// Parsing happens here, so a malformed stored value throws when the summary is built
		/// rather than when a property is read; empty or missing fields leave the converted fields
		/// null.
		/// </summary>
		private MachineSummary(MachineSummaryAccessor machineAccessor)
		{
			_accessor = machineAccessor;

			if(_accessor.LastKnownIPAddress != null)
				_ipAddress = new IPAddress(_accessor.LastKnownIPAddress);
			// SpecifyKind only relabels the value: a stored 10:00 becomes 10:00 UTC with no shift,
			// so the column is treated as already UTC.
			if(_accessor.LastPatchScanDate.HasValue)
				_utcLastPatchScanDate = DateTime.SpecifyKind(_accessor.LastPatchScanDate.Value, DateTimeKind.Utc);
			if(_accessor.LastAssetScanDate.HasValue)
				_utcLastAssetScanDate = DateTime.SpecifyKind(_accessor.LastAssetScanDate.Value, DateTimeKind.Utc);
			// The Version constructor needs two to four numeric parts such as "9.3.1"; any other
			// form, including a single number like "9", throws.
			if(!String.IsNullOrEmpty(_accessor.AgentFrameworkVersion))
				_agentVersion = new Version(_accessor.AgentFrameworkVersion);
			if(!String.IsNullOrEmpty(_accessor.PatchScanCatalogDataVersion))
				_patchDefinitionVersion = new Version(_accessor.PatchScanCatalogDataVersion);
			if(!String.IsNullOrEmpty(_accessor.AssetScanCatalogDataVersion))
				_assetDefinitionVersion = new Version(_accessor.AssetScanCatalogDataVersion);
		}

		/// <summary>
		/// Chains to the base constructor, so all field conversion runs before the virtual machine
		/// is attached.
		/// </summary>
		private MachineSummary(MachineSummaryAccessor machineAccessor, VirtualMachineModel virtualMachine) : this(machineAccessor)
		{
			_virtualMachine = virtualMachine;
		}

		#endregion

		#region Public Properties
		
		public DateTime? ACEventsLastUploadedUtcTime
		{
			get { return _accessor.AcEventsLastUploaded; }
		}

		public AgentInstallState AgentState
		{
			get { return GetAgentInstallState(); }
		}

		public Version AgentVersion
		{
			get { return _agentVersion; }
		}

		public Version AssetDefinitionVersion
		{
			get { return _assetDefinitionVersion; }
		}

		public String AssignedACConfiguration
		{
			get { return _accessor.AssignedACConfiguration; }
		}

		public Int32? AssignedACVersion
		{
			get { return _accessor.AssignedACVersion; }
		}

		public String AssignedAgentPolicy
		{
			get { return _accessor.AssignedAgentPolicy; }
		}

		public String AssignedCredentialName
		{
            get { return _accessor.CredentialName; }
		}

		public String AssignedGroup
		{
            get { return _accessor.AssignedGroup; }
		}

		/// <summary>
		/// Casts the raw code without a range check, so an unknown code becomes an undefined enum
		/// value instead of failing.
		/// </summary>
		public ConnectionMethod ConnectionMethod
		{
            get { return (ConnectionMethod)_accessor.ConnectionMethod; }
		}

		public String Console
		{
            get { return _accessor.ConsoleName; }
		}

		public String Custom1
		{
            get { return _accessor.MmCustom1; }
		}

		public String Custom2
		{
            get { return _accessor.MmCustom2; }
		}

		public String Custom3
		{
            get { return _accessor.MmCustom3; }
		}

		public String DnsName
		{
            get { return _accessor.DnsName; }
		}

		public String Domain
		{
            get { return _accessor.Domain; }
		}

		public Int32? EndOfLifeProductCount
		{
			get
			{
				if(!_accessor.EndOfLifeProducts.HasValue)
				{
					return _accessor.EndOfLifeProducts.HasValue ? 0 : _accessor.EndOfLifeProducts;
				}
				return _accessor.EndOfLifeProducts;
			}
		}


		/// <summary>
		/// A missing count becomes 0 only when a patch scan id exists; with no scan it stays null,
		/// so callers can tell "scanned, none found" apart from "never scanned".
		/// </summary>
		public Int32? FoundPatchCount
		{
			get
			{
				if(!_accessor.NumFoundPatches.HasValue)
				{
					if(_accessor.LatestPatchScanId.HasValue)
						return 0;
				}
                return _accessor.NumFoundPatches;
			}
		}

		/// <summary>
		/// Based only on whether a policy is assigned, not on AgentState.
		/// </summary>
		public Boolean HasAgent
		{
            get { return _accessor.AssignedAgentPolicy != null; }
		}

		public IPAddress IPAddress
		{
			get { return _ipAddress; }
		}

		public DateTime? LastAgentCheckIn
		{
            get { return _accessor.LastAgentCheckIn; }
		}

		public String LastAssetScanTemplate
		{
            get { return _accessor.AssetScanTemplateName; }
		}


		public String LastScanTemplate
		{
            get { return _accessor.ScanTemplateName; }
		}


		public DateTime? LatestAssetScanDate
		{
			get { return _utcLastAssetScanDate; }
		}

		public Int32? LatestAssetScanId
		{
            get { return _accessor.LastAssetInventoryScanId; }
		}

		public DateTime? LatestPatchScanDate
		{
			get { return _utcLastPatchScanDate; }
		}

		public Int32? LatestPatchScanId
		{
            get { return _accessor.LatestPatchScanId; }
		}

		public int? LatestScanMachineId
		{
            get { return _accessor.LatestScanMachineId; }
		}

		public MachineCriticality MachineCriticality
		{
            get { return MapCriticality(_accessor.Criticality); }
		}

		public String MachineGroup
		{
            get { return _accessor.ManagedGroup; }
		}

		public String MachineName
		{
            get { return _accessor.MachineName; }
		}

		public MachineType MachineType
        {
            get { return Machine.MapMachineType(_accessor.MachineType);}
		}

		/// <summary>
		/// Gets the Id of the managed machine entity from the management database
		/// </summary>
		public Int32 ManagedMachineId
		{
            get { return _accessor.Id; }
		}

		/// <summary>
		/// Returns the stored count when there is one or when no patch scan exists; returns 0 only
		/// when a scan id is present and the count is null.
		/// </summary>
		public Int32? MissingPatchCount
		{
			get
			{
                if(_accessor.NumMissingPatches.HasValue || !_accessor.LatestPatchScanId.HasValue)
                    return _accessor.NumMissingPatches;
				return 0;
			}
		}

		/// <summary>
		/// Follows the same rule as MissingPatchCount, using the service pack count.
		/// </summary>
		public Int32? MissingServicePackCount
		{
			get
			{
                if (_accessor.NumMissingServicePacks.HasValue || !_accessor.LatestPatchScanId.HasValue)
                    return _accessor.NumMissingServicePacks;
				return 0;
			}
		}

		public Guid? NixOSId
		{
			get { return _accessor.NixOSId; }
		}

		public String OperatingSystem
		{
            get { return _accessor.OsName; }
		}

		public DateTime? OperatingSystemEndOfLife
		{
            get { return _accessor.OsEndOfLife; }
		}

		public Int32? OperatingSystemLanguageId
		{
            get { return _accessor.OsLanguageId; }
		}

		public String OperatingSystemServicePack
		{
            get { return _accessor.OsServicePack; }
		}

		public OSType OSType
		{
            get { return (OSType)_accessor.OsType; }
		}


		public Version PatchDefinitionVersion
		{
			get { return _patchDefinitionVersion; }
		}

		/// <summary>
		/// Returns the same value as LatestPatchScanId.
		/// </summary>
		public Int32? PatchScanId
		{
			get { return LatestPatchScanId; }
		}

		public String Path
		{
			// Null when the summary was bound without a virtual machine.
			get { return _virtualMachine?.Path; }
		}


		public Int32? RdpPort
		{
            get { return _accessor.RdpPort; }
		}


		public String ReportedAgentPolicy
		{
            get { return _accessor.ReportedAgentPolicy; }
		}

		public Boolean? UsingLatestPolicy
		{
            get { return _accessor.UsingLatestPolicy; }
		}
		
		public VirtualMachineModel VirtualMachine
		{
			get { return _virtualMachine; }
		}

		public Int32? VirtualMachineId
		{
            get { return _accessor.VirtualMachineId; }
		}

		public string VirtualMachineName => _virtualMachine?.Name;

		public Int32? VirtualServerId
		{
			// Null when either the virtual machine or its server is absent.
			get { return _virtualMachine != null ? _virtualMachine.VirtualServer?.Id : null; }
		}

		public string VirtualServerName => _virtualMachine?.VirtualServer?.Name;

		#endregion

		#region Public Methods

		public override Boolean Equals(Object obj)
		{
			// Any object that is not a MachineSummary becomes null here and compares as unequal.
			return Equals(obj as MachineSummary);
		}

		public override Int32 GetHashCode()
		{
			// Hashes on the same id that Equals compares, so equal summaries always share a hash
			// code.
			return ManagedMachineId;
		}

		public Boolean Equals(MachineSummary other)
		{
			if(ReferenceEquals(this, other))
				return true;
			if(other == null)
				return false;
			return ManagedMachineId.Equals(other.ManagedMachineId);
		}

		#endregion

		#region IKeyedType<int> Members

		/// <summary>
		/// Gets the unique Id of the machine entity in the managed machine database
		/// </summary>
		public int UniqueId
		{
            // Returns the same value as ManagedMachineId.
            get { return _accessor.Id; }
		}

		#endregion

		#region Internal Methods
		
		internal static MachineSummary Bind(MachineSummaryAccessor machineAccessor, VirtualMachineAccessor virtualMachineAccessor, VirtualServerAccessor virtualServerAccessor)
		{
			// A null virtual machine accessor gives a summary with no VirtualMachine; the server
			// accessor is used only when a virtual machine accessor is present.
			return virtualMachineAccessor != null ? new MachineSummary(machineAccessor, VirtualMachineModel.Bind(virtualMachineAccessor, virtualServerAccessor)) : new MachineSummary(machineAccessor);
		}

		internal static MachineSummary[] Bind(IList<MachineSummaryAccessor> accessorList)
		{
			// Attaches no virtual machines, so VirtualMachine is null even for rows with a
			// VirtualMachineId.
			return accessorList.Select(accessor => new MachineSummary(accessor)).ToArray();
		}

		internal static MachineSummary[] Bind(IList<MachineSummaryAccessor> machineSummaryAccessors, IList<VirtualMachineAccessor> virtualMachineAccessors, IList<VirtualServerAccessor> virtualServerAccessors)
		{
			// ToDictionary throws if two bound virtual machines share an Id.
			var virtualMachineDictionary = VirtualMachineModel.Bind(virtualMachineAccessors, virtualServerAccessors).ToDictionary(vm => vm.Id);
			// Each non-null VirtualMachineId must be present in the bound list; the dictionary
			// indexer throws KeyNotFoundException otherwise.
			return machineSummaryAccessors.Select(accessor => accessor.VirtualMachineId.HasValue ? new MachineSummary(accessor, virtualMachineDictionary[accessor.VirtualMachineId.GetValueOrDefault()]) : new MachineSummary(accessor)).ToArray();
		}

		internal static MachineSummary[] Bind(IList<MachineSummaryAccessor> machineSummaryAccessors, Dictionary<int, VirtualMachineModel> virtualMachineDictionary)
		{
			// Works like the overload above, but takes a dictionary the caller already built; the
			// same missing-key rule applies.
			return machineSummaryAccessors.Select(accessor => accessor.VirtualMachineId.HasValue ? new MachineSummary(accessor, virtualMachineDictionary[accessor.VirtualMachineId.GetValueOrDefault()]) : new MachineSummary(accessor)).ToArray();
		}

		#endregion

		#region Private Methods
		
		private AgentInstallState GetAgentInstallState()
		{
            // A null status and PING both give NotInstalled; any other code is cast directly to
            // AgentInstallState.
            return _accessor.AgentStatus.HasValue ? (((AgentInstallState)_accessor.AgentStatus.Value) == AgentInstallState.PING ? AgentInstallState.NotInstalled : (AgentInstallState)_accessor.AgentStatus) : AgentInstallState.NotInstalled;
		}

		private static MachineCriticality MapCriticality(short? criticalityValue)
		{
			// For example, 2 gives Medium; 7 or null gives None.
			if(criticalityValue.HasValue)
			{
				switch(criticalityValue.Value)
				{
					case 0: return MachineCriticality.Critical;
					case 1: return MachineCriticality.High;
					case 2: return MachineCriticality.Medium;
					case 3: return MachineCriticality.Low;
					case 4: return MachineCriticality.Ignore;
					default: return MachineCriticality.None;
				}
			}
			return MachineCriticality.None;
		}
		#endregion
	}
}
