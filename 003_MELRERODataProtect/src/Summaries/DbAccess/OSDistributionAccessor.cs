using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

using MELRERO.Engines;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class OSDistributionAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public OSDistributionAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int Occurrences
		{
			[DebuggerStepThrough]
			get { return _data.Occurrences.Value; }
		}
		internal OSType OSType
		{
			[DebuggerStepThrough]
			get { return _data.OSType.Value; }
		}
		internal string Name
		{
			[DebuggerStepThrough]
			get { return _data.Name; }
		}
		internal string ProductLevel
		{
			[DebuggerStepThrough]
			get { return _data.ProductLevel; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.Occurrences = reader.GetInt32(0);
			_data.OSType = (OSType)reader.GetByte(1);
			_data.Name = reader.GetString(2);
			_data.ProductLevel = reader.IsDBNull(3) ? null : reader.GetString(3);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? Occurrences;
			internal OSType? OSType;
			internal string Name;
			internal string ProductLevel;
		}

		// Column ordinal constants
		private const int OccurrencesColumnIndex = 0;
		private const int OSTypeColumnIndex = 1;
		private const int NameColumnIndex = 2;
		private const int ProductLevelColumnIndex = 3;
	}
}
