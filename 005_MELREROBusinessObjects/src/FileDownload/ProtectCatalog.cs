using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Properties;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.Crypto;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.Policy;
using MELRERO.Core;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace MELRERO.BusinessObjects.FileDownload
{
	/// <summary>
	/// Provides information about the content of the ProtectCatalog.
	/// </summary>
	public sealed class ProtectCatalog
	{
		#region Constants

		private const string CentOSPatchData = "CENTOSPATCHDATA";
		private const string LinuxConfigurationCheckerPartName = "configuration_checker";
		private const string LinuxScripts = "LINUXSCRIPTS";
		private const string RedHatPatchData = "REDHATPATCHDATA";

		/// <summary>
		/// The normalized storage key for centos distributions.
		/// </summary>
		public const string CentosDistributionName = "centos";
		/// <summary>
		/// The normalized storage key for rhel distributions.
		/// </summary>
		public const string RedhatDistributionName = "redhat";

		/// <summary>
		/// This core resource contains information about what Asset Reports are included in an optional Asset subscription.
		/// Its presence is required to enable the more-info popup on the Asset Evaluation tab.  This is a <see cref="CoreResource"/>.
		/// </summary>
		private const string ACMoreInfo = "ACMOREINFO";

		/// <summary>
		/// This core resource provides links to up-to-date trial content that cannot be automatically downloaded, such as an Asset trial.
		/// </summary>
		private const string ACTrial = "ACTRIAL";

		private const string AssetInventory = "ASSETINVENTORY";
		private const string AssetInventoryDpd = "AIDPD";
		private const string AssetInventoryMetadata = "ASSETINVENTORYMETADATA";

		/// <summary>
		/// The shared library used to launch new sessions, contains the various agent launcher and complete actions across many operating systems.
		/// This is a <see cref="CoreFile"/>.
		/// </summary>
		private const string CL5 = "CLEXE";

		private const string DeploymentEvents = "DPLYEVTS";

		private const string FeatureRequest = "FEATUREREQUEST";

		/// <summary>
		/// The file name of the protect manifest XML file.
		/// </summary>
		private const string FileVersionXml = "protect.manifest.xml";

		/// <summary>
		/// The online help file.
		/// </summary>
		private const string Help = "HELP";

		private const string Hypervisors = "HYPERVISORS";

		/// <summary>
		/// The protect newsfeed.
		/// </summary>
		private const string Newsfeed = "NEWSFEED";

		/// <summary>
		/// The shared library used for windows safe rebooting.
		/// </summary>
		private const string SafeReboot = "SRBEXE";

		/// <summary>
		/// The shared library used for 64-bit windows safe rebooting.
		/// </summary>
		private const string SafeReboot64 = "SRBEXE64";

		private const string ScriptCatalog = "SCRIPTCATALOG";

		/// <summary>
		/// The STEP Support URL
		/// </summary>
		private const string Support = "SUPPORT";

		private const string WindowsPatchData = "WINDOWSPATCHDATA";

		/// <summary>
		/// The full x64 agent
		/// </summary>
		private const string WindowsX64AgentPlatformKey = "AGENT64";

		/// <summary>
		/// The x86 web installer agent
		/// </summary>
		private const string WindowsX86AgentPlatformKey = "AGENT";

		#endregion

		#region Static Fields

		private static ProtectCatalog _catalog;

		#endregion

		#region Public Interface

		/// <summary>
		/// Helper method to acquirer the System.infoStig.PatchData container files
		/// </summary>
		public static CoreFile CentOSPatchDataFile => Catalog._coreFiles.GetCoreFile(CentOSPatchData);

		/// <summary>
		/// Gets the path for the CentOS Platform's "system.infoStig.PatchData".
		/// </summary>
		public static string CentOSPatchDataPath => Path.Combine(STEnvironment.DataFilesDirectory, CentOSPatchDataFile.Name);

		/// <summary>
		/// Gets the Linux scripts catalog file.
		/// </summary>
		public static CoreFile LinuxScriptsCatalogFile => Catalog._coreFiles.GetCoreFile(LinuxScripts);

		/// <summary>
		/// The full path to the Linux Scripts Catalog.
		/// </summary>
		public static string LinuxScriptsCatalogPath => Path.Combine(STEnvironment.DataFilesDirectory, LinuxScriptsCatalogFile.Name);

		/// <summary>
		/// Helper method to acquirer the RED HAT... COM.SystemStInfo.PatchData container files
		/// </summary>
		public static CoreFile RedHatPatchDataFile => Catalog._coreFiles.GetCoreFile(RedHatPatchData);

		/// <summary>
		/// Gets the path for the Red Hat Platform's "com.systemStInfo.PatchData".
		/// </summary>
		public static string RedHatPatchDataPath => Path.Combine(STEnvironment.DataFilesDirectory, RedHatPatchDataFile.Name);

		/// <summary>
		/// Builds a dictionary of keys to platform categories by searching the agent catalog.
		/// Passed to platform registration as the list of applicable agent catalogs.
		/// </summary>
		/// <returns>Platform catalog keys.</returns>
		public static IReadOnlyCollection<(PlatformDescription, string)> BuildLinuxPatchEngineKeys()
		{
			return ParseAvailablePlatformDescriptions(Catalog._coreFiles, "AGENTPATCH");
		}

		/// <summary>
		/// Reads the locally-extracted Linux scripts catalog package version.
		/// </summary>
		/// <returns>The version value stored within the local package.</returns>
		public static Version GetLinuxScriptsCatalogLocalVersion()
		{
			using SignedPackageAccessor accessor = SignedPackageAccessor.Open(LinuxScriptsCatalogPath);
			return accessor.Version;
		}

		/// <summary>
		/// Extracts the Linux configuration checker script from the local Linux scripts catalog.
		/// </summary>
		/// <param name="outputFilePath">The output file path to write the script to.</param>
		public static void WriteLinuxConfigurationCheckerScript(string outputFilePath)
		{
			Argument.NotNullOrEmpty(outputFilePath, nameof(outputFilePath));

			using SignedPackageAccessor accessor = SignedPackageAccessor.Open(LinuxScriptsCatalogPath);
			using Stream source = accessor.OpenPart(LinuxConfigurationCheckerPartName);
			using FileStream target = File.Create(outputFilePath);
			source.CopyTo(target);
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="PlatformDescription"/>'s content.
		/// </summary>
		/// <param name="platformDistribution">The distribution of the platform we are trying to fetch the patch catalog for.</param>
		/// <returns>Returns the PatchCatalog <see cref="CoreFile"/>.</returns>
		private static CoreFile GetLinuxPatchCatalogFile(string platformDistribution)
		{
			Argument.NotNull(platformDistribution, nameof(platformDistribution));

			// Distribution names compare case-insensitively, so "RedHat" and "REDHAT" both match.
			if (string.Equals(platformDistribution, RedhatDistributionName, StringComparison.OrdinalIgnoreCase))
			{
				return RedHatPatchDataFile;
			}

			if (string.Equals(platformDistribution, CentosDistributionName, StringComparison.OrdinalIgnoreCase))
			{
				return CentOSPatchDataFile;
			}

			// Any distribution other than redhat or centos is rejected here rather than returning
			// null.
			throw new ArgumentOutOfRangeException(nameof(platformDistribution), platformDistribution, Resources.UnsupportedLinuxDistribution);
		}

		private static string GetLinuxPlatformKey(string platformVersion, string platformDistribution, Architecture platformArchitecture)
		{
			Argument.NotNull(platformVersion, nameof(platformVersion));
			Argument.NotNull(platformDistribution, nameof(platformDistribution));

			// Unknown distributions give a null key. The caller's TryGetCoreFile lookup then
			// decides the result.
			if (MatchLinuxDistribution(platformDistribution) is null)
			{
				return null;
			}

			// Builds keys such as "AGENT-REDHAT-7-x64". A version that does not parse leaves the
			// major part empty, as in "AGENT-REDHAT--x64".
			return string.Format(
				System.Globalization.CultureInfo.InvariantCulture,
				"AGENT-{0}-{1}-{2}",
				platformDistribution.ToUpperInvariant(),
				ParseMajorVersion(platformVersion),
				platformArchitecture);
		}

		/// <summary>
		/// Normalizes a candidate distribution string to a canonical storage key.
		/// </summary>
		/// <param name="candidateDistribution">The distribution string.</param>
		/// <returns>The normalized distribution string, or <c>null</c> if there are none.</returns>
		private static string MatchLinuxDistribution(string candidateDistribution)
		{
			if (string.Equals(candidateDistribution, RedhatDistributionName, StringComparison.OrdinalIgnoreCase))
			{
				return RedhatDistributionName;
			}

			if (string.Equals(candidateDistribution, CentosDistributionName, StringComparison.OrdinalIgnoreCase))
			{
				return CentosDistributionName;
			}

			return null;
		}

		private static IReadOnlyList<(PlatformDescription, string)> ParseAvailablePlatformDescriptions(
			CoreFilesModel coreFilesModel,
			string keyBase)
		{
			// Windows keys are fixed, with no manifest lookup. For "AGENT" they are "AGENT" for
			// x86 and "AGENT64" for x64.
			var baseKeys = new[]
			{
				(new PlatformDescription(OSType.Windows, Architecture.x86), keyBase),
				(new PlatformDescription(OSType.Windows, Architecture.x64), string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}64", keyBase)),
			};

			IReadOnlyCollection<CoreFile> coreFiles = coreFilesModel.CoreFiles;
			// The trailing hyphen keeps "AGENT64" and similar Windows keys out of the Linux scan.
			string keybaseToken = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}-", keyBase);
			IEnumerable<(PlatformDescription, string)> linuxKeys = coreFiles
				.Where(file => file.Key.StartsWith(keybaseToken, StringComparison.Ordinal))
				.Select(file => (ToLinuxPlatformDescription(file.Key), file.Key))
				.Where(platformKey => platformKey.Item1 != null);

			// Windows entries always come first, followed by Linux entries in manifest order.
			return baseKeys.Concat(linuxKeys).ToArray();
		}

		private static int? ParseMajorVersion(string version)
		{
			// Only the text before the first dot counts: "7.9" gives 7, "8" gives 8, and "abc"
			// gives null.
			int separatorIndex = version.IndexOf('.');
			string majorVersion = separatorIndex == -1
				? version
				: version.Substring(0, separatorIndex);
			return int.TryParse(majorVersion, System.Globalization.NumberStyles.Integer, System.Globalization.NumberFormatInfo.InvariantInfo, out int result)
				? result
				: (int?)null;
		}

		private static PlatformDescription ToLinuxPlatformDescription(string manifestKey)
		{
			// Expects exactly four parts, such as "AGENT-CENTOS-7-x64". Any other shape is
			// skipped.
			string[] keyParts = manifestKey.Split(new[] { "-" }, StringSplitOptions.None);
			if (keyParts.Length != 4)
			{
				return null;
			}

			string distribution = keyParts[1];
			string version = keyParts[2];
			string architecture = keyParts[3];

			string normalizedDistribution = MatchLinuxDistribution(distribution);
			if (normalizedDistribution is null)
			{
				return null;
			}

			// An empty or unrecognised architecture becomes Unspecified, which rejects the key.
			Architecture platformArchitecture = !string.IsNullOrEmpty(architecture) &&
				Enum.TryParse(architecture, out Architecture parsedArchitecture)
				? parsedArchitecture
				: Architecture.Unspecified;

			if (platformArchitecture == Architecture.Unspecified)
			{
				return null;
			}

			// The version becomes a wildcard prefix: "7" becomes "7*" and matches any 7.x release.
			string platformVersion = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}*", version ?? string.Empty);

			return new PlatformDescription(OSType.Linux, platformVersion, platformArchitecture, normalizedDistribution);
		}

		#endregion

		#region Constructor

		private ProtectCatalog(CoreFilesModel coreFiles)
		{
			_coreFiles = coreFiles;
		}

		#endregion

		#region Static Properties

		/// <summary>
		/// This core resource contains information about what Asset Reports are included in an optional Asset subscription.
		/// Its presence is required to enable the more-info popup on the Asset Evaluation tab.  This is a <see cref="CoreResource"/>.
		/// </summary>
		public static Uri ACMoreInfoUri => Catalog._coreFiles.TryGetCoreResource(ACMoreInfo, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// This core resource provides links to up-to-date trial content that cannot be automatically downloaded, such as an Asset trial.
		/// </summary>
		public static Uri ACTrialUri => Catalog._coreFiles.TryGetCoreResource(ACTrial, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// Gets the Asset Inventory DPD file.
		/// </summary>
		public static CoreFile AssetInventoryDpdFile => Catalog._coreFiles.GetCoreFile(AssetInventoryDpd);

		/// <summary>
		/// Gets the Asset Inventory DPD path.
		/// </summary>
		public static string AssetInventoryDpdPath => Path.Combine(STEnvironment.DataFilesDirectory, AssetInventoryDpdFile.Name);

		/// <summary>
		/// Gets the Asset Inventory file (archive).
		/// </summary>
		public static CoreFile AssetInventoryFile => Catalog._coreFiles.GetCoreFile(AssetInventory);

		/// <summary>
		/// Gets the Asset Inventory Metadata file (archive).
		/// </summary>
		public static CoreFile AssetInventoryMetadataFile => Catalog._coreFiles.GetCoreFile(AssetInventoryMetadata);

		/// <summary>
		/// Gets the Asset Inventory Metadata path.
		/// </summary>
		public static string AssetInventoryMetadataPath => Path.Combine(STEnvironment.DataFilesDirectory, AssetInventoryMetadataFile.Name);

		/// <summary>
		/// Gets the Asset Inventory path.
		/// </summary>
		public static string AssetInventoryPath => Path.Combine(STEnvironment.DataFilesDirectory, AssetInventoryFile.Name);

		/// <summary>
		/// The root URI for all help web pages.
		/// </summary>
		public static Uri BaseHelpUri => Catalog._coreFiles.TryGetCoreResource(Help, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// Loads the manifest on first access and caches it. Refresh clears the cache, and a later
		/// access loads it again. Two threads racing here may each run Load, but only one result is
		/// kept.
		/// </summary>
		private static ProtectCatalog Catalog => LazyInitializer.EnsureInitialized(ref _catalog, Load);

		/// <summary>
		/// The shared library used to launch new sessions, contains the various agent launcher and complete actions across many operating systems.
		/// This is a <see cref="CoreFile"/>.
		/// </summary>
		public static CoreFile CL5File => Catalog._coreFiles.GetCoreFile(CL5);

		/// <summary>
		/// Gets the underlying <see cref="CoreFilesModel"/>.
		/// </summary>
		public static CoreFilesModel CoreFiles => Catalog._coreFiles;

		/// <summary>
		/// When non-null, contains the URL for deployment events.
		/// </summary>
		public static CoreFile DeploymentEventsFile => Catalog._coreFiles.GetCoreFile(DeploymentEvents);

		/// <summary>
		/// A URI for a web request to submit feature requests.
		/// </summary>
		public static Uri FeatureRequestUri => Catalog._coreFiles.TryGetCoreResource(FeatureRequest, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// Gets the path to the protect manifest XML file on disk.
		/// </summary>
		public static string ManifestPath => Path.Combine(STEnvironment.DataFilesDirectory, FileVersionXml);

		/// <summary>
		/// Gets the path to the signed-version container for the manifest.
		/// </summary>
		public static string ManifestSignedVersionContainerPath => Path.ChangeExtension(ManifestPath, "zip");

		/// <summary>
		/// The things-to-know relating to future protect license/connection options.
		/// </summary>
		public static Uri NewsfeedUri => Catalog._coreFiles.TryGetCoreResource(Newsfeed, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// Description: The shared library from the Enterprise Update download, used for Windows-based safe rebooting.
		/// </summary>
		/// <remarks>If null, safe-reboot features cannot be used.</remarks>
		public static CoreFile SafeReboot64File => Catalog._coreFiles.GetCoreFile(SafeReboot64);

		/// <summary>
		/// Description: The shared library from the Enterprise Update download, used for Windows-based safe rebooting.
		/// </summary>
		/// <remarks>If null, safe-reboot features cannot be used.</remarks>
		public static CoreFile SafeRebootFile => Catalog._coreFiles.GetCoreFile(SafeReboot);

		/// <summary>
		/// Gets the path for the Safe Reboot library.
		/// </summary>
		/// <remarks>If null, safe-reboot features cannot be used.</remarks>
		public static string SafeRebootPath => Path.Combine(STEnvironment.DataFilesDirectory, SafeRebootFile.Name);

		/// <summary>
		/// When non-null, contains the URL for script catalog updates.
		/// </summary>
		public static CoreFile ScriptCatalogFile => Catalog._coreFiles.GetCoreFile(ScriptCatalog);

		/// <summary>
		/// When non-null, contains a path to the agentless script catalog package.
		/// </summary>
		/// <remarks>
		/// NOTE: PROD-55209 The Script Catalog wasn't previously needed for downloading Linux content with an Agent.
		/// Now, we intend to load it only in the BoxProtect product DLL to keep the agent lean.
		/// </remarks>
		public static string ScriptCatalogPath => Path.Combine(STEnvironment.DataFilesDirectory, ScriptCatalogFile.Name);

		/// <summary>
		/// The list of supported hypervisors.
		/// </summary>
		public static CoreFile SupportedHypervisorsFile => Catalog._coreFiles.GetCoreFile(Hypervisors);

		/// <summary>
		/// The full path to the SDK file.
		/// </summary>
		/// <remarks>PROD-10291 Guest Script no longer uses the SDK.</remarks>
		public static string SupportedHypervisorsPath => Path.Combine(STEnvironment.DataFilesDirectory, SupportedHypervisorsFile.Name);

		/// <summary>
		/// The STEP Support URL.
		/// </summary>
		public static Uri SupportUri => Catalog._coreFiles.TryGetCoreResource(Support, out CoreResource resource) ? resource.Uri : null;

		/// <summary>
		/// The Windows x86 agent installer file.
		/// </summary>
		public static CoreFile WindowsAgentPlatformFile => Catalog._coreFiles.GetCoreFile(WindowsX86AgentPlatformKey);

		/// <summary>
		/// Gets the Windows patch catalog file.
		/// </summary>
		public static CoreFile WindowsPatchCatalogFile => Catalog._coreFiles.GetCoreFile(WindowsPatchData);

		/// <summary>
		/// Gets the path for the Windows Platform's "com.systemStInfo.PatchData".
		/// </summary>
		public static string WindowsPatchDataPath => Path.Combine(STEnvironment.DataFilesDirectory, WindowsPatchCatalogFile.Name);

		/// <summary>
		/// Gets the Windows prerequisite install files.
		/// </summary>
		public static IReadOnlyList<WindowsPrerequisite> WindowsPrerequisiteFiles => LoadPrerequisites();

		/// <summary>
		/// The Windows x64 agent installer file.
		/// </summary>
		public static CoreFile WindowsX64AgentPlatformFile => Catalog._coreFiles.GetCoreFile(WindowsX64AgentPlatformKey);

		#endregion

		#region Static Methods

		/// <summary>
		/// Builds a dictionary of keys to platform categories by searching the agent catalog.
		/// Passed to platform registration as the list of applicable agent catalogs.
		/// </summary>
		/// <returns>Platform catalog keys.</returns>
		public static IReadOnlyList<(PlatformDescription, string)> BuildAgentPlatformKeys()
		{
			return ParseAvailablePlatformDescriptions(Catalog._coreFiles, WindowsX86AgentPlatformKey);
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="ST.Data.Services.Machines.Platform"/>'s content.
		/// </summary>
		/// <param name="platform">The platform we are trying to fetch the patch catalog for.</param>
		public static CoreFile GetPatchCatalogFile(MELRERO.Data.Services.Machines.Platform platform)
		{
			Argument.NotNull(platform, nameof(platform));

			return GetPatchCatalogFile(platform.OSType, platform.Distribution);
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="ST.Data.Services.Machines.Platform"/>'s content.
		/// </summary>
		/// <param name="platform">The platform we are trying to fetch the one time agent installer for.</param>
		public static CoreFile GetPlatformAgentInstaller(MELRERO.Data.Services.Machines.Platform platform)
		{
			Argument.NotNull(platform, nameof(platform));

			// For Linux the platform's own version picks the installer's major version.
			return GetPlatformAgentInstaller(platform.OSType, platform.OSType == OSType.Linux ? platform.PlatformVersion : null, platform.Distribution, platform.Architecture);
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="Engines.Platform"/>'s content.
		/// </summary>
		/// <param name="platform">The platform we are trying to fetch the one time agent installer for.</param>
		public static CoreFile GetPlatformAgentInstaller(Engines.Platform platform)
		{
			Argument.NotNull(platform, nameof(platform));

			return GetPlatformAgentInstaller(platform.OSType, platform.Version, platform.Distribution, platform.Architecture);
		}

		/// <summary>
		/// Returns true if the provided tag is for a asset catalog.
		/// </summary>
		/// <param name="tag">The full catalog tag, e.g. "AGENTASSETX86-8-CEQNXYMWD"</param>
		/// <returns>true if the catalog is an Asset catalog</returns>
		public static bool IsAssetEngineTag(string tag)
		{
			Argument.NotNull(tag, nameof(tag));

			// A plain substring test, so the marker can appear anywhere in the tag and the match
			// is case-sensitive.
			return tag.Contains("AGENTASSET");
		}

		/// <summary>
		/// Returns true if the provided tag is for a patch catalog.
		/// </summary>
		/// <param name="tag">The full catalog tag, e.g. "AGENTPATCHX86-8-CAZYLIJUA"</param>
		/// <returns>true if the catalog is a Patch catalog</returns>
		public static bool IsPatchEngineTag(string tag)
		{
			Argument.NotNull(tag, nameof(tag));

			return tag.Contains("AGENTPATCH");
		}

		/// <summary>
		/// Checks that all of the required data files are available to use.
		/// </summary>
		/// <remarks>
		/// PROD-51038: Removed a check for agent downloads.  We can now run a stripped down SDK without any.
		/// </remarks>
		/// <returns>True if any required files are missing.</returns>
		public static bool IsUserMissingDataFiles()
		{
			IReadOnlyCollection<CoreFile> coreFiles = Catalog._coreFiles.CoreFiles;
			// An empty manifest model counts as missing data before any file on disk is checked.
			if (coreFiles.Count == 0)
			{
				Trace.Out().Warning("Missing all core files.");
				return true;
			}

			IReadOnlyCollection<CorePackage> corePackages = Catalog._coreFiles.CorePackages;
			if (corePackages.Count == 0)
			{
				Trace.Out().Warning("Missing all core packages.");
				return true;
			}

			// Every file is checked without stopping early, so each missing one is logged.
			bool missingFile = false;

			// Check if the core files are missing or were unable to load from the manifest.
			foreach (CoreFile coreFile in coreFiles)
			{
				string fullFilePath = GetFullFilePath(coreFile);
				if (!File.Exists(fullFilePath))
				{
					missingFile = true;
					Trace.Out().Warning("Missing core file '{0}'.", fullFilePath);
				}
			}

			// Check if the core packages filse are missing or were unable to load from the manifest.
			foreach (CorePackage corePackage in corePackages)
			{
				string fullFilePath = GetFullFilePath(corePackage);
				if (!File.Exists(fullFilePath))
				{
					missingFile = true;
					Trace.Out().Warning("Missing core package '{0}'.", fullFilePath);
				}
			}

			return missingFile;
		}

		/// <summary>
		/// Resets the state of the protect catalog so that it will be reloaded on the next access.
		/// </summary>
		/// <remarks>
		/// Available to clear _catalog so that it loads the new manifest values in a single AppDomain.
		/// </remarks>
		public static void Refresh()
		{
			// Clears only the cached instance. Properties already read by callers keep their old
			// values.
			_catalog = null;
		}

		/// <summary>
		/// Gets the path of the Data folder-relative file.
		/// </summary>
		/// <param name="coreFile">
		/// The <see cref="CoreFile"/> whose full file path should be computed.
		/// </param>
		/// <returns>
		/// The string path of the <see cref="CoreFile"/> as it appears on the file system, including the file name.
		/// </returns>
		private static string GetFullFilePath(CoreFile coreFile)
		{
			return Path.Combine(STEnvironment.DataFilesDirectory, coreFile.Name);
		}

		/// <summary>
		/// Gets the path of the Data folder-relative file.
		/// </summary>
		/// <param name="corePackage">
		/// The <see cref="CorePackage"/> whose full file path should be computed.
		/// </param>
		/// <returns>
		/// The string path of the <see cref="CorePackage"/> as it appears on the file system, including the file name.
		/// </returns>
		private static string GetFullFilePath(CorePackage corePackage)
		{
			return Path.Combine(STEnvironment.DataFilesDirectory, corePackage.Name);
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="OSType"/>'s content.
		/// </summary>
		/// <param name="osType">The OSType we are trying to fetch the patch catalog for.</param>
		/// <param name="platformDistribution">The distribution name.</param>
		/// <returns> returns the PatchCatalog </returns>
		private static CoreFile GetPatchCatalogFile(OSType osType, string platformDistribution)
		{
			switch (osType)
			{
				case OSType.Linux:
					return GetLinuxPatchCatalogFile(platformDistribution);

				case OSType.Windows:
					return WindowsPatchCatalogFile;

				default:
					throw new ArgumentOutOfRangeException(nameof(osType), osType, Resources.UnsupportedOSType);
			}
		}

		/// <summary>
		/// Gets the download <see cref="CoreFile"/> corresponding to the provided <see cref="PlatformDescription"/>'s content.
		/// </summary>
		/// <param name="osType">The OSType of the platform we are trying to fetch for.</param>
		/// <param name="platformVersion">The version if the platform we are trying to fetch for.</param>
		/// <param name="platformDistribution">The distribution name if the platform we are trying to fetch for.</param>
		/// <param name="platformArchitecture">The architecture of the platform we are trying to fetch for.</param>
		/// <returns>A <see cref="CoreFile"/> that corresponds to a one time install agent for the given platform.</returns>
		private static CoreFile GetPlatformAgentInstaller(OSType osType, string platformVersion, string platformDistribution, Architecture platformArchitecture)
		{
			string installerKey;
			switch (osType)
			{
				case OSType.Linux:
					installerKey = GetLinuxPlatformKey(platformVersion, platformDistribution, platformArchitecture);
					break;

				case OSType.Windows:
					// Any architecture other than x64, including Unspecified, gets the x86
					// installer.
					installerKey = (platformArchitecture == Architecture.x64) ? WindowsX64AgentPlatformKey : WindowsX86AgentPlatformKey;
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(osType), osType, Resources.UnsupportedOSType);
			}

			// A missing manifest entry gives null instead of an exception.
			if (!Catalog._coreFiles.TryGetCoreFile(installerKey, out CoreFile resource))
			{
				return null;
			}

			return resource;
		}

		/// <summary>
		/// Attempts to open the file with retry logic to handle temporary file locking.
		/// </summary>
		/// <returns>The opened FileStream.</returns>
		private static FileStream AttemptOpenManifest()
		{
			// Attempt to open the file with retry logic to handle temporary file locking.
			// PROD-54612: Use FileShare options to resolve PowerShell module update contention.
			for (int attempt = 0; attempt <= 3; attempt++)
			{
				try
				{
					// Sharing read and delete lets other processes read or replace the manifest
					// while it is open here.
					return File.Open(ManifestPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete);
				}
				catch (Exception ex) when (attempt < 3 && (ex is IOException || ex is UnauthorizedAccessException))
				{
					Trace.Out().Warning("Manifest file is unavailable, retrying: {0}", ex);
					Thread.Sleep(200);
				}
			}

			// The last attempt either succeeds or throws, so this line is reached only if the loop
			// bounds change.
			return null;
		}

		/// <summary>
		/// Loads the ProtectCatalog from the default location (SSTDIR/data).
		/// </summary>
		private static ProtectCatalog Load()
		{
			// The prerequisites section must be registered before parsing. Without it,
			// LoadPrerequisites finds no section and returns an empty list.
			var prerequisiteSection = new ManifestSectionReader("windowsPrerequisites", WindowsPrerequisite.ReadPrerequisiteSection);
			CoreFilesModel coreFiles;
			using (FileStream stream = AttemptOpenManifest())
			{
				coreFiles = CoreFilesModel.Create(stream, STEnvironment.DataFilesDirectory, new[] { prerequisiteSection });
			}

			return new ProtectCatalog(coreFiles);
		}

		private static IReadOnlyList<WindowsPrerequisite> LoadPrerequisites()
		{
			// A manifest without the section yields an empty list instead of null.
			if (!Catalog._coreFiles.TryGetSectionAs("windowsPrerequisites", out IReadOnlyList<WindowsPrerequisite> prerequisites))
			{
				return Array.Empty<WindowsPrerequisite>();
			}

			return prerequisites;
		}

		#endregion

		#region Fields

		private readonly CoreFilesModel _coreFiles;

		#endregion
	}
}
