using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinuxPatchNotificationDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinuxPatchNotificationDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid NotificationId
		{
			get { return _data.NotificationId.Value; }
			set { _data.NotificationId = value; SetFieldModified(NotificationIdColumnIndex); }
		}

		private const int NotificationIdColumnIndex = 0;

		internal Guid PatchId
		{
			get { return _data.PatchId.Value; }
			set { _data.PatchId = value; SetFieldModified(PatchIdColumnIndex); }
		}

		private const int PatchIdColumnIndex = 1;

		internal bool IsNotificationIdModified()
		{
			return GetFieldModified(NotificationIdColumnIndex);
		}

		internal bool IsPatchIdModified()
		{
			return GetFieldModified(PatchIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.NotificationId = reader.GetGuid(NotificationIdColumnIndex);
			_data.PatchId = reader.GetGuid(PatchIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.NotificationId == null)
				unassignedFields.Add("NotificationId");

			if (_data.PatchId == null)
				unassignedFields.Add("PatchId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(NotificationIdColumnIndex, "NotificationId");
			mappings.Add(PatchIdColumnIndex, "PatchId");
		}

		internal struct DataCapsule
		{
			internal Guid? NotificationId;
			internal Guid? PatchId;
		}

		private const int NumberOfColumns = 2;
	}
}
