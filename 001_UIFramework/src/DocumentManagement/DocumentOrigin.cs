namespace UIFramework.DocumentManagement
{
	/// <summary>
	/// The origin of the loaded document.
	/// </summary>
	public enum DocumentOrigin
	{
		/// <summary>
		/// None indicates that the document hasn't been loaded.
		/// </summary>
		None,

		/// <summary>
		/// File indicates that the document was loaded from a file.
		/// </summary>
		File,

		/// <summary>
		/// Memory indicates that the document wasn't loaded from a file.
		/// </summary>
		Memory
	}
}
