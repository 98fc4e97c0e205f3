using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinuxNotificationDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinuxNotificationDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid NotificationId
		{
			get { return _data.NotificationId.Value; }
			set { _data.NotificationId = value; SetFieldModified(NotificationIdColumnIndex); }
		}

		private const int NotificationIdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "Name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 1;

		internal DateTime Posted
		{
			get { return _data.Posted.Value; }
			set { _data.Posted = Normalize(value); SetFieldModified(PostedColumnIndex); }
		}

		private const int PostedColumnIndex = 2;

		internal DateTime? Revised
		{
			get { return _data.Revised; }
			set { _data.Revised = Normalize(value); SetFieldModified(RevisedColumnIndex); }
		}

		private const int RevisedColumnIndex = 3;

		internal DateTime Updated
		{
			get { return _data.Updated.Value; }
			set { _data.Updated = Normalize(value); SetFieldModified(UpdatedColumnIndex); }
		}

		private const int UpdatedColumnIndex = 4;

		internal bool IsNotificationIdModified()
		{
			return GetFieldModified(NotificationIdColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsPostedModified()
		{
			return GetFieldModified(PostedColumnIndex);
		}

		internal bool IsRevisedModified()
		{
			return GetFieldModified(RevisedColumnIndex);
		}

		internal bool IsUpdatedModified()
		{
			return GetFieldModified(UpdatedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.NotificationId = reader.GetGuid(NotificationIdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Posted = reader.GetDateTime(PostedColumnIndex);
			_data.Revised = reader.IsDBNull(RevisedColumnIndex) ? null : ((DateTime?)reader.GetDateTime(RevisedColumnIndex));
			_data.Updated = reader.GetDateTime(UpdatedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.NotificationId == null)
				unassignedFields.Add("NotificationId");

			if (_data.Name == null)
				unassignedFields.Add("Name");

			if (_data.Posted == null)
				unassignedFields.Add("Posted");

			if (_data.Updated == null)
				unassignedFields.Add("Updated");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(NotificationIdColumnIndex, "NotificationId");
			mappings.Add(NameColumnIndex, "Name");
			mappings.Add(PostedColumnIndex, "Posted");
			mappings.Add(RevisedColumnIndex, "Revised");
			mappings.Add(UpdatedColumnIndex, "Updated");
		}

		internal struct DataCapsule
		{
			internal Guid? NotificationId;
			internal string Name;
			internal DateTime? Posted;
			internal DateTime? Revised;
			internal DateTime? Updated;
		}

		private const int NumberOfColumns = 5;
	}
}
