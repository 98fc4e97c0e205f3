// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid.Handler): the grid view's input
// handler. Written from the callers in this project.
using DevExpress.XtraGrid.Views.Base.Handler;

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
	public class GridHandler : ColumnViewHandler
	{
		public GridHandler(GridView view) : base(view)
		{
		}

		public new GridView View => (GridView)base.View;
	}
}
