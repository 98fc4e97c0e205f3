namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// The result of attempting to set the start connected state for a virtual machine.
	/// </summary>
	public enum SetStartConnectedStateResult
	{
		/// <summary>
		/// The start connected state was not attempted to be set.
		/// </summary>
		NotSet,

		/// <summary>
		/// Operation completed successfully and the start connected state was successfuly set.
		/// </summary>
		Succeeded,

		/// <summary>
		/// Operation did not set because the requested Ethernet card was not found.
		/// </summary>
		EthernetCardNotFound
	}
}
