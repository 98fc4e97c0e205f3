using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class DetectedBulletinAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public DetectedBulletinAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal int HypervisorResultId
		{
			get { return _data.HypervisorResultId.Value; }
			set { _data.HypervisorResultId = value; SetFieldModified(HypervisorResultIdColumnIndex); }
		}

		private const int HypervisorResultIdColumnIndex = 1;

		internal int BulletinId
		{
			get { return _data.BulletinId.Value; }
			set { _data.BulletinId = value; SetFieldModified(BulletinIdColumnIndex); }
		}

		private const int BulletinIdColumnIndex = 2;

		internal bool IsInstalled
		{
			get { return _data.IsInstalled.Value; }
			set { _data.IsInstalled = value; SetFieldModified(IsInstalledColumnIndex); }
		}

		private const int IsInstalledColumnIndex = 3;

		internal bool IsReplaced
		{
			get { return _data.IsReplaced.Value; }
			set { _data.IsReplaced = value; SetFieldModified(IsReplacedColumnIndex); }
		}

		private const int IsReplacedColumnIndex = 4;

		internal bool IsHypervisorResultIdModified()
		{
			return GetFieldModified(HypervisorResultIdColumnIndex);
		}

		internal bool IsBulletinIdModified()
		{
			return GetFieldModified(BulletinIdColumnIndex);
		}

		internal bool IsIsInstalledModified()
		{
			return GetFieldModified(IsInstalledColumnIndex);
		}

		internal bool IsIsReplacedModified()
		{
			return GetFieldModified(IsReplacedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.HypervisorResultId = reader.GetInt32(HypervisorResultIdColumnIndex);
			_data.BulletinId = reader.GetInt32(BulletinIdColumnIndex);
			_data.IsInstalled = reader.GetBoolean(IsInstalledColumnIndex);
			_data.IsReplaced = reader.GetBoolean(IsReplacedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.HypervisorResultId == null)
				unassignedFields.Add("hypervisorResultId");

			if (_data.BulletinId == null)
				unassignedFields.Add("bulletinId");

			if (_data.IsInstalled == null)
				unassignedFields.Add("isInstalled");

			if (_data.IsReplaced == null)
				unassignedFields.Add("isReplaced");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(HypervisorResultIdColumnIndex, "hypervisorResultId");
			mappings.Add(BulletinIdColumnIndex, "bulletinId");
			mappings.Add(IsInstalledColumnIndex, "isInstalled");
			mappings.Add(IsReplacedColumnIndex, "isReplaced");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? HypervisorResultId;
			internal int? BulletinId;
			internal bool? IsInstalled;
			internal bool? IsReplaced;
		}

		private const int NumberOfColumns = 5;
	}
}
