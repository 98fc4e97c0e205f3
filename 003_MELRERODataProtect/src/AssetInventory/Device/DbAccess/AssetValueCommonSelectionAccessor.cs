using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class AssetValueCommonSelectionAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public AssetValueCommonSelectionAccessor() : base(NumberOfColumns)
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

		internal byte[] ValueHash
		{
			get { return _data.ValueHash; }
			set { Validation.ValidateParameter(value, "valueHash", ValueHashLength); _data.ValueHash = value; SetFieldModified(ValueHashColumnIndex); }
		}

		internal const int ValueHashLength = 20;
		private const int ValueHashColumnIndex = 2;

		internal string Value
		{
			get { return _data.Value; }
			set { _data.Value = value; SetFieldModified(ValueColumnIndex); }
		}

		private const int ValueColumnIndex = 3;

		internal bool IsUidModified()
		{
			return GetFieldModified(UidColumnIndex);
		}

		internal bool IsValueHashModified()
		{
			return GetFieldModified(ValueHashColumnIndex);
		}

		internal bool IsValueModified()
		{
			return GetFieldModified(ValueColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Uid = reader.GetGuid(UidColumnIndex);
			_data.ValueHash = reader.IsDBNull(ValueHashColumnIndex) ? null : (byte[])reader.GetValue(ValueHashColumnIndex);
			_data.Value = reader.IsDBNull(ValueColumnIndex) ? null : reader.GetString(ValueColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Uid == null)
				unassignedFields.Add("uid");

			if (_data.ValueHash == null)
				unassignedFields.Add("valueHash");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(UidColumnIndex, "uid");
			mappings.Add(ValueHashColumnIndex, "valueHash");
			mappings.Add(ValueColumnIndex, "value");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal Guid? Uid;
			internal byte[] ValueHash;
			internal string Value;
		}

		private const int NumberOfColumns = 4;
	}
}
