using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class AgentVsAgentlessAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public AgentVsAgentlessAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal int AgentCount
		{
			[DebuggerStepThrough]
			get { return _data.AgentCount.Value; }
		}
		internal int AgentlessCount
		{
			[DebuggerStepThrough]
			get { return _data.AgentlessCount.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.AgentCount = reader.GetInt32(0);
			_data.AgentlessCount = reader.GetInt32(1);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal int? AgentCount;
			internal int? AgentlessCount;
		}

		// Column ordinal constants
		private const int AgentCountColumnIndex = 0;
		private const int AgentlessCountColumnIndex = 1;
	}
}
