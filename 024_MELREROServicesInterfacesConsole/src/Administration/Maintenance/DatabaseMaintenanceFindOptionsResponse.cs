/*
 * Carries the database maintenance options between the service and its clients and converts them
 * to and from DbMaintenanceSettings. The settings constructor copies the console id and both
 * enable flags, and wraps each nested settings group in its own DTO. ToSettings builds a new
 * settings object for the same console, and each non-null DTO writes its values back into the
 * matching group. The nested DTOs follow the same pattern, so a single call walks the whole tree
 * in either direction.
 */
using System;
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class DatabaseMaintenanceFindOptionsResponse
	{
		#region Data Members

		private Guid _consoleId;
		private DbSettingsDto _databaseCleanupSettings;
		private bool _enabled;
		private HistoricalDataSettingsDto _historicalDataCleanupSettings;
		private SchedulingSettingsDto _schedulingSettings;
		private SchedulingSettingsDto _acSchedulingSettings;
		private bool _acMaintenanceEnabled;

		#endregion

		#region Construction

		/// <summary>
		/// Leaves every nested DTO null and the console id empty, so ToSettings on such an instance
		/// writes only the two flags and skips all groups.
		/// </summary>
		public DatabaseMaintenanceFindOptionsResponse()
		{
		}

		public DatabaseMaintenanceFindOptionsResponse(DbMaintenanceSettings settings)
		{
			// The argument is passed to Argument.NotNull before any of its members is read.
			Argument.NotNull(settings, nameof(settings));

			_enabled = settings.Enabled;
			_consoleId = settings.ConsoleId;
			// Each nested DTO constructor reads members of its group directly, with no null check
			// of its own.
			_databaseCleanupSettings = new DbSettingsDto(settings.DatabaseMaintenanceSettings);
			_historicalDataCleanupSettings = new HistoricalDataSettingsDto(settings.HistoricalDataCleanupSettings);
			_schedulingSettings = new SchedulingSettingsDto(settings.SchedulingSettings);
			_acSchedulingSettings = new SchedulingSettingsDto(settings.ACEventsSchedulingSettings);
			_acMaintenanceEnabled = settings.ACMaintenanceEnabled;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the console id.
		/// </summary>
		[DataMember]
		public Guid ConsoleId
		{
			get { return _consoleId; }
			set { _consoleId = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="DbSettingsDto"/>.
		/// </summary>
		[DataMember]
		public DbSettingsDto DatabaseCleanupSettings
		{
			get { return _databaseCleanupSettings; }
			set { _databaseCleanupSettings = value; }
		}

		/// <summary>
		/// Gets or sets the whether maintenance is enabled.
		/// </summary>
		[DataMember]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="HistoricalDataSettingsDto"/>.
		/// </summary>
		[DataMember]
		public HistoricalDataSettingsDto HistoricalDataCleanupSettings
		{
			get { return _historicalDataCleanupSettings; }
			set { _historicalDataCleanupSettings = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="SchedulingSettingsDto"/>.
		/// </summary>
		[DataMember]
		public SchedulingSettingsDto SchedulingSettings
		{
			get { return _schedulingSettings; }
			set { _schedulingSettings = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="SchedulingSettingsDto"/>.
		/// </summary>
		[DataMember]
		public SchedulingSettingsDto ACSchedulingSettings
		{
			get { return _acSchedulingSettings; }
			set { _acSchedulingSettings = value; }
		}

		[DataMember]
		public bool ACMaintenanceEnabled
		{
			get { return _acMaintenanceEnabled; }
			set { _acMaintenanceEnabled = value; }
		}

		#endregion

		#region Methods

		public DbMaintenanceSettings ToSettings()
		{
			// Starts from a new settings object keyed by the stored console id, so a response
			// deserialized without ConsoleId yields Guid.Empty.
			DbMaintenanceSettings settings = new DbMaintenanceSettings(_consoleId);
			settings.Enabled = _enabled;
			// The ?. skips any group whose DTO is null, for example one missing from an incoming
			// message, and leaves that group as the new settings object built it.
			_databaseCleanupSettings?.ToSettings(settings.DatabaseMaintenanceSettings);
			_historicalDataCleanupSettings?.ToSettings(settings.HistoricalDataCleanupSettings);
			_schedulingSettings?.ToSettings(settings.SchedulingSettings);
			_acSchedulingSettings?.ToSettings(settings.ACEventsSchedulingSettings);
			settings.ACMaintenanceEnabled = _acMaintenanceEnabled;

			return settings;
		}

		#endregion
	}
}
