using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{
	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class PatchPlatformStatisticsAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public PatchPlatformStatisticsAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int AgentPatchAssessmentCount
		{
			[DebuggerStepThrough]
			get { return _data.AgentPatchAssessmentCount.Value; }
		}

		internal int AgentlessPatchAssessmentCount
		{
			[DebuggerStepThrough]
			get { return _data.AgentlessPatchAssessmentCount.Value; }
		}

		internal byte OSType
		{
			[DebuggerStepThrough]
			get { return _data.OSType.Value; }
		}

		internal int UnmanagedCount
		{
			[DebuggerStepThrough]
			get { return _data.UnmanagedCount.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.AgentlessPatchAssessmentCount = reader.GetInt32(0);
			_data.AgentPatchAssessmentCount = reader.GetInt32(1);
			_data.OSType = reader.GetByte(2);
			_data.UnmanagedCount = reader.GetInt32(3);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? AgentPatchAssessmentCount;
			internal int? AgentlessPatchAssessmentCount;
			internal byte? OSType;
			internal int? UnmanagedCount;
		}

		// Column ordinal constants
		private const int AgentlessPatchAssessmentCountColumnIndex = 0;
		private const int AgentPatchAssessmentCountColumnIndex = 1;
		private const int OSTypeColumnIndex = 2;
		private const int UnmanagedCountColumnIndex = 3;
	}
}
