using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

// Source table: ResultImportExport

namespace MELRERO.Data.Services.ImportExport.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ResultImportExportAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ResultImportExportAccessor() : base(NumberOfColumns)
		{}

		internal Guid DocumentId
		{
			get { return _data.DocumentId.Value; }
			set { _data.DocumentId = value; }
		}

		private const int DocumentIdColumnIndex = 0;

		internal byte DocumentType
		{
			get { return _data.DocumentType.Value; }
			set { _data.DocumentType = value; SetFieldModified(DocumentTypeColumnIndex); }
		}

		private const int DocumentTypeColumnIndex = 1;

		internal int EntityId1
		{
			get { return _data.EntityId1.Value; }
			set { _data.EntityId1 = value; SetFieldModified(EntityId1ColumnIndex); }
		}

		private const int EntityId1ColumnIndex = 2;

		internal int? EntityId2
		{
			get { return _data.EntityId2; }
			set { _data.EntityId2 = value; SetFieldModified(EntityId2ColumnIndex); }
		}

		private const int EntityId2ColumnIndex = 3;

		internal DateTime ImportDate
		{
			get { return _data.ImportDate.Value; }
			set { _data.ImportDate = Normalize(value); SetFieldModified(ImportDateColumnIndex); }
		}

		private const int ImportDateColumnIndex = 4;

		internal DateTime? ExportDate
		{
			get { return _data.ExportDate; }
			set { _data.ExportDate = Normalize(value); SetFieldModified(ExportDateColumnIndex); }
		}

		private const int ExportDateColumnIndex = 5;

		internal bool IsDocumentTypeModified()
		{
			return GetFieldModified(DocumentTypeColumnIndex);
		}

		internal bool IsEntityId1Modified()
		{
			return GetFieldModified(EntityId1ColumnIndex);
		}

		internal bool IsEntityId2Modified()
		{
			return GetFieldModified(EntityId2ColumnIndex);
		}

		internal bool IsImportDateModified()
		{
			return GetFieldModified(ImportDateColumnIndex);
		}

		internal bool IsExportDateModified()
		{
			return GetFieldModified(ExportDateColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.DocumentId = reader.GetGuid(DocumentIdColumnIndex);
			_data.DocumentType = reader.GetByte(DocumentTypeColumnIndex);
			_data.EntityId1 = reader.GetInt32(EntityId1ColumnIndex);
			_data.EntityId2 = reader.IsDBNull(EntityId2ColumnIndex) ? null : ((int?)reader.GetInt32(EntityId2ColumnIndex));
			_data.ImportDate = reader.GetDateTime(ImportDateColumnIndex);
			_data.ExportDate = reader.IsDBNull(ExportDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(ExportDateColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.DocumentType == null)
				unassignedFields.Add("documentType");

			if (_data.EntityId1 == null)
				unassignedFields.Add("entityId1");

			if (_data.ImportDate == null)
				unassignedFields.Add("importDate");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(DocumentIdColumnIndex, "documentId");
			mappings.Add(DocumentTypeColumnIndex, "documentType");
			mappings.Add(EntityId1ColumnIndex, "entityId1");
			mappings.Add(EntityId2ColumnIndex, "entityId2");
			mappings.Add(ImportDateColumnIndex, "importDate");
			mappings.Add(ExportDateColumnIndex, "exportDate");
		}

		internal struct DataCapsule
		{
			internal Guid? DocumentId;
			internal byte? DocumentType;
			internal int? EntityId1;
			internal int? EntityId2;
			internal DateTime? ImportDate;
			internal DateTime? ExportDate;
		}

		private const int NumberOfColumns = 6;
	}
}
