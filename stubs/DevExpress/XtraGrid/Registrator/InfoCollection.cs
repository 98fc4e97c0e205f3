// Stand-in for the DevExpress library (DevExpress.XtraGrid.Registrator): the registry of view kinds a
// grid can create by name. Written from the callers in this project.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
	public abstract class BaseInfoRegistrator
	{
		public abstract string ViewName { get; }

		public abstract BaseView CreateView(GridControl grid);

		public abstract BaseViewInfo CreateViewInfo(BaseView view);

		public abstract BaseViewHandler CreateHandler(BaseView view);
	}

	public class GridInfoRegistrator : BaseInfoRegistrator
	{
		public override string ViewName => "GridView";

		public override BaseView CreateView(GridControl grid) => new GridView(grid);

		public override BaseViewInfo CreateViewInfo(BaseView view) => new GridViewInfo((GridView)view);

		public override BaseViewHandler CreateHandler(BaseView view) => new GridHandler((GridView)view);
	}

	public class InfoCollection : CollectionBase
	{
		public BaseInfoRegistrator this[int index] => (BaseInfoRegistrator)List[index];

		public BaseInfoRegistrator this[string viewName]
		{
			get
			{
				for (var i = Count - 1; i >= 0; i--)
					if (this[i].ViewName == viewName)
						return this[i];
				return null;
			}
		}

		public int Add(BaseInfoRegistrator registrator) => List.Add(registrator);
	}
}
