using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class ACStatisticsAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public ACStatisticsAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int MachineCount
		{
			[DebuggerStepThrough]
			get { return _data.MachineCount.Value; }
		}
		internal int ConfigurationEnabledCount
		{
			[DebuggerStepThrough]
			get { return _data.ConfigurationEnabledCount.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.MachineCount = reader.GetInt32(0);
			_data.ConfigurationEnabledCount = reader.GetInt32(1);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? MachineCount;
			internal int? ConfigurationEnabledCount;
		}

		// Column ordinal constants
		private const int MachineCountColumnIndex = 0;
		private const int ConfigurationEnabledCountColumnIndex = 1;
	}
}
