using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class AssetValueSelectionAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public AssetValueSelectionAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal Guid AssetValueCommonUid
		{
			get { return _data.AssetValueCommonUid.Value; }
			set { _data.AssetValueCommonUid = value; SetFieldModified(AssetValueCommonUidColumnIndex); }
		}

		private const int AssetValueCommonUidColumnIndex = 1;

		internal int ScanMachineId
		{
			get { return _data.ScanMachineId.Value; }
			set { _data.ScanMachineId = value; SetFieldModified(ScanMachineIdColumnIndex); }
		}

		private const int ScanMachineIdColumnIndex = 2;

		internal int AssetDefinitionId
		{
			get { return _data.AssetDefinitionId.Value; }
			set { _data.AssetDefinitionId = value; SetFieldModified(AssetDefinitionIdColumnIndex); }
		}

		private const int AssetDefinitionIdColumnIndex = 3;

		internal short Instance
		{
			get { return _data.Instance.Value; }
			set { _data.Instance = value; SetFieldModified(InstanceColumnIndex); }
		}

		private const int InstanceColumnIndex = 4;

		internal object Value
		{
			get { return _data.Value; }
			set { _data.Value = value; SetFieldModified(ValueColumnIndex); }
		}

		private const int ValueColumnIndex = 5;

		internal int? AssetValueCommonId
		{
			get { return _data.AssetValueCommonId; }
			set { _data.AssetValueCommonId = value; SetFieldModified(AssetValueCommonIdColumnIndex); }
		}

		private const int AssetValueCommonIdColumnIndex = 6;

		internal bool IsAssetValueCommonUidModified()
		{
			return GetFieldModified(AssetValueCommonUidColumnIndex);
		}

		internal bool IsScanMachineIdModified()
		{
			return GetFieldModified(ScanMachineIdColumnIndex);
		}

		internal bool IsAssetDefinitionIdModified()
		{
			return GetFieldModified(AssetDefinitionIdColumnIndex);
		}

		internal bool IsInstanceModified()
		{
			return GetFieldModified(InstanceColumnIndex);
		}

		internal bool IsValueModified()
		{
			return GetFieldModified(ValueColumnIndex);
		}

		internal bool IsAssetValueCommonIdModified()
		{
			return GetFieldModified(AssetValueCommonIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.AssetValueCommonUid = reader.GetGuid(AssetValueCommonUidColumnIndex);
			_data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
			_data.AssetDefinitionId = reader.GetInt32(AssetDefinitionIdColumnIndex);
			_data.Instance = reader.GetInt16(InstanceColumnIndex);
			_data.Value = reader.IsDBNull(ValueColumnIndex) ? null : reader.GetValue(ValueColumnIndex);
			_data.AssetValueCommonId = reader.IsDBNull(AssetValueCommonIdColumnIndex) ? null : ((int?)reader.GetInt32(AssetValueCommonIdColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.AssetValueCommonUid == null)
				unassignedFields.Add("assetValueCommonUid");

			if (_data.ScanMachineId == null)
				unassignedFields.Add("scanMachineId");

			if (_data.AssetDefinitionId == null)
				unassignedFields.Add("assetDefinitionId");

			if (_data.Instance == null)
				unassignedFields.Add("instance");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(AssetValueCommonUidColumnIndex, "assetValueCommonUid");
			mappings.Add(ScanMachineIdColumnIndex, "scanMachineId");
			mappings.Add(AssetDefinitionIdColumnIndex, "assetDefinitionId");
			mappings.Add(InstanceColumnIndex, "instance");
			mappings.Add(ValueColumnIndex, "value");
			mappings.Add(AssetValueCommonIdColumnIndex, "assetValueCommonId");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal Guid? AssetValueCommonUid;
			internal int? ScanMachineId;
			internal int? AssetDefinitionId;
			internal short? Instance;
			internal object Value;
			internal int? AssetValueCommonId;
		}

		private const int NumberOfColumns = 7;
	}
}
