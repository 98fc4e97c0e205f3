namespace ValroTro.Aom.BranchManagement
{
	public enum InitialSynchronizationMode
	{
		/// <summary>
		/// 0 means no initial transfer. LiveApplication.Connect() uses it when no mode is given.
		/// </summary>
		None = 0,
		/// <summary>
		/// A "consumer" implementation is where a client client wants to download the current settings is the remote host Agent. 
		/// In this mode, data is retrieved from the ValroTro Agent when synchronization is required for the consumer branch. 
		/// Typically this takes place when the application first connects to the Management Console.
		/// </summary>
		Download,
		/// <summary>
		/// <para>
		/// Valrotro Management Console. This parameter is used when a client makes changes to a host's Agent.
		/// This is called a "provider" implementation and the changed data is sent, or "uploaded", from the client to the host.</para>
		/// <para>
		/// In this mode, data is sent from this application to the ValroTro Agent when synchronization is required for the provider branch.
		/// For example, the host computer needs to update its registry with ValroTro Combine registry-branch data, or the host's file system needs to be updated with file system performance-branch data.
		/// </para>
		/// </summary>
		Upload,
	}
}
