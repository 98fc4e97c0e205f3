namespace MELRERO.Data.Services.Machines
{
	/// <summary>
	/// NOTE: DEPRECATED! Used by pre-9.2 Agent Manager and CLI tools to determine network
	/// protocol used to connect to a machine.
	/// </summary>
	public enum ConnectionMethod : int
	{
		/// <summary>
		/// Inherits the setting selected at the root of the Console
		/// (does not override).
		/// </summary>
		Inherit = 0,
		Default = Inherit,
		NotSpecified = Inherit,
		None = Inherit,
		Unknown = Inherit,

		/// <summary>
		/// Uses the <see cref="MELRERO.Data.Services.Machines.Machine.IPAddress"/>
		/// as the destination when connecting.
		/// </summary>
		IPAddress = 1,
		IpAddress = IPAddress,

		/// <summary>
		/// Use the <see cref="MELRERO.Data.Services.Machines.Machine.FullyQualifiedDomainName"/>
		/// as the destination when connecting.
		/// </summary>
		Fqdn = 2,
		FQDN = Fqdn,

		/// <summary>
		/// Uses the NetBIOS name as the destination when connecting.
		/// </summary>
		NetBiosName = 3,

		/// <summary>
		/// Resolves the name through DNS first and connects by PowerShell remoting.
		/// </summary>
		PowerShell = 4,
		// The names the web API uses.
		Undefined = Inherit,
		Wmi = 5,
		// The names the console's forms use.
		FullQualifiedDomainName = Fqdn,
		FullyQualifiedDomainName = Fqdn,
		Unassigned = Inherit,
		SSH = 20,
		Node = 21,
		// The names the engines use: by address, or by name.
		Ip = IPAddress,
		Name = Fqdn,
		DNS = Fqdn,
		StName = Fqdn,
		ServiceTapAgent = Fqdn,
		Push = Fqdn,
		// The names the data layer uses: the group's own (model) setting, and the value stored for a result with none.
		Model = Inherit,
		RDP = 22,
	}
}
