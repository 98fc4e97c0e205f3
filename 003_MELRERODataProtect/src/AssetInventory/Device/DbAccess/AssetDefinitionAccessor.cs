using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.AssetInventory.Device.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class AssetDefinitionAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public AssetDefinitionAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string Class
		{
			get { return _data.Class; }
			set { Validation.ValidateParameter(value, "class", ClassLength); _data.Class = value; SetFieldModified(ClassColumnIndex); }
		}

		internal const int ClassLength = 100;
		private const int ClassColumnIndex = 1;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 100;
		private const int NameColumnIndex = 2;

		internal byte Type
		{
			get { return _data.Type.Value; }
			set { _data.Type = value; SetFieldModified(TypeColumnIndex); }
		}

		private const int TypeColumnIndex = 3;

		internal short OrderIndex
		{
			get { return _data.OrderIndex.Value; }
			set { _data.OrderIndex = value; SetFieldModified(OrderIndexColumnIndex); }
		}

		private const int OrderIndexColumnIndex = 4;

		internal bool IsClassModified()
		{
			return GetFieldModified(ClassColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsTypeModified()
		{
			return GetFieldModified(TypeColumnIndex);
		}

		internal bool IsOrderIndexModified()
		{
			return GetFieldModified(OrderIndexColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Class = reader.GetString(ClassColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Type = reader.GetByte(TypeColumnIndex);
			_data.OrderIndex = reader.GetInt16(OrderIndexColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Class == null)
				unassignedFields.Add("class");

			if (_data.Name == null)
				unassignedFields.Add("name");

			if (_data.Type == null)
				unassignedFields.Add("type");

			if (_data.OrderIndex == null)
				unassignedFields.Add("orderIndex");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(ClassColumnIndex, "class");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(TypeColumnIndex, "type");
			mappings.Add(OrderIndexColumnIndex, "orderIndex");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Class;
			internal string Name;
			internal byte? Type;
			internal short? OrderIndex;
		}

		private const int NumberOfColumns = 5;
	}
}
