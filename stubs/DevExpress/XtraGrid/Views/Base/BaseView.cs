// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base): the base of every grid view.
// A component bound to a GridControl; the grid hands it painting, mouse and key input.
// Written from the callers in this project.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraGrid.Views.Base
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public abstract class BaseView : Component, ISupportInitialize, ISupportXtraSerializer
	{
		private GridControl _gridControl;
		private int _updateCount;
		private int _initCount;

		protected BaseView()
		{
		}

		protected BaseView(GridControl grid) : this()
		{
			if (grid != null) SetGridControl(grid);
		}

		[DefaultValue("")]
		public string Name { get; set; } = string.Empty;

		[DefaultValue(null)]
		public object Tag { get; set; }

		[Browsable(false)]
		public GridControl GridControl
		{
			get => _gridControl;
			set => SetGridControl(value);
		}

		internal void SetGridControl(GridControl grid)
		{
			if (ReferenceEquals(_gridControl, grid)) return;
			_gridControl = grid;
			if (grid != null && !grid.ViewCollection.Contains(this)) grid.ViewCollection.Add(this);
			OnGridControlChanged();
		}

		protected virtual void OnGridControlChanged()
		{
		}

		[DefaultValue(BorderStyles.Default)]
		public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;

		[DefaultValue("")]
		public string ViewCaption { get; set; } = string.Empty;

		[DefaultValue("Default")]
		public string PaintStyleName { get; set; } = "Default";

		[DefaultValue(null)]
		public object Images { get; set; }

		protected virtual string ViewName => "BaseView";

		public bool IsFocusedView => _gridControl != null && ReferenceEquals(_gridControl.FocusedView, this);

		public bool IsLoading => _initCount > 0;

		public bool IsLockUpdate => _updateCount > 0;

		public virtual Rectangle ViewRect => _gridControl?.ViewBounds ?? Rectangle.Empty;

		public virtual void BeginInit()
		{
			_initCount++;
		}

		public virtual void EndInit()
		{
			if (_initCount > 0 && --_initCount == 0) OnDataSourceChanged();
		}

		public virtual void BeginUpdate()
		{
			_updateCount++;
		}

		public virtual void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0) OnEndUpdate();
		}

		public void CancelUpdate()
		{
			if (_updateCount > 0) _updateCount--;
		}

		protected virtual void OnEndUpdate()
		{
			LayoutChanged();
		}

		public virtual void LayoutChanged()
		{
			if (_updateCount == 0) Invalidate();
		}

		public virtual void Invalidate()
		{
			if (_updateCount == 0 && _gridControl != null && !_gridControl.IsDisposed) _gridControl.Invalidate();
		}

		public void InvalidateRect(Rectangle rect)
		{
			if (_updateCount == 0) _gridControl?.Invalidate(rect);
		}

		public virtual void RefreshData()
		{
			LayoutChanged();
		}

		internal protected virtual void OnDataSourceChanged()
		{
		}

		public Views.Base.ViewInfo.BaseHitInfo CalcHitInfo(Point point) => CalcHitInfoCore(point);

		protected virtual Views.Base.ViewInfo.BaseHitInfo CalcHitInfoCore(Point point) => new Views.Base.ViewInfo.BaseHitInfo { HitPoint = point };

		public virtual int RowCount => 0;

		public virtual int DataRowCount => 0;

		public virtual void BeginDataUpdate()
		{
			BeginUpdate();
		}

		public virtual void EndDataUpdate()
		{
			EndUpdate();
		}

		/// <summary>
		/// Does nothing in this stub, as do HideEditor and CloseEditor, and IsEditing is always
		/// false; the library's views open and close an in-place editor for the focused cell.
		/// </summary>
		public virtual void ShowEditor()
		{
		}

		public virtual void HideEditor()
		{
		}

		public virtual void CloseEditor()
		{
		}

		public virtual bool PostEditor() => true;

		public virtual bool IsEditing => false;

		public event PrintInitializeEventHandler PrintInitialize;

		protected void RaisePrintInitialize(object printingSystem)
		{
			PrintInitialize?.Invoke(this, new PrintInitializeEventArgs(printingSystem));
		}

		internal protected abstract void Draw(Graphics graphics, Rectangle bounds);

		// Input from the grid control.
		internal protected virtual void OnMouseDown(MouseEventArgs e)
		{
			MouseDown?.Invoke(this, e);
		}

		internal protected virtual void OnMouseUp(MouseEventArgs e)
		{
			MouseUp?.Invoke(this, e);
		}

		internal protected virtual void OnMouseMove(MouseEventArgs e)
		{
			MouseMove?.Invoke(this, e);
		}

		internal protected virtual void OnClick(EventArgs e)
		{
			Click?.Invoke(this, e);
		}

		internal protected virtual void OnDoubleClick(EventArgs e)
		{
			DoubleClick?.Invoke(this, e);
		}

		internal protected virtual void OnKeyDown(KeyEventArgs e)
		{
			KeyDown?.Invoke(this, e);
		}

		internal protected virtual void OnKeyUp(KeyEventArgs e)
		{
			KeyUp?.Invoke(this, e);
		}

		internal protected virtual void OnKeyPress(KeyPressEventArgs e)
		{
			KeyPress?.Invoke(this, e);
		}

		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event KeyPressEventHandler KeyPress;
		/// <summary>
		/// This stub never raises GotFocus, LostFocus or Layout; the library raises them when the
		/// view gains or loses focus and when its layout changes.
		/// </summary>
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;
		public event EventHandler Layout;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;

		internal protected virtual void OnMouseEnter(EventArgs e)
		{
			MouseEnter?.Invoke(this, e);
		}

		internal protected virtual void OnMouseLeave(EventArgs e)
		{
			MouseLeave?.Invoke(this, e);
		}
		public event EventHandler DataSourceChanged;

		protected void RaiseDataSourceChanged()
		{
			DataSourceChanged?.Invoke(this, EventArgs.Empty);
		}

		// Layout persistence: the view writes its column layout as XML.
		public virtual void SaveLayoutToXml(string xmlFile)
		{
			using (var stream = File.Create(xmlFile)) SaveLayoutToStream(stream);
		}

		public virtual void RestoreLayoutFromXml(string xmlFile)
		{
			using (var stream = File.OpenRead(xmlFile)) RestoreLayoutFromStream(stream);
		}

		/// <summary>
		/// Writes nothing in this stub base, and RestoreLayoutFromStream reads nothing. So the file
		/// and registry methods store an empty layout unless a derived view overrides both. The
		/// library's BaseView serializes the view's settings here.
		/// </summary>
		public virtual void SaveLayoutToStream(Stream stream)
		{
		}

		public virtual void RestoreLayoutFromStream(Stream stream)
		{
		}

		/// <summary>Keeps the layout XML under the current user's key at the path (an HKEY_CURRENT_USER\ prefix is allowed).</summary>
		public virtual void SaveLayoutToRegistry(string path)
		{
			using (var stream = new MemoryStream())
			{
				SaveLayoutToStream(stream);
				using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegistrySubKey(path)))
					key?.SetValue("Layout", System.Text.Encoding.UTF8.GetString(stream.ToArray()));
			}
		}

		public virtual void RestoreLayoutFromRegistry(string path)
		{
			using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegistrySubKey(path)))
			{
				if (!(key?.GetValue("Layout") is string xml)) return;
				using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))) RestoreLayoutFromStream(stream);
			}
		}

		private static string RegistrySubKey(string path)
		{
			const string prefix = "HKEY_CURRENT_USER\\";
			return path != null && path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? path.Substring(prefix.Length) : path;
		}

		public override string ToString() => string.IsNullOrEmpty(Name) ? ViewName : Name;

		protected override void Dispose(bool disposing)
		{
			if (disposing && _gridControl != null)
			{
				_gridControl.ViewCollection.Remove(this);
				_gridControl = null;
			}

			base.Dispose(disposing);
		}
	}
}
