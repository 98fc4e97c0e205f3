#region

using System.Globalization;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

#endregion	

// Source table: LinkEmailRecManagedGroups

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecManagedGroupsKey: KeyBase {
	#region Fields
	
		private readonly int _erecMGID;
	
	#endregion
	
	#region Constructors
	
		internal LinkEmailRecManagedGroupsKey(int erecMGID) {
			_erecMGID = erecMGID;
		}
	
	#endregion
	
	#region Properties
	
		internal int ErecMGID {
			get { return _erecMGID; }
		}
	
	#endregion
	
	#region Overrides
	
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
								 "ErecMGID='{0}'",
								 _erecMGID);
		}
	
	#endregion
	}
}
