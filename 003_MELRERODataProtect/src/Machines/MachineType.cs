namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Values 1 to 3 are offline kinds; 2 and 3 are hosted by a virtual server and 1 is not.
	/// </summary>
	public enum MachineType
	{
		/// <summary>
		/// Defines an invalid machine type
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// An online system such as a server or desktop/laptop.
		/// </summary>
		OnlineSystem = 0,
		/// <summary>
		/// An OFFLINE image... (including an independent system or template)... that is NOT hosted by a virtual server (host).
		/// </summary>
		OfflineImage = 1,
		/// <summary>
		/// An OFFLINE image... (including an independent system or template)... that is hosted by a virtual server (host).
		/// </summary>
		OfflineHostedImage = 2,
		/// <summary>
		/// An OFFLINE template... (template only) hosted by a virtual server (host).
		/// </summary>
		OfflineHostedTemplate = 3,
		VMWareWorkstation,
		VirtualCheckpoint,
		VirtualCompareNet,
		// The names the console's forms use.
		Container = 7,
		Folder = 8,
		FolderView = 9,
		VMTemplate = 10,
		VirtualMachine = 11,
		VirtualServerHost = 12,
	}
}
