using System.CodeDom.Compiler;
using System.Data.SqlClient;

using MELRERO.Data.DbAccessLayer;

namespace MELRERO.Data.Protect.Patches.DbAccess
{
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LanguageProductLevelMappingAccessor : ReadOnlyAccessorBase
	{
		#region Variables/Properties

		private const int LanguageColumnIndex = 0;

		private const int SpplIDColumnIndex = 1;

		internal DataCapsule _data;

		internal int? Language => _data.Language;

		internal int SpplID => _data.SpplID.Value;

		#endregion

		#region Constructors

		public LanguageProductLevelMappingAccessor()
		{
		}

		#endregion

		#region Binding

		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null)
				throw new System.ArgumentNullException("reader");

			_data.Language = !reader.IsDBNull(0) ? (int?)reader.GetInt32(0) : default(int?);

			_data.SpplID = reader.GetInt32(1);
		}

		#endregion

		internal struct DataCapsule
		{
			internal int? Language;

			internal int? SpplID;
		}
	}
}
