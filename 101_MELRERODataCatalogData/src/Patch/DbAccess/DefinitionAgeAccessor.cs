using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class DefinitionAgeAccessor : ReadOnlyAccessorBase
	{
		internal DataCapsule _data;

		public DefinitionAgeAccessor() : base(NumberOfColumns)
		{}

		internal DateTime PatchProductLastRevisedOn
		{
			get { return _data.PatchProductLastRevisedOn.Value; }
			set { _data.PatchProductLastRevisedOn = Normalize(value); SetFieldModified(PatchProductLastRevisedOnColumnIndex); }
		}

		private const int PatchProductLastRevisedOnColumnIndex = 0;

		internal DateTime ProductLevelLastRevisedOn
		{
			get { return _data.ProductLevelLastRevisedOn.Value; }
			set { _data.ProductLevelLastRevisedOn = Normalize(value); SetFieldModified(ProductLevelLastRevisedOnColumnIndex); }
		}

		private const int ProductLevelLastRevisedOnColumnIndex = 1;

		internal DateTime CveLastRevisedOn
		{
			get { return _data.CveLastRevisedOn.Value; }
			set { _data.CveLastRevisedOn = Normalize(value); SetFieldModified(CveLastRevisedOnColumnIndex); }
		}

		private const int CveLastRevisedOnColumnIndex = 2;

		internal DateTime LinuxNotificationLastUpdatedOn
		{
			get { return _data.LinuxNotificationLastUpdatedOn.Value; }
			set { _data.LinuxNotificationLastUpdatedOn = Normalize(value); SetFieldModified(LinuxNotificationLastUpdatedOnColumnIndex); }
		}

		private const int LinuxNotificationLastUpdatedOnColumnIndex = 3;

		internal DateTime LinuxPatchLastUpdatedOn
		{
			get { return _data.LinuxPatchLastUpdatedOn.Value; }
			set { _data.LinuxPatchLastUpdatedOn = Normalize(value); SetFieldModified(LinuxPatchLastUpdatedOnColumnIndex); }
		}

		private const int LinuxPatchLastUpdatedOnColumnIndex = 4;

		internal DateTime LinuxPlatformLastUpdatedOn
		{
			get { return _data.LinuxPlatformLastUpdatedOn.Value; }
			set { _data.LinuxPlatformLastUpdatedOn = Normalize(value); SetFieldModified(LinuxPlatformLastUpdatedOnColumnIndex); }
		}

		private const int LinuxPlatformLastUpdatedOnColumnIndex = 5;

		internal bool IsPatchProductLastRevisedOnModified()
		{
			return GetFieldModified(PatchProductLastRevisedOnColumnIndex);
		}

		internal bool IsProductLevelLastRevisedOnModified()
		{
			return GetFieldModified(ProductLevelLastRevisedOnColumnIndex);
		}

		internal bool IsCveLastRevisedOnModified()
		{
			return GetFieldModified(CveLastRevisedOnColumnIndex);
		}

		internal bool IsLinuxNotificationLastUpdatedOnModified()
		{
			return GetFieldModified(LinuxNotificationLastUpdatedOnColumnIndex);
		}

		internal bool IsLinuxPatchLastUpdatedOnModified()
		{
			return GetFieldModified(LinuxPatchLastUpdatedOnColumnIndex);
		}

		internal bool IsLinuxPlatformLastUpdatedOnModified()
		{
			return GetFieldModified(LinuxPlatformLastUpdatedOnColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.PatchProductLastRevisedOn = reader.GetDateTime(PatchProductLastRevisedOnColumnIndex);
			_data.ProductLevelLastRevisedOn = reader.GetDateTime(ProductLevelLastRevisedOnColumnIndex);
			_data.CveLastRevisedOn = reader.GetDateTime(CveLastRevisedOnColumnIndex);
			_data.LinuxNotificationLastUpdatedOn = reader.GetDateTime(LinuxNotificationLastUpdatedOnColumnIndex);
			_data.LinuxPatchLastUpdatedOn = reader.GetDateTime(LinuxPatchLastUpdatedOnColumnIndex);
			_data.LinuxPlatformLastUpdatedOn = reader.GetDateTime(LinuxPlatformLastUpdatedOnColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PatchProductLastRevisedOn == null)
				unassignedFields.Add("patchProductLastRevisedOn");

			if (_data.ProductLevelLastRevisedOn == null)
				unassignedFields.Add("productLevelLastRevisedOn");

			if (_data.CveLastRevisedOn == null)
				unassignedFields.Add("cveLastRevisedOn");

			if (_data.LinuxNotificationLastUpdatedOn == null)
				unassignedFields.Add("linuxNotificationLastUpdatedOn");

			if (_data.LinuxPatchLastUpdatedOn == null)
				unassignedFields.Add("linuxPatchLastUpdatedOn");

			if (_data.LinuxPlatformLastUpdatedOn == null)
				unassignedFields.Add("linuxPlatformLastUpdatedOn");

			return unassignedFields.ToArray();
		}

		internal struct DataCapsule
		{
			internal DateTime? PatchProductLastRevisedOn;
			internal DateTime? ProductLevelLastRevisedOn;
			internal DateTime? CveLastRevisedOn;
			internal DateTime? LinuxNotificationLastUpdatedOn;
			internal DateTime? LinuxPatchLastUpdatedOn;
			internal DateTime? LinuxPlatformLastUpdatedOn;
		}

		private const int NumberOfColumns = 6;
	}
}
