using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Resolution.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ResolutionResultAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ResolutionResultAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal Guid Uid
		{
			get { return _data.Uid.Value; }
			set { _data.Uid = value; SetFieldModified(UidColumnIndex); }
		}

		private const int UidColumnIndex = 1;

		internal int Code
		{
			get { return _data.Code.Value; }
			set { _data.Code = value; SetFieldModified(CodeColumnIndex); }
		}

		private const int CodeColumnIndex = 2;

		internal DateTime Created
		{
			get { return _data.Created.Value; }
			set { _data.Created = Normalize(value); SetFieldModified(CreatedColumnIndex); }
		}

		private const int CreatedColumnIndex = 3;

		internal string DiscoveryFilterName
		{
			get { return _data.DiscoveryFilterName; }
			set { Validation.ValidateParameter(value, "discoveryFilterName", DiscoveryFilterNameLength); _data.DiscoveryFilterName = value; SetFieldModified(DiscoveryFilterNameColumnIndex); }
		}

		internal const int DiscoveryFilterNameLength = 4000;
		private const int DiscoveryFilterNameColumnIndex = 4;

		internal int DiscoveryFilterType
		{
			get { return _data.DiscoveryFilterType.Value; }
			set { _data.DiscoveryFilterType = value; SetFieldModified(DiscoveryFilterTypeColumnIndex); }
		}

		private const int DiscoveryFilterTypeColumnIndex = 5;

		internal string MachineGroupName
		{
			get { return _data.MachineGroupName; }
			set { Validation.ValidateNullableParameter(value, "machineGroupName", MachineGroupNameLength); _data.MachineGroupName = value; SetFieldModified(MachineGroupNameColumnIndex); }
		}

		internal const int MachineGroupNameLength = 255;
		private const int MachineGroupNameColumnIndex = 6;

		internal string Message
		{
			get { return _data.Message; }
			set { _data.Message = value; SetFieldModified(MessageColumnIndex); }
		}

		private const int MessageColumnIndex = 7;

		internal int? NativeCode
		{
			get { return _data.NativeCode; }
			set { _data.NativeCode = value; SetFieldModified(NativeCodeColumnIndex); }
		}

		private const int NativeCodeColumnIndex = 8;

		internal int ScanId
		{
			get { return _data.ScanId.Value; }
			set { _data.ScanId = value; SetFieldModified(ScanIdColumnIndex); }
		}

		private const int ScanIdColumnIndex = 9;

		internal bool IsUidModified()
		{
			return GetFieldModified(UidColumnIndex);
		}

		internal bool IsCodeModified()
		{
			return GetFieldModified(CodeColumnIndex);
		}

		internal bool IsCreatedModified()
		{
			return GetFieldModified(CreatedColumnIndex);
		}

		internal bool IsDiscoveryFilterNameModified()
		{
			return GetFieldModified(DiscoveryFilterNameColumnIndex);
		}

		internal bool IsDiscoveryFilterTypeModified()
		{
			return GetFieldModified(DiscoveryFilterTypeColumnIndex);
		}

		internal bool IsMachineGroupNameModified()
		{
			return GetFieldModified(MachineGroupNameColumnIndex);
		}

		internal bool IsMessageModified()
		{
			return GetFieldModified(MessageColumnIndex);
		}

		internal bool IsNativeCodeModified()
		{
			return GetFieldModified(NativeCodeColumnIndex);
		}

		internal bool IsScanIdModified()
		{
			return GetFieldModified(ScanIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Uid = reader.GetGuid(UidColumnIndex);
			_data.Code = reader.GetInt32(CodeColumnIndex);
			_data.Created = reader.GetDateTime(CreatedColumnIndex);
			_data.DiscoveryFilterName = reader.GetString(DiscoveryFilterNameColumnIndex);
			_data.DiscoveryFilterType = reader.GetInt32(DiscoveryFilterTypeColumnIndex);
			_data.MachineGroupName = reader.IsDBNull(MachineGroupNameColumnIndex) ? null : reader.GetString(MachineGroupNameColumnIndex);
			_data.Message = reader.IsDBNull(MessageColumnIndex) ? null : reader.GetString(MessageColumnIndex);
			_data.NativeCode = reader.IsDBNull(NativeCodeColumnIndex) ? null : ((int?)reader.GetInt32(NativeCodeColumnIndex));
			_data.ScanId = reader.GetInt32(ScanIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Uid == null)
				unassignedFields.Add("uid");

			if (_data.Code == null)
				unassignedFields.Add("code");

			if (_data.Created == null)
				unassignedFields.Add("created");

			if (_data.DiscoveryFilterName == null)
				unassignedFields.Add("discoveryFilterName");

			if (_data.DiscoveryFilterType == null)
				unassignedFields.Add("discoveryFilterType");

			if (_data.ScanId == null)
				unassignedFields.Add("scanId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(UidColumnIndex, "uid");
			mappings.Add(CodeColumnIndex, "code");
			mappings.Add(CreatedColumnIndex, "created");
			mappings.Add(DiscoveryFilterNameColumnIndex, "discoveryFilterName");
			mappings.Add(DiscoveryFilterTypeColumnIndex, "discoveryFilterType");
			mappings.Add(MachineGroupNameColumnIndex, "machineGroupName");
			mappings.Add(MessageColumnIndex, "message");
			mappings.Add(NativeCodeColumnIndex, "nativeCode");
			mappings.Add(ScanIdColumnIndex, "scanId");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal Guid? Uid;
			internal int? Code;
			internal DateTime? Created;
			internal string DiscoveryFilterName;
			internal int? DiscoveryFilterType;
			internal string MachineGroupName;
			internal string Message;
			internal int? NativeCode;
			internal int? ScanId;
		}

		private const int NumberOfColumns = 10;
	}
}
