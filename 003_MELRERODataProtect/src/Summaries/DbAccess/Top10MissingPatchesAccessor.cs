using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class Top10MissingPatchesAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public Top10MissingPatchesAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal string NotificationName
		{
			[DebuggerStepThrough]
			get { return _data.NotificationName; }
		}
		internal int Severity
		{
			[DebuggerStepThrough]
			get { return _data.Severity.Value; }
		}
		internal int MissingOccurrences
		{
			[DebuggerStepThrough]
			get { return _data.MissingOccurrences.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.NotificationName = reader.GetString(0);
			_data.Severity = reader.GetInt32(1);
			_data.MissingOccurrences = reader.GetInt32(2);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal string NotificationName;
			internal int? Severity;
			internal int? MissingOccurrences;
		}

		// Column ordinal constants
		private const int NotificationNameColumnIndex = 0;
		private const int SeverityColumnIndex = 1;
		private const int MissingOccurrencesColumnIndex = 2;
	}
}
