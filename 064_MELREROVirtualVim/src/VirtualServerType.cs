namespace MELRERO.Virtual.Vim
{
	/// <summary>
	/// Specifies a virtual server type.
	/// </summary>
	public enum VirtualServerType
	{
		/// <summary>
		/// Virtual Server Type is unknown.
		/// </summary>
		Unknown,

		/// <summary>
		/// Server is a VMWare ESX Server
		/// </summary>
		VMwareEsx,

		/// <summary>
		/// Server is a VMWare Virtual Center Server
		/// </summary>
		VMwareVirtualCenter
	}
}
