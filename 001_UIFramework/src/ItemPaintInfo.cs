using System.Drawing;
using System.Windows.Forms;

namespace UIFramework
{
	/// <summary>
	/// Provides data needed for applying owner draw to an item.
	/// </summary>
	public class ItemPaintInfo
	{
		/// <summary>
		/// Only Selected and Focused are read from the draw state, so other DrawItemState flags
		/// passed in have no effect on painting.
		/// </summary>
		private readonly DrawItemState _state;
		private Rectangle _bounds;
		private Graphics _graphics;
		/// <summary>
		/// Read-only drawing is a caller-supplied hint, independent of the draw state, so a
		/// scrolling sheet can request it per paint.
		/// </summary>
		private bool _roRenderHint;

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemPaintInfo"/> class.
		/// </summary>
		/// <param name="state">The item draw state.</param>
		/// <param name="graphics">The device context for the drawing of this item.</param>
		/// <param name="bounds">The rectangle in which the item is painted.</param>
		public ItemPaintInfo(DrawItemState state, Graphics graphics, Rectangle bounds) : this(state, graphics, bounds, false){}

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemPaintInfo"/> class.
		/// </summary>
		/// <param name="state">The item draw state.</param>
		/// <param name="graphics">The device context for the drawing of this item.</param>
		/// <param name="bounds">The rectangle in which the item is painted.</param>
		/// <param name="roRenderHint">if set to <c>true</c>, the item is drawn in a 'read-only' state.</param>
		public ItemPaintInfo(DrawItemState state, Graphics graphics, Rectangle bounds, bool roRenderHint)
		{
			_roRenderHint = roRenderHint;
			_state = state;
			_bounds = bounds;
			_graphics = graphics;
		}

		/// <summary>
		/// Gets or sets the bounds.
		/// </summary>
		/// <value>The bounds.</value>
		public Rectangle Bounds
		{
			get { return _bounds; }
			set { _bounds = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this item has the focus.
		/// </summary>
		/// <value><c>true</c> if focused; otherwise, <c>false</c>.</value>
		public bool Focused
		{
			// A bitwise test, so Focus is reported even when other flags such as Selected are
			// combined with it.
			get { return (_state & DrawItemState.Focus) != 0; }
		}

		/// <summary>
		/// Gets or sets the graphics.
		/// </summary>
		/// <value>The graphics.</value>
		public Graphics Graphics
		{
			get { return _graphics; }
			set { _graphics = value; }
		}

		/// <summary>
		/// Gets or sets a value that can be used to hint at read-only drawing, i.e. for drawing on a sheet which is currently being scrolled.
		/// </summary>
		/// <value><c>true</c> if the item should be drawn in a read-only state; otherwise, <c>false</c>.</value>
		public bool ReadOnlyHint
		{
			get { return _roRenderHint; }
			set { _roRenderHint = value; }
		}

		/// <summary>
		/// Gets a value indicating whether this item is selected.
		/// </summary>
		/// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
		public bool Selected
		{
			get { return (_state & DrawItemState.Selected) != 0; }
		}
	}
}
