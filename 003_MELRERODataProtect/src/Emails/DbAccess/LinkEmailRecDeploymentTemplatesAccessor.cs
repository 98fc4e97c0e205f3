#region Imports

using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecDeploymentTemplates

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	/// <summary>
	/// Accesses table LinkEmailRecDeploymentTemplates directly.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecDeploymentTemplatesAccessor : MutableAccessorBase {
	#region Fields

		internal DataCapsule _data;

		private const int NumberOfColumns = 4;

		private const int ErecDtIDColumnIndex = 0;

		private const int ErecDtemailrecIDColumnIndex = 1;

		private const int ErecDtDeploytIDColumnIndex = 2;

		private const int ErecDtReportColumnIndex = 3;
	
	#endregion

	#region Constructors

		public LinkEmailRecDeploymentTemplatesAccessor() {
		}
	
	#endregion
	
	#region Properties

	#region Public
	
		internal int ErecDtID {
			get { return _data.ErecDtID.Value; }
			set { _data.ErecDtID = value; }
		}
	

		internal int? ErecDtemailrecID {
			get { return _data.ErecDtemailrecID; }
			set { _data.ErecDtemailrecID = value; }
		}
	

		internal int? ErecDtDeploytID {
			get { return _data.ErecDtDeploytID; }
			set { _data.ErecDtDeploytID = value; }
		}
	

		internal int? ErecDtReport {
			get { return _data.ErecDtReport; }
			set { _data.ErecDtReport = value; }
		}
	
	#endregion
	
	#region Protected
		
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ErecDtID = reader.GetInt32(ErecDtIDColumnIndex);
			_data.ErecDtemailrecID = reader.IsDBNull(ErecDtemailrecIDColumnIndex) ? (int?) null : reader.GetInt32(ErecDtemailrecIDColumnIndex);
			_data.ErecDtDeploytID = reader.IsDBNull(ErecDtDeploytIDColumnIndex) ? (int?) null : reader.GetInt32(ErecDtDeploytIDColumnIndex);
			_data.ErecDtReport = reader.IsDBNull(ErecDtReportColumnIndex) ? (int?) null : reader.GetInt32(ErecDtReportColumnIndex);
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
			internal int? ErecDtID;
			
			internal int? ErecDtemailrecID;
			
			internal int? ErecDtDeploytID;
			
			internal int? ErecDtReport;
		}
	#endregion Data Capsule
	}
}
