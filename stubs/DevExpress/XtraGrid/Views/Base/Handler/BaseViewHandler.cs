// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base.Handler): the input handler of
// a view. The stand-in routes input through the view itself; the handler names it.
// Written from the callers in this project.
namespace DevExpress.XtraGrid.Views.Base.Handler
{
	public abstract class BaseViewHandler
	{
		protected BaseViewHandler(BaseView view)
		{
			View = view;
		}

		public BaseView View { get; }
	}

	public class ColumnViewHandler : BaseViewHandler
	{
		public ColumnViewHandler(ColumnView view) : base(view)
		{
		}
	}
}
