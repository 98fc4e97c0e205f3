using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class VirtualImageAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public VirtualImageAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 256;
		private const int NameColumnIndex = 1;

		internal string InventoryPath
		{
			get { return _data.InventoryPath; }
			set { Validation.ValidateParameter(value, "inventoryPath", InventoryPathLength); _data.InventoryPath = value; SetFieldModified(InventoryPathColumnIndex); }
		}

		internal const int InventoryPathLength = 1024;
		private const int InventoryPathColumnIndex = 2;

		internal int HypervisorId
		{
			get { return _data.HypervisorId.Value; }
			set { _data.HypervisorId = value; SetFieldModified(HypervisorIdColumnIndex); }
		}

		private const int HypervisorIdColumnIndex = 3;

		internal string Uuid
		{
			get { return _data.Uuid; }
			set { Validation.ValidateParameter(value, "uuid", UuidLength); _data.Uuid = value; SetFieldModified(UuidColumnIndex); }
		}

		internal const int UuidLength = 64;
		private const int UuidColumnIndex = 4;

		internal string VmxPath
		{
			get { return _data.VmxPath; }
			set { _data.VmxPath = value; SetFieldModified(VmxPathColumnIndex); }
		}

		private const int VmxPathColumnIndex = 5;

		internal int? NumberOfCPUs
		{
			get { return _data.NumberOfCPUs; }
			set { _data.NumberOfCPUs = value; SetFieldModified(NumberOfCPUsColumnIndex); }
		}

		private const int NumberOfCPUsColumnIndex = 6;

		internal int? MemoryMB
		{
			get { return _data.MemoryMB; }
			set { _data.MemoryMB = value; SetFieldModified(MemoryMBColumnIndex); }
		}

		private const int MemoryMBColumnIndex = 7;

		internal long? TotalDiskSpace
		{
			get { return _data.TotalDiskSpace; }
			set { _data.TotalDiskSpace = value; SetFieldModified(TotalDiskSpaceColumnIndex); }
		}

		private const int TotalDiskSpaceColumnIndex = 8;

		internal string OsName
		{
			get { return _data.OsName; }
			set { Validation.ValidateNullableParameter(value, "osName", OsNameLength); _data.OsName = value; SetFieldModified(OsNameColumnIndex); }
		}

		internal const int OsNameLength = 128;
		private const int OsNameColumnIndex = 9;

		internal string Hostname
		{
			get { return _data.Hostname; }
			set { Validation.ValidateNullableParameter(value, "hostname", HostnameLength); _data.Hostname = value; SetFieldModified(HostnameColumnIndex); }
		}

		internal const int HostnameLength = 256;
		private const int HostnameColumnIndex = 10;

		internal byte LastKnownPowerState
		{
			get { return _data.LastKnownPowerState.Value; }
			set { _data.LastKnownPowerState = value; SetFieldModified(LastKnownPowerStateColumnIndex); }
		}

		private const int LastKnownPowerStateColumnIndex = 11;

		internal bool IsTemplate
		{
			get { return _data.IsTemplate.Value; }
			set { _data.IsTemplate = value; SetFieldModified(IsTemplateColumnIndex); }
		}

		private const int IsTemplateColumnIndex = 12;

		internal byte[] IpAddress
		{
			get { return _data.IpAddress; }
			set { Validation.ValidateNullableParameter(value, "ipAddress", IpAddressLength); _data.IpAddress = value; SetFieldModified(IpAddressColumnIndex); }
		}

		internal const int IpAddressLength = 16;
		private const int IpAddressColumnIndex = 13;

		internal int? ToolsVersion
		{
			get { return _data.ToolsVersion; }
			set { _data.ToolsVersion = value; SetFieldModified(ToolsVersionColumnIndex); }
		}

		private const int ToolsVersionColumnIndex = 14;

		internal byte? ToolsVersionStatus
		{
			get { return _data.ToolsVersionStatus; }
			set { _data.ToolsVersionStatus = value; SetFieldModified(ToolsVersionStatusColumnIndex); }
		}

		private const int ToolsVersionStatusColumnIndex = 15;

		internal byte? ToolsStatus
		{
			get { return _data.ToolsStatus; }
			set { _data.ToolsStatus = value; SetFieldModified(ToolsStatusColumnIndex); }
		}

		private const int ToolsStatusColumnIndex = 16;

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsInventoryPathModified()
		{
			return GetFieldModified(InventoryPathColumnIndex);
		}

		internal bool IsHypervisorIdModified()
		{
			return GetFieldModified(HypervisorIdColumnIndex);
		}

		internal bool IsUuidModified()
		{
			return GetFieldModified(UuidColumnIndex);
		}

		internal bool IsVmxPathModified()
		{
			return GetFieldModified(VmxPathColumnIndex);
		}

		internal bool IsNumberOfCPUsModified()
		{
			return GetFieldModified(NumberOfCPUsColumnIndex);
		}

		internal bool IsMemoryMBModified()
		{
			return GetFieldModified(MemoryMBColumnIndex);
		}

		internal bool IsTotalDiskSpaceModified()
		{
			return GetFieldModified(TotalDiskSpaceColumnIndex);
		}

		internal bool IsOsNameModified()
		{
			return GetFieldModified(OsNameColumnIndex);
		}

		internal bool IsHostnameModified()
		{
			return GetFieldModified(HostnameColumnIndex);
		}

		internal bool IsLastKnownPowerStateModified()
		{
			return GetFieldModified(LastKnownPowerStateColumnIndex);
		}

		internal bool IsIsTemplateModified()
		{
			return GetFieldModified(IsTemplateColumnIndex);
		}

		internal bool IsIpAddressModified()
		{
			return GetFieldModified(IpAddressColumnIndex);
		}

		internal bool IsToolsVersionModified()
		{
			return GetFieldModified(ToolsVersionColumnIndex);
		}

		internal bool IsToolsVersionStatusModified()
		{
			return GetFieldModified(ToolsVersionStatusColumnIndex);
		}

		internal bool IsToolsStatusModified()
		{
			return GetFieldModified(ToolsStatusColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.InventoryPath = reader.GetString(InventoryPathColumnIndex);
			_data.HypervisorId = reader.GetInt32(HypervisorIdColumnIndex);
			_data.Uuid = reader.GetString(UuidColumnIndex);
			_data.VmxPath = reader.GetString(VmxPathColumnIndex);
			_data.NumberOfCPUs = reader.IsDBNull(NumberOfCPUsColumnIndex) ? null : ((int?)reader.GetInt32(NumberOfCPUsColumnIndex));
			_data.MemoryMB = reader.IsDBNull(MemoryMBColumnIndex) ? null : ((int?)reader.GetInt32(MemoryMBColumnIndex));
			_data.TotalDiskSpace = reader.IsDBNull(TotalDiskSpaceColumnIndex) ? null : ((long?)reader.GetInt64(TotalDiskSpaceColumnIndex));
			_data.OsName = reader.IsDBNull(OsNameColumnIndex) ? null : reader.GetString(OsNameColumnIndex);
			_data.Hostname = reader.IsDBNull(HostnameColumnIndex) ? null : reader.GetString(HostnameColumnIndex);
			_data.LastKnownPowerState = reader.GetByte(LastKnownPowerStateColumnIndex);
			_data.IsTemplate = reader.GetBoolean(IsTemplateColumnIndex);
			_data.IpAddress = reader.IsDBNull(IpAddressColumnIndex) ? null : (byte[])reader.GetValue(IpAddressColumnIndex);
			_data.ToolsVersion = reader.IsDBNull(ToolsVersionColumnIndex) ? null : ((int?)reader.GetInt32(ToolsVersionColumnIndex));
			_data.ToolsVersionStatus = reader.IsDBNull(ToolsVersionStatusColumnIndex) ? null : ((byte?)reader.GetByte(ToolsVersionStatusColumnIndex));
			_data.ToolsStatus = reader.IsDBNull(ToolsStatusColumnIndex) ? null : ((byte?)reader.GetByte(ToolsStatusColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Name == null)
				unassignedFields.Add("name");

			if (_data.InventoryPath == null)
				unassignedFields.Add("inventoryPath");

			if (_data.HypervisorId == null)
				unassignedFields.Add("hypervisorId");

			if (_data.Uuid == null)
				unassignedFields.Add("uuid");

			if (_data.VmxPath == null)
				unassignedFields.Add("vmxPath");

			if (_data.LastKnownPowerState == null)
				unassignedFields.Add("lastKnownPowerState");

			if (_data.IsTemplate == null)
				unassignedFields.Add("isTemplate");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(InventoryPathColumnIndex, "inventoryPath");
			mappings.Add(HypervisorIdColumnIndex, "hypervisorId");
			mappings.Add(UuidColumnIndex, "uuid");
			mappings.Add(VmxPathColumnIndex, "vmxPath");
			mappings.Add(NumberOfCPUsColumnIndex, "numberOfCPUs");
			mappings.Add(MemoryMBColumnIndex, "memoryMB");
			mappings.Add(TotalDiskSpaceColumnIndex, "totalDiskSpace");
			mappings.Add(OsNameColumnIndex, "osName");
			mappings.Add(HostnameColumnIndex, "hostname");
			mappings.Add(LastKnownPowerStateColumnIndex, "lastKnownPowerState");
			mappings.Add(IsTemplateColumnIndex, "isTemplate");
			mappings.Add(IpAddressColumnIndex, "ipAddress");
			mappings.Add(ToolsVersionColumnIndex, "toolsVersion");
			mappings.Add(ToolsVersionStatusColumnIndex, "toolsVersionStatus");
			mappings.Add(ToolsStatusColumnIndex, "toolsStatus");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal string InventoryPath;
			internal int? HypervisorId;
			internal string Uuid;
			internal string VmxPath;
			internal int? NumberOfCPUs;
			internal int? MemoryMB;
			internal long? TotalDiskSpace;
			internal string OsName;
			internal string Hostname;
			internal byte? LastKnownPowerState;
			internal bool? IsTemplate;
			internal byte[] IpAddress;
			internal int? ToolsVersion;
			internal byte? ToolsVersionStatus;
			internal byte? ToolsStatus;
		}

		private const int NumberOfColumns = 17;
	}
}
