#region

using System.Globalization;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

#endregion	

// Source table: LinkEmailRecManagedMachines

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedMachinesKey: KeyBase {
	#region Fields
	
		private readonly int _erecmmID;
	
	#endregion
	
	#region Constructors
	
		internal LinkEmailRecManagedMachinesKey(int erecmmID) {
			_erecmmID = erecmmID;
		}
	
	#endregion
	
	#region Properties
	
		internal int ErecmmID {
			get { return _erecmmID; }
		}
	
	#endregion
	
	#region Overrides
	
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
								 "ErecmmID='{0}'",
								 _erecmmID);
		}
	
	#endregion
	}
}
