using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class PatchCveDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public PatchCveDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid PatchUid
		{
			get { return _data.PatchUid.Value; }
			set { _data.PatchUid = value; SetFieldModified(PatchUidColumnIndex); }
		}

		private const int PatchUidColumnIndex = 0;

		internal string CveId
		{
			get { return _data.CveId; }
			set { Validation.ValidateParameter(value, "cveId", CveIdLength); _data.CveId = value; SetFieldModified(CveIdColumnIndex); }
		}

		internal const int CveIdLength = 20;
		private const int CveIdColumnIndex = 1;

		internal bool IsPatchUidModified()
		{
			return GetFieldModified(PatchUidColumnIndex);
		}

		internal bool IsCveIdModified()
		{
			return GetFieldModified(CveIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.PatchUid = reader.GetGuid(PatchUidColumnIndex);
			_data.CveId = reader.GetString(CveIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PatchUid == null)
				unassignedFields.Add("patchUid");

			if (_data.CveId == null)
				unassignedFields.Add("cveId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(PatchUidColumnIndex, "patchUid");
			mappings.Add(CveIdColumnIndex, "cveId");
		}

		internal struct DataCapsule
		{
			internal Guid? PatchUid;
			internal string CveId;
		}

		private const int NumberOfColumns = 2;
	}
}
