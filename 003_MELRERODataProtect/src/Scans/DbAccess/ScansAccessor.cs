using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Scans.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class ScansAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public ScansAccessor() : base(NumberOfColumns)
		{}

		internal int ScanID
		{
			get { return _data.ScanID.Value; }
			set { _data.ScanID = value; }
		}

		private const int ScanIDColumnIndex = 0;

		internal DateTime ScanDate
		{
			get { return _data.ScanDate.Value; }
			set { _data.ScanDate = Normalize(value); SetFieldModified(ScanDateColumnIndex); }
		}

		private const int ScanDateColumnIndex = 1;

		internal string ScanXMLVersion
		{
			get { return _data.ScanXMLVersion; }
			set { Validation.ValidateNullableParameter(value, "ScanXMLVersion", ScanXMLVersionLength); _data.ScanXMLVersion = value; SetFieldModified(ScanXMLVersionColumnIndex); }
		}

		internal const int ScanXMLVersionLength = 50;
		private const int ScanXMLVersionColumnIndex = 2;

		internal DateTime? ScanXMLDate
		{
			get { return _data.ScanXMLDate; }
			set { _data.ScanXMLDate = Normalize(value); SetFieldModified(ScanXMLDateColumnIndex); }
		}

		private const int ScanXMLDateColumnIndex = 3;

		internal string ScanUser
		{
			get { return _data.ScanUser; }
			set { Validation.ValidateNullableParameter(value, "ScanUser", ScanUserLength); _data.ScanUser = value; SetFieldModified(ScanUserColumnIndex); }
		}

		internal const int ScanUserLength = 256;
		private const int ScanUserColumnIndex = 4;

		internal string ScanScannerVersion
		{
			get { return _data.ScanScannerVersion; }
			set { Validation.ValidateNullableParameter(value, "ScanScannerVersion", ScanScannerVersionLength); _data.ScanScannerVersion = value; SetFieldModified(ScanScannerVersionColumnIndex); }
		}

		internal const int ScanScannerVersionLength = 100;
		private const int ScanScannerVersionColumnIndex = 5;

		internal string ScanName
		{
			get { return _data.ScanName; }
			set { Validation.ValidateNullableParameter(value, "ScanName", ScanNameLength); _data.ScanName = value; SetFieldModified(ScanNameColumnIndex); }
		}

		internal const int ScanNameLength = 255;
		private const int ScanNameColumnIndex = 6;

		internal int? ScanfavKey
		{
			get { return _data.ScanfavKey; }
			set { _data.ScanfavKey = value; SetFieldModified(ScanfavKeyColumnIndex); }
		}

		private const int ScanfavKeyColumnIndex = 7;

		internal int? ScanTemplateID
		{
			get { return _data.ScanTemplateID; }
			set { _data.ScanTemplateID = value; SetFieldModified(ScanTemplateIDColumnIndex); }
		}

		private const int ScanTemplateIDColumnIndex = 8;

		internal byte ScanType
		{
			get { return _data.ScanType.Value; }
			set { _data.ScanType = value; SetFieldModified(ScanTypeColumnIndex); }
		}

		private const int ScanTypeColumnIndex = 9;

		internal int ScanConsoleID
		{
			get { return _data.ScanConsoleID.Value; }
			set { _data.ScanConsoleID = value; SetFieldModified(ScanConsoleIDColumnIndex); }
		}

		private const int ScanConsoleIDColumnIndex = 10;

		internal Guid ScanGuid
		{
			get { return _data.ScanGuid.Value; }
			set { _data.ScanGuid = value; SetFieldModified(ScanGuidColumnIndex); }
		}

		private const int ScanGuidColumnIndex = 11;

		internal int? AssetScanTemplateId
		{
			get { return _data.AssetScanTemplateId; }
			set { _data.AssetScanTemplateId = value; SetFieldModified(AssetScanTemplateIdColumnIndex); }
		}

		private const int AssetScanTemplateIdColumnIndex = 12;

		internal int ReceivedResultCount
		{
			get { return _data.ReceivedResultCount.Value; }
			set { _data.ReceivedResultCount = value; SetFieldModified(ReceivedResultCountColumnIndex); }
		}

		private const int ReceivedResultCountColumnIndex = 13;

		internal int? ExpectedResultTotal
		{
			get { return _data.ExpectedResultTotal; }
			set { _data.ExpectedResultTotal = value; SetFieldModified(ExpectedResultTotalColumnIndex); }
		}

		private const int ExpectedResultTotalColumnIndex = 14;

		internal int ReceivedResolutionResultCount
		{
			get { return _data.ReceivedResolutionResultCount.Value; }
			set { _data.ReceivedResolutionResultCount = value; SetFieldModified(ReceivedResolutionResultCountColumnIndex); }
		}

		private const int ReceivedResolutionResultCountColumnIndex = 15;

		internal int? ExpectedResolutionResultTotal
		{
			get { return _data.ExpectedResolutionResultTotal; }
			set { _data.ExpectedResolutionResultTotal = value; SetFieldModified(ExpectedResolutionResultTotalColumnIndex); }
		}

		private const int ExpectedResolutionResultTotalColumnIndex = 16;

		internal byte[] UserSid
		{
			get { return _data.UserSid; }
			set { Validation.ValidateNullableParameter(value, "userSid", UserSidLength); _data.UserSid = value; SetFieldModified(UserSidColumnIndex); }
		}

		internal const int UserSidLength = 68;
		private const int UserSidColumnIndex = 17;

		internal byte SourceType
		{
			get { return _data.SourceType.Value; }
			set { _data.SourceType = value; SetFieldModified(SourceTypeColumnIndex); }
		}

		private const int SourceTypeColumnIndex = 18;

		internal DateTime Started
		{
			get { return _data.Started.Value; }
			set { _data.Started = Normalize(value); SetFieldModified(StartedColumnIndex); }
		}

		private const int StartedColumnIndex = 19;

		internal bool IsScanDateModified()
		{
			return GetFieldModified(ScanDateColumnIndex);
		}

		internal bool IsScanXMLVersionModified()
		{
			return GetFieldModified(ScanXMLVersionColumnIndex);
		}

		internal bool IsScanXMLDateModified()
		{
			return GetFieldModified(ScanXMLDateColumnIndex);
		}

		internal bool IsScanUserModified()
		{
			return GetFieldModified(ScanUserColumnIndex);
		}

		internal bool IsScanScannerVersionModified()
		{
			return GetFieldModified(ScanScannerVersionColumnIndex);
		}

		internal bool IsScanNameModified()
		{
			return GetFieldModified(ScanNameColumnIndex);
		}

		internal bool IsScanfavKeyModified()
		{
			return GetFieldModified(ScanfavKeyColumnIndex);
		}

		internal bool IsScanTemplateIDModified()
		{
			return GetFieldModified(ScanTemplateIDColumnIndex);
		}

		internal bool IsScanTypeModified()
		{
			return GetFieldModified(ScanTypeColumnIndex);
		}

		internal bool IsScanConsoleIDModified()
		{
			return GetFieldModified(ScanConsoleIDColumnIndex);
		}

		internal bool IsScanGuidModified()
		{
			return GetFieldModified(ScanGuidColumnIndex);
		}

		internal bool IsAssetScanTemplateIdModified()
		{
			return GetFieldModified(AssetScanTemplateIdColumnIndex);
		}

		internal bool IsReceivedResultCountModified()
		{
			return GetFieldModified(ReceivedResultCountColumnIndex);
		}

		internal bool IsExpectedResultTotalModified()
		{
			return GetFieldModified(ExpectedResultTotalColumnIndex);
		}

		internal bool IsReceivedResolutionResultCountModified()
		{
			return GetFieldModified(ReceivedResolutionResultCountColumnIndex);
		}

		internal bool IsExpectedResolutionResultTotalModified()
		{
			return GetFieldModified(ExpectedResolutionResultTotalColumnIndex);
		}

		internal bool IsUserSidModified()
		{
			return GetFieldModified(UserSidColumnIndex);
		}

		internal bool IsSourceTypeModified()
		{
			return GetFieldModified(SourceTypeColumnIndex);
		}

		internal bool IsStartedModified()
		{
			return GetFieldModified(StartedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ScanID = reader.GetInt32(ScanIDColumnIndex);
			_data.ScanDate = reader.GetDateTime(ScanDateColumnIndex);
			_data.ScanXMLVersion = reader.IsDBNull(ScanXMLVersionColumnIndex) ? null : reader.GetString(ScanXMLVersionColumnIndex);
			_data.ScanXMLDate = reader.IsDBNull(ScanXMLDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(ScanXMLDateColumnIndex));
			_data.ScanUser = reader.IsDBNull(ScanUserColumnIndex) ? null : reader.GetString(ScanUserColumnIndex);
			_data.ScanScannerVersion = reader.IsDBNull(ScanScannerVersionColumnIndex) ? null : reader.GetString(ScanScannerVersionColumnIndex);
			_data.ScanName = reader.IsDBNull(ScanNameColumnIndex) ? null : reader.GetString(ScanNameColumnIndex);
			_data.ScanfavKey = reader.IsDBNull(ScanfavKeyColumnIndex) ? null : ((int?)reader.GetInt32(ScanfavKeyColumnIndex));
			_data.ScanTemplateID = reader.IsDBNull(ScanTemplateIDColumnIndex) ? null : ((int?)reader.GetInt32(ScanTemplateIDColumnIndex));
			_data.ScanType = reader.GetByte(ScanTypeColumnIndex);
			_data.ScanConsoleID = reader.GetInt32(ScanConsoleIDColumnIndex);
			_data.ScanGuid = reader.GetGuid(ScanGuidColumnIndex);
			_data.AssetScanTemplateId = reader.IsDBNull(AssetScanTemplateIdColumnIndex) ? null : ((int?)reader.GetInt32(AssetScanTemplateIdColumnIndex));
			_data.ReceivedResultCount = reader.GetInt32(ReceivedResultCountColumnIndex);
			_data.ExpectedResultTotal = reader.IsDBNull(ExpectedResultTotalColumnIndex) ? null : ((int?)reader.GetInt32(ExpectedResultTotalColumnIndex));
			_data.ReceivedResolutionResultCount = reader.GetInt32(ReceivedResolutionResultCountColumnIndex);
			_data.ExpectedResolutionResultTotal = reader.IsDBNull(ExpectedResolutionResultTotalColumnIndex) ? null : ((int?)reader.GetInt32(ExpectedResolutionResultTotalColumnIndex));
			_data.UserSid = reader.IsDBNull(UserSidColumnIndex) ? null : (byte[])reader.GetValue(UserSidColumnIndex);
			_data.SourceType = reader.GetByte(SourceTypeColumnIndex);
			_data.Started = reader.GetDateTime(StartedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ScanDate == null)
				unassignedFields.Add("ScanDate");

			if (_data.ScanType == null)
				unassignedFields.Add("scanType");

			if (_data.ScanConsoleID == null)
				unassignedFields.Add("ScanConsoleID");

			if (_data.ScanGuid == null)
				unassignedFields.Add("ScanGuid");

			if (_data.ReceivedResultCount == null)
				unassignedFields.Add("receivedResultCount");

			if (_data.ReceivedResolutionResultCount == null)
				unassignedFields.Add("receivedResolutionResultCount");

			if (_data.SourceType == null)
				unassignedFields.Add("sourceType");

			if (_data.Started == null)
				unassignedFields.Add("started");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(ScanIDColumnIndex, "ScanID");
			mappings.Add(ScanDateColumnIndex, "ScanDate");
			mappings.Add(ScanXMLVersionColumnIndex, "ScanXMLVersion");
			mappings.Add(ScanXMLDateColumnIndex, "ScanXMLDate");
			mappings.Add(ScanUserColumnIndex, "ScanUser");
			mappings.Add(ScanScannerVersionColumnIndex, "ScanScannerVersion");
			mappings.Add(ScanNameColumnIndex, "ScanName");
			mappings.Add(ScanfavKeyColumnIndex, "ScanfavKey");
			mappings.Add(ScanTemplateIDColumnIndex, "ScanTemplateID");
			mappings.Add(ScanTypeColumnIndex, "scanType");
			mappings.Add(ScanConsoleIDColumnIndex, "ScanConsoleID");
			mappings.Add(ScanGuidColumnIndex, "ScanGuid");
			mappings.Add(AssetScanTemplateIdColumnIndex, "AssetScanTemplateId");
			mappings.Add(ReceivedResultCountColumnIndex, "receivedResultCount");
			mappings.Add(ExpectedResultTotalColumnIndex, "expectedResultTotal");
			mappings.Add(ReceivedResolutionResultCountColumnIndex, "receivedResolutionResultCount");
			mappings.Add(ExpectedResolutionResultTotalColumnIndex, "expectedResolutionResultTotal");
			mappings.Add(UserSidColumnIndex, "userSid");
			mappings.Add(SourceTypeColumnIndex, "sourceType");
			mappings.Add(StartedColumnIndex, "started");
		}

		internal struct DataCapsule
		{
			internal int? ScanID;
			internal DateTime? ScanDate;
			internal string ScanXMLVersion;
			internal DateTime? ScanXMLDate;
			internal string ScanUser;
			internal string ScanScannerVersion;
			internal string ScanName;
			internal int? ScanfavKey;
			internal int? ScanTemplateID;
			internal byte? ScanType;
			internal int? ScanConsoleID;
			internal Guid? ScanGuid;
			internal int? AssetScanTemplateId;
			internal int? ReceivedResultCount;
			internal int? ExpectedResultTotal;
			internal int? ReceivedResolutionResultCount;
			internal int? ExpectedResolutionResultTotal;
			internal byte[] UserSid;
			internal byte? SourceType;
			internal DateTime? Started;
		}

		private const int NumberOfColumns = 20;
	}
}
