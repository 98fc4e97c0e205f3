using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class MissingPatchesBySeverityAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public MissingPatchesBySeverityAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int Severity
		{
			[DebuggerStepThrough]
			get { return _data.Severity.Value; }
		}
		internal int MissingPatches
		{
			[DebuggerStepThrough]
			get { return _data.MissingPatches.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.Severity = reader.GetInt32(0);
			_data.MissingPatches = reader.GetInt32(1);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? Severity;
			internal int? MissingPatches;
		}

		// Column ordinal constants
		private const int SeverityColumnIndex = 0;
		private const int MissingPatchesColumnIndex = 1;
	}
}
