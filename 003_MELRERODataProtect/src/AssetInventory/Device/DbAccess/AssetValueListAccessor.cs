using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

// Source table: AssetValueList

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class AssetValueListAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public AssetValueListAccessor() : base(NumberOfColumns)
		{}

		internal int AssetValueId
		{
			get { return _data.AssetValueId.Value; }
			set { _data.AssetValueId = value; }
		}

		private const int AssetValueIdColumnIndex = 0;

		internal int Ordinal
		{
			get { return _data.Ordinal.Value; }
			set { _data.Ordinal = value; }
		}

		private const int OrdinalColumnIndex = 1;

		internal object Value
		{
			get { return _data.Value; }
			set { _data.Value = value; SetFieldModified(ValueColumnIndex); }
		}

		private const int ValueColumnIndex = 2;

		internal bool IsValueModified()
		{
			return GetFieldModified(ValueColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.AssetValueId = reader.GetInt32(AssetValueIdColumnIndex);
			_data.Ordinal = reader.GetInt32(OrdinalColumnIndex);
			_data.Value = reader.IsDBNull(ValueColumnIndex) ? null : reader.GetValue(ValueColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(AssetValueIdColumnIndex, "assetValueId");
			mappings.Add(OrdinalColumnIndex, "ordinal");
			mappings.Add(ValueColumnIndex, "value");
		}

		internal struct DataCapsule
		{
			internal int? AssetValueId;
			internal int? Ordinal;
			internal object Value;
		}

		private const int NumberOfColumns = 3;
	}
}
