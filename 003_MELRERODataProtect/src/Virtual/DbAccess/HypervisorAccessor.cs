using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	/// <summary>
	/// This class encapsulates the HypervisorAccessor Table from the Database.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class HypervisorAccessor : AccessorBase
	{
		#region Fields

		internal DataCapsule _data;

		/// <summary>
		/// Following are the constants for HypervisorAccessor ...
		/// </summary>                                    
		private const int NumberOfColumns = 14;

		// Field indexes for database retrieval
		private const int IdColumnIndex = 0;

		private const int NameColumnIndex = 1;

		private const int PortColumnIndex = 2;

		private const int VCenterServerIdColumnIndex = 3;

		private const int IpAddressColumnIndex = 4;

		private const int CpuCountColumnIndex = 5;

		private const int MemoryMBColumnIndex = 6;

		private const int TotalDiskSpaceColumnIndex = 7;

		private const int HypervisorVersionColumnIndex = 8;

		private const int ProcessorSpeedColumnIndex = 9;

		private const int HostSystemNameColumnIndex = 10;

		private const int IsInMaintenanceModeColumnIndex = 11;

		private const int VersionColumnIndex = 12;

		private const int CertificateThumbprintColumnIndex = 13;

		/// <summary>
		/// Field Name length for column 'name'
		/// </summary>
		internal const int NameLength = 256;

		/// <summary>
		/// Field Name length for column 'ipAddress'
		/// </summary>
		internal const int IpAddressLength = 16;

		/// <summary>
		/// Field Name length for column 'hypervisorVersion'
		/// </summary>
		internal const int HypervisorVersionLength = 50;

		/// <summary>
		/// Field Name length for column 'hostSystemName'
		/// </summary>
		internal const int HostSystemNameLength = 256;

		/// <summary>
		/// Field Name length for column 'certificateThumbprint'
		/// </summary>
		internal const int CertificateThumbprintLength = 20;

		#endregion

		#region Constructors

		/// <summary>
		/// Initialize a new instance of the <see cref="HypervisorAccessor"/> class.
		/// </summary>
		public HypervisorAccessor()
			: base(NumberOfColumns)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the value of field 'id' from table 'Hypervisor'.
		/// </summary>
		internal int Id
		{
			get
			{
				return _data.Id.Value;
			}
			set
			{
				// It is not considered as modified because of duplicate in column list
				_data.Id = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'name' from table 'Hypervisor'.
		/// </summary>
		internal string Name
		{
			get
			{
				return _data.Name;
			}
			set
			{
				Validation.ValidateParameter(value, "name", NameLength);
				_data.Name = value;
				SetFieldModified(NameColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'port' from table 'Hypervisor'.
		/// </summary>
		internal int Port
		{
			get
			{
				return _data.Port.Value;
			}
			set
			{
				_data.Port = value;
				SetFieldModified(PortColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'vCenterServerId' from table 'Hypervisor'.
		/// </summary>
		internal int? VCenterServerId
		{
			get
			{
				return _data.VCenterServerId;
			}
			set
			{
				_data.VCenterServerId = value;
				SetFieldModified(VCenterServerIdColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'ipAddress' from table 'Hypervisor'.
		/// </summary>
		internal byte[] IpAddress
		{
			get
			{
				return _data.IpAddress;
			}
			set
			{
				Validation.ValidateNullableParameter(value, "ipAddress", IpAddressLength);
				_data.IpAddress = value;
				SetFieldModified(IpAddressColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'cpuCount' from table 'Hypervisor'.
		/// </summary>
		internal int? CpuCount
		{
			get
			{
				return _data.CpuCount;
			}
			set
			{
				_data.CpuCount = value;
				SetFieldModified(CpuCountColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'memoryMB' from table 'Hypervisor'.
		/// </summary>
		internal int? MemoryMB
		{
			get
			{
				return _data.MemoryMB;
			}
			set
			{
				_data.MemoryMB = value;
				SetFieldModified(MemoryMBColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'totalDiskSpace' from table 'Hypervisor'.
		/// </summary>
		internal long? TotalDiskSpace
		{
			get
			{
				return _data.TotalDiskSpace;
			}
			set
			{
				_data.TotalDiskSpace = value;
				SetFieldModified(TotalDiskSpaceColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'hypervisorVersion' from table 'Hypervisor'.
		/// </summary>
		internal string HypervisorVersion
		{
			get
			{
				return _data.HypervisorVersion;
			}
			set
			{
				Validation.ValidateNullableParameter(value, "hypervisorVersion", HypervisorVersionLength);
				_data.HypervisorVersion = value;
				SetFieldModified(HypervisorVersionColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'processorSpeed' from table 'Hypervisor'.
		/// </summary>
		internal int? ProcessorSpeed
		{
			get
			{
				return _data.ProcessorSpeed;
			}
			set
			{
				_data.ProcessorSpeed = value;
				SetFieldModified(ProcessorSpeedColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'hostSystemName' from table 'Hypervisor'.
		/// </summary>
		internal string HostSystemName
		{
			get
			{
				return _data.HostSystemName;
			}
			set
			{
				Validation.ValidateParameter(value, "hostSystemName", HostSystemNameLength);
				_data.HostSystemName = value;
				SetFieldModified(HostSystemNameColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'isInMaintenanceMode' from table 'Hypervisor'.
		/// </summary>
		internal bool IsInMaintenanceMode
		{
			get
			{
				return _data.IsInMaintenanceMode.Value;
			}
			set
			{
				_data.IsInMaintenanceMode = value;
				SetFieldModified(IsInMaintenanceModeColumnIndex);
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'version' from table 'Hypervisor'.
		/// </summary>
		internal byte[] Version
		{
			get
			{
				return _data.Version;
			}
			set
			{
				// It is not considered as modified because of duplicate in column list
				_data.Version = value;
			}
		}
		/// <summary>
		/// Gets or sets the value of field 'certificateThumbprint' from table 'Hypervisor'.
		/// </summary>
		internal byte[] CertificateThumbprint
		{
			get
			{
				return _data.CertificateThumbprint;
			}
			set
			{
				Validation.ValidateNullableParameter(value, "certificateThumbprint", CertificateThumbprintLength);
				_data.CertificateThumbprint = value;
				SetFieldModified(CertificateThumbprintColumnIndex);
			}
		}

		#endregion

		#region Is Field Modified Methods

		/// <summary>
		/// Gets a value indicating if field 'name' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'port' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsPortModified()
		{
			return GetFieldModified(PortColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'vCenterServerId' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsVCenterServerIdModified()
		{
			return GetFieldModified(VCenterServerIdColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'ipAddress' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsIpAddressModified()
		{
			return GetFieldModified(IpAddressColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'cpuCount' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsCpuCountModified()
		{
			return GetFieldModified(CpuCountColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'memoryMB' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsMemoryMBModified()
		{
			return GetFieldModified(MemoryMBColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'totalDiskSpace' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsTotalDiskSpaceModified()
		{
			return GetFieldModified(TotalDiskSpaceColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'hypervisorVersion' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsHypervisorVersionModified()
		{
			return GetFieldModified(HypervisorVersionColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'processorSpeed' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsProcessorSpeedModified()
		{
			return GetFieldModified(ProcessorSpeedColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'hostSystemName' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsHostSystemNameModified()
		{
			return GetFieldModified(HostSystemNameColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'isInMaintenanceMode' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsIsInMaintenanceModeModified()
		{
			return GetFieldModified(IsInMaintenanceModeColumnIndex);
		}
		/// <summary>
		/// Gets a value indicating if field 'certificateThumbprint' has been modified from table 'Hypervisor'.
		/// </summary>
		internal bool IsCertificateThumbprintModified()
		{
			return GetFieldModified(CertificateThumbprintColumnIndex);
		}

		#endregion

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Port = reader.GetInt32(PortColumnIndex);
			_data.VCenterServerId = reader.IsDBNull(VCenterServerIdColumnIndex) ? null : (int?)(reader.GetInt32(VCenterServerIdColumnIndex));
			_data.IpAddress = reader.IsDBNull(IpAddressColumnIndex) ? null : (byte[])reader.GetValue(IpAddressColumnIndex);
			_data.CpuCount = reader.IsDBNull(CpuCountColumnIndex) ? null : (int?)(reader.GetInt32(CpuCountColumnIndex));
			_data.MemoryMB = reader.IsDBNull(MemoryMBColumnIndex) ? null : (int?)(reader.GetInt32(MemoryMBColumnIndex));
			_data.TotalDiskSpace = reader.IsDBNull(TotalDiskSpaceColumnIndex) ? null : (long?)(reader.GetInt64(TotalDiskSpaceColumnIndex));
			_data.HypervisorVersion = reader.IsDBNull(HypervisorVersionColumnIndex) ? null : reader.GetString(HypervisorVersionColumnIndex);
			_data.ProcessorSpeed = reader.IsDBNull(ProcessorSpeedColumnIndex) ? null : (int?)(reader.GetInt32(ProcessorSpeedColumnIndex));
			_data.HostSystemName = reader.GetString(HostSystemNameColumnIndex);
			_data.IsInMaintenanceMode = reader.GetBoolean(IsInMaintenanceModeColumnIndex);
			_data.Version = (byte[])reader.GetValue(VersionColumnIndex);
			_data.CertificateThumbprint = reader.IsDBNull(CertificateThumbprintColumnIndex) ? null : (byte[])reader.GetValue(CertificateThumbprintColumnIndex);
		}
		
		protected override string[] ValidateNullFields()
		{
			List<string> nullFields = new List<string>();
			if (_data.Name == null)
			{
				nullFields.Add("name");
			}

			if (_data.Port == null)
			{
				nullFields.Add("port");
			}

			if (_data.HostSystemName == null)
			{
				nullFields.Add("hostSystemName");
			}

			if (_data.IsInMaintenanceMode == null)
			{
				nullFields.Add("isInMaintenanceMode");
			}

			return nullFields.ToArray();
		}

		#region Auxiliary Structures

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal int? Port;
			internal int? VCenterServerId;
			internal byte[] IpAddress;
			internal int? CpuCount;
			internal int? MemoryMB;
			internal long? TotalDiskSpace;
			internal string HypervisorVersion;
			internal int? ProcessorSpeed;
			internal string HostSystemName;
			internal bool? IsInMaintenanceMode;
			internal byte[] Version;
			internal byte[] CertificateThumbprint;
		}
		#endregion
	}
}
