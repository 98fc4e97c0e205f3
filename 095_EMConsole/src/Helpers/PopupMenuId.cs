namespace EMConsole.Helpers
{
	
	/// <summary>
	/// Commands offered by the text editing popup menu; the explicit values fix their order.
	/// </summary>
	public enum PopupMenuId
	{
		/// <summary>
		/// Invokes the Cut command.
		/// </summary>
		Cut = 0,
		/// <summary>
		/// Invokes the Copy command.
		/// </summary>
		Copy = 1,
		/// <summary>
		/// Invokes the Paste command.
		/// </summary>
		Paste = 2,
		/// <summary>
		/// Invokes the Clear command.
		/// </summary>
		Clear = 3,
		/// <summary>
		/// Invokes the Select All command.
		/// </summary>
		SelectAll = 4
	}
}
