using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.CatalogData.Nix.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class LinuxPlatformDefinitionSourceAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public LinuxPlatformDefinitionSourceAccessor() : base(NumberOfColumns)
		{}

		internal Guid PlatformId
		{
			get { return _data.PlatformId.Value; }
			set { _data.PlatformId = value; SetFieldModified(PlatformIdColumnIndex); }
		}

		private const int PlatformIdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "Name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 1;

		internal byte Distribution
		{
			get { return _data.Distribution.Value; }
			set { _data.Distribution = value; SetFieldModified(DistributionColumnIndex); }
		}

		private const int DistributionColumnIndex = 2;

		internal byte Architecture
		{
			get { return _data.Architecture.Value; }
			set { _data.Architecture = value; SetFieldModified(ArchitectureColumnIndex); }
		}

		private const int ArchitectureColumnIndex = 3;

		internal string Edition
		{
			get { return _data.Edition; }
			set { Validation.ValidateParameter(value, "Edition", EditionLength); _data.Edition = value; SetFieldModified(EditionColumnIndex); }
		}

		internal const int EditionLength = 100;
		private const int EditionColumnIndex = 4;

		internal DateTime Updated
		{
			get { return _data.Updated.Value; }
			set { _data.Updated = Normalize(value); SetFieldModified(UpdatedColumnIndex); }
		}

		private const int UpdatedColumnIndex = 5;

		internal bool IsPlatformIdModified()
		{
			return GetFieldModified(PlatformIdColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsDistributionModified()
		{
			return GetFieldModified(DistributionColumnIndex);
		}

		internal bool IsArchitectureModified()
		{
			return GetFieldModified(ArchitectureColumnIndex);
		}

		internal bool IsEditionModified()
		{
			return GetFieldModified(EditionColumnIndex);
		}

		internal bool IsUpdatedModified()
		{
			return GetFieldModified(UpdatedColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.PlatformId = reader.GetGuid(PlatformIdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.Distribution = reader.GetByte(DistributionColumnIndex);
			_data.Architecture = reader.GetByte(ArchitectureColumnIndex);
			_data.Edition = reader.GetString(EditionColumnIndex);
			_data.Updated = reader.GetDateTime(UpdatedColumnIndex);
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.PlatformId == null)
				unassignedFields.Add("PlatformId");

			if (_data.Name == null)
				unassignedFields.Add("Name");

			if (_data.Distribution == null)
				unassignedFields.Add("Distribution");

			if (_data.Architecture == null)
				unassignedFields.Add("Architecture");

			if (_data.Edition == null)
				unassignedFields.Add("Edition");

			if (_data.Updated == null)
				unassignedFields.Add("Updated");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(PlatformIdColumnIndex, "PlatformId");
			mappings.Add(NameColumnIndex, "Name");
			mappings.Add(DistributionColumnIndex, "Distribution");
			mappings.Add(ArchitectureColumnIndex, "Architecture");
			mappings.Add(EditionColumnIndex, "Edition");
			mappings.Add(UpdatedColumnIndex, "Updated");
		}

		internal struct DataCapsule
		{
			internal Guid? PlatformId;
			internal string Name;
			internal byte? Distribution;
			internal byte? Architecture;
			internal string Edition;
			internal DateTime? Updated;
		}

		private const int NumberOfColumns = 6;
	}
}
