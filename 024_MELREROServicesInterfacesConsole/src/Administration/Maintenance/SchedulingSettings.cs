/*
 * Carries database maintenance options to and from the service. The request constructor copies a
 * DbMaintenanceSettings into flags plus nested DTOs for two schedules, database backup and index
 * options, and historical data cleanup. ToSettings builds a new DbMaintenanceSettings for a given
 * console id and has each nested DTO write its values into the matching sub-object. The nested
 * DTOs therefore copy into existing objects rather than creating new ones.
 */
using System;
using System.Runtime.Serialization;

using MELRERO.Core;
using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[DataContract(Name = "SchedulingSettings", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class SchedulingSettingsDto
	{
		private DayOfWeek _dayOfWeek;
		private TimeSpan _timeToRun;

		/// <summary>
		/// This internal constructor is the only one, so outside code gets instances through
		/// deserialization, which calls no constructor. settings is read without a null check.
		/// </summary>
		internal SchedulingSettingsDto(SchedulingSettings settings)
		{
			_dayOfWeek = settings.DayOfWeek;
			_timeToRun = settings.TimeToRun;
		}

		[DataMember]
		public DayOfWeek DayOfWeek
		{
			get { return _dayOfWeek; }
			set { _dayOfWeek = value; }
		}

		[DataMember]
		public TimeSpan TimeToRun
		{
			get { return _timeToRun; }
			set { _timeToRun = value; }
		}

		/// <summary>
		/// Overwrites the fields of the caller's object in place instead of returning a new one, so
		/// the target must be non-null.
		/// </summary>
		internal void ToSettings(SchedulingSettings settings)
		{
			settings.DayOfWeek = _dayOfWeek;
			settings.TimeToRun = _timeToRun;
		}
	}

	[DataContract(Name = "DbSettings", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class DbSettingsDto
	{
		private bool _backupDatabase;
		private string _backupPath;
		private bool _rebuildIndexes;

		/// <summary>
		/// Like SchedulingSettingsDto, reads settings without a null check.
		/// </summary>
		internal DbSettingsDto(DbSettings settings)
		{
			_backupDatabase = settings.BackupDatabase;
			_backupPath = settings.BackupPath;
			_rebuildIndexes = settings.RebuildIndexes;
		}

		[DataMember]
		public bool BackupDatabase
		{
			get { return _backupDatabase; }
			set { _backupDatabase = value; }
		}

		[DataMember]
		public string BackupPath
		{
			get { return _backupPath; }
			set { _backupPath = value; }
		}

		[DataMember]
		public bool RebuildIndexes
		{
			get { return _rebuildIndexes; }
			set { _rebuildIndexes = value; }
		}

		internal void ToSettings(DbSettings settings)
		{
			settings.BackupDatabase = _backupDatabase;
			settings.BackupPath = _backupPath;
			settings.RebuildIndexes = _rebuildIndexes;
		}
	}

	[DataContract(Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance")]
	public sealed class DatabaseMaintenanceUpdateOptionsRequest
	{
		private SchedulingSettingsDto _acEventsSchedulingSettings;
		private bool _acMaintenanceEnabled;
		private DbSettingsDto _databaseCleanupSettings;
		private bool _enabled;
		private HistoricalDataSettingsDto _historicalDataCleanupSettings;
		private SchedulingSettingsDto _schedulingSettings;

		public DatabaseMaintenanceUpdateOptionsRequest() { }

		public DatabaseMaintenanceUpdateOptionsRequest(DbMaintenanceSettings settings)
		{
			Argument.NotNull(settings, nameof(settings));

			// The SchedulingSettings, ACEventsSchedulingSettings and DatabaseMaintenanceSettings
			// sub-objects must be non-null, since the DTO constructors read them without a check.
			_acEventsSchedulingSettings = new SchedulingSettingsDto(settings.ACEventsSchedulingSettings);
			_acMaintenanceEnabled = settings.ACMaintenanceEnabled;
			_enabled = settings.Enabled;
			// The domain's DatabaseMaintenanceSettings maps to the contract member
			// DatabaseCleanupSettings, and ToSettings writes it back to the same sub-object.
			_databaseCleanupSettings = new DbSettingsDto(settings.DatabaseMaintenanceSettings);
			_historicalDataCleanupSettings = new HistoricalDataSettingsDto(settings.HistoricalDataCleanupSettings);
			_schedulingSettings = new SchedulingSettingsDto(settings.SchedulingSettings);
		}

		[DataMember]
		public SchedulingSettingsDto ACEventsSchedulingSettings
		{
			get { return _acEventsSchedulingSettings; }
			set { _acEventsSchedulingSettings = value; }
		}

		[DataMember]
		public bool ACMaintenanceEnabled
		{
			get { return _acMaintenanceEnabled; }
			set { _acMaintenanceEnabled = value; }
		}

		[DataMember]
		public DbSettingsDto DatabaseCleanupSettings
		{
			get { return _databaseCleanupSettings; }
			set { _databaseCleanupSettings = value; }
		}

		[DataMember]
		public bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		[DataMember]
		public HistoricalDataSettingsDto HistoricalDataCleanupSettings
		{
			get { return _historicalDataCleanupSettings; }
			set { _historicalDataCleanupSettings = value; }
		}

		[DataMember]
		public SchedulingSettingsDto SchedulingSettings
		{
			get { return _schedulingSettings; }
			set { _schedulingSettings = value; }
		}

		/// <summary>
		/// consoleId is not part of the contract, so the caller supplies it. The ?. operator skips
		/// any nested DTO missing from the message, which leaves that sub-object as the
		/// DbMaintenanceSettings constructor made it. For example, a request without
		/// SchedulingSettings keeps the constructor's DayOfWeek and TimeToRun.
		/// </summary>
		public DbMaintenanceSettings ToSettings(Guid consoleId)
		{
			DbMaintenanceSettings retVal = new DbMaintenanceSettings(consoleId);
			_acEventsSchedulingSettings?.ToSettings(retVal.ACEventsSchedulingSettings);
			retVal.ACMaintenanceEnabled = _acMaintenanceEnabled;
			retVal.Enabled = _enabled;
			_databaseCleanupSettings?.ToSettings(retVal.DatabaseMaintenanceSettings);
			_historicalDataCleanupSettings?.ToSettings(retVal.HistoricalDataCleanupSettings);
			_schedulingSettings?.ToSettings(retVal.SchedulingSettings);

			return retVal;
		}
	}
}
