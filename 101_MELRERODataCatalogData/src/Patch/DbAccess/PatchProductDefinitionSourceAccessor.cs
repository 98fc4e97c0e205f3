using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Patch.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class PatchProductDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public PatchProductDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal string Bulletin
		{
			get { return _data.Bulletin; }
			set { Validation.ValidateParameter(value, "bulletin", BulletinLength); _data.Bulletin = value; SetFieldModified(BulletinColumnIndex); }
		}

		internal const int BulletinLength = 255;
		private const int BulletinColumnIndex = 0;

		internal string Kb
		{
			get { return _data.Kb; }
			set { Validation.ValidateParameter(value, "kb", KbLength); _data.Kb = value; SetFieldModified(KbColumnIndex); }
		}

		internal const int KbLength = 255;
		private const int KbColumnIndex = 1;

		internal Guid ProductUid
		{
			get { return _data.ProductUid.Value; }
			set { _data.ProductUid = value; SetFieldModified(ProductUidColumnIndex); }
		}

		private const int ProductUidColumnIndex = 2;

		internal string ServicePackName
		{
			get { return _data.ServicePackName; }
			set { Validation.ValidateParameter(value, "servicePackName", ServicePackNameLength); _data.ServicePackName = value; SetFieldModified(ServicePackNameColumnIndex); }
		}

		internal const int ServicePackNameLength = 50;
		private const int ServicePackNameColumnIndex = 3;

		internal byte? VendorSeverity
		{
			get { return _data.VendorSeverity; }
			set { _data.VendorSeverity = value; SetFieldModified(VendorSeverityColumnIndex); }
		}

		private const int VendorSeverityColumnIndex = 4;

		internal string CalvavexComment
		{
			get { return _data.CalvavexComment; }
			set { Validation.ValidateNullableParameter(value, "calvavexComment", CalvavexCommentLength); _data.CalvavexComment = value; SetFieldModified(CalvavexCommentColumnIndex); }
		}

		internal const int CalvavexCommentLength = 4000;
		private const int CalvavexCommentColumnIndex = 5;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateNullableParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 100;
		private const int NameColumnIndex = 6;

		internal Guid? PatchUid
		{
			get { return _data.PatchUid; }
			set { _data.PatchUid = value; SetFieldModified(PatchUidColumnIndex); }
		}

		private const int PatchUidColumnIndex = 7;

		internal DateTime? LastRevisedOn
		{
			get { return _data.LastRevisedOn; }
			set { _data.LastRevisedOn = Normalize(value); SetFieldModified(LastRevisedOnColumnIndex); }
		}

		private const int LastRevisedOnColumnIndex = 8;

		internal bool IsBulletinModified()
		{
			return GetFieldModified(BulletinColumnIndex);
		}

		internal bool IsKbModified()
		{
			return GetFieldModified(KbColumnIndex);
		}

		internal bool IsProductUidModified()
		{
			return GetFieldModified(ProductUidColumnIndex);
		}

		internal bool IsServicePackNameModified()
		{
			return GetFieldModified(ServicePackNameColumnIndex);
		}

		internal bool IsVendorSeverityModified()
		{
			return GetFieldModified(VendorSeverityColumnIndex);
		}

		internal bool IsCalvavexCommentModified()
		{
			return GetFieldModified(CalvavexCommentColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsPatchUidModified()
		{
			return GetFieldModified(PatchUidColumnIndex);
		}

		internal bool IsLastRevisedOnModified()
		{
			return GetFieldModified(LastRevisedOnColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Bulletin = reader.GetString(BulletinColumnIndex);
			_data.Kb = reader.GetString(KbColumnIndex);
			_data.ProductUid = reader.GetGuid(ProductUidColumnIndex);
			_data.ServicePackName = reader.GetString(ServicePackNameColumnIndex);
			_data.VendorSeverity = reader.IsDBNull(VendorSeverityColumnIndex) ? null : ((byte?)reader.GetByte(VendorSeverityColumnIndex));
			_data.CalvavexComment = reader.IsDBNull(CalvavexCommentColumnIndex) ? null : reader.GetString(CalvavexCommentColumnIndex);
			_data.Name = reader.IsDBNull(NameColumnIndex) ? null : reader.GetString(NameColumnIndex);
			_data.PatchUid = reader.IsDBNull(PatchUidColumnIndex) ? null : ((Guid?)reader.GetGuid(PatchUidColumnIndex));
			_data.LastRevisedOn = reader.IsDBNull(LastRevisedOnColumnIndex) ? null : ((DateTime?)reader.GetDateTime(LastRevisedOnColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Bulletin == null)
				unassignedFields.Add("bulletin");

			if (_data.Kb == null)
				unassignedFields.Add("kb");

			if (_data.ProductUid == null)
				unassignedFields.Add("productUid");

			if (_data.ServicePackName == null)
				unassignedFields.Add("servicePackName");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(BulletinColumnIndex, "bulletin");
			mappings.Add(KbColumnIndex, "kb");
			mappings.Add(ProductUidColumnIndex, "productUid");
			mappings.Add(ServicePackNameColumnIndex, "servicePackName");
			mappings.Add(VendorSeverityColumnIndex, "vendorSeverity");
			mappings.Add(CalvavexCommentColumnIndex, "calvavexComment");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(PatchUidColumnIndex, "patchUid");
			mappings.Add(LastRevisedOnColumnIndex, "lastRevisedOn");
		}

		internal struct DataCapsule
		{
			internal string Bulletin;
			internal string Kb;
			internal Guid? ProductUid;
			internal string ServicePackName;
			internal byte? VendorSeverity;
			internal string CalvavexComment;
			internal string Name;
			internal Guid? PatchUid;
			internal DateTime? LastRevisedOn;
		}

		private const int NumberOfColumns = 9;
	}
}
