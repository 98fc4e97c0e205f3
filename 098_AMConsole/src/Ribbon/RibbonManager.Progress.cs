using DevExpress.XtraBars;
using UIFramework.Interfaces;
using DevExpress.XtraEditors;

namespace AMConsole.Ribbon
{
	/// <summary>
	/// Gives the nav bar's long-running work (drops, signature rescans) the status bar progress item.
	/// </summary>
	public partial class RibbonManager : XtraUserControl, IRibbonManager
	{
		/// <summary>The ribbon manager of the running console, set when it is built.</summary>
		internal static RibbonManager Current { get; private set; }

		/// <summary>The progress bar item of the status bar.</summary>
		internal BarEditItem DataProgress
		{
			get { return this.beiDataProgress; }
		}
	}
}
