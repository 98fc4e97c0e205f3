using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class IavaDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public IavaDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal string IavaId
		{
			get { return _data.IavaId; }
			set { Validation.ValidateParameter(value, "iavaId", IavaIdLength); _data.IavaId = value; SetFieldModified(IavaIdColumnIndex); }
		}

		internal const int IavaIdLength = 50;
		private const int IavaIdColumnIndex = 0;

		internal string Bulletin
		{
			get { return _data.Bulletin; }
			set { Validation.ValidateParameter(value, "bulletin", BulletinLength); _data.Bulletin = value; SetFieldModified(BulletinColumnIndex); }
		}

		internal const int BulletinLength = 255;
		private const int BulletinColumnIndex = 1;

		internal string Kb
		{
			get { return _data.Kb; }
			set { Validation.ValidateParameter(value, "kb", KbLength); _data.Kb = value; SetFieldModified(KbColumnIndex); }
		}

		internal const int KbLength = 255;
		private const int KbColumnIndex = 2;

		internal bool IsIavaIdModified()
		{
			return GetFieldModified(IavaIdColumnIndex);
		}

		internal bool IsBulletinModified()
		{
			return GetFieldModified(BulletinColumnIndex);
		}

		internal bool IsKbModified()
		{
			return GetFieldModified(KbColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.IavaId = reader.GetString(IavaIdColumnIndex);
			_data.Bulletin = reader.GetString(BulletinColumnIndex);
			_data.Kb = reader.GetString(KbColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.IavaId == null)
				unassignedFields.Add("iavaId");

			if (_data.Bulletin == null)
				unassignedFields.Add("bulletin");

			if (_data.Kb == null)
				unassignedFields.Add("kb");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IavaIdColumnIndex, "iavaId");
			mappings.Add(BulletinColumnIndex, "bulletin");
			mappings.Add(KbColumnIndex, "kb");
		}

		internal struct DataCapsule
		{
			internal string IavaId;
			internal string Bulletin;
			internal string Kb;
		}

		private const int NumberOfColumns = 3;
	}
}
