using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class MissingPatchesByAgeRangeAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public MissingPatchesByAgeRangeAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int RisingRiskCount
		{
			[DebuggerStepThrough]
			get { return _data.RisingRiskCount.Value; }
		}
		internal int IncreasingRiskCount
		{
			[DebuggerStepThrough]
			get { return _data.IncreasingRiskCount.Value; }
		}
		internal int HighRiskCount
		{
			[DebuggerStepThrough]
			get { return _data.HighRiskCount.Value; }
		}
		internal int CriticalRiskCount
		{
			[DebuggerStepThrough]
			get { return _data.CriticalRiskCount.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.RisingRiskCount = reader.GetInt32(0);
			_data.IncreasingRiskCount = reader.GetInt32(1);
			_data.HighRiskCount = reader.GetInt32(2);
			_data.CriticalRiskCount = reader.GetInt32(3);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? RisingRiskCount;
			internal int? IncreasingRiskCount;
			internal int? HighRiskCount;
			internal int? CriticalRiskCount;
		}

		// Column ordinal constants
		private const int RisingRiskCountColumnIndex = 0;
		private const int IncreasingRiskCountColumnIndex = 1;
		private const int HighRiskCountColumnIndex = 2;
		private const int CriticalRiskCountColumnIndex = 3;
	}
}
