/*
 * Declares the enumerations of the namespace that the configuration manager takes its model types
 * from, all with implicit values starting at 0. The manager assigns this SecurityLevel to a group
 * rule, where Unrestricted has the value 2.
 */
namespace Teltero.AM
{
    public enum DeviceType
    {
		Computer = 0,
		ConnectingDevice,
	}

	public enum EndpointCommandType
	{
		NotSet = 0,
		EpaStartInstalledAppsScan,
		EpaStartAppUsageScan,
		EpaStopAppUsageScan,
		RulesAnalyzerStartLogging,
		RulesAnalyzerStopLogging,
	}

	public enum EndpointStatusType
	{
		ConnectionStatus = 0,
		RulesAnalyzerLoggingStatus,
		EpaApplicationUsageStatus,
		EpaInstalledAppsStatus,
		AgentRunning,
		AgentLicensed,
		AgentVersion,
		AgentUptime,
	}

	public enum ExecutionContext
	{
		PerSessionAsUser = 0,
		PerSessionAsSystem,
		PerComputerAsSystem,
	}

	public enum FileExtensionFilteringScope
	{
		Exclude = 0,
		Include,
	}

	public enum HostNameType
	{
		HostName = 0,
		IPAddress,
	}

	public enum LocalEventLogging
	{
		None = 0,
		WindowsApplication,
		ApplicationManager,
	}

	public enum NetworkConnectionType
	{
		HostAddress = 0,
		IPAddress,
		UNCPath,
	}

	public enum SecurityLevel
	{
		Restricted = 0,
		SelfAuthorizing,
		Unrestricted,
		AuditOnly,
	}
}
