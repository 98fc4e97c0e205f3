using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.Virtual.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class BulletinAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public BulletinAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal byte Category
		{
			get { return _data.Category.Value; }
			set { _data.Category = value; SetFieldModified(CategoryColumnIndex); }
		}

		private const int CategoryColumnIndex = 1;

		internal string Description
		{
			get { return _data.Description; }
			set { _data.Description = value; SetFieldModified(DescriptionColumnIndex); }
		}

		private const int DescriptionColumnIndex = 2;

		internal string BulletinId
		{
			get { return _data.BulletinId; }
			set { Validation.ValidateParameter(value, "bulletinId", BulletinIdLength); _data.BulletinId = value; SetFieldModified(BulletinIdColumnIndex); }
		}

		internal const int BulletinIdLength = 255;
		private const int BulletinIdColumnIndex = 3;

		internal string KbUrl
		{
			get { return _data.KbUrl; }
			set { Validation.ValidateParameter(value, "kbUrl", KbUrlLength); _data.KbUrl = value; SetFieldModified(KbUrlColumnIndex); }
		}

		internal const int KbUrlLength = 4000;
		private const int KbUrlColumnIndex = 4;

		internal DateTime ReleaseDate
		{
			get { return _data.ReleaseDate.Value; }
			set { _data.ReleaseDate = Normalize(value); SetFieldModified(ReleaseDateColumnIndex); }
		}

		private const int ReleaseDateColumnIndex = 5;

		internal byte ReleaseType
		{
			get { return _data.ReleaseType.Value; }
			set { _data.ReleaseType = value; SetFieldModified(ReleaseTypeColumnIndex); }
		}

		private const int ReleaseTypeColumnIndex = 6;

		internal string ReplacedBy
		{
			get { return _data.ReplacedBy; }
			set { Validation.ValidateNullableParameter(value, "replacedBy", ReplacedByLength); _data.ReplacedBy = value; SetFieldModified(ReplacedByColumnIndex); }
		}

		internal const int ReplacedByLength = 255;
		private const int ReplacedByColumnIndex = 7;

		internal byte Severity
		{
			get { return _data.Severity.Value; }
			set { _data.Severity = value; SetFieldModified(SeverityColumnIndex); }
		}

		private const int SeverityColumnIndex = 8;

		internal string Summary
		{
			get { return _data.Summary; }
			set { _data.Summary = value; SetFieldModified(SummaryColumnIndex); }
		}

		private const int SummaryColumnIndex = 9;

		internal byte Urgency
		{
			get { return _data.Urgency.Value; }
			set { _data.Urgency = value; SetFieldModified(UrgencyColumnIndex); }
		}

		private const int UrgencyColumnIndex = 10;

		internal string Vendor
		{
			get { return _data.Vendor; }
			set { Validation.ValidateParameter(value, "vendor", VendorLength); _data.Vendor = value; SetFieldModified(VendorColumnIndex); }
		}

		internal const int VendorLength = 255;
		private const int VendorColumnIndex = 11;

		internal bool IsCategoryModified()
		{
			return GetFieldModified(CategoryColumnIndex);
		}

		internal bool IsDescriptionModified()
		{
			return GetFieldModified(DescriptionColumnIndex);
		}

		internal bool IsBulletinIdModified()
		{
			return GetFieldModified(BulletinIdColumnIndex);
		}

		internal bool IsKbUrlModified()
		{
			return GetFieldModified(KbUrlColumnIndex);
		}

		internal bool IsReleaseDateModified()
		{
			return GetFieldModified(ReleaseDateColumnIndex);
		}

		internal bool IsReleaseTypeModified()
		{
			return GetFieldModified(ReleaseTypeColumnIndex);
		}

		internal bool IsReplacedByModified()
		{
			return GetFieldModified(ReplacedByColumnIndex);
		}

		internal bool IsSeverityModified()
		{
			return GetFieldModified(SeverityColumnIndex);
		}

		internal bool IsSummaryModified()
		{
			return GetFieldModified(SummaryColumnIndex);
		}

		internal bool IsUrgencyModified()
		{
			return GetFieldModified(UrgencyColumnIndex);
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
			_data.Category = reader.GetByte(CategoryColumnIndex);
			_data.Description = reader.IsDBNull(DescriptionColumnIndex) ? null : reader.GetString(DescriptionColumnIndex);
			_data.BulletinId = reader.GetString(BulletinIdColumnIndex);
			_data.KbUrl = reader.GetString(KbUrlColumnIndex);
			_data.ReleaseDate = reader.GetDateTime(ReleaseDateColumnIndex);
			_data.ReleaseType = reader.GetByte(ReleaseTypeColumnIndex);
			_data.ReplacedBy = reader.IsDBNull(ReplacedByColumnIndex) ? null : reader.GetString(ReplacedByColumnIndex);
			_data.Severity = reader.GetByte(SeverityColumnIndex);
			_data.Summary = reader.IsDBNull(SummaryColumnIndex) ? null : reader.GetString(SummaryColumnIndex);
			_data.Urgency = reader.GetByte(UrgencyColumnIndex);
			_data.Vendor = reader.GetString(VendorColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Category == null)
				unassignedFields.Add("category");

			if (_data.BulletinId == null)
				unassignedFields.Add("bulletinId");

			if (_data.KbUrl == null)
				unassignedFields.Add("kbUrl");

			if (_data.ReleaseDate == null)
				unassignedFields.Add("releaseDate");

			if (_data.ReleaseType == null)
				unassignedFields.Add("releaseType");

			if (_data.Severity == null)
				unassignedFields.Add("severity");

			if (_data.Urgency == null)
				unassignedFields.Add("urgency");

			if (_data.Vendor == null)
				unassignedFields.Add("vendor");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(CategoryColumnIndex, "category");
			mappings.Add(DescriptionColumnIndex, "description");
			mappings.Add(BulletinIdColumnIndex, "bulletinId");
			mappings.Add(KbUrlColumnIndex, "kbUrl");
			mappings.Add(ReleaseDateColumnIndex, "releaseDate");
			mappings.Add(ReleaseTypeColumnIndex, "releaseType");
			mappings.Add(ReplacedByColumnIndex, "replacedBy");
			mappings.Add(SeverityColumnIndex, "severity");
			mappings.Add(SummaryColumnIndex, "summary");
			mappings.Add(UrgencyColumnIndex, "urgency");
			mappings.Add(VendorColumnIndex, "vendor");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal byte? Category;
			internal string Description;
			internal string BulletinId;
			internal string KbUrl;
			internal DateTime? ReleaseDate;
			internal byte? ReleaseType;
			internal string ReplacedBy;
			internal byte? Severity;
			internal string Summary;
			internal byte? Urgency;
			internal string Vendor;
		}

		private const int NumberOfColumns = 12;
	}
}
