using MELRERO.Data.DbAccessLayer;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

// Source table: VirtualMachine

namespace MELRERO.Data.Protect.Machines.VirtualMachines.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34506.0")]
	internal sealed class VirtualMachineAccessor : MutableAccessorBase
	{
		internal DataCapsule _data;

		public VirtualMachineAccessor() : base(NumberOfColumns)
		{}

		internal int Id
		{
			get { return _data.Id.Value; }
			set { _data.Id = value; }
		}

		private const int IdColumnIndex = 0;

		internal string Path
		{
			get { return _data.Path; }
			set { Validation.ValidateParameter(value, "path", PathLength); _data.Path = value; SetFieldModified(PathColumnIndex); }
		}

		internal const int PathLength = 260;
		private const int PathColumnIndex = 1;

		internal int? VirtualServerId
		{
			get { return _data.VirtualServerId; }
			set { _data.VirtualServerId = value; SetFieldModified(VirtualServerIdColumnIndex); }
		}

		private const int VirtualServerIdColumnIndex = 2;

		internal bool IsPathModified()
		{
			return GetFieldModified(PathColumnIndex);
		}

		internal bool IsVirtualServerIdModified()
		{
			return GetFieldModified(VirtualServerIdColumnIndex);
		}

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.Id = reader.GetInt32(IdColumnIndex);
			_data.Path = reader.GetString(PathColumnIndex);
			_data.VirtualServerId = reader.IsDBNull(VirtualServerIdColumnIndex) ? null : ((int?)reader.GetInt32(VirtualServerIdColumnIndex));
		}

		protected override string[] ValidateNullFields()
		{
			List<string> unassignedFields = new List<string>();

			if (_data.Path == null)
				unassignedFields.Add("path");

			return unassignedFields.ToArray();
		}

		internal static void CreateBulkCopyColumnMappings(SqlBulkCopyColumnMappingCollection mappings)
		{
			if (mappings == null)
				throw new ArgumentNullException("mappings");

			mappings.Add(IdColumnIndex, "id");
			mappings.Add(PathColumnIndex, "path");
			mappings.Add(VirtualServerIdColumnIndex, "virtualServerId");
		}

		internal struct DataCapsule
		{
			internal int? Id;
			internal string Path;
			internal int? VirtualServerId;
		}

		private const int NumberOfColumns = 3;
	}
}
