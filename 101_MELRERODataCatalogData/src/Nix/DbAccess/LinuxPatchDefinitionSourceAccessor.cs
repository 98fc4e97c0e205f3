using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinuxPatchDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinuxPatchDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid PatchId
		{
			get { return _data.PatchId.Value; }
			set { _data.PatchId = value; SetFieldModified(PatchIdColumnIndex); }
		}

		private const int PatchIdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "Name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 1;

		internal byte? Severity
		{
			get { return _data.Severity; }
			set { _data.Severity = value; SetFieldModified(SeverityColumnIndex); }
		}

		private const int SeverityColumnIndex = 2;

		internal byte? Type
		{
			get { return _data.Type; }
			set { _data.Type = value; SetFieldModified(TypeColumnIndex); }
		}

		private const int TypeColumnIndex = 3;

		internal DateTime Updated
		{
			get { return _data.Updated.Value; }
			set { _data.Updated = Normalize(value); SetFieldModified(UpdatedColumnIndex); }
		}

		private const int UpdatedColumnIndex = 4;

		internal bool IsPatchIdModified()
		{
			return GetFieldModified(PatchIdColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsSeverityModified()
		{
			return GetFieldModified(SeverityColumnIndex);
		}

		internal bool IsTypeModified()
		{
			return GetFieldModified(TypeColumnIndex);
		}

		internal bool IsUpdatedModified()
		{
			return GetFieldModified(UpdatedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.PatchId = reader.GetGuid(PatchIdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Severity = reader.IsDBNull(SeverityColumnIndex) ? null : ((byte?)reader.GetByte(SeverityColumnIndex));
			_data.Type = reader.IsDBNull(TypeColumnIndex) ? null : ((byte?)reader.GetByte(TypeColumnIndex));
			_data.Updated = reader.GetDateTime(UpdatedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PatchId == null)
				unassignedFields.Add("PatchId");

			if (_data.Name == null)
				unassignedFields.Add("Name");

			if (_data.Updated == null)
				unassignedFields.Add("Updated");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(PatchIdColumnIndex, "PatchId");
			mappings.Add(NameColumnIndex, "Name");
			mappings.Add(SeverityColumnIndex, "Severity");
			mappings.Add(TypeColumnIndex, "Type");
			mappings.Add(UpdatedColumnIndex, "Updated");
		}

		internal struct DataCapsule
		{
			internal Guid? PatchId;
			internal string Name;
			internal byte? Severity;
			internal byte? Type;
			internal DateTime? Updated;
		}

		private const int NumberOfColumns = 5;
	}
}
