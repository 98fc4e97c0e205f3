using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class BulletinDeploymentAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public BulletinDeploymentAccessor() : base(NumberOfColumns)
		{}

		internal int BulletinId
		{
			get { return _data.BulletinId.Value; }
			set { _data.BulletinId = value; SetFieldModified(BulletinIdColumnIndex); }
		}

		private const int BulletinIdColumnIndex = 0;

		internal int HypervisorId
		{
			get { return _data.HypervisorId.Value; }
			set { _data.HypervisorId = value; SetFieldModified(HypervisorIdColumnIndex); }
		}

		private const int HypervisorIdColumnIndex = 1;

		internal DateTime InstallDate
		{
			get { return _data.InstallDate.Value; }
			set { _data.InstallDate = Normalize(value); SetFieldModified(InstallDateColumnIndex); }
		}

		private const int InstallDateColumnIndex = 2;

		internal string UserName
		{
			get { return _data.UserName; }
			set { Validation.ValidateParameter(value, "userName", UserNameLength); _data.UserName = value; SetFieldModified(UserNameColumnIndex); }
		}

		internal const int UserNameLength = 255;
		private const int UserNameColumnIndex = 3;

		internal bool IsBulletinIdModified()
		{
			return GetFieldModified(BulletinIdColumnIndex);
		}

		internal bool IsHypervisorIdModified()
		{
			return GetFieldModified(HypervisorIdColumnIndex);
		}

		internal bool IsInstallDateModified()
		{
			return GetFieldModified(InstallDateColumnIndex);
		}

		internal bool IsUserNameModified()
		{
			return GetFieldModified(UserNameColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.BulletinId = reader.GetInt32(BulletinIdColumnIndex);
			_data.HypervisorId = reader.GetInt32(HypervisorIdColumnIndex);
			_data.InstallDate = reader.GetDateTime(InstallDateColumnIndex);
			_data.UserName = reader.GetString(UserNameColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.BulletinId == null)
				unassignedFields.Add("bulletinId");

			if (_data.HypervisorId == null)
				unassignedFields.Add("hypervisorId");

			if (_data.InstallDate == null)
				unassignedFields.Add("installDate");

			if (_data.UserName == null)
				unassignedFields.Add("userName");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(BulletinIdColumnIndex, "bulletinId");
			mappings.Add(HypervisorIdColumnIndex, "hypervisorId");
			mappings.Add(InstallDateColumnIndex, "installDate");
			mappings.Add(UserNameColumnIndex, "userName");
		}

		internal struct DataCapsule
		{
			internal int? BulletinId;
			internal int? HypervisorId;
			internal DateTime? InstallDate;
			internal string UserName;
		}

		private const int NumberOfColumns = 4;
	}
}
