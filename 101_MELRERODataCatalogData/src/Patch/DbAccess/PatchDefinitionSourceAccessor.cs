using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class PatchDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public PatchDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal string Kb
		{
			get { return _data.Kb; }
			set { Validation.ValidateParameter(value, "kb", KbLength); _data.Kb = value; SetFieldModified(KbColumnIndex); }
		}

		internal const int KbLength = 255;
		private const int KbColumnIndex = 0;

		internal string Bulletin
		{
			get { return _data.Bulletin; }
			set { Validation.ValidateParameter(value, "bulletin", BulletinLength); _data.Bulletin = value; SetFieldModified(BulletinColumnIndex); }
		}

		internal const int BulletinLength = 255;
		private const int BulletinColumnIndex = 1;

		internal string BulletinTitle
		{
			get { return _data.BulletinTitle; }
			set { Validation.ValidateNullableParameter(value, "bulletinTitle", BulletinTitleLength); _data.BulletinTitle = value; SetFieldModified(BulletinTitleColumnIndex); }
		}

		internal const int BulletinTitleLength = 255;
		private const int BulletinTitleColumnIndex = 2;

		internal string BulletinUrl
		{
			get { return _data.BulletinUrl; }
			set { Validation.ValidateNullableParameter(value, "bulletinUrl", BulletinUrlLength); _data.BulletinUrl = value; SetFieldModified(BulletinUrlColumnIndex); }
		}

		internal const int BulletinUrlLength = 4000;
		private const int BulletinUrlColumnIndex = 3;

		internal string Description
		{
			get { return _data.Description; }
			set { _data.Description = value; SetFieldModified(DescriptionColumnIndex); }
		}

		private const int DescriptionColumnIndex = 4;

		internal int? Type
		{
			get { return _data.Type; }
			set { _data.Type = value; SetFieldModified(TypeColumnIndex); }
		}

		private const int TypeColumnIndex = 5;

		internal bool IsServicePack
		{
			get { return _data.IsServicePack.Value; }
			set { _data.IsServicePack = value; SetFieldModified(IsServicePackColumnIndex); }
		}

		private const int IsServicePackColumnIndex = 6;

		internal DateTime? BulletinRevisedOn
		{
			get { return _data.BulletinRevisedOn; }
			set { _data.BulletinRevisedOn = Normalize(value); SetFieldModified(BulletinRevisedOnColumnIndex); }
		}

		private const int BulletinRevisedOnColumnIndex = 7;

		internal bool IsCustom
		{
			get { return _data.IsCustom.Value; }
			set { _data.IsCustom = value; SetFieldModified(IsCustomColumnIndex); }
		}

		private const int IsCustomColumnIndex = 8;

		internal bool IsKbModified()
		{
			return GetFieldModified(KbColumnIndex);
		}

		internal bool IsBulletinModified()
		{
			return GetFieldModified(BulletinColumnIndex);
		}

		internal bool IsBulletinTitleModified()
		{
			return GetFieldModified(BulletinTitleColumnIndex);
		}

		internal bool IsBulletinUrlModified()
		{
			return GetFieldModified(BulletinUrlColumnIndex);
		}

		internal bool IsDescriptionModified()
		{
			return GetFieldModified(DescriptionColumnIndex);
		}

		internal bool IsTypeModified()
		{
			return GetFieldModified(TypeColumnIndex);
		}

		internal bool IsIsServicePackModified()
		{
			return GetFieldModified(IsServicePackColumnIndex);
		}

		internal bool IsBulletinRevisedOnModified()
		{
			return GetFieldModified(BulletinRevisedOnColumnIndex);
		}

		internal bool IsIsCustomModified()
		{
			return GetFieldModified(IsCustomColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Kb = reader.GetString(KbColumnIndex);
			_data.Bulletin = reader.GetString(BulletinColumnIndex);
			_data.BulletinTitle = reader.IsDBNull(BulletinTitleColumnIndex) ? null : reader.GetString(BulletinTitleColumnIndex);
			_data.BulletinUrl = reader.IsDBNull(BulletinUrlColumnIndex) ? null : reader.GetString(BulletinUrlColumnIndex);
			_data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
			_data.Type = reader.IsDBNull(TypeColumnIndex) ? null : ((int?)reader.GetInt32(TypeColumnIndex));
			_data.IsServicePack = reader.GetBoolean(IsServicePackColumnIndex);
			_data.BulletinRevisedOn = reader.IsDBNull(BulletinRevisedOnColumnIndex) ? null : ((DateTime?)reader.GetDateTime(BulletinRevisedOnColumnIndex));
			_data.IsCustom = reader.GetBoolean(IsCustomColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Kb == null)
				unassignedFields.Add("kb");

			if (_data.Bulletin == null)
				unassignedFields.Add("bulletin");

			if (_data.IsServicePack == null)
				unassignedFields.Add("isServicePack");

			if (_data.IsCustom == null)
				unassignedFields.Add("isCustom");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(KbColumnIndex, "kb");
			mappings.Add(BulletinColumnIndex, "bulletin");
			mappings.Add(BulletinTitleColumnIndex, "bulletinTitle");
			mappings.Add(BulletinUrlColumnIndex, "bulletinUrl");
			mappings.Add(DescriptionColumnIndex, "description");
			mappings.Add(TypeColumnIndex, "type");
			mappings.Add(IsServicePackColumnIndex, "isServicePack");
			mappings.Add(BulletinRevisedOnColumnIndex, "bulletinRevisedOn");
			mappings.Add(IsCustomColumnIndex, "isCustom");
		}

		internal struct DataCapsule
		{
			internal string Kb;
			internal string Bulletin;
			internal string BulletinTitle;
			internal string BulletinUrl;
			internal string Description;
			internal int? Type;
			internal bool? IsServicePack;
			internal DateTime? BulletinRevisedOn;
			internal bool? IsCustom;
		}

		private const int NumberOfColumns = 9;
	}
}
