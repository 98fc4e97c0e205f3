using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class CveDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public CveDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal string CveId
		{
			get { return _data.CveId; }
			set { Validation.ValidateParameter(value, "cveId", CveIdLength); _data.CveId = value; SetFieldModified(CveIdColumnIndex); }
		}

		internal const int CveIdLength = 20;
		private const int CveIdColumnIndex = 0;

		internal int? ExploitabilityIndexId
		{
			get { return _data.ExploitabilityIndexId; }
			set { _data.ExploitabilityIndexId = value; SetFieldModified(ExploitabilityIndexIdColumnIndex); }
		}

		private const int ExploitabilityIndexIdColumnIndex = 1;

		internal DateTime LastRevisedOn
		{
			get { return _data.LastRevisedOn.Value; }
			set { _data.LastRevisedOn = Normalize(value); SetFieldModified(LastRevisedOnColumnIndex); }
		}

		private const int LastRevisedOnColumnIndex = 2;

		internal decimal? CvssV2
		{
			get { return _data.CvssV2; }
			set { _data.CvssV2 = value; SetFieldModified(CvssV2ColumnIndex); }
		}

		private const int CvssV2ColumnIndex = 3;

		internal decimal? CvssV3
		{
			get { return _data.CvssV3; }
			set { _data.CvssV3 = value; SetFieldModified(CvssV3ColumnIndex); }
		}

		private const int CvssV3ColumnIndex = 4;

		internal bool IsCveIdModified()
		{
			return GetFieldModified(CveIdColumnIndex);
		}

		internal bool IsExploitabilityIndexIdModified()
		{
			return GetFieldModified(ExploitabilityIndexIdColumnIndex);
		}

		internal bool IsLastRevisedOnModified()
		{
			return GetFieldModified(LastRevisedOnColumnIndex);
		}

		internal bool IsCvssV2Modified()
		{
			return GetFieldModified(CvssV2ColumnIndex);
		}

		internal bool IsCvssV3Modified()
		{
			return GetFieldModified(CvssV3ColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.CveId = reader.GetString(CveIdColumnIndex);
			_data.ExploitabilityIndexId = reader.IsDBNull(ExploitabilityIndexIdColumnIndex) ? null : ((int?)reader.GetInt32(ExploitabilityIndexIdColumnIndex));
			_data.LastRevisedOn = reader.GetDateTime(LastRevisedOnColumnIndex);
			_data.CvssV2 = reader.IsDBNull(CvssV2ColumnIndex) ? null : ((decimal?)reader.GetDecimal(CvssV2ColumnIndex));
			_data.CvssV3 = reader.IsDBNull(CvssV3ColumnIndex) ? null : ((decimal?)reader.GetDecimal(CvssV3ColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.CveId == null)
				unassignedFields.Add("cveId");

			if (_data.LastRevisedOn == null)
				unassignedFields.Add("lastRevisedOn");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(CveIdColumnIndex, "cveId");
			mappings.Add(ExploitabilityIndexIdColumnIndex, "exploitabilityIndexId");
			mappings.Add(LastRevisedOnColumnIndex, "lastRevisedOn");
			mappings.Add(CvssV2ColumnIndex, "cvssV2");
			mappings.Add(CvssV3ColumnIndex, "cvssV3");
		}

		internal struct DataCapsule
		{
			internal string CveId;
			internal int? ExploitabilityIndexId;
			internal DateTime? LastRevisedOn;
			internal decimal? CvssV2;
			internal decimal? CvssV3;
		}

		private const int NumberOfColumns = 5;
	}
}
