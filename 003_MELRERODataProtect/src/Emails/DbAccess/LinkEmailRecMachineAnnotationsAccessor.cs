#region Imports

using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using MELRERO.Data.DbAccessLayer;
using System.CodeDom.Compiler;

// Source table: LinkEmailRecMachineAnnotations

#endregion

namespace MELRERO.Data.Protect.Emails.DbAccess {
	/// <summary>
	/// Accesses table LinkEmailRecMachineAnnotations directly.
	/// </summary>
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecMachineAnnotationsAccessor : MutableAccessorBase {
	#region Fields

		internal DataCapsule _data;

		private const int NumberOfColumns = 5;

		private const int ErecMAIDColumnIndex = 0;

		private const int ErecMAemailrecIDColumnIndex = 1;

		private const int ErecMAmmachIDColumnIndex = 2;

		private const int EmoMAownerColumnIndex = 3;

		private const int EmoMAadministratorColumnIndex = 4;
	
	#endregion

	#region Constructors

		public LinkEmailRecMachineAnnotationsAccessor() {
		}
	
	#endregion
	
	#region Properties

	#region Public
	
		internal int ErecMAID {
			get { return _data.ErecMAID.Value; }
			set { _data.ErecMAID = value; }
		}
	

		internal int ErecMAemailrecID {
			get { return _data.ErecMAemailrecID.Value; }
			set { _data.ErecMAemailrecID = value; }
		}
	

		internal int ErecMAmmachID {
			get { return _data.ErecMAmmachID.Value; }
			set { _data.ErecMAmmachID = value; }
		}
	

		internal bool EmoMAowner {
			get { return _data.EmoMAowner.Value; }
			set { _data.EmoMAowner = value; }
		}
	

		internal bool EmoMAadministrator {
			get { return _data.EmoMAadministrator.Value; }
			set { _data.EmoMAadministrator = value; }
		}
	
	#endregion
	
	#region Protected
		
		protected override void Bind(SqlDataReader reader) {
			if (reader == null)
				throw new ArgumentNullException("reader");

			_data.ErecMAID = reader.GetInt32(ErecMAIDColumnIndex);
			_data.ErecMAemailrecID = reader.GetInt32(ErecMAemailrecIDColumnIndex);
			_data.ErecMAmmachID = reader.GetInt32(ErecMAmmachIDColumnIndex);
			_data.EmoMAowner = reader.GetBoolean(EmoMAownerColumnIndex);
			_data.EmoMAadministrator = reader.GetBoolean(EmoMAadministratorColumnIndex);
		}

		protected override string[] ValidateNullFields() {
			List<string> nullFields = new List<string>();

			if (_data.ErecMAemailrecID == null)
				nullFields.Add("erecMAemailrecID");
			if (_data.ErecMAmmachID == null)
				nullFields.Add("erecMAmmachID");
			if (_data.EmoMAowner == null)
				nullFields.Add("emoMAowner");
			if (_data.EmoMAadministrator == null)
				nullFields.Add("emoMAadministrator");

			return nullFields.ToArray();
		}
	
	#endregion
	
	#endregion
	
	#region Data Capsule
	
		internal struct DataCapsule
		{
			internal int? ErecMAID;
			
			internal int? ErecMAemailrecID;
			
			internal int? ErecMAmmachID;
			
			internal bool? EmoMAowner;
			
			internal bool? EmoMAadministrator;
		}
	#endregion Data Capsule
	}
}
