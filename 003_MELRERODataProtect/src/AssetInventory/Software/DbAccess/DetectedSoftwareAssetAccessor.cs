using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

// Source table: DetectedSoftwareAsset

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class DetectedSoftwareAssetAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public DetectedSoftwareAssetAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal int? LanguageId
		{
			get { return _data.LanguageId; }
			set { _data.LanguageId = value; SetFieldModified(LanguageIdColumnIndex); }
		}

		private const int LanguageIdColumnIndex = 1;

		internal DateTime? InstallDate
		{
			get { return _data.InstallDate; }
			set { _data.InstallDate = Normalize(value); SetFieldModified(InstallDateColumnIndex); }
		}

		private const int InstallDateColumnIndex = 2;

		internal int ScanMachineId
		{
			get { return _data.ScanMachineId.Value; }
			set { _data.ScanMachineId = value; SetFieldModified(ScanMachineIdColumnIndex); }
		}

		private const int ScanMachineIdColumnIndex = 3;

		internal long? EstimatedSize
		{
			get { return _data.EstimatedSize; }
			set { _data.EstimatedSize = value; SetFieldModified(EstimatedSizeColumnIndex); }
		}

		private const int EstimatedSizeColumnIndex = 4;

		internal int SoftwareTitleId
		{
			get { return _data.SoftwareTitleId.Value; }
			set { _data.SoftwareTitleId = value; SetFieldModified(SoftwareTitleIdColumnIndex); }
		}

		private const int SoftwareTitleIdColumnIndex = 5;

		internal bool IsLanguageIdModified()
		{
			return GetFieldModified(LanguageIdColumnIndex);
		}

		internal bool IsInstallDateModified()
		{
			return GetFieldModified(InstallDateColumnIndex);
		}

		internal bool IsScanMachineIdModified()
		{
			return GetFieldModified(ScanMachineIdColumnIndex);
		}

		internal bool IsEstimatedSizeModified()
		{
			return GetFieldModified(EstimatedSizeColumnIndex);
		}

		internal bool IsSoftwareTitleIdModified()
		{
			return GetFieldModified(SoftwareTitleIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.LanguageId = reader.IsDBNull(LanguageIdColumnIndex) ? null : ((int?)reader.GetInt32(LanguageIdColumnIndex));
			_data.InstallDate = reader.IsDBNull(InstallDateColumnIndex) ? null : ((DateTime?)reader.GetDateTime(InstallDateColumnIndex));
			_data.ScanMachineId = reader.GetInt32(ScanMachineIdColumnIndex);
			_data.EstimatedSize = reader.IsDBNull(EstimatedSizeColumnIndex) ? null : ((long?)reader.GetInt64(EstimatedSizeColumnIndex));
			_data.SoftwareTitleId = reader.GetInt32(SoftwareTitleIdColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ScanMachineId == null)
				unassignedFields.Add("scanMachineId");

			if (_data.SoftwareTitleId == null)
				unassignedFields.Add("softwareTitleId");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(LanguageIdColumnIndex, "languageId");
			mappings.Add(InstallDateColumnIndex, "installDate");
			mappings.Add(ScanMachineIdColumnIndex, "scanMachineId");
			mappings.Add(EstimatedSizeColumnIndex, "estimatedSize");
			mappings.Add(SoftwareTitleIdColumnIndex, "softwareTitleId");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal int? LanguageId;
			internal DateTime? InstallDate;
			internal int? ScanMachineId;
			internal long? EstimatedSize;
			internal int? SoftwareTitleId;
		}

		private const int NumberOfColumns = 6;
	}
}
