#region Imports

using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecManagedMachines

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	/// <summary>
	/// Accesses table LinkEmailRecManagedMachines directly.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedMachinesAccessor : MutableAccessorBase {
	#region Fields

		internal DataCapsule _data;

		private const int NumberOfColumns = 4;

		private const int ErecmmIDColumnIndex = 0;

		private const int ErecmmemailrecIDColumnIndex = 1;

		private const int ErecmmMMachIDColumnIndex = 2;

		private const int ErecmmReportColumnIndex = 3;
	
	#endregion

	#region Constructors

		public LinkEmailRecManagedMachinesAccessor() {
		}
	
	#endregion
	
	#region Properties

	#region Public
	
		internal int ErecmmID {
			get { return _data.ErecmmID.Value; }
			set { _data.ErecmmID = value; }
		}
	

		internal int? ErecmmemailrecID {
			get { return _data.ErecmmemailrecID; }
			set { _data.ErecmmemailrecID = value; }
		}
	

		internal int? ErecmmMMachID {
			get { return _data.ErecmmMMachID; }
			set { _data.ErecmmMMachID = value; }
		}
	

		internal int? ErecmmReport {
			get { return _data.ErecmmReport; }
			set { _data.ErecmmReport = value; }
		}
	
	#endregion
	
	#region Protected
		
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ErecmmID = reader.GetInt32(ErecmmIDColumnIndex);
			_data.ErecmmemailrecID = reader.IsDBNull(ErecmmemailrecIDColumnIndex) ? (int?) null : reader.GetInt32(ErecmmemailrecIDColumnIndex);
			_data.ErecmmMMachID = reader.IsDBNull(ErecmmMMachIDColumnIndex) ? (int?) null : reader.GetInt32(ErecmmMMachIDColumnIndex);
			_data.ErecmmReport = reader.IsDBNull(ErecmmReportColumnIndex) ? (int?) null : reader.GetInt32(ErecmmReportColumnIndex);
		}

		protected override string[] ValidateNullFields() {
			List<string> nullFields = new List<string>();

			return nullFields.ToArray();
		}
	
	#endregion
	
	#endregion
	
	#region Data Capsule
	
		internal struct DataCapsule
		{
			internal int? ErecmmID;
			
			internal int? ErecmmemailrecID;
			
			internal int? ErecmmMMachID;
			
			internal int? ErecmmReport;
		}
	#endregion Data Capsule
	}
}
