namespace MELRERO.UI.UserControls
{
	using System;
	using System.Windows.Forms;
	using Core;

	/// <summary>
	/// Create this and it changes the cursor to a wait cursor.  Dispose of it and it changes the cursor back.
	/// </summary>
	public sealed class WaitCursor : IDisposable
	{
		/// <summary>
		/// Null when the parameterless constructor was used. Dispose uses this to choose between
		/// the global cursor and the control's own cursor.
		/// </summary>
		private readonly Control _control;

		/// <summary>
		/// Switches to a wait cursor.
		/// </summary>
		public WaitCursor()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		/// <summary>
		/// Switches a control to a wait cursor.
		/// </summary>
		public WaitCursor(Control control)
		{
			Argument.NotNull(control, nameof(control));
			_control = control;
			_control.Cursor = Cursors.WaitCursor;
		}

		/// <summary>
		/// Executes the specified action within the scope of a wait cursor.
		/// </summary>
		/// <param name="action">The action.</param>
		public static void WrapInWait(Action action)
		{
			Argument.NotNull(action, nameof(action));

			using (new WaitCursor())
				action();
		}

		/// <summary>
		/// Dispose.
		/// </summary>
		public void Dispose()
		{
			// Always resets to Default rather than to the previous cursor, so with nested wait
			// cursors the first Dispose ends the wait.
			if (_control == null)
				Cursor.Current = Cursors.Default;
			else
				_control.Cursor = Cursors.Default;
		}
	}
}
