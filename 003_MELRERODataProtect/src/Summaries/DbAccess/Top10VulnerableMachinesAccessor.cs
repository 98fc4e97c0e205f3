using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;


namespace MELRERO.Data.Protect.Summaries.DbAccess
{

	[System.CodeDom.Compiler.GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class Top10VulnerableMachinesAccessor : MELRERO.Data.DbAccessLayer.ReadOnlyAccessorBase
	{

		#region Constructors
		public Top10VulnerableMachinesAccessor()
			: base()
		{
		}
		#endregion
		

		#region Properties / Internal
		internal string SmachName
		{
			[DebuggerStepThrough]
			get { return _data.SmachName; }
		}
		internal int MissingPatches
		{
			[DebuggerStepThrough]
			get { return _data.MissingPatches.Value; }
		}
		internal int MissingServicePacks
		{
			[DebuggerStepThrough]
			get { return _data.MissingServicePacks.Value; }
		}
		#endregion

		#region Methods / Protected
		protected override void Bind(SqlDataReader reader)
		{
			if (reader == null) throw new ArgumentNullException("reader");

			_data.SmachName = reader.GetString(0);
			_data.MissingPatches = reader.GetInt32(1);
			_data.MissingServicePacks = reader.GetInt32(2);
		}
		#endregion


		internal DataCapsule _data;

		internal struct DataCapsule
		{
			internal string SmachName;
			internal int? MissingPatches;
			internal int? MissingServicePacks;
		}

		// Column ordinal constants
		private const int SmachNameColumnIndex = 0;
		private const int MissingPatchesColumnIndex = 1;
		private const int MissingServicePacksColumnIndex = 2;
	}
}
