using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class HypervisorResultAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public HypervisorResultAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal int HypervisorId
		{
			get { return _data.HypervisorId.Value; }
			set { _data.HypervisorId = value; SetFieldModified(HypervisorIdColumnIndex); }
		}

		private const int HypervisorIdColumnIndex = 1;

		internal DateTime? MetadataDate
		{
			get { return _data.MetadataDate; }
			set { _data.MetadataDate = Normalize(value); SetFieldModified(MetadataDateColumnIndex); }
		}

		private const int MetadataDateColumnIndex = 2;

		internal int ResultStatus
		{
			get { return _data.ResultStatus.Value; }
			set { _data.ResultStatus = value; SetFieldModified(ResultStatusColumnIndex); }
		}

		private const int ResultStatusColumnIndex = 3;

		internal DateTime ScanDate
		{
			get { return _data.ScanDate.Value; }
			set { _data.ScanDate = Normalize(value); SetFieldModified(ScanDateColumnIndex); }
		}

		private const int ScanDateColumnIndex = 4;

		internal string ErrorMessage
		{
			get { return _data.ErrorMessage; }
			set { _data.ErrorMessage = value; SetFieldModified(ErrorMessageColumnIndex); }
		}

		private const int ErrorMessageColumnIndex = 5;

		internal bool IsHypervisorIdModified()
		{
			return GetFieldModified(HypervisorIdColumnIndex);
		}

		internal bool IsMetadataDateModified()
		{
			return GetFieldModified(MetadataDateColumnIndex);
		}

		internal bool IsResultStatusModified()
		{
			return GetFieldModified(ResultStatusColumnIndex);
		}

		internal bool IsScanDateModified()
		{
			return GetFieldModified(ScanDateColumnIndex);
		}

		internal bool IsErrorMessageModified()
		{
			return GetFieldModified(ErrorMessageColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.HypervisorId = reader.GetInt32(HypervisorIdColumnIndex);
			_data.MetadataDate = reader.IsDBNull(MetadataDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(MetadataDateColumnIndex));
			_data.ResultStatus = reader.GetInt32(ResultStatusColumnIndex);
			_data.ScanDate = reader.GetDateTime(ScanDateColumnIndex);
			_data.ErrorMessage = reader.IsDBNull(ErrorMessageColumnIndex) ? null : reader.GetString(ErrorMessageColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.HypervisorId == null)
				unassignedFields.Add("hypervisorId");

			if (_data.ResultStatus == null)
				unassignedFields.Add("resultStatus");

			if (_data.ScanDate == null)
				unassignedFields.Add("scanDate");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(HypervisorIdColumnIndex, "hypervisorId");
			mappings.Add(MetadataDateColumnIndex, "metadataDate");
			mappings.Add(ResultStatusColumnIndex, "resultStatus");
			mappings.Add(ScanDateColumnIndex, "scanDate");
			mappings.Add(ErrorMessageColumnIndex, "errorMessage");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? HypervisorId;
			internal DateTime? MetadataDate;
			internal int? ResultStatus;
			internal DateTime? ScanDate;
			internal string ErrorMessage;
		}

		private const int NumberOfColumns = 6;
	}
}
