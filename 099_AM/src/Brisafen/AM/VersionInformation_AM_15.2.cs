/*
 * Declares this namespace's enumerations, each counting up implicitly from an explicit 0. They are
 * separate types from the same-named enums in the other namespaces even where members and values
 * match, as SecurityLevel does (Restricted 0 to AuditOnly 3). A value therefore crosses between
 * them only by a cast through its number.
 */
namespace Brisafen.AM
{
    public enum ANACMessageFrequencyType
    {
		EveryConnectionAttempt = 0,
		Once,
		UseDelayBetweenMessages,
	}

	public enum ControlPanelURMPolicy
	{
		BuiltinElevate = 0,
		BuiltinRestrict,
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

	public enum ScriptingLanguage
    {
		VBScript = 0,
		PowerShell,
    }

	public enum SecurityLevel
	{
		Restricted = 0,
		SelfAuthorizing,
		Unrestricted,
		AuditOnly,
	}

	public enum SelfElevationFilterMode
	{
		AllowAllExcept = 0,
		DenyAllExcept,
	}
}
