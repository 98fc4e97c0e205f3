namespace MELRERO.Data.Services.Credentials
{
	/// <summary>
	/// Defines the types of usage a user credential may be used for.
	/// </summary>
	public enum UserCredentialUsageType : int
	{
		/// <summary>
		/// No usage type. This is the default (meaningless) value.
		/// </summary>
		None = 0,

		/// <summary>
		/// Credential used to publish patch metadata to distribution servers running on non-Windows platforms (consoles/agents).
		/// </summary>
		DistributionServerPublisher = 1,

		/// <summary>
		/// Credential used used to copy patches from a distribution server on a non-Windows platform to the client patch cache (agents).
		/// </summary>
		DistributionServerClient = 2,

		/// <summary>
		/// Credential used used by agents to access a distribution server using a "proxy" service.
		/// </summary>
		AgentProxy = 3,

		/// <summary>
		/// Credential used used by consoles to access a distribution server using a "proxy" service.
		/// </summary>
		ConsoleProxy = 4,

		/// <summary>
		/// Credential used to access virtual host servers (consoles/agents).
		/// </summary>
		VCenter = 5,

		/// <summary>
		/// A "default" credential that may be used to access a machine (consoles/agents).
		/// </summary>
		UserDefault = 6,

		/// <summary>
		/// The user name/password credential used to connect to an online virtual machine.
		/// </summary>
		OnlineVirtualMachine = 7,

		/// <summary>
		/// Credential used to send email (consoles). NOTE: Replaced by <see cref="MELRERO.Engines.EncryptableString.EncryptedPlainText"/>.
		/// </summary>
		Email = 9,

		/// <summary>
		/// Credential used to access Active Directory servers for discovery (consoles).
		/// </summary>
		DiscoveryGroup = 10,

		/// <summary>
		/// Credential used to access machines for administrative discovery (consoles).
		/// </summary>
		DiscoveryFilterAdministrative = 11,

		/// <summary>
		/// Credential used to access container filters for resource discovery (consoles).
		/// </summary>
		DiscoveryFilterContainer = 12,

		/// <summary>
		/// Credential used to access machines locally for patch management (agents).
		/// </summary>
		Machine = 13,

		/// <summary>
		/// Credential used to remotely access machines for patch management using the Trusted Hosts list. NOTE: The token representing the credential will be an empty string.
		/// </summary>
		TrustedHostsWinRM = 14,

		/// <summary>
		/// Credential used to access (update/download) cloud data files (consoles).
		/// </summary>
		CloudSync = 15,

		/// <summary>
		/// Credential used to access (update/download) cloud data files (consoles). NOTE: This is used by the Hypervisor patching service only.
		/// </summary>
		Hypervisor = 16,

		/// <summary>
		/// Credential used to access an LDAP server (agents).
		/// </summary>
		DirectoryServer = 17,

		/// <summary>
		/// Credential used to access Virtual servers (consoles/agents).
		/// </summary>
		VirtualServer = 18,

		/// <summary>
		/// Credential used for test connections (consoles).
		/// </summary>
		ConsoleScheduler = 19,

		/// <summary>
		/// Deprecated! No longer used; it was for License Manager integration.
		/// </summary>
		LeaLicense = 20,
		// The names the data layer's callers use for the same values.
		VCenterServer = VCenter,
		VirtualCenterAccess = VCenter,
		HypervisorAccess = Hypervisor,
		VirtualServerCredentials = VirtualServer,
		AdminCredential = DiscoveryFilterAdministrative,
		ContainerCredential = DiscoveryFilterContainer,
		DiscoverFilter_ConnectionAdmin = DiscoveryFilterAdministrative,
		DiscoverFilter_ContainerAdmin = DiscoveryFilterContainer,
		// The names the agent services and the web API use for the same values.
		Unknown = None,
		ProxyServer = AgentProxy,
		PolicyProxyConfiguration = AgentProxy,
		DistributionServer = DistributionServerClient,
		Discover = DiscoveryGroup,
		SearchAdministrator = DiscoveryFilterAdministrative,
		SearchContainer = DiscoveryFilterContainer,

		/// <summary>
		/// Credential used to notify about rediscovery of a machine group's discovery filters (consoles).
		/// </summary>
		RediscoveryNotification = 8,
		AgentInstallerUploader = 21,
		AutoConnect = 22,
		ConsoleActiveSession = 23,
		DiagnosticJobAdmin = 24,
		DiagnosticJobBrowseAdmin = 25,
		DiagnosticJobGroup = 26,
		DistributionServerSynchronization = 27,
		ExecuteTemplate = 28,
		Policy = 29,
		Private = 30,
		Proxy = 31,
		ProxySetting = 32,
		ResultsExportAndSync = 33,
		ToPowerManagement = 34,
		MachineGroup = 50,
		// The names the web API uses.
		AgentInformation = 35,
		EndpointName = 36,
		// The names the console's forms use.
		Cifs = 51,
		Cloud = 52,
		CorporatePolicy = 53,
		CustomProperty = 54,
		Discovery = 55,
		DistributionServerSync = 56,
		FileDownload = 57,
		LicenseManager = 58,
		Location = 59,
		MachineCredentials = 60,
		NamedKey = 61,
		PolicyAgentProxy = 62,
		Protect = 63,
		ProtectService = 64,
		Proxmox = 65,
		RemoteSync = 66,
		Scheduled = 67,
		Smtp = 68,
		SshPublicKey = 69,
		Tenable = 70,
		VMware = 71,
		VmwareEsx = 72,
		VmwareVCenter = 73,
		WinRM = 74,
		WsMan = 75,
		// The names the data layer and the business objects use.
		Asset = 76,
		DefaultCredential = 77,
		DiscoverFilter_VMwareVDC = 78,
		DiscoveryScan = 79,
		HttpProxy = 80,
		HypervisorClientAccount = 81,
		ManagedMachineGroup = 82,
		OfflineMachine = 83,
		ReferenceHost = 84,
		Test = 85,
		VirtualSystem_Connection = 86,
	}
}
