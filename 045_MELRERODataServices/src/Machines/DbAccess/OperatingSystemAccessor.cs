using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace MELRERO.Data.Services.Machines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	public sealed class OperatingSystemAccessor : ReadOnlyAccessorBase
	{
		internal DataCapsule _data;

		public OperatingSystemAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; SetFieldModified(IdColumnIndex); }
		}

		private const int IdColumnIndex = 0;

		internal string Name
		{
			get { return _data.Name; }
			set { Validation.ValidateParameter(value, "name", NameLength); _data.Name = value; SetFieldModified(NameColumnIndex); }
		}

		internal const int NameLength = 255;
		private const int NameColumnIndex = 1;

		internal string ServicePack
		{
			get { return _data.ServicePack; }
			set { Validation.ValidateParameter(value, "servicePack", ServicePackLength); _data.ServicePack = value; SetFieldModified(ServicePackColumnIndex); }
		}

		internal const int ServicePackLength = 255;
		private const int ServicePackColumnIndex = 2;

		internal int? Ordinal
		{
			get { return _data.Ordinal; }
			set { _data.Ordinal = value; SetFieldModified(OrdinalColumnIndex); }
		}

		private const int OrdinalColumnIndex = 3;

		internal bool IsIdModified()
		{
			return GetFieldModified(IdColumnIndex);
		}

		internal bool IsNameModified()
		{
			return GetFieldModified(NameColumnIndex);
		}

		internal bool IsServicePackModified()
		{
			return GetFieldModified(ServicePackColumnIndex);
		}

		internal bool IsOrdinalModified()
		{
			return GetFieldModified(OrdinalColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Name = reader.GetString(NameColumnIndex);
			_data.ServicePack = reader.GetString(ServicePackColumnIndex);
			_data.Ordinal = reader.IsDBNull(OrdinalColumnIndex) ? null : ((int?)reader.GetInt32(OrdinalColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Id == null)
				unassignedFields.Add("id");

			if (_data.Name == null)
				unassignedFields.Add("name");

			if (_data.ServicePack == null)
				unassignedFields.Add("servicePack");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(NameColumnIndex, "name");
			mappings.Add(ServicePackColumnIndex, "servicePack");
			mappings.Add(OrdinalColumnIndex, "ordinal");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Name;
			internal string ServicePack;
			internal int? Ordinal;
		}

		private const int NumberOfColumns = 4;
	}
}
