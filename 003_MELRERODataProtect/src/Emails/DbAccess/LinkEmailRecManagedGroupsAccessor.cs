#region Imports

using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecManagedGroups

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	/// <summary>
	/// Accesses table LinkEmailRecManagedGroups directly.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedGroupsAccessor : MutableAccessorBase {
	#region Fields

		internal DataCapsule _data;

		private const int NumberOfColumns = 4;

		private const int ErecMGIDColumnIndex = 0;

		private const int ErecMGemailrecIDColumnIndex = 1;

		private const int ErecMGmgIDColumnIndex = 2;

		private const int ErecMGReportColumnIndex = 3;
	
	#endregion

	#region Constructors

		public LinkEmailRecManagedGroupsAccessor() {
		}
	
	#endregion
	
	#region Properties

	#region Public
	
		internal int ErecMGID {
			get { return _data.ErecMGID.Value; }
			set { _data.ErecMGID = value; }
		}
	

		internal int? ErecMGemailrecID {
			get { return _data.ErecMGemailrecID; }
			set { _data.ErecMGemailrecID = value; }
		}
	

		internal int? ErecMGmgID {
			get { return _data.ErecMGmgID; }
			set { _data.ErecMGmgID = value; }
		}
	

		internal int? ErecMGReport {
			get { return _data.ErecMGReport; }
			set { _data.ErecMGReport = value; }
		}
	
	#endregion
	
	#region Protected
		
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ErecMGID = reader.GetInt32(ErecMGIDColumnIndex);
			_data.ErecMGemailrecID = reader.IsDBNull(ErecMGemailrecIDColumnIndex) ? (int?) null : reader.GetInt32(ErecMGemailrecIDColumnIndex);
			_data.ErecMGmgID = reader.IsDBNull(ErecMGmgIDColumnIndex) ? (int?) null : reader.GetInt32(ErecMGmgIDColumnIndex);
			_data.ErecMGReport = reader.IsDBNull(ErecMGReportColumnIndex) ? (int?) null : reader.GetInt32(ErecMGReportColumnIndex);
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
			internal int? ErecMGID;
			
			internal int? ErecMGemailrecID;
			
			internal int? ErecMGmgID;
			
			internal int? ErecMGReport;
		}
	#endregion Data Capsule
	}
}
