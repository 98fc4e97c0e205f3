using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class ImportedPatchIdentityAccessor : ReadOnlyAccessorBase
	{
		#region Variables/Properties

		private const int PatchIdColumnIndex = 0;

		private const int IsServicePackColumnIndex = 1;

		private const int ProductUidColumnIndex = 2;

		private const int ProductLevelIdColumnIndex = 3;

		private const int ServicePackOrdinalColumnIndex = 4;

		private const int CommentColumnIndex = 5;

		private const int PspplIDColumnIndex = 6;

		private const int PatchUidColumnIndex = 7;

		internal DataCapsule _data;

		internal int PatchId => _data.PatchId.Value;

		internal bool IsServicePack => _data.IsServicePack.Value;

		internal System.Guid? ProductUid => _data.ProductUid;

		internal int ProductLevelId => _data.ProductLevelId.Value;

		internal int? ServicePackOrdinal => _data.ServicePackOrdinal;

		internal string Comment => _data.Comment;

		internal int PspplID => _data.PspplID.Value;

		internal System.Guid? PatchUid => _data.PatchUid;

		#endregion

		#region Constructors

		public ImportedPatchIdentityAccessor()
		{
		}

		#endregion

		#region Binding

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			_data.PatchId = reader.GetInt32(0);

			_data.IsServicePack = reader.GetBoolean(1);

			_data.ProductUid = !reader.IsDBNull(2) ? (System.Guid?)reader.GetGuid(2) : default(System.Guid?);

			_data.ProductLevelId = reader.GetInt32(3);

			_data.ServicePackOrdinal = !reader.IsDBNull(4) ? (int?)reader.GetInt32(4) : default(int?);

			_data.Comment = !reader.IsDBNull(5) ? reader.GetString(5) : null;

			_data.PspplID = reader.GetInt32(6);

			_data.PatchUid = !reader.IsDBNull(7) ? (System.Guid?)reader.GetGuid(7) : default(System.Guid?);
		}

		#endregion

		internal struct DataCapsule
		{
			internal int? PatchId;

			internal bool? IsServicePack;

			internal System.Guid? ProductUid;

			internal int? ProductLevelId;

			internal int? ServicePackOrdinal;

			internal string Comment;

			internal int? PspplID;

			internal System.Guid? PatchUid;
		}
	}
}
