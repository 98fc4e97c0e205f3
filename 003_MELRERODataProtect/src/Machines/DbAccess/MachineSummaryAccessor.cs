#pragma warning disable 1591

namespace MELRERO.Data.Protect.Machines.DbAccess
{
	
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.Sql;
	using System.Data.SqlTypes;
	using System.Transactions;
	using System.CodeDom.Compiler;
	
	using MELRERO.Data.DbAccessLayer;
	
	
	[GeneratedCode("DbalGenerator", "2.19.34521.0")]
	internal sealed class MachineSummaryAccessor : ReadOnlyAccessorBase
	{
		

		// Data container
		internal DataCapsule _data;

		// Column ordinal constants
		private const int IdColumnIndex = 0;
		private const int MachineNameColumnIndex = 1;
		private const int DnsNameColumnIndex = 2;
		private const int LastKnownIPAddressColumnIndex = 3;
		private const int DomainColumnIndex = 4;
		private const int OsLanguageIdColumnIndex = 5;
		private const int CriticalityColumnIndex = 6;
		private const int LatestScanMachineIdColumnIndex = 7;
		private const int LatestPatchScanIdColumnIndex = 8;
		private const int LastAssetInventoryScanIdColumnIndex = 9;
		private const int OsNameColumnIndex = 10;
		private const int OsEndOfLifeColumnIndex = 11;
		private const int AgentStatusColumnIndex = 12;
		private const int LastAgentCheckInColumnIndex = 13;
		private const int AssignedAgentPolicyColumnIndex = 14;
		private const int AssignedACConfigurationColumnIndex = 15;
		private const int AssignedACVersionColumnIndex = 16;
		private const int ReportedAgentPolicyColumnIndex = 17;
		private const int UsingLatestPolicyColumnIndex = 18;
		private const int ManagedGroupColumnIndex = 19;
		private const int ScanTemplateNameColumnIndex = 20;
		private const int AssetScanTemplateNameColumnIndex = 21;
		private const int OsServicePackColumnIndex = 22;
		private const int MachineTypeColumnIndex = 23;
		private const int LastPatchScanDateColumnIndex = 24;
		private const int LastAssetScanDateColumnIndex = 25;
		private const int NumFoundPatchesColumnIndex = 26;
		private const int NumMissingPatchesColumnIndex = 27;
		private const int NumMissingServicePacksColumnIndex = 28;
		private const int ConsoleNameColumnIndex = 29;
		private const int PatchScanCatalogDataVersionColumnIndex = 30;
		private const int AssetScanCatalogDataVersionColumnIndex = 31;
		private const int AgentFrameworkVersionColumnIndex = 32;
		private const int MmCustom1ColumnIndex = 33;
		private const int MmCustom2ColumnIndex = 34;
		private const int MmCustom3ColumnIndex = 35;
		private const int RdpPortColumnIndex = 36;
		private const int CredentialNameColumnIndex = 37;
		private const int EndOfLifeProductsColumnIndex = 38;
		private const int AcEventsLastUploadedColumnIndex = 39;
		private const int VirtualMachineIdColumnIndex = 40;
		private const int PlatformIdColumnIndex = 41;
		private const int OsTypeColumnIndex = 42;
		private const int ArchitectureColumnIndex = 43;
		private const int DistributionColumnIndex = 44;
		private const int PlatformVersionColumnIndex = 45;
		private const int NixOSIdColumnIndex = 46;
		private const int AssignedGroupColumnIndex = 47;
		private const int ConnectionMethodColumnIndex = 48;
		

		// Constructor
		public MachineSummaryAccessor()
		{
		}

		internal Int32 Id
		{
			get
			{
				
                return _data.Id.Value;
				
			}
		}

		internal string MachineName
		{
			get
			{
				
                return _data.MachineName;
				
			}
		}

		internal string DnsName
		{
			get
			{
				
                return _data.DnsName;
				
			}
		}

		internal Byte[] LastKnownIPAddress
		{
			get
			{
				
                return _data.LastKnownIPAddress;
				
			}
		}

		internal string Domain
		{
			get
			{
				
                return _data.Domain;
				
			}
		}

		internal Int32? OsLanguageId
		{
			get
			{
				
                return _data.OsLanguageId;
				
			}
		}

		internal Int16? Criticality
		{
			get
			{
				
                return _data.Criticality;
				
			}
		}

		internal Int32? LatestScanMachineId
		{
			get
			{
				
                return _data.LatestScanMachineId;
				
			}
		}

		internal Int32? LatestPatchScanId
		{
			get
			{
				
                return _data.LatestPatchScanId;
				
			}
		}

		internal Int32? LastAssetInventoryScanId
		{
			get
			{
				
                return _data.LastAssetInventoryScanId;
				
			}
		}

		internal string OsName
		{
			get
			{
				
                return _data.OsName;
				
			}
		}

		internal DateTime? OsEndOfLife
		{
			get
			{
				
                return _data.OsEndOfLife;
				
			}
		}

		internal Int16? AgentStatus
		{
			get
			{
				
                return _data.AgentStatus;
				
			}
		}

		internal DateTime? LastAgentCheckIn
		{
			get
			{
				
                return _data.LastAgentCheckIn;
				
			}
		}

		internal string AssignedAgentPolicy
		{
			get
			{
				
                return _data.AssignedAgentPolicy;
				
			}
		}

		internal string AssignedACConfiguration
		{
			get
			{
				
                return _data.AssignedACConfiguration;
				
			}
		}

		internal Int32? AssignedACVersion
		{
			get
			{
				
                return _data.AssignedACVersion;
				
			}
		}

		internal string ReportedAgentPolicy
		{
			get
			{
				
                return _data.ReportedAgentPolicy;
				
			}
		}

		internal Boolean? UsingLatestPolicy
		{
			get
			{
				
                return _data.UsingLatestPolicy;
				
			}
		}

		internal string ManagedGroup
		{
			get
			{
				
                return _data.ManagedGroup;
				
			}
		}

		internal string ScanTemplateName
		{
			get
			{
				
                return _data.ScanTemplateName;
				
			}
		}

		internal string AssetScanTemplateName
		{
			get
			{
				
                return _data.AssetScanTemplateName;
				
			}
		}

		internal string OsServicePack
		{
			get
			{
				
                return _data.OsServicePack;
				
			}
		}

		internal Int32? MachineType
		{
			get
			{
				
                return _data.MachineType;
				
			}
		}

		internal DateTime? LastPatchScanDate
		{
			get
			{
				
                return _data.LastPatchScanDate;
				
			}
		}

		internal DateTime? LastAssetScanDate
		{
			get
			{
				
                return _data.LastAssetScanDate;
				
			}
		}

		internal Int32? NumFoundPatches
		{
			get
			{
				
                return _data.NumFoundPatches;
				
			}
		}

		internal Int32? NumMissingPatches
		{
			get
			{
				
                return _data.NumMissingPatches;
				
			}
		}

		internal Int32? NumMissingServicePacks
		{
			get
			{
				
                return _data.NumMissingServicePacks;
				
			}
		}

		internal string ConsoleName
		{
			get
			{
				
                return _data.ConsoleName;
				
			}
		}

		internal string PatchScanCatalogDataVersion
		{
			get
			{
				
                return _data.PatchScanCatalogDataVersion;
				
			}
		}

		internal string AssetScanCatalogDataVersion
		{
			get
			{
				
                return _data.AssetScanCatalogDataVersion;
				
			}
		}

		internal string AgentFrameworkVersion
		{
			get
			{
				
                return _data.AgentFrameworkVersion;
				
			}
		}

		internal string MmCustom1
		{
			get
			{
				
                return _data.MmCustom1;
				
			}
		}

		internal string MmCustom2
		{
			get
			{
				
                return _data.MmCustom2;
				
			}
		}

		internal string MmCustom3
		{
			get
			{
				
                return _data.MmCustom3;
				
			}
		}

		internal Int32? RdpPort
		{
			get
			{
				
                return _data.RdpPort;
				
			}
		}

		internal string CredentialName
		{
			get
			{
				
                return _data.CredentialName;
				
			}
		}

		internal Int32? EndOfLifeProducts
		{
			get
			{
				
                return _data.EndOfLifeProducts;
				
			}
		}

		internal DateTime? AcEventsLastUploaded
		{
			get
			{
				
                return _data.AcEventsLastUploaded;
				
			}
		}

		internal Int32? VirtualMachineId
		{
			get
			{
				
                return _data.VirtualMachineId;
				
			}
		}

		internal Int32 PlatformId
		{
			get
			{
				
                return _data.PlatformId.Value;
				
			}
		}

		internal Byte OsType
		{
			get
			{
				
                return _data.OsType.Value;
				
			}
		}

		internal Byte Architecture
		{
			get
			{
				
                return _data.Architecture.Value;
				
			}
		}

		internal string Distribution
		{
			get
			{
				
                return _data.Distribution;
				
			}
		}

		internal string PlatformVersion
		{
			get
			{
				
                return _data.PlatformVersion;
				
			}
		}

		internal Guid? NixOSId
		{
			get
			{
				
                return _data.NixOSId;
				
			}
		}

		internal string AssignedGroup
		{
			get
			{
				
                return _data.AssignedGroup;
				
			}
		}

		internal Byte ConnectionMethod
		{
			get
			{
				
                return _data.ConnectionMethod.Value;
				
			}
		}
		

		// Database binding support
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");
			

			// Column values			
_data.Id = reader.GetInt32(IdColumnIndex);
_data.MachineName = reader.GetString(MachineNameColumnIndex);
_data.DnsName = reader.IsDBNull(DnsNameColumnIndex) ? (string)null : reader.GetString(DnsNameColumnIndex);
_data.LastKnownIPAddress = reader.IsDBNull(LastKnownIPAddressColumnIndex) ? (Byte[])null : (Byte[])reader.GetValue(LastKnownIPAddressColumnIndex);
_data.Domain = reader.IsDBNull(DomainColumnIndex) ? (string)null : reader.GetString(DomainColumnIndex);
_data.OsLanguageId = reader.IsDBNull(OsLanguageIdColumnIndex) ? (Int32?)null : reader.GetInt32(OsLanguageIdColumnIndex);
_data.Criticality = reader.IsDBNull(CriticalityColumnIndex) ? (Int16?)null : reader.GetInt16(CriticalityColumnIndex);
_data.LatestScanMachineId = reader.IsDBNull(LatestScanMachineIdColumnIndex) ? (Int32?)null : reader.GetInt32(LatestScanMachineIdColumnIndex);
_data.LatestPatchScanId = reader.IsDBNull(LatestPatchScanIdColumnIndex) ? (Int32?)null : reader.GetInt32(LatestPatchScanIdColumnIndex);
_data.LastAssetInventoryScanId = reader.IsDBNull(LastAssetInventoryScanIdColumnIndex) ? (Int32?)null : reader.GetInt32(LastAssetInventoryScanIdColumnIndex);
_data.OsName = reader.IsDBNull(OsNameColumnIndex) ? (string)null : reader.GetString(OsNameColumnIndex);
_data.OsEndOfLife = reader.IsDBNull(OsEndOfLifeColumnIndex) ? (DateTime?)null : reader.GetDateTime(OsEndOfLifeColumnIndex);
_data.AgentStatus = reader.IsDBNull(AgentStatusColumnIndex) ? (Int16?)null : reader.GetInt16(AgentStatusColumnIndex);
_data.LastAgentCheckIn = reader.IsDBNull(LastAgentCheckInColumnIndex) ? (DateTime?)null : reader.GetDateTime(LastAgentCheckInColumnIndex);
_data.AssignedAgentPolicy = reader.IsDBNull(AssignedAgentPolicyColumnIndex) ? (string)null : reader.GetString(AssignedAgentPolicyColumnIndex);
_data.AssignedACConfiguration = reader.IsDBNull(AssignedACConfigurationColumnIndex) ? (string)null : reader.GetString(AssignedACConfigurationColumnIndex);
_data.AssignedACVersion = reader.IsDBNull(AssignedACVersionColumnIndex) ? (Int32?)null : reader.GetInt32(AssignedACVersionColumnIndex);
_data.ReportedAgentPolicy = reader.IsDBNull(ReportedAgentPolicyColumnIndex) ? (string)null : reader.GetString(ReportedAgentPolicyColumnIndex);
_data.UsingLatestPolicy = reader.IsDBNull(UsingLatestPolicyColumnIndex) ? (Boolean?)null : reader.GetBoolean(UsingLatestPolicyColumnIndex);
_data.ManagedGroup = reader.IsDBNull(ManagedGroupColumnIndex) ? (string)null : reader.GetString(ManagedGroupColumnIndex);
_data.ScanTemplateName = reader.IsDBNull(ScanTemplateNameColumnIndex) ? (string)null : reader.GetString(ScanTemplateNameColumnIndex);
_data.AssetScanTemplateName = reader.IsDBNull(AssetScanTemplateNameColumnIndex) ? (string)null : reader.GetString(AssetScanTemplateNameColumnIndex);
_data.OsServicePack = reader.IsDBNull(OsServicePackColumnIndex) ? (string)null : reader.GetString(OsServicePackColumnIndex);
_data.MachineType = reader.IsDBNull(MachineTypeColumnIndex) ? (Int32?)null : reader.GetInt32(MachineTypeColumnIndex);
_data.LastPatchScanDate = reader.IsDBNull(LastPatchScanDateColumnIndex) ? (DateTime?)null : reader.GetDateTime(LastPatchScanDateColumnIndex);
_data.LastAssetScanDate = reader.IsDBNull(LastAssetScanDateColumnIndex) ? (DateTime?)null : reader.GetDateTime(LastAssetScanDateColumnIndex);
_data.NumFoundPatches = reader.IsDBNull(NumFoundPatchesColumnIndex) ? (Int32?)null : reader.GetInt32(NumFoundPatchesColumnIndex);
_data.NumMissingPatches = reader.IsDBNull(NumMissingPatchesColumnIndex) ? (Int32?)null : reader.GetInt32(NumMissingPatchesColumnIndex);
_data.NumMissingServicePacks = reader.IsDBNull(NumMissingServicePacksColumnIndex) ? (Int32?)null : reader.GetInt32(NumMissingServicePacksColumnIndex);
_data.ConsoleName = reader.IsDBNull(ConsoleNameColumnIndex) ? (string)null : reader.GetString(ConsoleNameColumnIndex);
_data.PatchScanCatalogDataVersion = reader.IsDBNull(PatchScanCatalogDataVersionColumnIndex) ? (string)null : reader.GetString(PatchScanCatalogDataVersionColumnIndex);
_data.AssetScanCatalogDataVersion = reader.IsDBNull(AssetScanCatalogDataVersionColumnIndex) ? (string)null : reader.GetString(AssetScanCatalogDataVersionColumnIndex);
_data.AgentFrameworkVersion = reader.IsDBNull(AgentFrameworkVersionColumnIndex) ? (string)null : reader.GetString(AgentFrameworkVersionColumnIndex);
_data.MmCustom1 = reader.IsDBNull(MmCustom1ColumnIndex) ? (string)null : reader.GetString(MmCustom1ColumnIndex);
_data.MmCustom2 = reader.IsDBNull(MmCustom2ColumnIndex) ? (string)null : reader.GetString(MmCustom2ColumnIndex);
_data.MmCustom3 = reader.IsDBNull(MmCustom3ColumnIndex) ? (string)null : reader.GetString(MmCustom3ColumnIndex);
_data.RdpPort = reader.IsDBNull(RdpPortColumnIndex) ? (Int32?)null : reader.GetInt32(RdpPortColumnIndex);
_data.CredentialName = reader.IsDBNull(CredentialNameColumnIndex) ? (string)null : reader.GetString(CredentialNameColumnIndex);
_data.EndOfLifeProducts = reader.IsDBNull(EndOfLifeProductsColumnIndex) ? (Int32?)null : reader.GetInt32(EndOfLifeProductsColumnIndex);
_data.AcEventsLastUploaded = reader.IsDBNull(AcEventsLastUploadedColumnIndex) ? (DateTime?)null : reader.GetDateTime(AcEventsLastUploadedColumnIndex);
_data.VirtualMachineId = reader.IsDBNull(VirtualMachineIdColumnIndex) ? (Int32?)null : reader.GetInt32(VirtualMachineIdColumnIndex);
_data.PlatformId = reader.GetInt32(PlatformIdColumnIndex);
_data.OsType = reader.GetByte(OsTypeColumnIndex);
_data.Architecture = reader.GetByte(ArchitectureColumnIndex);
_data.Distribution = reader.IsDBNull(DistributionColumnIndex) ? (string)null : reader.GetString(DistributionColumnIndex);
_data.PlatformVersion = reader.IsDBNull(PlatformVersionColumnIndex) ? (string)null : reader.GetString(PlatformVersionColumnIndex);
_data.NixOSId = reader.IsDBNull(NixOSIdColumnIndex) ? (Guid?)null : reader.GetGuid(NixOSIdColumnIndex);
_data.AssignedGroup = reader.IsDBNull(AssignedGroupColumnIndex) ? (string)null : reader.GetString(AssignedGroupColumnIndex);
_data.ConnectionMethod = reader.GetByte(ConnectionMethodColumnIndex);
			
		}

	
		internal struct DataCapsule
		{
			internal Int32? Id;

			internal string MachineName;

			internal string DnsName;

			internal Byte[] LastKnownIPAddress;

			internal string Domain;

			internal Int32? OsLanguageId;

			internal Int16? Criticality;

			internal Int32? LatestScanMachineId;

			internal Int32? LatestPatchScanId;

			internal Int32? LastAssetInventoryScanId;

			internal string OsName;

			internal DateTime? OsEndOfLife;

			internal Int16? AgentStatus;

			internal DateTime? LastAgentCheckIn;

			internal string AssignedAgentPolicy;

			internal string AssignedACConfiguration;

			internal Int32? AssignedACVersion;

			internal string ReportedAgentPolicy;

			internal Boolean? UsingLatestPolicy;

			internal string ManagedGroup;

			internal string ScanTemplateName;

			internal string AssetScanTemplateName;

			internal string OsServicePack;

			internal Int32? MachineType;

			internal DateTime? LastPatchScanDate;

			internal DateTime? LastAssetScanDate;

			internal Int32? NumFoundPatches;

			internal Int32? NumMissingPatches;

			internal Int32? NumMissingServicePacks;

			internal string ConsoleName;

			internal string PatchScanCatalogDataVersion;

			internal string AssetScanCatalogDataVersion;

			internal string AgentFrameworkVersion;

			internal string MmCustom1;

			internal string MmCustom2;

			internal string MmCustom3;

			internal Int32? RdpPort;

			internal string CredentialName;

			internal Int32? EndOfLifeProducts;

			internal DateTime? AcEventsLastUploaded;

			internal Int32? VirtualMachineId;

			internal Int32? PlatformId;

			internal Byte? OsType;

			internal Byte? Architecture;

			internal string Distribution;

			internal string PlatformVersion;

			internal Guid? NixOSId;

			internal string AssignedGroup;

			internal Byte? ConnectionMethod;

		}
	}
}
#pragma warning restore 1591
