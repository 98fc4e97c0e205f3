using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class MachineScanMappingAccessor : ReadOnlyAccessorBase
	{
		#region Variables/Properties

		private const int MachineIdColumnIndex = 0;

		private const int ScanMachineIdColumnIndex = 1;

		private const int ScanIdColumnIndex = 2;

		private const int NixOSIdColumnIndex = 3;

		internal DataCapsule _data;

		internal int MachineId => _data.MachineId.Value;

		internal int ScanMachineId => _data.ScanMachineId.Value;

		internal int ScanId => _data.ScanId.Value;

		internal System.Guid? NixOSId => _data.NixOSId;

		#endregion

		#region Constructors

		public MachineScanMappingAccessor()
		{
		}

		#endregion

		#region Binding

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			_data.MachineId = reader.GetInt32(0);

			_data.ScanMachineId = reader.GetInt32(1);

			_data.ScanId = reader.GetInt32(2);

			_data.NixOSId = !reader.IsDBNull(3) ? (System.Guid?)reader.GetGuid(3) : default(System.Guid?);
		}

		#endregion

		internal struct DataCapsule
		{
			internal int? MachineId;

			internal int? ScanMachineId;

			internal int? ScanId;

			internal System.Guid? NixOSId;
		}
	}
}
