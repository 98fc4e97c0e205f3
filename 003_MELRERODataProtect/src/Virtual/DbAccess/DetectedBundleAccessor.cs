using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class DetectedBundleAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public DetectedBundleAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 256;
		private const int NameColumnIndex = 1;

		internal int DetectedBulletinId
		{
			get { return _data.DetectedBulletinId.Value; }
			set { _data.DetectedBulletinId = value; SetFieldModified(DetectedBulletinIdColumnIndex); }
		}

		private const int DetectedBulletinIdColumnIndex = 2;

		internal int? InstalledBundleId
		{
			get { return _data.InstalledBundleId; }
			set { _data.InstalledBundleId = value; SetFieldModified(InstalledBundleIdColumnIndex); }
		}

		private const int InstalledBundleIdColumnIndex = 3;

		internal int NewestBundleId
		{
			get { return _data.NewestBundleId.Value; }
			set { _data.NewestBundleId = value; SetFieldModified(NewestBundleIdColumnIndex); }
		}

		private const int NewestBundleIdColumnIndex = 4;

		internal byte RequiredBundleState
		{
			get { return _data.RequiredBundleState.Value; }
			set { _data.RequiredBundleState = value; SetFieldModified(RequiredBundleStateColumnIndex); }
		}

		private const int RequiredBundleStateColumnIndex = 5;

		internal int RequiredBundleId
		{
			get { return _data.RequiredBundleId.Value; }
			set { _data.RequiredBundleId = value; SetFieldModified(RequiredBundleIdColumnIndex); }
		}

		private const int RequiredBundleIdColumnIndex = 6;

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsDetectedBulletinIdModified()
		{
			return GetFieldModified(DetectedBulletinIdColumnIndex);
		}

		internal bool IsInstalledBundleIdModified()
		{
			return GetFieldModified(InstalledBundleIdColumnIndex);
		}

		internal bool IsNewestBundleIdModified()
		{
			return GetFieldModified(NewestBundleIdColumnIndex);
		}

		internal bool IsRequiredBundleStateModified()
		{
			return GetFieldModified(RequiredBundleStateColumnIndex);
		}

		internal bool IsRequiredBundleIdModified()
		{
			return GetFieldModified(RequiredBundleIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.DetectedBulletinId = reader.GetInt32(DetectedBulletinIdColumnIndex);
			_data.InstalledBundleId = reader.IsDBNull(InstalledBundleIdColumnIndex) ? null : ((int?)reader.GetInt32(InstalledBundleIdColumnIndex));
			_data.NewestBundleId = reader.GetInt32(NewestBundleIdColumnIndex);
			_data.RequiredBundleState = reader.GetByte(RequiredBundleStateColumnIndex);
			_data.RequiredBundleId = reader.GetInt32(RequiredBundleIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Name == null)
				unassignedFields.Add("name");

			if (_data.DetectedBulletinId == null)
				unassignedFields.Add("detectedBulletinId");

			if (_data.NewestBundleId == null)
				unassignedFields.Add("newestBundleId");

			if (_data.RequiredBundleState == null)
				unassignedFields.Add("requiredBundleState");

			if (_data.RequiredBundleId == null)
				unassignedFields.Add("requiredBundleId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(DetectedBulletinIdColumnIndex, "detectedBulletinId");
			mappings.Add(InstalledBundleIdColumnIndex, "installedBundleId");
			mappings.Add(NewestBundleIdColumnIndex, "newestBundleId");
			mappings.Add(RequiredBundleStateColumnIndex, "requiredBundleState");
			mappings.Add(RequiredBundleIdColumnIndex, "requiredBundleId");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal int? DetectedBulletinId;
			internal int? InstalledBundleId;
			internal int? NewestBundleId;
			internal byte? RequiredBundleState;
			internal int? RequiredBundleId;
		}

		private const int NumberOfColumns = 7;
	}
}
