/*
 * Groups six retention rules, one for each kind of history, each held as an EntitySettingsDto. The
 * constructor wraps every group of HistoricalDataSettings, and ToSettings hands each DTO the
 * matching group to fill in. A round trip therefore touches the same six pairs in the same order.
 */
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[DataContract(Name = "HistoricalDataSettings", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class HistoricalDataSettingsDto
	{
		#region Data Members

		private EntitySettingsDto _acEvents;
		private EntitySettingsDto _assetScan;
		private EntitySettingsDto _hypervisorScan;
		private EntitySettingsDto _operationLog;
		private EntitySettingsDto _patchScan;
		private EntitySettingsDto _powerShell;

		#endregion

		#region Properties

		[DataMember]
		public EntitySettingsDto ACEvents
		{
			get { return _acEvents; }
			set { _acEvents = value; }
		}

		[DataMember]
		public EntitySettingsDto AssetScan
		{
			get { return _assetScan; }
			set { _assetScan = value; }
		}

		[DataMember]
		public EntitySettingsDto HypervisorScan
		{
			get { return _hypervisorScan; }
			set { _hypervisorScan = value; }
		}

		[DataMember]
		public EntitySettingsDto OperationLog
		{
			get { return _operationLog; }
			set { _operationLog = value; }
		}

		[DataMember]
		public EntitySettingsDto PatchScan
		{
			get { return _patchScan; }
			set { _patchScan = value; }
		}

		[DataMember]
		public EntitySettingsDto PowerShell
		{
			get { return _powerShell; }
			set { _powerShell = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoricalDataSettingsDto"/> class.
		/// </summary>
		internal HistoricalDataSettingsDto(HistoricalDataSettings settings)
		{
			// Every group is wrapped unconditionally, so a freshly built DTO has no null members;
			// nulls appear only after deserializing a message that omits a group.
			_acEvents = new EntitySettingsDto(settings.ACEvents);
			_assetScan = new EntitySettingsDto(settings.AssetScan);
			_hypervisorScan = new EntitySettingsDto(settings.HypervisorScan);
			_operationLog = new EntitySettingsDto(settings.OperationLog);
			_patchScan = new EntitySettingsDto(settings.PatchScan);
			_powerShell = new EntitySettingsDto(settings.PowerShell);
		}

		internal void ToSettings(HistoricalDataSettings settings)
		{
			// Null members are skipped, which leaves that group of the target unchanged; a message
			// carrying only OperationLog updates that one group and keeps the other five.
			_acEvents?.ToSettings(settings.ACEvents);
			_assetScan?.ToSettings(settings.AssetScan);
			_hypervisorScan?.ToSettings(settings.HypervisorScan);
			_operationLog?.ToSettings(settings.OperationLog);
			_patchScan?.ToSettings(settings.PatchScan);
			_powerShell?.ToSettings(settings.PowerShell);
		}


		#endregion
	}
}
