namespace ValroTro.Aom.BranchManagement
{
	public enum ConnectionUpdateMode
	{
        /// <summary>
        /// A default-valued mode selects none of the documented behaviours.
        /// LiveApplication.Connect() passes Manual explicitly.
        /// </summary>
        None,
		/// <summary>Automatic branch-synchronization is performed by the background task.
		/// This mode is recommended.
		/// It is the configuration that checks whether changes have occurred on the host and synchronizes changes.
		/// Without automatic branch-synchronization, all synchronization must be performed by a programmer using the ILiveConnectionManager interface.
		/// </summary>
		Automatic,
		/// <summary>
		/// the ConnectionManager only downloads or uploads when Upload or Download are explictly called. 
		/// </summary>
		Manual,
		/// <summary>
		/// the ConnectionManager updates every 5 seconds even if nothing on the client or server has changed.
		/// </summary>
		BruteForce,
		/// <summary>
		/// Asks a connection context to return to its default mode (Manual); it is never kept as a mode.
		/// </summary>
		Default,
	}
}
