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
		VMwareVirtualCenter,

		// The names the console's controllers and forms use.
		/// <summary>Not known until connected: the generic type.</summary>
		VistaVirtualCenterOrHost = Unknown,
		/// <summary>A stand-alone hypervisor, added and saved by itself.</summary>
		Directory = VMwareEsx,
		OnPremVMWare = VMwareEsx,
		Unmanaged = VMwareEsx,
		VistaVim = VMwareVirtualCenter,
		VCenter = VMwareVirtualCenter,
		Vcloud = VMwareVirtualCenter,
		Managed = VMwareVirtualCenter,
		/// <summary>A management server reached over NFC (a Qumulo server).</summary>
		VistaVimNfc = 3,
		/// <summary>A host managed by another server: not added or saved by itself.</summary>
		SingleHost = 4,
	}
}
