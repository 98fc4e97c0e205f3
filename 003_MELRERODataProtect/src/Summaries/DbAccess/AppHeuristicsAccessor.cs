using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class AppHeuristicsAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public AppHeuristicsAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int ScanCount
		{
			[DebuggerStepThrough]
			get { return _data.ScanCount.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.ScanCount = reader.GetInt32(0);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? ScanCount;
		}

		// Column ordinal constants
		private const int ScanCountColumnIndex = 0;
	}
}
