// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base.ViewInfo): the computed layout
// of a view. Written from the callers in this project.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
	public abstract class BaseViewInfo
	{
		protected BaseViewInfo(BaseView view)
		{
			View = view;
		}

		public BaseView View { get; }

		public Rectangle Bounds { get; set; }

		public Rectangle ClientBounds { get; set; }

		public bool IsReady { get; protected set; }
	}

	public abstract class ColumnViewInfo : BaseViewInfo
	{
		protected ColumnViewInfo(ColumnView view) : base(view)
		{
		}

		public new ColumnView View => (ColumnView)base.View;
	}

	public class BaseHitInfo
	{
		public Point HitPoint { get; set; }
	}
}
