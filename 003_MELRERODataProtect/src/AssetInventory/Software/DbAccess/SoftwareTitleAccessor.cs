using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Protect.AssetInventory.Software.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class SoftwareTitleAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public SoftwareTitleAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string ProductCode
		{
			get { return _data.ProductCode; }
			set { Validation.ValidateParameter(value, "productCode", ProductCodeLength); _data.ProductCode = value; SetFieldModified(ProductCodeColumnIndex); }
		}

		internal const int ProductCodeLength = 255;
		private const int ProductCodeColumnIndex = 1;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 2;

		internal string DisplayVersion
		{
			get { return _data.DisplayVersion; }
			set { Validation.ValidateNullableParameter(value, "displayVersion", DisplayVersionLength); _data.DisplayVersion = value; SetFieldModified(DisplayVersionColumnIndex); }
		}

		internal const int DisplayVersionLength = 64;
		private const int DisplayVersionColumnIndex = 3;

		internal string Publisher
		{
			get { return _data.Publisher; }
			set { Validation.ValidateNullableParameter(value, "publisher", PublisherLength); _data.Publisher = value; SetFieldModified(PublisherColumnIndex); }
		}

		internal const int PublisherLength = 128;
		private const int PublisherColumnIndex = 4;

		internal int? MsiVersionNumber
		{
			get { return _data.MsiVersionNumber; }
			set { _data.MsiVersionNumber = value; SetFieldModified(MsiVersionNumberColumnIndex); }
		}

		private const int MsiVersionNumberColumnIndex = 5;

		internal bool IsProductCodeModified()
		{
			return GetFieldModified(ProductCodeColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsDisplayVersionModified()
		{
			return GetFieldModified(DisplayVersionColumnIndex);
		}

		internal bool IsPublisherModified()
		{
			return GetFieldModified(PublisherColumnIndex);
		}

		internal bool IsMsiVersionNumberModified()
		{
			return GetFieldModified(MsiVersionNumberColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.ProductCode = reader.GetString(ProductCodeColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.DisplayVersion = reader.IsDBNull(DisplayVersionColumnIndex) ? null : reader.GetString(DisplayVersionColumnIndex);
			_data.Publisher = reader.IsDBNull(PublisherColumnIndex) ? null : reader.GetString(PublisherColumnIndex);
			_data.MsiVersionNumber = reader.IsDBNull(MsiVersionNumberColumnIndex) ? null : ((int?)reader.GetInt32(MsiVersionNumberColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.ProductCode == null)
				unassignedFields.Add("productCode");

			if (_data.Name == null)
				unassignedFields.Add("name");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(ProductCodeColumnIndex, "productCode");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(DisplayVersionColumnIndex, "displayVersion");
			mappings.Add(PublisherColumnIndex, "publisher");
			mappings.Add(MsiVersionNumberColumnIndex, "msiVersionNumber");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string ProductCode;
			internal string Name;
			internal string DisplayVersion;
			internal string Publisher;
			internal int? MsiVersionNumber;
		}

		private const int NumberOfColumns = 6;
	}
}
