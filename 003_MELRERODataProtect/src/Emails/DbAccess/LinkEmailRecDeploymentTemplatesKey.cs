#region

using System.Globalization;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

#endregion	

// Source table: LinkEmailRecDeploymentTemplates

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecDeploymentTemplatesKey: KeyBase {
	#region Fields
	
		private readonly int _erecDtID;
	
	#endregion
	
	#region Constructors
	
		internal LinkEmailRecDeploymentTemplatesKey(int erecDtID) {
			_erecDtID = erecDtID;
		}
	
	#endregion
	
	#region Properties
	
		internal int ErecDtID {
			get { return _erecDtID; }
		}
	
	#endregion
	
	#region Overrides
	
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
								 "ErecDtID='{0}'",
								 _erecDtID);
		}
	
	#endregion
	}
}
