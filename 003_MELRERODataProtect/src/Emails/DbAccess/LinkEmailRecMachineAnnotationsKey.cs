#region

using System.Globalization;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

#endregion	

// Source table: LinkEmailRecMachineAnnotations

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecMachineAnnotationsKey: KeyBase {
	#region Fields
	
		private readonly int _erecMAID;
	
	#endregion
	
	#region Constructors
	
		internal LinkEmailRecMachineAnnotationsKey(int erecMAID) {
			_erecMAID = erecMAID;
		}
	
	#endregion
	
	#region Properties
	
		internal int ErecMAID {
			get { return _erecMAID; }
		}
	
	#endregion
	
	#region Overrides
	
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
								 "ErecMAID='{0}'",
								 _erecMAID);
		}
	
	#endregion
	}
}
