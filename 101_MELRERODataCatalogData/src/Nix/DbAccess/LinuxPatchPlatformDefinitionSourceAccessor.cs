using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinuxPatchPlatformDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinuxPatchPlatformDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid PatchId
		{
			get { return _data.PatchId.Value; }
			set { _data.PatchId = value; SetFieldModified(PatchIdColumnIndex); }
		}

		private const int PatchIdColumnIndex = 0;

		internal Guid PlatformId
		{
			get { return _data.PlatformId.Value; }
			set { _data.PlatformId = value; SetFieldModified(PlatformIdColumnIndex); }
		}

		private const int PlatformIdColumnIndex = 1;

		internal bool IsPatchIdModified()
		{
			return GetFieldModified(PatchIdColumnIndex);
		}

		internal bool IsPlatformIdModified()
		{
			return GetFieldModified(PlatformIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.PatchId = reader.GetGuid(PatchIdColumnIndex);
			_data.PlatformId = reader.GetGuid(PlatformIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PatchId == null)
				unassignedFields.Add("PatchId");

			if (_data.PlatformId == null)
				unassignedFields.Add("PlatformId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(PatchIdColumnIndex, "PatchId");
			mappings.Add(PlatformIdColumnIndex, "PlatformId");
		}

		internal struct DataCapsule
		{
			internal Guid? PatchId;
			internal Guid? PlatformId;
		}

		private const int NumberOfColumns = 2;
	}
}
