/*
 * Data contracts for snapshot maintenance. SnapshotMaintenanceDto holds per-server limits, and
 * SnapshotMaintenanceTaskDto groups them with a credential entity id.
 * SnapshotMaintenanceAndScheduleDto pairs a task with a scheduled task, and arrays of these pairs
 * are sent by the find response and the update request. SnapshotMaintenanceTaskDto can also turn
 * itself into a Base64 string of binary XML and back, so a task can be kept as a single string
 * value.
 */
using System;
using System.Runtime.Serialization;

using MELRERO.Data.Services.Maintenance;

namespace MELRERO.Services.Interfaces.Console.Administration.Maintenance
{
	[DataContract(Name = "SnapshotMaintenance", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public sealed class SnapshotMaintenanceDto
	{
		/// <summary>
		/// All limits and ids are nullable, so an unset value is sent as null rather than as zero.
		/// </summary>
		private int? _hypervisorId;
		private TimeSpan? _maxAge;
		private int? _maxSnapshots;
		private string _serverName;
		private int? _vCenterId;

		[DataMember]
		public int? HypervisorId
		{
			get { return _hypervisorId; }
			set { _hypervisorId = value; }
		}

		[DataMember]
		public TimeSpan? MaxAge
		{
			get { return _maxAge; }
			set { _maxAge = value; }
		}

		[DataMember]
		public int? MaxSnapshots
		{
			get { return _maxSnapshots; }
			set { _maxSnapshots = value; }
		}

		[DataMember]
		public string ServerName
		{
			get { return _serverName; }
			set { _serverName = value; }
		}

		[DataMember]
		public int? VCenterId
		{
			get { return _vCenterId; }
			set { _vCenterId = value; }
		}
	}

	[DataContract(Name = "SnapshotMaintenanceFindResponse", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public sealed class SnapshotMaintenanceFindResponse
	{
		private SnapshotMaintenanceAndScheduleDto[] _tasks;

		[DataMember]
		public SnapshotMaintenanceAndScheduleDto[] Tasks
		{
			get { return _tasks; }
			set { _tasks = value; }
		}
	}

	[DataContract(Name = "SnapshotMaintenanceAndSchedule", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public sealed class SnapshotMaintenanceAndScheduleDto
	{
		private Scheduler.ScheduledTaskDto _scheduledTaskDto;
		private SnapshotMaintenanceTaskDto _task;

		[DataMember]
		public Scheduler.ScheduledTaskDto ScheduledTaskDto
		{
			get { return _scheduledTaskDto; }
			set { _scheduledTaskDto = value; }
		}

		[DataMember]
		public SnapshotMaintenanceTaskDto Task
		{
			get { return _task; }
			set { _task = value; }
		}
	}

	[DataContract(Name = "SnapshotMaintenanceTask", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public sealed class SnapshotMaintenanceTaskDto
	{
		private string _credentialEntityId;
		private SnapshotMaintenanceDto[] _tasks;

		[DataMember]
		public string CredentialEntityId
		{
			get { return _credentialEntityId; }
			set { _credentialEntityId = value; }
		}

		[DataMember]
		public SnapshotMaintenanceDto[] Tasks
		{
			get { return _tasks; }
			set { _tasks = value; }
		}

		/// <summary>
		/// Null or empty input returns null. Any other string must be the Base64 text written by
		/// ToString; otherwise Convert.FromBase64String throws FormatException, or ReadObject
		/// throws on malformed binary XML.
		/// </summary>
		public static SnapshotMaintenanceTaskDto TryParse(string serializedDto)
		{
			if (string.IsNullOrEmpty(serializedDto))
			{
				return null;
			}

			using (System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(serializedDto)))
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(SnapshotMaintenanceTaskDto));
				// Default XmlDictionaryReaderQuotas bound string length, array length and depth,
				// so an unusually large task list can fail to read.
				using (System.Xml.XmlDictionaryReader xdr = System.Xml.XmlDictionaryReader.CreateBinaryReader(ms, new System.Xml.XmlDictionaryReaderQuotas()))
				{
					return (SnapshotMaintenanceTaskDto)serializer.ReadObject(xdr);
				}
			}
		}

		/// <summary>
		/// Writes this object as binary XML into memory and returns it Base64-encoded; TryParse
		/// reverses it.
		/// </summary>
		public override string ToString()
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(SnapshotMaintenanceTaskDto));
				using (System.Xml.XmlDictionaryWriter xdw = System.Xml.XmlDictionaryWriter.CreateBinaryWriter(ms))
				{
					// The writer is disposed before ms.ToArray so its buffered output is flushed.
					// Reading the stream inside the inner using could return truncated bytes.
					serializer.WriteObject(xdw, this);
				}
				return Convert.ToBase64String(ms.ToArray());
			}
		}
	}

	[DataContract(Name = "SnapshotMaintenanceUpdateReq", Namespace = "http://schemas.calvavex.com/Services/Protect/Administration/Maintenance/Virtual")]
	public sealed class SnapshotMaintenanceUpdateRequest
	{
		private SnapshotMaintenanceAndScheduleDto[] _tasks;

		[DataMember]
		public SnapshotMaintenanceAndScheduleDto[] Tasks
		{
			get { return _tasks; }
			set { _tasks = value; }
		}
	}
}
