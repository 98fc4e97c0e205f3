/*
 * Immutable snapshot of a form's restore bounds and window state, together with a minimum
 * supported size kept as a rectangle at the origin.
 */
namespace MELRERO.UI.UserControls
{
	#region Using

	using System.Drawing;
	using System.Windows.Forms;

	#endregion

	public sealed class WindowAttributes
	{
		#region Fields

		private readonly Rectangle _minimumBounds;
		private readonly Rectangle _restoreBounds;
		private readonly FormWindowState _windowState;

		#endregion

		#region CToren

		/// <summary>
		/// The default minimum bounds are 1024 x 768.
		/// </summary>
		public WindowAttributes(Rectangle restoreBounds, FormWindowState windowState) : this(restoreBounds, windowState, 1024, 768) {}

		public WindowAttributes(
			Rectangle restoreBounds,
			FormWindowState windowState,
			int minimumSupportedWidth,
			int minimumSupportedHeight)
		{
			_restoreBounds = restoreBounds;
			_windowState = windowState;
			// Only width and height carry meaning here; the two-argument constructor yields (0, 0,
			// 1024, 768).
			_minimumBounds = new Rectangle(0, 0, minimumSupportedWidth, minimumSupportedHeight);
		}

		#endregion

		#region Properties

		internal Rectangle MinimumBounds
		{
			get { return _minimumBounds; }
		}

		internal Rectangle RestoreBounds
		{
			get { return _restoreBounds; }
		}

		internal FormWindowState WindowState
		{
			get { return _windowState; }
		}

		#endregion
	}
}
