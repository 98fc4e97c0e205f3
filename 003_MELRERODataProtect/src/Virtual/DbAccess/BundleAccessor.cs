using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class BundleAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public BundleAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string BundleId
		{
			get { return _data.BundleId; }
			set { Validation.ValidateParameter(value, "bundleId", BundleIdLength); _data.BundleId = value; SetFieldModified(BundleIdColumnIndex); }
		}

		internal const int BundleIdLength = 255;
		private const int BundleIdColumnIndex = 1;

		internal string BundleVersion
		{
			get { return _data.BundleVersion; }
			set { Validation.ValidateParameter(value, "bundleVersion", BundleVersionLength); _data.BundleVersion = value; SetFieldModified(BundleVersionColumnIndex); }
		}

		internal const int BundleVersionLength = 50;
		private const int BundleVersionColumnIndex = 2;

		internal bool HostDaemonRestart
		{
			get { return _data.HostDaemonRestart.Value; }
			set { _data.HostDaemonRestart = value; SetFieldModified(HostDaemonRestartColumnIndex); }
		}

		private const int HostDaemonRestartColumnIndex = 3;

		internal bool MaintenanceMode
		{
			get { return _data.MaintenanceMode.Value; }
			set { _data.MaintenanceMode = value; SetFieldModified(MaintenanceModeColumnIndex); }
		}

		private const int MaintenanceModeColumnIndex = 4;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 5;

		internal string Platform
		{
			get { return _data.Platform; }
			set { Validation.ValidateNullableParameter(value, "platform", PlatformLength); _data.Platform = value; SetFieldModified(PlatformColumnIndex); }
		}

		internal const int PlatformLength = 255;
		private const int PlatformColumnIndex = 6;

		internal bool RebootRequired
		{
			get { return _data.RebootRequired.Value; }
			set { _data.RebootRequired = value; SetFieldModified(RebootRequiredColumnIndex); }
		}

		private const int RebootRequiredColumnIndex = 7;

		internal string Url
		{
			get { return _data.Url; }
			set { Validation.ValidateNullableParameter(value, "url", UrlLength); _data.Url = value; SetFieldModified(UrlColumnIndex); }
		}

		internal const int UrlLength = 4000;
		private const int UrlColumnIndex = 8;

		internal long Size
		{
			get { return _data.Size.Value; }
			set { _data.Size = value; SetFieldModified(SizeColumnIndex); }
		}

		private const int SizeColumnIndex = 9;

		internal string Vendor
		{
			get { return _data.Vendor; }
			set { Validation.ValidateNullableParameter(value, "vendor", VendorLength); _data.Vendor = value; SetFieldModified(VendorColumnIndex); }
		}

		internal const int VendorLength = 255;
		private const int VendorColumnIndex = 10;

		internal bool IsBundleIdModified()
		{
			return GetFieldModified(BundleIdColumnIndex);
		}

		internal bool IsBundleVersionModified()
		{
			return GetFieldModified(BundleVersionColumnIndex);
		}

		internal bool IsHostDaemonRestartModified()
		{
			return GetFieldModified(HostDaemonRestartColumnIndex);
		}

		internal bool IsMaintenanceModeModified()
		{
			return GetFieldModified(MaintenanceModeColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsPlatformModified()
		{
			return GetFieldModified(PlatformColumnIndex);
		}

		internal bool IsRebootRequiredModified()
		{
			return GetFieldModified(RebootRequiredColumnIndex);
		}

		internal bool IsUrlModified()
		{
			return GetFieldModified(UrlColumnIndex);
		}

		internal bool IsSizeModified()
		{
			return GetFieldModified(SizeColumnIndex);
		}

		internal bool IsVendorModified()
		{
			return GetFieldModified(VendorColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.BundleId = reader.GetString(BundleIdColumnIndex);
			_data.BundleVersion = reader.GetString(BundleVersionColumnIndex);
			_data.HostDaemonRestart = reader.GetBoolean(HostDaemonRestartColumnIndex);
			_data.MaintenanceMode = reader.GetBoolean(MaintenanceModeColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Platform = reader.IsDBNull(PlatformColumnIndex) ? null : reader.GetString(PlatformColumnIndex);
			_data.RebootRequired = reader.GetBoolean(RebootRequiredColumnIndex);
			_data.Url = reader.IsDBNull(UrlColumnIndex) ? null : reader.GetString(UrlColumnIndex);
			_data.Size = reader.GetInt64(SizeColumnIndex);
			_data.Vendor = reader.IsDBNull(VendorColumnIndex) ? null : reader.GetString(VendorColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.BundleId == null)
				unassignedFields.Add("bundleId");

			if (_data.BundleVersion == null)
				unassignedFields.Add("bundleVersion");

			if (_data.HostDaemonRestart == null)
				unassignedFields.Add("hostDaemonRestart");

			if (_data.MaintenanceMode == null)
				unassignedFields.Add("maintenanceMode");

			if (_data.Name == null)
				unassignedFields.Add("name");

			if (_data.RebootRequired == null)
				unassignedFields.Add("rebootRequired");

			if (_data.Size == null)
				unassignedFields.Add("size");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(BundleIdColumnIndex, "bundleId");
			mappings.Add(BundleVersionColumnIndex, "bundleVersion");
			mappings.Add(HostDaemonRestartColumnIndex, "hostDaemonRestart");
			mappings.Add(MaintenanceModeColumnIndex, "maintenanceMode");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(PlatformColumnIndex, "platform");
			mappings.Add(RebootRequiredColumnIndex, "rebootRequired");
			mappings.Add(UrlColumnIndex, "url");
			mappings.Add(SizeColumnIndex, "size");
			mappings.Add(VendorColumnIndex, "vendor");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string BundleId;
			internal string BundleVersion;
			internal bool? HostDaemonRestart;
			internal bool? MaintenanceMode;
			internal string Name;
			internal string Platform;
			internal bool? RebootRequired;
			internal string Url;
			internal long? Size;
			internal string Vendor;
		}

		private const int NumberOfColumns = 11;
	}
}
