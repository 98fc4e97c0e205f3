using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using MELRERO.Branding;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Data;
using MELRERO.Data.Services.Configuration;

namespace MELRERO.BusinessObjects.Configuration;

/// <summary>
/// The ST environment.
/// </summary>
public static class STEnvironment
{
	/// <summary>
	/// Runs once per load of the section, since LoadSTEnvironmentSection subscribes each time it
	/// creates the section. It unsubscribes itself and replaces both lazies, so the next read of
	/// any setting or of ConsoleId reloads from the saved configuration.
	/// </summary>
	static void ConfigurationSaved(object sender, EventArgs e)
	{
		// The unsubscribe has to come first. Without it, each reload would add another handler,
		// and every later save would reset the lazies once per handler.
		STConfigurationManager.ConfigurationSaved -= ConfigurationSaved;
		// The console ID is reset along with the section because LoadConsoleId reads ConsoleId
		// from the section. A cached ID could otherwise outlive a changed configuration.
		_stEnvironment = new Lazy<STEnvironmentSection>(LoadSTEnvironmentSection);
		_consoleId = new Lazy<Guid>(LoadConsoleId);
	}

	/// <summary>
	/// Prefers the installed MSI product registered under the branded upgrade code. Any missing
	/// version or name is filled from this assembly's file version resource, so ProductVersion
	/// never comes back null.
	/// </summary>
	static MsiProductInfo FindProductInfo()
	{
		if (!MsiProduct.TryGetProductInfo(Branded.ProductUpgradeCode, out MsiProductInfo productInfo))
			productInfo = new MsiProductInfo();

		FileVersionInfo fileVersionInfo = null;
		if (productInfo.Version is null)
		{
			// The version resource is read at most once. It is kept in fileVersionInfo so the name
			// fallback below can reuse it.
			fileVersionInfo = FileVersionInfo.GetVersionInfo(typeof(STEnvironment).Assembly.Location);
			// Builds a four-part version from the file version fields, for example 9.4.1234.0 from
			// major 9, minor 4, build 1234, private 0.
			productInfo.Version = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart, fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
		}

		if (productInfo.Name is null)
		{
			fileVersionInfo ??= FileVersionInfo.GetVersionInfo(typeof(STEnvironment).Assembly.Location);
			productInfo.Name = fileVersionInfo.ProductName;
		}

		return productInfo;
	}

	/// <summary>
	/// A configured non-empty ID wins. Otherwise the ID is taken from the console certificate's
	/// subject simple name, which must parse as a GUID or Guid.Parse throws.
	/// </summary>
	static Guid LoadConsoleId()
	{
		Guid consoleId = STEnvironment._stEnvironment.Value.ConsoleId;
		if (consoleId != Guid.Empty)
			return consoleId;

		// The certificate is disposed once its name has been read; only the parsed GUID outlives
		// it.
		using (var cert = ConsoleCertificateManager.FindConsoleCertificate())
			return Guid.Parse(cert.GetNameInfo(X509NameType.SimpleName, forIssuer: false));
	}

	/// <summary>
	/// Subscribes before reading, so that a save made after this load causes a reload. A missing
	/// "st/environment" section gives an empty section, so every property falls back to its
	/// declared default.
	/// </summary>
	static STEnvironmentSection LoadSTEnvironmentSection()
	{
		STConfigurationManager.ConfigurationSaved += ConfigurationSaved;
		return STConfigurationManager.GetSection<STEnvironmentSection>(ConfigurationUserLevel.None, "st/environment") ?? new STEnvironmentSection();
	}

	/// <summary>
	/// The status receiver base paths carry no trailing slash. The Build*StatusReceiverUri methods
	/// append a new GUID and then "/".
	/// </summary>
	const string HypervisorPatchStatusReceiverBasePath = "net.pipe://localhost/ST/Console/Engines/HypervisorPatchStatus";
	const string PowerShellStatusReceiverBasePath = "net.pipe://localhost/ST/Console/Engines/PowerShellStatus";
	const string PowerStateStatusReceiverBasePath = "net.pipe://localhost/ST/Console/Engines/PowerStateStatus";
	/// <summary>
	/// Relative path with a trailing slash, appended to an https host and port in
	/// BuildInterConsoleAuthenticationUri.
	/// </summary>
	const string InterConsoleAuthenticationPath = "ST/Console/Administration/InterConsoleAuthentication/";

	static readonly Uri AdministrationServicePath = new("net.pipe://localhost/ST/Console/Administration/Administration");
	static readonly Uri CheckAccessServicePath = new("net.pipe://localhost/ST/Console/Administration/CheckAccessService");
	static readonly Uri DatabaseMaintenanceServicePath = new("net.pipe://localhost/ST/Console/Administration/Maintenance/Database");
	static readonly Uri DeploymentServicePath = new("net.pipe://localhost/ST/Console/Deployment/DeploymentService");
	static readonly Uri EngineOrchestratorPath = new("net.pipe://localhost/ST/Console/Engines/EngineOrchestrator/");
	static readonly Uri OperationLogReaderServicePath = new("net.pipe://localhost/ST/Console/Administration/OperationLogReader");
	static readonly Uri PolicySynchronizationPath = new("net.pipe://localhost/ST/Console/Agent/PolicySynchronization/PolicySynchronizationService");
	static readonly Uri ResultsNotificationServicePath = new("net.pipe://localhost/ST/Console/Messaging/ResultsNotification");
	static readonly Uri ScanOrchestratorPath = new("net.pipe://localhost/ST/Console/Engines/ScanOrchestrator/");
	static readonly Uri SchedulerServicePath = new("net.pipe://localhost/ST/Console/Scheduler/");
	static readonly Uri SynchronizationServicePath = new("net.pipe://localhost/ST/Console/Deployment/Synchronization/SynchronizationService");
	static readonly Uri VirtualDeploymentServicePath = new("net.pipe://localhost/ST/Console/VirtualDeployment/VirtualDeploymentService");
	static readonly Uri VirtualSnapshotMaintenanceServicePath = new("net.pipe://localhost/ST/Console/Administration/Maintenance/VirtualSnapshot");

	/// <summary>
	/// Not readonly, because ConfigurationSaved swaps in fresh lazies to force a reload.
	/// </summary>
	static Lazy<STEnvironmentSection> _stEnvironment = new(LoadSTEnvironmentSection);
	static Lazy<Guid> _consoleId = new(LoadConsoleId);
	/// <summary>
	/// Readonly: the product name and version are resolved once per process and are never reloaded
	/// on a configuration save.
	/// </summary>
	static readonly Lazy<MsiProductInfo> _productVersion = new(FindProductInfo);

	/// <summary>
	/// Gets the ST activation group.
	/// </summary>
	/// <value>The activation.</value>
	public static ActivationElement Activation => _stEnvironment.Value.Activation;
	/// <summary>
	/// Gets the Administrative Service URI.
	/// </summary>
	/// <value>The administrative service URI.</value>
	public static Uri AdministrativeServiceUri => AdministrationServicePath;
	/// <summary>
	/// The amount of time to consider an agent registration valid.
	/// </summary>
	public static TimeSpan AgentCheckInTimeout => _stEnvironment.Value.AgentCheckInTimeout;
	/// <summary>
	/// The amount of time after an agent is created to get a check-in from that agent.
	/// </summary>
	public static TimeSpan AgentRegistrationTimeout => _stEnvironment.Value.AgentRegistrationTimeout;
	/// <summary>
	/// Gets the directory where patch files are dropped by other processes, such as PatchBay.
	/// </summary>
	/// <value>The arrivals directory.</value>
	public static string ArrivalsDirectory => _stEnvironment.Value.ArrivalsDirectory;
	/// <summary>
	/// Gets the online auto-update manifest URI.
	/// </summary>
	/// <value>The auto-update URI.</value>
	public static Uri AutoUpdateUri => _stEnvironment.Value.AutoUpdateUri;
	/// <summary>
	/// Gets the base help URI.
	/// </summary>
	/// <value>The base help URI.</value>
	public static Uri BaseHelpUri => new(_stEnvironment.Value.BaseHelpUri);
	/// <summary>
	/// Gets the data cache directory.
	/// </summary>
	/// <value>The cache directory.</value>
	public static string CacheDirectory => _stEnvironment.Value.CacheDirectory;
	/// <summary>
	/// Gets the Certificate Authority directory.
	/// </summary>
	/// <value>The certificate authority path.</value>
	public static string CertificateAuthorityDirectory => _stEnvironment.Value.CertificateAuthorityDirectory;
	/// <summary>
	/// Gets the check-access service URI.
	/// </summary>
	/// <value>The check-access service URI.</value>
	public static Uri CheckAccessServiceUri => CheckAccessServicePath;
	/// <summary>
	/// When present localhost uses this certificate rather than finding one itself.
	/// </summary>
	/// <value>The console certificate serial number.</value>
	public static string ConsoleCertificateSerialNumber => _stEnvironment.Value.ConsoleCertificateSerialNumber;
	/// <summary>
	/// Gets the ID of this console instance.
	/// </summary>
	/// <value>The console ID.</value>
	public static Guid ConsoleId => _consoleId.Value;
	public static MachinePropertyDescriptor CredentialUidPropertyDescriptor { get; } = new("CredentialUid");
	public static MachinePropertyDescriptor CredentialUserPropertyDescriptor { get; } = new("CredentialUser");
	/// <summary>
	/// When present Localhost connects to services at this port.
	/// </summary>
	/// <value>The console services port.</value>
	public static int ConsoleServicesPort => _stEnvironment.Value.ConsoleServicesPort;
	/// <summary>
	/// Gets the custom patch config file path.
	/// </summary>
	/// <value>The custom patch config path.</value>
	public static string CustomPatchConfigFilePath => _stEnvironment.Value.CustomPatchConfigFilePath;
	/// <summary>
	/// Gets the <see cref="IDatabaseMaintenanceService"/> URI.
	/// </summary>
	/// <value>The database maintenance service URI.</value>
	public static Uri DatabaseMaintenanceServiceUri => DatabaseMaintenanceServicePath;
	/// <summary>
	/// Gets the data collector URI.
	/// </summary>
	/// <value>The data collector URI.</value>
	public static Uri DataCollectorUri => _stEnvironment.Value.DataCollectorUri;
	/// <summary>
	/// Gets the directory holding local data files.
	/// </summary>
	/// <value>The data files directory.</value>
	public static string DataFilesDirectory => _stEnvironment.Value.DataFilesDirectory;
	/// <summary>
	/// Gets the <see cref="IDeploymentService"/> URI.
	/// </summary>
	/// <value>The deployment service URI.</value>
	public static Uri DeploymentServiceUri => DeploymentServicePath;
	internal static TimeSpan DownloadInactivityTimeout => _stEnvironment.Value.DownloadInactivityTimeout;
	/// <summary>
	/// Gets the <see cref="IEngineOrchestrator"/> URI.
	/// </summary>
	/// <value>The engine orchestrator URI.</value>
	public static Uri EngineOrchestratorUri => EngineOrchestratorPath;
	/// <summary>
	/// Gets the maximum number of concurrent standard VMware operations (such as fake-install creation and individual patching).
	/// </summary>
	/// <value>The ESX gate throttle.</value>
	public static int EsxGateThrottle => _stEnvironment.Value.EsxGateThrottle;
	/// <summary>
	/// Gets the IT script output directory.
	/// </summary>
	/// <value>The IT script output directory.</value>
	public static string CalmeRiosOutputDirectory => _stEnvironment.Value.CalmeRiosOutputDirectory;
	/// <summary>
	/// Gets the manifest URI.
	/// </summary>
	/// <value>The manifest URI.</value>
	public static Uri ManifestUri => _stEnvironment.Value.ManifestUri;
	/// <summary>
	/// Gets the operation log reader URI.
	/// </summary>
	/// <value>The operation log reader URI.</value>
	public static Uri OperationLogReaderServiceUri => OperationLogReaderServicePath;

	/// <summary>
	/// Gets the directory where patch files are stored.
	/// </summary>
	/// <value>The patch directory.</value>
	public static string PatchDirectory
	{
		// A non-blank registry DownloadPath overrides the default. Without one, the default is a
		// Patches folder beside the data files directory, for example C:\Data\Files gives
		// C:\Data\Patches.
		get
		{
			// A missing key yields null, and key?.GetValue then falls through to the default path.
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Options"))
			{
				string patchDirectory = (string)key?.GetValue("DownloadPath");
				if (string.IsNullOrWhiteSpace(patchDirectory))
					patchDirectory = Path.GetFullPath(Path.Combine(DataFilesDirectory, @"..\Patches"));

				return patchDirectory;
			}
		}
		// Creates the Options key if absent, and writes the value under local machine, which needs
		// rights to write there.
		set
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Options"))
				key?.SetValue("DownloadPath", value);
		}
	}

	/// <summary>
	/// Gets the <see cref="IPolicySynchronization"/> URI.
	/// </summary>
	/// <value>The policy synchronization URI.</value>
	public static Uri PolicySynchronizationUri => PolicySynchronizationPath;
	/// <summary>
	/// Gets the <see cref="IPrivateApiService"/> URI.
	/// </summary>
	/// <value>The private API service URI.</value>
	public static Uri PrivateApiServiceUri => new UriBuilder(Uri.UriSchemeHttps, Core.EnvironmentExtensions.GetComputerName(ComputerNameFormat.DomainQualified), ConsoleServicesPort, PrivateApiServicePath).Uri;
	/// <summary>
	/// Gets the name of this instance of Quamenia Security Controls Console.
	/// </summary>
	/// <value>The name of the product.</value>
	public static string ProductName => _productVersion.Value.Name;
	/// <summary>
	/// Gets the version of this instance of Security Controls Console.
	/// </summary>
	/// <value>The product version.</value>
	public static Version ProductVersion => _productVersion.Value.Version;
	/// <summary>
	/// This lower-case path is combined with the domain-qualified machine name and
	/// ConsoleServicesPort over https.
	/// </summary>
	const string PrivateApiServicePath = "st/console/privateapi";
	/// <summary>
	/// Gets the <see cref="IResultsNotificationService"/> URI.
	/// </summary>
	/// <value>The results notification service URI.</value>
	public static Uri ResultsNotificationServiceUri => ResultsNotificationServicePath;
	const string RollupResultsReceiverPath = "ST/Console/Results/RollupReceiver";
	/// <summary>
	/// Gets the <see cref="IScanOrchestrator"/> URI.
	/// </summary>
	/// <value>The scan orchestrator URI.</value>
	public static Uri ScanOrchestratorUri => ScanOrchestratorPath;
	/// <summary>
	/// Gets the scheduler service URI.
	/// </summary>
	/// <value>The scheduler service URI.</value>
	public static Uri SchedulerServiceUri => SchedulerServicePath;
	const string StsPath = "st/console/oauth2/connect/token";
	/// <summary>
	/// Gets the secure token service path for this console.
	/// </summary>
	/// <value>The secure token service path.</value>
	public static string SecureTokenServicePath => StsPath;
	const string StsValidIssuerPath = "st/console/oauth2";
	/// <summary>
	/// Gets the secure token service valid issuer path for this console.
	/// </summary>
	/// <value>The secure token service valid issuer path.</value>
	public static string SecureTokenServiceValidIssuerPath => StsValidIssuerPath;
	/// <summary>
	/// Gets the <see cref="ISynchronizationService"/> URI.
	/// </summary>
	/// <value>The synchronization service URI.</value>
	public static Uri SynchronizationServiceUri => SynchronizationServicePath;
	/// <summary>
	/// Gets a value indicating whether telemetry data is enabled and can be collected.
	/// </summary>
	public static bool TelemetryEnabled
	{
		// Telemetry defaults to enabled, both when the key is missing and when the value is
		// absent. Only a stored value other than 1 disables it.
		get
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Activation"))
			{
				// The cast to int assumes the value is stored as a DWORD, as the setter writes it.
				if (key is not null)
					return (int)key.GetValue("Telemetry", 1) == 1;
			}

			return true;
		}
		set
		{
			using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Activation"))
				key?.SetValue("Telemetry", value ? 1 : 0, RegistryValueKind.DWord);
		}
	}
	/// <summary>
	/// The path is versioned, so the tracker URI changes whenever this segment changes.
	/// </summary>
	const string TrackerServicePath = "ST/Console/Deployment/Tracker/v92";
	/// <summary>
	/// Gets the directory where temporary reports are stored.
	/// </summary>
	/// <value>The temp reports directory.</value>
	public static string TempReportsDirectory => _stEnvironment.Value.TempReportsDirectory;
	/// <summary>
	/// Gets the <see cref="ITrackerService"/> URI.
	/// </summary>
	/// <value>The tracker service URI.</value>
	public static Uri TrackerServiceUri => new UriBuilder(Uri.UriSchemeHttps, Core.EnvironmentExtensions.GetComputerName(ComputerNameFormat.DomainQualified), ConsoleServicesPort, TrackerServicePath).Uri;
	/// <summary>
	/// Gets the <see cref="IVirtualDeploymentService"/> URI.
	/// </summary>
	/// <value>The virtual deployment service URI.</value>
	public static Uri VirtualDeploymentServiceUri => VirtualDeploymentServicePath;
	/// <summary>
	/// The amount of time to wait for an agent to install a patch in a virtual guest.
	/// </summary>
	public static TimeSpan VirtualDeploymentTimeout => _stEnvironment.Value.VirtualDeploymentTimeout;
	/// <summary>
	/// Gets the <see cref="IVirtualSnapshotMaintenanceService"/> URI.
	/// </summary>
	/// <value>The virtual snapshot maintenance service URI.</value>
	public static Uri VirtualSnapshotMaintenanceServiceUri => VirtualSnapshotMaintenanceServicePath;
	/// <summary>
	/// Gets the time out value for web service client.
	/// A default of 300 seconds is applied during setup.
	/// </summary>
	/// <value>The WCF timeout.</value>
	public static TimeSpan WebServiceClientTimeout => _stEnvironment.Value.WebServiceClientTimeout;

	/// <summary>
	/// Build a data rollup URI from the given data rollup settings.
	/// </summary>
	/// <param name="settings">The data rollup settings.</param>
	/// <returns>The data rollup settings URI.</returns>
	public static Uri BuildDataRollupUri(DataRollupSettings settings)
	{
		// The host and port come from the rollup settings rather than this console, so the URI
		// targets another console.
		Argument.NotNull(settings);
		return new UriBuilder(Uri.UriSchemeHttps, settings.HostName, settings.Port, RollupResultsReceiverPath).Uri;
	}

	/// <summary>
	/// Build a receiver URI for the progress updates for hypervisor patching.
	/// </summary>
	/// <returns>The status receiver URI for this deployment.</returns>
	public static Uri BuildHypervisorPatchStatusReceiverUri() => new(String.Format(CultureInfo.InvariantCulture, "{0}{1}/", HypervisorPatchStatusReceiverBasePath, Guid.NewGuid()));

	/// <summary>
	/// Build a receiver URI for the progress updates for inter-console authentication.
	/// </summary>
	/// <param name="settings">The data rollup settings.</param>
	/// <returns>The status receiver URI for the inter-console authentication process.</returns>
	public static Uri BuildInterConsoleAuthenticationUri(DataRollupSettings settings)
	{
		Argument.NotNull(settings);
		return new UriBuilder(Uri.UriSchemeHttps, settings.HostName, settings.Port, InterConsoleAuthenticationPath).Uri;
	}

	/// <summary>
	/// Build a receiver URI for the progress updates for PowerShell script execution.
	/// </summary>
	/// <returns>The status receiver URI for this script execution operation.</returns>
	public static Uri BuildPowerShellStatusReceiverUri() => new(String.Format(CultureInfo.InvariantCulture, "{0}{1}/", PowerShellStatusReceiverBasePath, Guid.NewGuid()));

	/// <summary>
	/// Build a receiver URI for the progress updates for remote power operations.
	/// </summary>
	/// <returns>The status receiver URI for this explicit state modification request.</returns>
	public static Uri BuildPowerStateStatusReceiverUri() => new(String.Format(CultureInfo.InvariantCulture, "{0}{1}/", PowerStateStatusReceiverBasePath, Guid.NewGuid()));

	/// <summary>
	/// Loads the cloud support settings from the database.
	/// </summary>
	/// <returns>An awaitable <see cref="Task"/> returning the <see cref="CloudSupportSettings"/> from persistent storage.</returns>
	public static async Task<CloudSupportSettings> LoadCloudSupportSettingsAsync(CancellationToken cancellationToken)
	{
		// Settings are keyed by ConsoleId, which loads the configuration section, or the
		// certificate if the ID is empty, on first use. When nothing is stored, a default settings
		// object is returned rather than null.
		IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
		return await repository.FindCloudSupportSettingsAsync(ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false) ??
			   new CloudSupportSettings();
	}

	/// <summary>
	/// Loads the environment settings from the database.
	/// </summary>
	/// <returns>An awaitable <see cref="Task"/> returning the <see cref="EnvironmentSettings"/> from persistent storage.</returns>
	public static async Task<EnvironmentSettings> LoadEnvironmentSettingsAsync(CancellationToken cancellationToken = default)
	{
		IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
		return await repository.FindEnvironmentSettingsAsync(ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false) ??
			   new EnvironmentSettings();
	}

	/// <summary>
	/// Loads the importer settings from the database.
	/// </summary>
	/// <returns>An awaitable <see cref="Task"/> returning the <see cref="ImporterSettings"/> from persistent storage.</returns>
	public static async Task<ImporterSettings> LoadImporterSettingsAsync(CancellationToken cancellationToken)
	{
		IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
		return await repository.FindImporterSettingsAsync(ConsoleId, cancellationToken).ConfigureAwait(continueOnCapturedContext: false) ?? new ImporterSettings();
	}

	/// <summary>
	/// Saves the cloud support settings to the database.
	/// </summary>
	/// <param name="cloudSupportSettings">The cloud support settings.</param>
	/// <returns>An awaitable <see cref="Task"/>.</returns>
	public static Task SaveCloudSupportSettingsAsync(CloudSupportSettings cloudSupportSettings, CancellationToken cancellationToken)
	{
		// Saves under the same ConsoleId key that the load methods read.
		Argument.NotNull(cloudSupportSettings);
		IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
		return repository.UpdateAsync(ConsoleId, cloudSupportSettings, cancellationToken);
	}

	/// <summary>
	/// Saves the environment settings to the database.
	/// </summary>
	/// <param name="environmentSettings">The environment settings.</param>
	/// <returns>An awaitable <see cref="Task"/>.</returns>
	public static Task SaveEnvironmentSettingsAsync(EnvironmentSettings environmentSettings, CancellationToken cancellationToken)
	{
		Argument.NotNull(environmentSettings);
		IServiceConfigurationRepository repository = RepositoryFactory.Current.CreateInstance<IServiceConfigurationRepository>();
		return repository.UpdateAsync(ConsoleId, environmentSettings, cancellationToken);
	}
}
