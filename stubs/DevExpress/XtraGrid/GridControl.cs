// Stand-in for the DevExpress library (DevExpress.XtraGrid): the grid control. A WinForms control
// that holds the data source and the views, hands painting, mouse and keys to its main view.
// Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	public class GridControl : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize, ISearchControlClient
	{
		public const int InvalidRowHandle = int.MinValue;
		public const int NewItemRowHandle = int.MinValue + 1;
		public const int AutoFilterRowHandle = int.MinValue + 2;

		/// <summary>The screen's dots per inch (Mono's controls lack the framework's DeviceDpi).</summary>
		public new int DeviceDpi { get { using (var g = CreateGraphics()) return (int)g.DpiX; } }

		private object _dataSource;
		private string _dataMember = string.Empty;
		private BaseView _mainView;
		private int _initCount;
		private InfoCollection _availableViews;
		private readonly VScrollBar _vScroll;
		private readonly HScrollBar _hScroll;

		public GridControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
			         ControlStyles.UserPaint | ControlStyles.Selectable, true);
			ViewCollection = new ViewRepositoryCollection(this);
			LevelTree = new GridLevelTree(this);
			EmbeddedNavigator = new ControlNavigator();
			LookAndFeel = new UserLookAndFeel(this);
			BackColor = SystemColors.Window;
			_vScroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
			_vScroll.Scroll += (s, e) =>
			{
				if (_mainView is ColumnView cv) cv.TopRowIndex = _vScroll.Value;
			};
			Controls.Add(_vScroll);
			_hScroll = new HScrollBar { Dock = DockStyle.Bottom, Visible = false };
			_hScroll.Scroll += (s, e) =>
			{
				if (_mainView is GridView gv) gv.LeftCoord = _hScroll.Value;
			};
			Controls.Add(_hScroll);
		}

		[DefaultValue(null)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get => _dataSource;
			set
			{
				if (ReferenceEquals(_dataSource, value)) return;
				_dataSource = value;
				OnDataSourceChanged();
			}
		}

		[DefaultValue("")]
		public string DataMember
		{
			get => _dataMember;
			set
			{
				_dataMember = value ?? string.Empty;
				OnDataSourceChanged();
			}
		}

		public BaseView MainView
		{
			get
			{
				if (_mainView == null && !IsDisposed && _initCount == 0) MainView = CreateDefaultView();
				return _mainView;
			}
			set
			{
				if (ReferenceEquals(_mainView, value)) return;
				_mainView = value;
				if (value != null)
				{
					if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
					value.SetGridControl(this);
					value.OnDataSourceChanged();
				}

				Invalidate();
			}
		}

		public BaseView DefaultView => MainView;

		/// <summary>
		/// FocusedView here always returns MainView, and setting it replaces MainView. In
		/// DevExpress, the focused view can be a detail view while MainView stays as it is.
		/// </summary>
		public BaseView FocusedView
		{
			get => MainView;
			set
			{
				if (value != null) MainView = value;
			}
		}

		public ViewRepositoryCollection ViewCollection { get; }

		public GridLevelTree LevelTree { get; }

		public ControlNavigator EmbeddedNavigator { get; }

		[DefaultValue(false)]
		public bool UseEmbeddedNavigator { get; set; }

		public UserLookAndFeel LookAndFeel { get; }

		[DefaultValue(true)]
		public bool ShowOnlyPredefinedDetails { get; set; }

		/// <summary>Raised once, when the control is first created with its data.</summary>
		public event EventHandler Load;

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ForceInitialize();
			Load?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// This stub always returns false. DevExpress returns true when its printing library is
		/// available.
		/// </summary>
		public bool IsPrintingAvailable => false;

		public InfoCollection AvailableViews
		{
			get
			{
				if (_availableViews == null)
				{
					_availableViews = new InfoCollection();
					RegisterAvailableViewsCore(_availableViews);
				}

				return _availableViews;
			}
		}

		protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
		{
			collection.Add(new GridInfoRegistrator());
		}

		protected virtual BaseView CreateDefaultView() => CreateView("GridView");

		public virtual BaseView CreateView(string name)
		{
			var registrator = AvailableViews[name];
			return registrator != null ? registrator.CreateView(this) : new GridView(this);
		}

		public void BeginInit()
		{
			_initCount++;
		}

		public void EndInit()
		{
			if (_initCount > 0) _initCount--;
			if (_initCount == 0)
			{
				foreach (BaseView view in ViewCollection) view.SetGridControl(this);
				_mainView?.OnDataSourceChanged();
			}
		}

		internal bool IsInitializing => _initCount > 0;

		internal bool IsMainView(BaseView view) => ReferenceEquals(_mainView, view);

		public void BeginUpdate()
		{
			_mainView?.BeginUpdate();
		}

		public void EndUpdate()
		{
			_mainView?.EndUpdate();
		}

		public virtual void RefreshDataSource()
		{
			_mainView?.RefreshData();
		}

		public void ForceInitialize()
		{
			MainView?.OnDataSourceChanged();
		}

		/// <summary>
		/// This stub does nothing here. DevExpress opens a print preview of the grid.
		/// </summary>
		public void ShowPrintPreview()
		{
		}

		/// <summary>
		/// This stub does nothing here. DevExpress sends the grid to the printer.
		/// </summary>
		public void Print()
		{
		}

		public void ExportToCsv(string filePath)
		{
			(MainView as ColumnView)?.ExportToCsv(filePath);
		}

		public void ExportToCsv(string filePath, DevExpress.XtraPrinting.CsvExportOptions options)
		{
			(MainView as ColumnView)?.ExportToCsv(filePath, options);
		}

		/// <summary>
		/// This stub ignores the point and always returns MainView. DevExpress returns the view
		/// under the point, which can be a detail view.
		/// </summary>
		public BaseView GetViewAt(Point point) => MainView;

		// ---- search control client: the search text filters the main view's rows ----
		private ISearchControl _searchControl;

		public void ApplyFindFilter(SearchInfoBase searchInfo)
		{
			if (MainView is ColumnView view) view.ApplyFindFilter(searchInfo?.SearchText);
		}

		public SearchControlProviderBase CreateSearchProvider() => new SearchControlProviderBase();

		public bool IsAttachedToSearchControl => _searchControl != null;

		public void SetSearchControl(ISearchControl searchControl)
		{
			_searchControl = searchControl;
		}

		protected virtual void OnDataSourceChanged()
		{
			_mainView?.OnDataSourceChanged();
			DataSourceChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		public event EventHandler DataSourceChanged;

		internal void UpdateScrollBar(int rowCount, int visibleRows, int topRow)
		{
			if (rowCount > visibleRows && visibleRows > 0)
			{
				_vScroll.Minimum = 0;
				_vScroll.Maximum = Math.Max(0, rowCount - 1);
				_vScroll.LargeChange = Math.Max(1, visibleRows);
				_vScroll.Value = Math.Max(0, Math.Min(topRow, _vScroll.Maximum));
				if (!_vScroll.Visible) _vScroll.Visible = true;
			}
			else if (_vScroll.Visible)
			{
				_vScroll.Visible = false;
			}
		}

		internal void UpdateHorzScrollBar(int contentWidth, int viewWidth, int left)
		{
			if (contentWidth > viewWidth && viewWidth > 0)
			{
				_hScroll.Minimum = 0;
				_hScroll.Maximum = contentWidth - 1;
				_hScroll.LargeChange = viewWidth;
				_hScroll.SmallChange = 20;
				_hScroll.Value = Math.Max(0, Math.Min(left, contentWidth - viewWidth));
				if (!_hScroll.Visible) _hScroll.Visible = true;
			}
			else if (_hScroll.Visible)
			{
				_hScroll.Visible = false;
			}
		}

		internal Rectangle ViewBounds
		{
			get
			{
				var r = ClientRectangle;
				if (_vScroll.Visible) r.Width -= _vScroll.Width;
				if (_hScroll.Visible) r.Height -= _hScroll.Height;
				return r;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var view = MainView;
			if (view != null) view.Draw(e.Graphics, ViewBounds);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused && CanFocus) Focus();
			var args = DXMouseEventArgs.GetMouseArgs(e);
			base.OnMouseDown(args);
			MainView?.OnMouseDown(args);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			var args = DXMouseEventArgs.GetMouseArgs(e);
			base.OnMouseUp(args);
			MainView?.OnMouseUp(args);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			MainView?.OnMouseMove(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			MainView?.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			MainView?.OnMouseLeave(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (MainView is ColumnView cv) cv.TopRowIndex -= Math.Sign(e.Delta) * 3;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			MainView?.OnClick(e);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			MainView?.OnDoubleClick(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}

			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!e.Handled) MainView?.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (!e.Handled) MainView?.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!e.Handled) MainView?.OnKeyPress(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (BaseView view in ViewCollection.ToArray()) view.Dispose();
			}

			base.Dispose(disposing);
		}
	}

	/// <summary>The views a grid owns (designer: ViewCollection.AddRange).</summary>
	public class BaseViewCollection : CollectionBase
	{
		public BaseView this[int index] => (BaseView)List[index];

		public int Add(BaseView view) => List.Add(view);

		public bool Contains(BaseView view) => List.Contains(view);

		public void Remove(BaseView view)
		{
			if (List.Contains(view)) List.Remove(view);
		}

		public BaseView[] ToArray()
		{
			var result = new BaseView[Count];
			InnerList.CopyTo(result);
			return result;
		}
	}

	public class ViewRepositoryCollection : BaseViewCollection
	{
		private readonly GridControl _grid;

		public ViewRepositoryCollection(GridControl grid)
		{
			_grid = grid;
		}

		public void AddRange(BaseView[] views)
		{
			foreach (var view in views)
				if (view != null && !Contains(view))
					Add(view);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			((BaseView)value).SetGridControl(_grid);
		}
	}

	/// <summary>The level tree (master-detail relations); the stand-in keeps only the root.</summary>
	public class GridLevelTree : GridLevelNode
	{
		public GridLevelTree(GridControl grid)
		{
			Grid = grid;
		}

		public GridControl Grid { get; }
	}

	public class GridLevelNode
	{
		public GridLevelNode()
		{
			Nodes = new List<GridLevelNode>();
		}

		public string RelationName { get; set; }

		public BaseView LevelTemplate { get; set; }

		public List<GridLevelNode> Nodes { get; }
	}

	/// <summary>The data navigator strip; the stand-in keeps its settings.</summary>
	public class ControlNavigator
	{
		public Padding Margin { get; set; }

		public bool Visible { get; set; }

		public string TextStringFormat { get; set; }
	}
}
