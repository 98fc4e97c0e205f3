using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;
using System.CodeDom.Compiler;

// Source table: ManagedMachines

namespace MELRERO.Data.Services.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	public sealed class ManagedMachinesAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ManagedMachinesAccessor() : base(NumberOfColumns)
		{}

		internal int MmKey
		{
			get { return _data.MmKey.Value; }
			set { _data.MmKey = value; }
		}

		private const int MmKeyColumnIndex = 0;

		internal string MmName
		{
			get { return _data.MmName; }
			set { Validation.ValidateNullableParameter(value, "mmName", MmNameLength); _data.MmName = value; SetFieldModified(MmNameColumnIndex); }
		}

		internal const int MmNameLength = 4000;
		private const int MmNameColumnIndex = 1;

		internal int? MmOSID
		{
			get { return _data.MmOSID; }
			set { _data.MmOSID = value; SetFieldModified(MmOSIDColumnIndex); }
		}

		private const int MmOSIDColumnIndex = 2;

		internal int? MmSchedulerPort
		{
			get { return _data.MmSchedulerPort; }
			set { _data.MmSchedulerPort = value; SetFieldModified(MmSchedulerPortColumnIndex); }
		}

		private const int MmSchedulerPortColumnIndex = 3;

		internal string MmDeploymentDrive
		{
			get { return _data.MmDeploymentDrive; }
			set { Validation.ValidateNullableParameter(value, "mmDeploymentDrive", MmDeploymentDriveLength); _data.MmDeploymentDrive = value; SetFieldModified(MmDeploymentDriveColumnIndex); }
		}

		internal const int MmDeploymentDriveLength = 4000;
		private const int MmDeploymentDriveColumnIndex = 4;

		internal string MmCustomer
		{
			get { return _data.MmCustomer; }
			set { Validation.ValidateNullableParameter(value, "mmCustomer", MmCustomerLength); _data.MmCustomer = value; SetFieldModified(MmCustomerColumnIndex); }
		}

		internal const int MmCustomerLength = 255;
		private const int MmCustomerColumnIndex = 5;

		internal string MmLocation
		{
			get { return _data.MmLocation; }
			set { Validation.ValidateNullableParameter(value, "mmLocation", MmLocationLength); _data.MmLocation = value; SetFieldModified(MmLocationColumnIndex); }
		}

		internal const int MmLocationLength = 255;
		private const int MmLocationColumnIndex = 6;

		internal string MmDescription
		{
			get { return _data.MmDescription; }
			set { _data.MmDescription = value; SetFieldModified(MmDescriptionColumnIndex); }
		}

		private const int MmDescriptionColumnIndex = 7;

		internal string MmAssetTags
		{
			get { return _data.MmAssetTags; }
			set { Validation.ValidateNullableParameter(value, "mmAssetTags", MmAssetTagsLength); _data.MmAssetTags = value; SetFieldModified(MmAssetTagsColumnIndex); }
		}

		internal const int MmAssetTagsLength = 50;
		private const int MmAssetTagsColumnIndex = 8;

		internal short? MmCriticality
		{
			get { return _data.MmCriticality; }
			set { _data.MmCriticality = value; SetFieldModified(MmCriticalityColumnIndex); }
		}

		private const int MmCriticalityColumnIndex = 9;

		internal string MmCustom1
		{
			get { return _data.MmCustom1; }
			set { Validation.ValidateNullableParameter(value, "mmCustom1", MmCustom1Length); _data.MmCustom1 = value; SetFieldModified(MmCustom1ColumnIndex); }
		}

		internal const int MmCustom1Length = 255;
		private const int MmCustom1ColumnIndex = 10;

		internal string MmCustom2
		{
			get { return _data.MmCustom2; }
			set { Validation.ValidateNullableParameter(value, "mmCustom2", MmCustom2Length); _data.MmCustom2 = value; SetFieldModified(MmCustom2ColumnIndex); }
		}

		internal const int MmCustom2Length = 255;
		private const int MmCustom2ColumnIndex = 11;

		internal string MmCustom3
		{
			get { return _data.MmCustom3; }
			set { Validation.ValidateNullableParameter(value, "mmCustom3", MmCustom3Length); _data.MmCustom3 = value; SetFieldModified(MmCustom3ColumnIndex); }
		}

		internal const int MmCustom3Length = 255;
		private const int MmCustom3ColumnIndex = 12;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateNullableParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 13;

		internal string Domain
		{
			get { return _data.Domain; }
			set { Validation.ValidateNullableParameter(value, "domain", DomainLength); _data.Domain = value; SetFieldModified(DomainColumnIndex); }
		}

		internal const int DomainLength = 255;
		private const int DomainColumnIndex = 14;

		internal string DnsName
		{
			get { return _data.DnsName; }
			set { Validation.ValidateNullableParameter(value, "dnsName", DnsNameLength); _data.DnsName = value; SetFieldModified(DnsNameColumnIndex); }
		}

		internal const int DnsNameLength = 255;
		private const int DnsNameColumnIndex = 15;

		internal int? LastPatchScanId
		{
			get { return _data.LastPatchScanId; }
			set { _data.LastPatchScanId = value; SetFieldModified(LastPatchScanIdColumnIndex); }
		}

		private const int LastPatchScanIdColumnIndex = 16;

		internal int? LastAssetInventoryScanId
		{
			get { return _data.LastAssetInventoryScanId; }
			set { _data.LastAssetInventoryScanId = value; SetFieldModified(LastAssetInventoryScanIdColumnIndex); }
		}

		private const int LastAssetInventoryScanIdColumnIndex = 17;

		internal DateTime Created
		{
			get { return _data.Created.Value; }
			set { _data.Created = Normalize(value); SetFieldModified(CreatedColumnIndex); }
		}

		private const int CreatedColumnIndex = 18;

		internal DateTime LastUpdated
		{
			get { return _data.LastUpdated.Value; }
			set { _data.LastUpdated = Normalize(value); SetFieldModified(LastUpdatedColumnIndex); }
		}

		private const int LastUpdatedColumnIndex = 19;

		internal int? RdpPort
		{
			get { return _data.RdpPort; }
			set { _data.RdpPort = value; SetFieldModified(RdpPortColumnIndex); }
		}

		private const int RdpPortColumnIndex = 20;

		internal byte[] LastKnownIPAddress
		{
			get { return _data.LastKnownIPAddress; }
			set { Validation.ValidateNullableParameter(value, "lastKnownIPAddress", LastKnownIPAddressLength); _data.LastKnownIPAddress = value; SetFieldModified(LastKnownIPAddressColumnIndex); }
		}

		internal const int LastKnownIPAddressLength = 16;
		private const int LastKnownIPAddressColumnIndex = 21;

		internal int? Language
		{
			get { return _data.Language; }
			set { _data.Language = value; SetFieldModified(LanguageColumnIndex); }
		}

		private const int LanguageColumnIndex = 22;

		internal int? VirtualMachineId
		{
			get { return _data.VirtualMachineId; }
			set { _data.VirtualMachineId = value; SetFieldModified(VirtualMachineIdColumnIndex); }
		}

		private const int VirtualMachineIdColumnIndex = 23;

		internal int PlatformId
		{
			get { return _data.PlatformId.Value; }
			set { _data.PlatformId = value; SetFieldModified(PlatformIdColumnIndex); }
		}

		private const int PlatformIdColumnIndex = 24;

		internal Guid? NixOSId
		{
			get { return _data.NixOSId; }
			set { _data.NixOSId = value; SetFieldModified(NixOSIdColumnIndex); }
		}

		private const int NixOSIdColumnIndex = 25;

		internal string AssignedGroup
		{
			get { return _data.AssignedGroup; }
			set { Validation.ValidateNullableParameter(value, "assignedGroup", AssignedGroupLength); _data.AssignedGroup = value; SetFieldModified(AssignedGroupColumnIndex); }
		}

		internal const int AssignedGroupLength = 255;
		private const int AssignedGroupColumnIndex = 26;

		internal byte ConnectionMethod
		{
			get { return _data.ConnectionMethod.Value; }
			set { _data.ConnectionMethod = value; SetFieldModified(ConnectionMethodColumnIndex); }
		}

		private const int ConnectionMethodColumnIndex = 27;

		internal bool IsMmNameModified()
		{
			return GetFieldModified(MmNameColumnIndex);
		}

		internal bool IsMmOSIDModified()
		{
			return GetFieldModified(MmOSIDColumnIndex);
		}

		internal bool IsMmSchedulerPortModified()
		{
			return GetFieldModified(MmSchedulerPortColumnIndex);
		}

		internal bool IsMmDeploymentDriveModified()
		{
			return GetFieldModified(MmDeploymentDriveColumnIndex);
		}

		internal bool IsMmCustomerModified()
		{
			return GetFieldModified(MmCustomerColumnIndex);
		}

		internal bool IsMmLocationModified()
		{
			return GetFieldModified(MmLocationColumnIndex);
		}

		internal bool IsMmDescriptionModified()
		{
			return GetFieldModified(MmDescriptionColumnIndex);
		}

		internal bool IsMmAssetTagsModified()
		{
			return GetFieldModified(MmAssetTagsColumnIndex);
		}

		internal bool IsMmCriticalityModified()
		{
			return GetFieldModified(MmCriticalityColumnIndex);
		}

		internal bool IsMmCustom1Modified()
		{
			return GetFieldModified(MmCustom1ColumnIndex);
		}

		internal bool IsMmCustom2Modified()
		{
			return GetFieldModified(MmCustom2ColumnIndex);
		}

		internal bool IsMmCustom3Modified()
		{
			return GetFieldModified(MmCustom3ColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsDomainModified()
		{
			return GetFieldModified(DomainColumnIndex);
		}

		internal bool IsDnsNameModified()
		{
			return GetFieldModified(DnsNameColumnIndex);
		}

		internal bool IsLastPatchScanIdModified()
		{
			return GetFieldModified(LastPatchScanIdColumnIndex);
		}

		internal bool IsLastAssetInventoryScanIdModified()
		{
			return GetFieldModified(LastAssetInventoryScanIdColumnIndex);
		}

		internal bool IsCreatedModified()
		{
			return GetFieldModified(CreatedColumnIndex);
		}

		internal bool IsLastUpdatedModified()
		{
			return GetFieldModified(LastUpdatedColumnIndex);
		}

		internal bool IsRdpPortModified()
		{
			return GetFieldModified(RdpPortColumnIndex);
		}

		internal bool IsLastKnownIPAddressModified()
		{
			return GetFieldModified(LastKnownIPAddressColumnIndex);
		}

		internal bool IsLanguageModified()
		{
			return GetFieldModified(LanguageColumnIndex);
		}

		internal bool IsVirtualMachineIdModified()
		{
			return GetFieldModified(VirtualMachineIdColumnIndex);
		}

		internal bool IsPlatformIdModified()
		{
			return GetFieldModified(PlatformIdColumnIndex);
		}

		internal bool IsNixOSIdModified()
		{
			return GetFieldModified(NixOSIdColumnIndex);
		}

		internal bool IsAssignedGroupModified()
		{
			return GetFieldModified(AssignedGroupColumnIndex);
		}

		internal bool IsConnectionMethodModified()
		{
			return GetFieldModified(ConnectionMethodColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.MmKey = reader.GetInt32(MmKeyColumnIndex);
			_data.MmName = reader.IsDBNull(MmNameColumnIndex) ? null : reader.GetString(MmNameColumnIndex);
			_data.MmOSID = reader.IsDBNull(MmOSIDColumnIndex) ? null : ((int?)reader.GetInt32(MmOSIDColumnIndex));
			_data.MmSchedulerPort = reader.IsDBNull(MmSchedulerPortColumnIndex) ? null : ((int?)reader.GetInt32(MmSchedulerPortColumnIndex));
			_data.MmDeploymentDrive = reader.IsDBNull(MmDeploymentDriveColumnIndex) ? null : reader.GetString(MmDeploymentDriveColumnIndex);
			_data.MmCustomer = reader.IsDBNull(MmCustomerColumnIndex) ? null : reader.GetString(MmCustomerColumnIndex);
			_data.MmLocation = reader.IsDBNull(MmLocationColumnIndex) ? null : reader.GetString(MmLocationColumnIndex);
			_data.MmDescription = reader.IsDBNull(MmDescriptionColumnIndex) ? null : reader.GetString(MmDescriptionColumnIndex);
			_data.MmAssetTags = reader.IsDBNull(MmAssetTagsColumnIndex) ? null : reader.GetString(MmAssetTagsColumnIndex);
			_data.MmCriticality = reader.IsDBNull(MmCriticalityColumnIndex) ? null : ((short?)reader.GetInt16(MmCriticalityColumnIndex));
			_data.MmCustom1 = reader.IsDBNull(MmCustom1ColumnIndex) ? null : reader.GetString(MmCustom1ColumnIndex);
			_data.MmCustom2 = reader.IsDBNull(MmCustom2ColumnIndex) ? null : reader.GetString(MmCustom2ColumnIndex);
			_data.MmCustom3 = reader.IsDBNull(MmCustom3ColumnIndex) ? null : reader.GetString(MmCustom3ColumnIndex);
			_data.Name = reader.IsDBNull(NameColumnIndex) ? null : reader.GetString(NameColumnIndex);
			_data.Domain = reader.IsDBNull(DomainColumnIndex) ? null : reader.GetString(DomainColumnIndex);
			_data.DnsName = reader.IsDBNull(DnsNameColumnIndex) ? null : reader.GetString(DnsNameColumnIndex);
			_data.LastPatchScanId = reader.IsDBNull(LastPatchScanIdColumnIndex) ? null : ((int?)reader.GetInt32(LastPatchScanIdColumnIndex));
			_data.LastAssetInventoryScanId = reader.IsDBNull(LastAssetInventoryScanIdColumnIndex) ? null : ((int?)reader.GetInt32(LastAssetInventoryScanIdColumnIndex));
			_data.Created = reader.GetDateTime(CreatedColumnIndex);
			_data.LastUpdated = reader.GetDateTime(LastUpdatedColumnIndex);
			_data.RdpPort = reader.IsDBNull(RdpPortColumnIndex) ? null : ((int?)reader.GetInt32(RdpPortColumnIndex));
			_data.LastKnownIPAddress = reader.IsDBNull(LastKnownIPAddressColumnIndex) ? null : (byte[])reader.GetValue(LastKnownIPAddressColumnIndex);
			_data.Language = reader.IsDBNull(LanguageColumnIndex) ? null : ((int?)reader.GetInt32(LanguageColumnIndex));
			_data.VirtualMachineId = reader.IsDBNull(VirtualMachineIdColumnIndex) ? null : ((int?)reader.GetInt32(VirtualMachineIdColumnIndex));
			_data.PlatformId = reader.GetInt32(PlatformIdColumnIndex);
			_data.NixOSId = reader.IsDBNull(NixOSIdColumnIndex) ? null : ((Guid?)reader.GetGuid(NixOSIdColumnIndex));
			_data.AssignedGroup = reader.IsDBNull(AssignedGroupColumnIndex) ? null : reader.GetString(AssignedGroupColumnIndex);
			_data.ConnectionMethod = reader.GetByte(ConnectionMethodColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Created == null)
				unassignedFields.Add("created");

			if (_data.LastUpdated == null)
				unassignedFields.Add("lastUpdated");

			if (_data.PlatformId == null)
				unassignedFields.Add("platformId");

			if (_data.ConnectionMethod == null)
				unassignedFields.Add("connectionMethod");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(MmKeyColumnIndex, "mmKey");
			mappings.Add(MmNameColumnIndex, "mmName");
			mappings.Add(MmOSIDColumnIndex, "mmOSID");
			mappings.Add(MmSchedulerPortColumnIndex, "mmSchedulerPort");
			mappings.Add(MmDeploymentDriveColumnIndex, "mmDeploymentDrive");
			mappings.Add(MmCustomerColumnIndex, "mmCustomer");
			mappings.Add(MmLocationColumnIndex, "mmLocation");
			mappings.Add(MmDescriptionColumnIndex, "mmDescription");
			mappings.Add(MmAssetTagsColumnIndex, "mmAssetTags");
			mappings.Add(MmCriticalityColumnIndex, "mmCriticality");
			mappings.Add(MmCustom1ColumnIndex, "mmCustom1");
			mappings.Add(MmCustom2ColumnIndex, "mmCustom2");
			mappings.Add(MmCustom3ColumnIndex, "mmCustom3");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(DomainColumnIndex, "domain");
			mappings.Add(DnsNameColumnIndex, "dnsName");
			mappings.Add(LastPatchScanIdColumnIndex, "lastPatchScanId");
			mappings.Add(LastAssetInventoryScanIdColumnIndex, "lastAssetInventoryScanId");
			mappings.Add(CreatedColumnIndex, "created");
			mappings.Add(LastUpdatedColumnIndex, "lastUpdated");
			mappings.Add(RdpPortColumnIndex, "rdpPort");
			mappings.Add(LastKnownIPAddressColumnIndex, "lastKnownIPAddress");
			mappings.Add(LanguageColumnIndex, "language");
			mappings.Add(VirtualMachineIdColumnIndex, "virtualMachineId");
			mappings.Add(PlatformIdColumnIndex, "platformId");
			mappings.Add(NixOSIdColumnIndex, "nixOSId");
			mappings.Add(AssignedGroupColumnIndex, "assignedGroup");
			mappings.Add(ConnectionMethodColumnIndex, "connectionMethod");
		}

		internal SqlDataRecord ToSqlDataRecord()
		{
			var record = new SqlDataRecord(_metadata);
			if (_data.MmKey != null)
				record.SetInt32(0, _data.MmKey.Value);
			if (_data.MmOSID != null)
				record.SetInt32(1, _data.MmOSID.Value);
			if (_data.Name != null)
				record.SetString(2, _data.Name);
			if (_data.Domain != null)
				record.SetString(3, _data.Domain);
			if (_data.DnsName != null)
				record.SetString(4, _data.DnsName);
			if (_data.LastPatchScanId != null)
				record.SetInt32(5, _data.LastPatchScanId.Value);
			if (_data.LastAssetInventoryScanId != null)
				record.SetInt32(6, _data.LastAssetInventoryScanId.Value);
			record.SetDateTime(7, _data.Created.Value);
			record.SetDateTime(8, _data.LastUpdated.Value);
			if (_data.RdpPort != null)
				record.SetInt32(9, _data.RdpPort.Value);
			if (_data.LastKnownIPAddress != null)
				record.SetBytes(10, 0, _data.LastKnownIPAddress, 0, _data.LastKnownIPAddress.Length);
			if (_data.Language != null)
				record.SetInt32(11, _data.Language.Value);
			if (_data.VirtualMachineId != null)
				record.SetInt32(12, _data.VirtualMachineId.Value);
			record.SetInt32(13, _data.PlatformId.Value);
			if (_data.NixOSId != null)
				record.SetGuid(14, _data.NixOSId.Value);
			record.SetByte(15, _data.ConnectionMethod.Value);
			return record;
		}

		// The columns of the table type [dbo].[ManagedMachine]: the key, then the columns the
		// merge and the last-state update read from it, in the order the insert lists them.
		private static readonly SqlMetaData[] _metadata = new[]
		{
			new SqlMetaData("id", SqlDbType.Int),
			new SqlMetaData("mmOSID", SqlDbType.Int),
			new SqlMetaData("name", SqlDbType.NVarChar, NameLength),
			new SqlMetaData("domain", SqlDbType.NVarChar, DomainLength),
			new SqlMetaData("dnsName", SqlDbType.NVarChar, DnsNameLength),
			new SqlMetaData("lastPatchScanId", SqlDbType.Int),
			new SqlMetaData("lastAssetInventoryScanId", SqlDbType.Int),
			new SqlMetaData("created", SqlDbType.DateTime),
			new SqlMetaData("lastUpdated", SqlDbType.DateTime),
			new SqlMetaData("rdpPort", SqlDbType.Int),
			new SqlMetaData("lastKnownIPAddress", SqlDbType.VarBinary, LastKnownIPAddressLength),
			new SqlMetaData("language", SqlDbType.Int),
			new SqlMetaData("virtualMachineId", SqlDbType.Int),
			new SqlMetaData("platformId", SqlDbType.Int),
			new SqlMetaData("nixOSId", SqlDbType.UniqueIdentifier),
			new SqlMetaData("connectionMethod", SqlDbType.TinyInt),
		};

		internal struct DataCapsule
		{
			internal int? MmKey;
			internal string MmName;
			internal int? MmOSID;
			internal int? MmSchedulerPort;
			internal string MmDeploymentDrive;
			internal string MmCustomer;
			internal string MmLocation;
			internal string MmDescription;
			internal string MmAssetTags;
			internal short? MmCriticality;
			internal string MmCustom1;
			internal string MmCustom2;
			internal string MmCustom3;
			internal string Name;
			internal string Domain;
			internal string DnsName;
			internal int? LastPatchScanId;
			internal int? LastAssetInventoryScanId;
			internal DateTime? Created;
			internal DateTime? LastUpdated;
			internal int? RdpPort;
			internal byte[] LastKnownIPAddress;
			internal int? Language;
			internal int? VirtualMachineId;
			internal int? PlatformId;
			internal Guid? NixOSId;
			internal string AssignedGroup;
			internal byte? ConnectionMethod;
		}

		private const int NumberOfColumns = 28;
	}
}
