#region

using System.Globalization;
using System.CodeDom.Compiler;
using MELRERO.Data.DbAccessLayer;

#endregion	

// Source table: LinkEmailRecScanTemplate

namespace MELRERO.Data.Protect.Emails.DbAccess {
	[GeneratedCode("DbalGenerator", "2.19.34467.0")]
	internal sealed class LinkEmailRecScanTemplateKey: KeyBase {
	#region Fields
	
		private readonly int _erecStID;
	
	#endregion
	
	#region Constructors
	
		internal LinkEmailRecScanTemplateKey(int erecStID) {
			_erecStID = erecStID;
		}
	
	#endregion
	
	#region Properties
	
		internal int ErecStID {
			get { return _erecStID; }
		}
	
	#endregion
	
	#region Overrides
	
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture,
								 "ErecStID='{0}'",
								 _erecStID);
		}
	
	#endregion
	}
}
