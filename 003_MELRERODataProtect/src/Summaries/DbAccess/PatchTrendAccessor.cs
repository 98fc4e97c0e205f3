using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchTrendAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public PatchTrendAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal byte OSType
		{
			[DebuggerStepThrough]
			get { return _data.OSType.Value; }
		}
		internal byte OSProductLevel
		{
			[DebuggerStepThrough]
			get { return _data.OSProductLevel.Value; }
		}
		internal int MissingPatchCount
		{
			[DebuggerStepThrough]
			get { return _data.MissingPatchCount.Value; }
		}
		internal int MissingServicePackCount
		{
			[DebuggerStepThrough]
			get { return _data.MissingServicePackCount.Value; }
		}
		internal int InstalledPatchCount
		{
			[DebuggerStepThrough]
			get { return _data.InstalledPatchCount.Value; }
		}
		internal DateTime AssessedOn
		{
			[DebuggerStepThrough]
			get { return _data.AssessedOn.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.OSType = reader.GetByte(0);
			_data.OSProductLevel = reader.GetByte(1);
			_data.MissingPatchCount = reader.GetInt32(2);
			_data.MissingServicePackCount = reader.GetInt32(3);
			_data.InstalledPatchCount = reader.GetInt32(4);
			_data.AssessedOn = reader.GetDateTime(5);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal byte? OSType;
			internal byte? OSProductLevel;
			internal int? MissingPatchCount;
			internal int? MissingServicePackCount;
			internal int? InstalledPatchCount;
			internal DateTime? AssessedOn;
		}

		// Column ordinal constants
		private const int OSTypeColumnIndex = 0;
		private const int OSProductLevelColumnIndex = 1;
		private const int MissingPatchCountColumnIndex = 2;
		private const int MissingServicePackCountColumnIndex = 3;
		private const int InstalledPatchCountColumnIndex = 4;
		private const int AssessedOnColumnIndex = 5;
	}
}
