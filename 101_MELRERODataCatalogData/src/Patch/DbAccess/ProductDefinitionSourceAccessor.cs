using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ProductDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ProductDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal DateTime? EndOfLife
		{
			get { return _data.EndOfLife; }
			set { _data.EndOfLife = Normalize(value); SetFieldModified(EndOfLifeColumnIndex); }
		}

		private const int EndOfLifeColumnIndex = 0;

		internal string EndOfLifeUrl
		{
			get { return _data.EndOfLifeUrl; }
			set { Validation.ValidateNullableParameter(value, "endOfLifeUrl", EndOfLifeUrlLength); _data.EndOfLifeUrl = value; SetFieldModified(EndOfLifeUrlColumnIndex); }
		}

		internal const int EndOfLifeUrlLength = 4000;
		private const int EndOfLifeUrlColumnIndex = 1;

		internal bool IsCustom
		{
			get { return _data.IsCustom.Value; }
			set { _data.IsCustom = value; SetFieldModified(IsCustomColumnIndex); }
		}

		private const int IsCustomColumnIndex = 2;

		internal DateTime? LastRevisedOn
		{
			get { return _data.LastRevisedOn; }
			set { _data.LastRevisedOn = Normalize(value); SetFieldModified(LastRevisedOnColumnIndex); }
		}

		private const int LastRevisedOnColumnIndex = 3;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateNullableParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 4;

		internal int? VendorId
		{
			get { return _data.VendorId; }
			set { _data.VendorId = value; SetFieldModified(VendorIdColumnIndex); }
		}

		private const int VendorIdColumnIndex = 5;

		internal Guid Uid
		{
			get { return _data.Uid.Value; }
			set { _data.Uid = value; SetFieldModified(UidColumnIndex); }
		}

		private const int UidColumnIndex = 6;

		internal bool IsEndOfLifeModified()
		{
			return GetFieldModified(EndOfLifeColumnIndex);
		}

		internal bool IsEndOfLifeUrlModified()
		{
			return GetFieldModified(EndOfLifeUrlColumnIndex);
		}

		internal bool IsIsCustomModified()
		{
			return GetFieldModified(IsCustomColumnIndex);
		}

		internal bool IsLastRevisedOnModified()
		{
			return GetFieldModified(LastRevisedOnColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsVendorIdModified()
		{
			return GetFieldModified(VendorIdColumnIndex);
		}

		internal bool IsUidModified()
		{
			return GetFieldModified(UidColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.EndOfLife = reader.IsDBNull(EndOfLifeColumnIndex) ? null : ((DateTime?)reader.GetDateTime(EndOfLifeColumnIndex));
			_data.EndOfLifeUrl = reader.IsDBNull(EndOfLifeUrlColumnIndex) ? null : reader.GetString(EndOfLifeUrlColumnIndex);
			_data.IsCustom = reader.GetBoolean(IsCustomColumnIndex);
			_data.LastRevisedOn = reader.IsDBNull(LastRevisedOnColumnIndex) ? null : ((DateTime?)reader.GetDateTime(LastRevisedOnColumnIndex));
			_data.Name = reader.IsDBNull(NameColumnIndex) ? null : reader.GetString(NameColumnIndex);
			_data.VendorId = reader.IsDBNull(VendorIdColumnIndex) ? null : ((int?)reader.GetInt32(VendorIdColumnIndex));
			_data.Uid = reader.GetGuid(UidColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.IsCustom == null)
				unassignedFields.Add("isCustom");

			if (_data.Uid == null)
				unassignedFields.Add("uid");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(EndOfLifeColumnIndex, "endOfLife");
			mappings.Add(EndOfLifeUrlColumnIndex, "endOfLifeUrl");
			mappings.Add(IsCustomColumnIndex, "isCustom");
			mappings.Add(LastRevisedOnColumnIndex, "lastRevisedOn");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(VendorIdColumnIndex, "vendorId");
			mappings.Add(UidColumnIndex, "uid");
		}

		internal struct DataCapsule
		{
			internal DateTime? EndOfLife;
			internal string EndOfLifeUrl;
			internal bool? IsCustom;
			internal DateTime? LastRevisedOn;
			internal string Name;
			internal int? VendorId;
			internal Guid? Uid;
		}

		private const int NumberOfColumns = 7;
	}
}
