namespace MELRERO.Services.Import
{
	/// <summary>
	/// Interface definition for an object that can be signaled by the ImportService host, to check for results to load.
	/// </summary>
	public interface ISignalResultAvailable
	{
		/// <summary>
		/// Should be called to indicate that a new result is available.
		/// </summary>
		void NewResultAvailable();
	}
}
