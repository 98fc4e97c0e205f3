namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Members written as "Name = value" are followed by comment lines that describe that member.
	/// Values are explicit, so reordering members does not change them.
	/// </summary>
	public enum ConnectionManagerState
	{
		/// <summary>
		/// 0 is the value of an unset field.
		/// </summary>
		None															= 0,
		Connected														= 1,
		//Connected to an ValroTro Agent
		//A connection between this ConnectionManager and the host of the remote objects, i.e. the ValroTro Agent, is established.
		Disconnected													= 2,
		Error															= 3,
		/// <summary>
		/// Values 4 to 9 are unassigned. From here on, the states report work in progress or a
		/// completed step.
		/// </summary>
		Connecting														= 10,
		//A connection attempt is in progress.
		//This is a transitionary state.
		Disconnecting													= 11,
		//A disconnection is in progress.
		//This is a transitionary state.
		Uploading														= 12,
		//An upload operation is in progress.
		//This is a transitionary state.
		Uploaded														= 13,
		//An upload operation has completed.
		//This message indicates that the tree was uploaded.
		Downloading														= 14,
		//A download operation is in progress.
		//This is a transitionary state.
		Downloaded														= 15,
		//A download operation has completed.
		//This message indicates that the tree was downloaded.
		Pinging															= 16,
		//An initial-synchronization ping operation is in progress.
		//An initial-synchronization ping is used to determine if the download of the whole tree is required.
		//This is a transitionary state.
		Pinged															= 17,
		//An initial-synchronization ping operation has completed.
		//The hierarchy of the remote tree on the host has not changed since the last time this tree was downloaded.
		//Lower-level-synchronization ping operations could have taken place that re-synchronized one or more branches.
		OperationStarting												= 18,
		//The automatic-synchronization system is about to start a synchronization ping or the combined download/upload operation against all attached CMs.
		//This notification is sent once for each operation.
		OperationCompleted												= 19,
		//The automatic-synchronization system has finished a synchronization ping or combined download/upload operation against all attached CMs.
		//This notification is sent once for each operation.
	}
}
