using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ProductLevelDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ProductLevelDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal DateTime? EndOfLife
		{
			get { return _data.EndOfLife; }
			set { _data.EndOfLife = Normalize(value); SetFieldModified(EndOfLifeColumnIndex); }
		}

		private const int EndOfLifeColumnIndex = 0;

		internal string ProductName
		{
			get { return _data.ProductName; }
			set { Validation.ValidateParameter(value, "productName", ProductNameLength); _data.ProductName = value; SetFieldModified(ProductNameColumnIndex); }
		}

		internal const int ProductNameLength = 255;
		private const int ProductNameColumnIndex = 1;

		internal bool IsCustom
		{
			get { return _data.IsCustom.Value; }
			set { _data.IsCustom = value; SetFieldModified(IsCustomColumnIndex); }
		}

		private const int IsCustomColumnIndex = 2;

		internal Guid ProductUid
		{
			get { return _data.ProductUid.Value; }
			set { _data.ProductUid = value; SetFieldModified(ProductUidColumnIndex); }
		}

		private const int ProductUidColumnIndex = 3;

		internal Guid LevelUid
		{
			get { return _data.LevelUid.Value; }
			set { _data.LevelUid = value; SetFieldModified(LevelUidColumnIndex); }
		}

		private const int LevelUidColumnIndex = 4;

		internal string ServicePackName
		{
			get { return _data.ServicePackName; }
			set { Validation.ValidateParameter(value, "servicePackName", ServicePackNameLength); _data.ServicePackName = value; SetFieldModified(ServicePackNameColumnIndex); }
		}

		internal const int ServicePackNameLength = 50;
		private const int ServicePackNameColumnIndex = 5;

		internal int? Ordinal
		{
			get { return _data.Ordinal; }
			set { _data.Ordinal = value; SetFieldModified(OrdinalColumnIndex); }
		}

		private const int OrdinalColumnIndex = 6;

		internal DateTime? LastRevisedOn
		{
			get { return _data.LastRevisedOn; }
			set { _data.LastRevisedOn = Normalize(value); SetFieldModified(LastRevisedOnColumnIndex); }
		}

		private const int LastRevisedOnColumnIndex = 7;

		internal bool IsEndOfLifeModified()
		{
			return GetFieldModified(EndOfLifeColumnIndex);
		}

		internal bool IsProductNameModified()
		{
			return GetFieldModified(ProductNameColumnIndex);
		}

		internal bool IsIsCustomModified()
		{
			return GetFieldModified(IsCustomColumnIndex);
		}

		internal bool IsProductUidModified()
		{
			return GetFieldModified(ProductUidColumnIndex);
		}

		internal bool IsLevelUidModified()
		{
			return GetFieldModified(LevelUidColumnIndex);
		}

		internal bool IsServicePackNameModified()
		{
			return GetFieldModified(ServicePackNameColumnIndex);
		}

		internal bool IsOrdinalModified()
		{
			return GetFieldModified(OrdinalColumnIndex);
		}

		internal bool IsLastRevisedOnModified()
		{
			return GetFieldModified(LastRevisedOnColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.EndOfLife = reader.IsDBNull(EndOfLifeColumnIndex) ? null : ((DateTime?)reader.GetDateTime(EndOfLifeColumnIndex));
			_data.ProductName = reader.GetString(ProductNameColumnIndex);
			_data.IsCustom = reader.GetBoolean(IsCustomColumnIndex);
			_data.ProductUid = reader.GetGuid(ProductUidColumnIndex);
			_data.LevelUid = reader.GetGuid(LevelUidColumnIndex);
			_data.ServicePackName = reader.GetString(ServicePackNameColumnIndex);
			_data.Ordinal = reader.IsDBNull(OrdinalColumnIndex) ? null : ((int?)reader.GetInt32(OrdinalColumnIndex));
			_data.LastRevisedOn = reader.IsDBNull(LastRevisedOnColumnIndex) ? null : ((DateTime?)reader.GetDateTime(LastRevisedOnColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ProductName == null)
				unassignedFields.Add("productName");

			if (_data.IsCustom == null)
				unassignedFields.Add("isCustom");

			if (_data.ProductUid == null)
				unassignedFields.Add("productUid");

			if (_data.LevelUid == null)
				unassignedFields.Add("levelUid");

			if (_data.ServicePackName == null)
				unassignedFields.Add("servicePackName");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(EndOfLifeColumnIndex, "endOfLife");
			mappings.Add(ProductNameColumnIndex, "productName");
			mappings.Add(IsCustomColumnIndex, "isCustom");
			mappings.Add(ProductUidColumnIndex, "productUid");
			mappings.Add(LevelUidColumnIndex, "levelUid");
			mappings.Add(ServicePackNameColumnIndex, "servicePackName");
			mappings.Add(OrdinalColumnIndex, "ordinal");
			mappings.Add(LastRevisedOnColumnIndex, "lastRevisedOn");
		}

		internal struct DataCapsule
		{
			internal DateTime? EndOfLife;
			internal string ProductName;
			internal bool? IsCustom;
			internal Guid? ProductUid;
			internal Guid? LevelUid;
			internal string ServicePackName;
			internal int? Ordinal;
			internal DateTime? LastRevisedOn;
		}

		private const int NumberOfColumns = 8;
	}
}
