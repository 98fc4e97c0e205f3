using System;
using System.Configuration;

namespace MELRERO.BusinessObjects.Configuration;

/// <summary>
/// A ST configuration section.
/// </summary>
public sealed class STEnvironmentSection : ConfigurationSection
{
	/// <summary>
	/// Defaults apply when an attribute is absent. IsRequired options make the configuration fail
	/// to load when the attribute is missing, which makes their null defaults unreachable in a
	/// loaded file.
	/// </summary>
	static readonly ConfigurationProperty _activation = new("activation", typeof(ActivationElement), new ActivationElement(), ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _agentCheckInTimeout = new("agentCheckInTimeout", typeof(TimeSpan), TimeSpan.FromMinutes(15), ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _agentRegistrationTimeout = new("agentRegistrationTimeout", typeof(TimeSpan), TimeSpan.FromMinutes(15), ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _arrivalsDirectory = new("arrivalsDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _autoUpdateUri = new("autoUpdateUri", typeof(Uri), null, ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _baseHelpUri = new("baseHelpUri", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _cacheDirectory = new("cacheDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _certificateAuthorityDirectory = new("certificateAuthorityDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _consoleCertificateSerialNumber = new("consoleCertificateSerialNumber", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	/// <summary>
	/// Guid.Empty is the value LoadConsoleId treats as "not set" before falling back to the
	/// certificate.
	/// </summary>
	static readonly ConfigurationProperty _consoleId = new("consoleId", typeof(Guid), Guid.Empty, ConfigurationPropertyOptions.IsRequired);
	/// <summary>
	/// Default port 3121 is used in the https tracker and private API URIs when no port is
	/// configured.
	/// </summary>
	static readonly ConfigurationProperty _consoleServicesPort = new("consoleServicesPort", typeof(int), 3121, ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _customPatchConfigFilePath = new("customPatchConfigFilePath", typeof(string), null, ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _dataCollectorUri = new("dataCollectorUri", typeof(Uri), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _dataFilesDirectory = new("dataFilesDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _downloadInactivityTimeout = new("downloadInactivityTimeout", typeof(TimeSpan), TimeSpan.FromMinutes(1), ConfigurationPropertyOptions.None);
	/// <summary>
	/// Default is 5 concurrent standard VMware operations.
	/// </summary>
	static readonly ConfigurationProperty _esxGateThrottle = new("esxGateThrottle", typeof(int), 5, ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _calmeRiosOutputDirectory = new("calmeRiosOutputDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	static readonly ConfigurationProperty _manifestUri = new("manifestUri", typeof(Uri), null, ConfigurationPropertyOptions.IsRequired);
	/// <summary>
	/// Default is 5. Nothing in STEnvironment exposes this setting.
	/// </summary>
	static readonly ConfigurationProperty _maximumVMwareMounts = new("maximumVMwareMounts", typeof(int), 5, ConfigurationPropertyOptions.None);
	static readonly ConfigurationProperty _tempReportsDirectory = new("tempReportsDirectory", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
	/// <summary>
	/// Default is 2 hours for a guest patch install.
	/// </summary>
	static readonly ConfigurationProperty _virtualDeploymentTimeout = new("virtualDeploymentTimeout", typeof(TimeSpan), TimeSpan.FromHours(2), ConfigurationPropertyOptions.None);
	/// <summary>
	/// Default is 5 minutes, which matches the 300 seconds noted for setup.
	/// </summary>
	static readonly ConfigurationProperty _webServiceClientTimeout = new("webServiceClientTimeout", typeof(TimeSpan), TimeSpan.FromMinutes(5), ConfigurationPropertyOptions.None);

	/// <summary>
	/// Gets the <see cref="ActivationElement"/> group.
	/// </summary>
	public ActivationElement Activation => (ActivationElement)this[_activation];
	/// <summary>
	/// Gets the amount of time to consider an agent registration valid.
	/// </summary>
	public TimeSpan AgentCheckInTimeout => (TimeSpan)this[_agentCheckInTimeout];
	/// <summary>
	/// Gets the amount of time after an agent is created to get a check-in from that agent.
	/// </summary>
	public TimeSpan AgentRegistrationTimeout => (TimeSpan)this[_agentRegistrationTimeout];
	/// <summary>
	/// Gets the directory where patch files are dropped by other processes, such as PatchBay.
	/// </summary>
	public string ArrivalsDirectory => (string)this[_arrivalsDirectory];
	/// <summary>
	/// Gets the online auto-update manifest URI.
	/// </summary>
	public Uri AutoUpdateUri => (Uri)this[_autoUpdateUri];
	/// <summary>
	/// Gets the base help URI.
	/// </summary>
	public string BaseHelpUri => (string)this[_baseHelpUri];
	/// <summary>
	/// Gets the data cache directory.
	/// </summary>
	public string CacheDirectory => (string)this[_cacheDirectory];
	/// <summary>
	/// Gets the Certificate Authority directory.
	/// </summary>
	public string CertificateAuthorityDirectory => (string)this[_certificateAuthorityDirectory];
	/// <summary>
	/// Gets a value for that certificate which should be used by localhost regardless of whether it can be validated. When present localhost uses this certificate rather than finding one itself.
	/// </summary>
	public string ConsoleCertificateSerialNumber => (string)this[_consoleCertificateSerialNumber];
	/// <summary>
	/// Gets or sets the ID of this console instance.
	/// </summary>
	public Guid ConsoleId
	{
		// ConsoleId and DataFilesDirectory have setters so that code holding the section can
		// change them before saving.
		get => (Guid)this[_consoleId];
		set => this[_consoleId] = value;
	}
	/// <summary>
	/// When present Localhost connects to services at this port.
	/// </summary>
	public int ConsoleServicesPort => (int)this[_consoleServicesPort];
	/// <summary>
	/// Gets the custom patch config file path.
	/// </summary>
	public string CustomPatchConfigFilePath => (string)this[_customPatchConfigFilePath];
	/// <summary>
	/// Gets the data collector URI.
	/// </summary>
	public Uri DataCollectorUri => (Uri)this[_dataCollectorUri];
	/// <summary>
	/// Gets the directory holding local data files.
	/// </summary>
	public string DataFilesDirectory
	{
		get => (string)this[_dataFilesDirectory];
		set => this[_dataFilesDirectory] = value;
	}
	/// <summary>
	/// A timeout for download data, used every time we receive data.
	/// </summary>
	public TimeSpan DownloadInactivityTimeout => (TimeSpan)this[_downloadInactivityTimeout];
	/// <summary>
	/// Gets the maximum number of concurrent standard VMware operations (such as fake-install creation and individual patching).
	/// </summary>
	/// <value>The ESX gate throttle.</value>
	public int EsxGateThrottle => (int)this[_esxGateThrottle];
	/// <summary>
	/// Gets the IT script output directory.
	/// </summary>
	public string CalmeRiosOutputDirectory => (string)this[_calmeRiosOutputDirectory];
	/// <summary>
	/// Gets the manifest URI.
	/// </summary>
	public Uri ManifestUri => (Uri)this[_manifestUri];
	/// <summary>
	/// Gets the maximum VM Ware mounts that can be handled at onetime through Agent
	/// </summary>
	public int MaximumVMwareMounts => (int)this[_maximumVMwareMounts];
	/// <summary>
	/// Gets the directory where temporary reports are stored.
	/// </summary>
	public string TempReportsDirectory => (string)this[_tempReportsDirectory];
	/// <summary>
	/// The amount of time to wait for an agent to install a patch in a virtual guest.
	/// </summary>
	public TimeSpan VirtualDeploymentTimeout => (TimeSpan)this[_virtualDeploymentTimeout];
	/// <summary>
	/// Gets the time out value for web service client.
	/// A default of 300 seconds is applied during setup.
	/// </summary>
	public TimeSpan WebServiceClientTimeout => (TimeSpan)this[_webServiceClientTimeout];
	/// <summary>
	/// Gets the configuration properties.
	/// </summary>
	protected override ConfigurationPropertyCollection Properties => new()
	{
		_activation,
		_agentCheckInTimeout,
		_agentRegistrationTimeout,
		_arrivalsDirectory,
		_autoUpdateUri,
		_baseHelpUri,
		_cacheDirectory,
		_certificateAuthorityDirectory,
		_consoleCertificateSerialNumber,
		_consoleId,
		_consoleServicesPort,
		_customPatchConfigFilePath,
		_dataCollectorUri,
		_dataFilesDirectory,
		_downloadInactivityTimeout,
		_esxGateThrottle,
		_calmeRiosOutputDirectory,
		_manifestUri,
		_maximumVMwareMounts,
		_tempReportsDirectory,
		_virtualDeploymentTimeout,
		_webServiceClientTimeout
	};
}
