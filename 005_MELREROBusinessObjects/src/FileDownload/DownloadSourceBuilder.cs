/*
 * Chooses the source each download comes from, based on the console's ConsoleDownloadLocations
 * settings. Patch file sets and single patch files go to the patch distribution server when one is
 * configured with a positive id, then to a custom location, and otherwise to the vendor. All other
 * file sets follow the same order using the definitions settings. Distribution servers are read
 * lazily from the repository and cached on the instance, so LoadDistributionServerIfNecessaryAsync
 * must run before either server field is read. A client credential for the service user is then
 * looked up for that server. Static factory methods build the catalog file sets that callers pass
 * back into CreateFileSetDownloadAsync.
 */
using MELRERO.Core;
using MELRERO.Core.Net.Http;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.Catalog;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.PowerShell;
using MELRERO.BusinessObjects.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.BusinessObjects.FileDownload
{
    /// <summary>
    /// Provides access to the appropriate <see cref="FileSetDownload"/> object, given the configuration of the console.
    /// Local only, distribution client, custom location, or update from vendor.
    /// </summary>
    public sealed class DownloadSourceBuilder
    {
        private readonly TimeSpan _downloadInactivityTimeout;
        private readonly TimeSpan _eventReportingInterval;
        private readonly ConsoleDownloadLocations _sources;

        /// <summary>
        /// Both fields stay null until LoadDistributionServerIfNecessaryAsync fills them. After
        /// that, every later call on this instance reuses them without going back to the
        /// repository.
        /// </summary>
        private DistributionServer _definitionsDistributionServer;
        private DistributionServer _patchesDistributionServer;

        public const string PowerShellModuleFolder = "PowerShellModules";

        /// <summary>
        /// Defaults to a progress reporting interval of 2.5 seconds and to the inactivity timeout
        /// set in STEnvironment.
        /// </summary>
        public DownloadSourceBuilder(ConsoleDownloadLocations sources)
            : this(sources, eventReportingInterval: TimeSpan.FromSeconds(2.5), downloadInactivityInterval: STEnvironment.DownloadInactivityTimeout)
        {
        }

        public DownloadSourceBuilder(ConsoleDownloadLocations sources, TimeSpan eventReportingInterval)
            : this(sources, eventReportingInterval: eventReportingInterval, downloadInactivityInterval: STEnvironment.DownloadInactivityTimeout)
        {
        }

        /// <summary>
        /// sources is stored as given and is not checked here. Every routing property and method
        /// below reads it.
        /// </summary>
        public DownloadSourceBuilder(ConsoleDownloadLocations sources, TimeSpan eventReportingInterval, TimeSpan downloadInactivityInterval)
        {
            _sources = sources;
            _eventReportingInterval = eventReportingInterval;
            _downloadInactivityTimeout = downloadInactivityInterval;
        }

        #region Properties

        private bool DefinitionsUseCustomLocation => _sources.DefinitionsDownloadSourceOption == DownloadSourceOption.CustomLocation;

        /// <summary>
        /// Both the option and a positive id are required. For example, option DistributionServer
        /// with id 0 is false here; because the custom location check also fails for that option,
        /// the definitions come from the vendor.
        /// </summary>
        private bool DefinitionsUseDistributionServer => _sources.DefinitionsDownloadSourceOption == DownloadSourceOption.DistributionServer && _sources.DefinitionsDistributionServerId > 0;

        /// <summary>
        /// Unlike the distribution server checks, this needs no id. Only the option value decides.
        /// </summary>
        private bool PatchesUseCustomLocation => _sources.PatchesDownloadSourceOption == DownloadSourceOption.CustomLocation;

        #endregion Properties

        public async Task<FileSetDownloadModel> CreateFileSetDownloadAsync(WindowsIdentity identity, FileSet fileSet, CancellationToken cancellationToken)
        {
            Argument.NotNull(fileSet, nameof(fileSet));

            // Any PatchFileSet instance is routed by the patch settings. Every other FileSet type
            // is routed by the definitions settings.
            if (fileSet is PatchFileSet)
            {
                if (IsPatchDistributionServerConfigured(_sources))
                {   // patches from distribution server
                    // This must run first, because _patchesDistributionServer is null until it is
                    // loaded.
                    await LoadDistributionServerIfNecessaryAsync(cancellationToken).ConfigureAwait(false);
                    return await CreateFileSetDownloadForDistributionServerAsync(identity, _patchesDistributionServer, fileSet, cancellationToken).ConfigureAwait(false);
                }
                // If no distribution server is configured, a patch set with this option uses the
                // custom location. Otherwise control falls through to the vendor download at the
                // end.
                if (PatchesUseCustomLocation)
                {
                    // from custom location
                    return new FileSetDownloadModel(CreateFileSetDownloadForCustomLocation(_sources.PatchesCustomLocation, fileSet));
                }
            }
            else
            {  
                if (DefinitionsUseDistributionServer)
                {   // definitions from distribution server
                    // The loader fills both server fields when their ids are positive, not only
                    // the definitions server.
                    await LoadDistributionServerIfNecessaryAsync(cancellationToken).ConfigureAwait(false);
                    return await CreateFileSetDownloadForDistributionServerAsync(identity, _definitionsDistributionServer, fileSet, cancellationToken).ConfigureAwait(false);
                }
                // If no branch above returns, the set is downloaded from the vendor with no
                // credential.
                if (DefinitionsUseCustomLocation)
                {
                    // from custom location
                    return new FileSetDownloadModel(CreateFileSetDownloadForCustomLocation(_sources.DefinitionsCustomLocation, fileSet));
                }
            }

            // from storage blob
            return new FileSetDownloadModel(CreateFileSetDownloadForVendor(fileSet));
        }

        /// <summary>
        /// Creates a properly configured <see cref="HttpClient"/> which can be used to download files from a distribution server.
        /// </summary>
        public static HttpClient CreateHttpClient()
        {
            // The caller owns the returned client and must dispose it. If adding the user agent
            // fails, the client is disposed before the exception is rethrown, so no
            // half-configured client is left behind.
            var httpClient = new HttpClient();
            try
            {
                httpClient.AddUserAgent();
            }
            catch (Exception)
            {
                httpClient.Dispose();
                throw;
            }
            return httpClient;
        }

        #region patches

        /// <summary>
        /// Creates an instance of <see cref="SingleFileDownload"/> which can be used to download the specified
        /// <paramref name="downloadableFile"/> from either a distribution server, a custom location, or from the vendor.
        /// </summary>
        public async Task<SingleFileDownload> CreatePatchDownloadAsync(WindowsIdentity identity, string destinationDirectory, DownloadableFile downloadableFile, CancellationToken cancellationToken)
        {
            // Uses the same patch routing order as CreateFileSetDownloadAsync, but produces one
            // SingleFileDownload instead of a FileSetDownload.
            if (IsPatchDistributionServerConfigured(_sources))
            {   // patches from distribution server
                return await CreatePatchDownloadForDistributionServerAsync(identity, destinationDirectory, downloadableFile, cancellationToken).ConfigureAwait(false);
            }

            // A custom location gets no credential. The vendor route passes no DownloadSource at
            // all.
            return PatchesUseCustomLocation ?
                CreatePatchDownloadForCustomLocation(destinationDirectory, downloadableFile) : // from custom location
                CreatePatchDownloadForVendor(destinationDirectory, downloadableFile); // from storage blob
        }

        /// <summary>
        /// Creates an instance of <see cref="IReadOnlyList{SingleFileDownload}"/> which can be used to download all files specified
        /// by the <paramref name="downloadableSet"/> from either a distribution server, a custom location, or from the vendor.
        /// </summary>
        public async Task<IReadOnlyList<SingleFileDownload>> CreatePatchDownloadsAsync(WindowsIdentity identity, string destinationDirectory, FileSet downloadableSet, CancellationToken cancellationToken)
        {
            // The check happens before routing, so a null set fails the same way for every source.
            Argument.NotNull(downloadableSet, nameof(downloadableSet));

            if (IsPatchDistributionServerConfigured(_sources))
            {   // patches from distribution server
                return await CreatePatchDownloadsForDistributionServerAsync(identity, destinationDirectory, downloadableSet, cancellationToken).ConfigureAwait(false);
            }
            
            return PatchesUseCustomLocation ?
                CreatePatchDownloadsForCustomLocation(destinationDirectory, downloadableSet) : // from custom location
                CreatePatchDownloadsForVendor(destinationDirectory, downloadableSet); // from storage blob
        }

        #endregion patches

        #region FileSets

        /// <summary>
        /// These factories only build file sets. Where each set is downloaded from is chosen later,
        /// when a set is passed to CreateFileSetDownloadAsync.
        /// </summary>
        public static FileSet CreatePowerShellModuleFileSet(string destinationDirectory, IEnumerable<ModuleCatalogModule> toDownload)
        {
            return new PowerShellModuleFileSet(destinationDirectory, toDownload);
        }

        public static FileSet CreatePrerequisiteFileSet(string destinationDirectory, FileOverwriteBehavior overwriteBehavior)
        {
            // The prerequisite list is read from ProtectCatalog each time this is called.
            IReadOnlyList<WindowsPrerequisite> prerequisites = ProtectCatalog.WindowsPrerequisiteFiles;
            return new WindowsPrerequisiteFileSet(destinationDirectory, overwriteBehavior, prerequisites);
        }

        public static FileSet CreateScriptCatalogFileSet(string destinationDirectory)
        {
            return new ScriptCatalogFileSet(destinationDirectory);
        }

        public static StandardFileSet CreateStandardFileSet(string destinationDirectory, FileOverwriteBehavior overwriteBehavior)
        {
            // The set covers ProtectCatalog.CoreFiles. The caller decides through
            // overwriteBehavior whether existing files are replaced.
            return new StandardFileSet(destinationDirectory, overwriteBehavior, ProtectCatalog.CoreFiles);
        }

        public static VersionsFileSet CreateVersionsFileSet()
        {
            // Both the source address and the target folder come from STEnvironment, so this
            // factory takes no arguments.
            return new VersionsFileSet(STEnvironment.ManifestUri, STEnvironment.DataFilesDirectory);
        }

        #endregion FileSets

        #region Helpers
        /// <summary>
        /// Determines if the specified <paramref name="sources"/> indicate that we are downloading patches from
        /// a particular distribution server, or from a custom location.
        /// </summary>
        /// <param name="sources">An instance of <see cref="ConsoleDownloadLocations"/>.</param>
        /// <returns><see langword="true"/> if the <paramref name="sources"/> indicate we should be downloading patch
        /// content from a user-defined location other than the vendor.</returns>
        public static bool IsUserDefinedPatchSource(ConsoleDownloadLocations sources)
        {
            Argument.NotNull(sources, nameof(sources));

            // The distribution server half of the test also needs a positive id. For example,
            // option DistributionServer with id 0 gives false, while option CustomLocation gives
            // true whatever the ids are.
            return IsPatchDistributionServerConfigured(sources) || sources.PatchesDownloadSourceOption == DownloadSourceOption.CustomLocation;
        }

        private FileSetDownload CreateFileSetDownloadForCustomLocation(string customLocation, FileSet fileSet)
        {
            // The source Uri is the custom location combined with the set's SourceSubdirectory.
            // The null credential means the location is read without a stored credential.
            return new FileSetDownload(fileSet,
                customLocation,
                new Uri(Path.Combine(customLocation, fileSet.SourceSubdirectory)),
                null,
                _downloadInactivityTimeout,
                3,
                _eventReportingInterval);
        }

        private async Task<FileSetDownloadModel> CreateFileSetDownloadForDistributionServerAsync(WindowsIdentity identity, DistributionServer distributionServer, FileSet fileSet, CancellationToken cancellationToken)
        {
            // The credential is looked up before the download is built. It is null when no
            // credential usage exists or when decryption fails.
            var credential = await GetClientCredentialsForDistributionServerAsync(identity, distributionServer, cancellationToken)
                .ConfigureAwait(false);
            // The same credential goes into both the model and the FileSetDownload. Callers such
            // as FileSetDownloader wrap the model in a using block.
            return new FileSetDownloadModel(
                credential,
                new FileSetDownload(fileSet,
                distributionServer.Name,
                CreateUriForDistributionServer(distributionServer, fileSet),
                credential,
                _downloadInactivityTimeout,
                3,
                _eventReportingInterval));
        }

        private FileSetDownload CreateFileSetDownloadForVendor(FileSet fileSet)
        {
            // This overload gets no source Uri or credential. Its inactivity timeout comes from
            // STEnvironment, not from the value given to the constructor.
            return new FileSetDownload(fileSet, STEnvironment.DownloadInactivityTimeout,
                3,
                _eventReportingInterval);
        }

        private SingleFileDownload CreatePatchDownloadForCustomLocation(string destinationDir, DownloadableFile downloadableFile)
        {
            // The custom location string serves as both the source name and the Uri. The Uri
            // constructor throws UriFormatException if the string is neither an absolute URI nor a
            // rooted path.
            var source = new DownloadSource(_sources.PatchesCustomLocation, new Uri(_sources.PatchesCustomLocation), null);
            return new SingleFileDownload(downloadableFile, destinationDir, source);
        }

        private async Task<SingleFileDownload> CreatePatchDownloadForDistributionServerAsync(WindowsIdentity identity, string destinationDir, DownloadableFile downloadableFile, CancellationToken cancellationToken)
        {
            // This loads the cached server before _patchesDistributionServer is read below.
            await LoadDistributionServerIfNecessaryAsync(cancellationToken).ConfigureAwait(false);
            var credential = await GetClientCredentialsForDistributionServerAsync(identity, _patchesDistributionServer, cancellationToken)
               .ConfigureAwait(false);
            // The port is only overridden for Http and Https clients that have ClientPort set.
            // Unlike CreateUriForDistributionServer, no SourceSubdirectory is appended, so the
            // file is resolved against the server's client address.
            var uriBuilder = new UriBuilder(_patchesDistributionServer.ClientAddress);
            if (_patchesDistributionServer.ClientType == DistributionClientType.Http ||
                _patchesDistributionServer.ClientType == DistributionClientType.Https)
            {
                if (_patchesDistributionServer.ClientPort.HasValue)
                {
                    uriBuilder.Port = _patchesDistributionServer.ClientPort.Value;
                }
            }
            var source = new DownloadSource(_patchesDistributionServer.Name, uriBuilder.Uri, credential);
            return new SingleFileDownload(downloadableFile, destinationDir, source);
        }

        private static SingleFileDownload CreatePatchDownloadForVendor(string destinationDir, DownloadableFile downloadableFile)
        {
            return new SingleFileDownload(downloadableFile, destinationDir);
        }

        private SingleFileDownload[] CreatePatchDownloadsForCustomLocation(string destinationDir, FileSet downloadableSet)
        {
            var source = new DownloadSource(_sources.PatchesCustomLocation, new Uri(_sources.PatchesCustomLocation), null);
            return downloadableSet.FilesInSet.Select(file => new SingleFileDownload(file, destinationDir, source)).ToArray();
        }

        private async Task<SingleFileDownload[]> CreatePatchDownloadsForDistributionServerAsync(WindowsIdentity identity, string destinationDir, FileSet downloadableSet, CancellationToken cancellationToken)
        {
            // Server loading here is given CancellationToken.None, so only the credential lookup
            // can be cancelled by the caller.
            await LoadDistributionServerIfNecessaryAsync(CancellationToken.None).ConfigureAwait(false);
            var credential = await GetClientCredentialsForDistributionServerAsync(identity, _patchesDistributionServer, cancellationToken)
                .ConfigureAwait(false);
            var uriBuilder = new UriBuilder(_patchesDistributionServer.ClientAddress);
            if (_patchesDistributionServer.ClientType == DistributionClientType.Http ||
                _patchesDistributionServer.ClientType == DistributionClientType.Https)
            {
                if (_patchesDistributionServer.ClientPort.HasValue)
                {
                    uriBuilder.Port = _patchesDistributionServer.ClientPort.Value;
                }
            }
            // One DownloadSource, with one credential, is shared by every file in the set.
            var source = new DownloadSource(_patchesDistributionServer.Name, uriBuilder.Uri, credential);
            return downloadableSet.FilesInSet.Select(file => new SingleFileDownload(file, destinationDir,source)).ToArray();
        }

        private static SingleFileDownload[] CreatePatchDownloadsForVendor(string destinationDir, FileSet downloadableSet)
        {
            // Each file is downloaded from the vendor into destinationDir, with no shared source.
            return downloadableSet.FilesInSet.Select(file => new SingleFileDownload(file, destinationDir)).ToArray();
        }

        private static Uri CreateUriForDistributionServer(DistributionServer distributionServer, FileSet fileSet)
        {
            var uriBuilder = new UriBuilder(distributionServer.ClientAddress);
            if (!String.IsNullOrEmpty(fileSet.SourceSubdirectory))
            {
                uriBuilder.Path = Path.Combine(uriBuilder.Path, fileSet.SourceSubdirectory);
            }
            if (distributionServer.ClientType == DistributionClientType.Http ||
                distributionServer.ClientType == DistributionClientType.Https)
            {
                if (distributionServer.ClientPort.HasValue)
                {
                    uriBuilder.Port = distributionServer.ClientPort.Value;
                }
            }
            return uriBuilder.Uri;
        }

        private static async Task<Credential> GetClientCredentialsForDistributionServerAsync(
            WindowsIdentity identity, DistributionServer ds, CancellationToken cancellationToken)
        {
            // Credential usages are stored per user. They are looked up for the service user given
            // by the certificate adapter, not for the identity passed in.
            IUserCredentialUsageRepository repo = RepositoryFactory.Current.CreateInstance<IUserCredentialUsageRepository>();

            IUserCertificateManagerAdapter userCertificateAdapter = UserCertificateManagerAdapter.Create();
            CredentialUser serviceUser = userCertificateAdapter.GetForService();

            IReadOnlyList<UserCredentialUsage> credentialUsages = await
                repo.FindAsync(serviceUser, UserCredentialUsageType.DistributionServerClient,
                    new int[] { ds.Id }, cancellationToken).ConfigureAwait(false);

            // No usage means the server is reached without a credential, and the download goes
            // ahead with null.
            if (credentialUsages.Count == 0)
                return null; // No credential needed

            // More than one usage for the same server and user is treated as an error, and an
            // exception is thrown instead of picking one.
            if (credentialUsages.Count > 1)
                throw new ArgumentOutOfRangeException(
                    $"No client credential usage found for distribution server '{ds.Name}'.");

            // get credential

            UserCredentialUsage credentialUsage = credentialUsages[0];

            IUserCredentialRepository credRepo =
                RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>();

            IReadOnlyList<UserCredential> crednentials =
                await credRepo.FindAsync(new[] { credentialUsage.CredentialId }, cancellationToken).ConfigureAwait(false);

            // The usage must resolve to exactly one stored credential. Zero or more than one
            // throws an exception.
            if (crednentials.Count != 1)
                throw new ArgumentOutOfRangeException(
                    $"Expected 1 client credential for distribution server '{ds.Name}' but found {crednentials.Count}.");

            UserCredential userCredential = crednentials[0];

            try
            {
                // The stored credential is decrypted through the certificate adapter for the given
                // identity and service user.
                return userCredential.ToCredential(userCertificateAdapter, identity, serviceUser);
            }
            catch (CryptographicException ex)
            {
                // On a decryption failure the error is logged and null is returned, so the
                // download still goes ahead without a credential instead of failing.
                Trace.Out().Error(ex, "Could not decrypt client credential for distribution server '{0}'.", ds.Name);
                return null; // no credentials if they can't be decrypted.
            }
        }

        private static bool IsPatchDistributionServerConfigured(ConsoleDownloadLocations sources)
        {
            // For example, option DistributionServer with PatchesDistributionServerId 3 gives
            // true, while the same option with id 0 gives false.
            return sources.PatchesDownloadSourceOption == DownloadSourceOption.DistributionServer && sources.PatchesDistributionServerId > 0;
        }

        /// <summary>
        /// Loads the distribution servers, if they are configured and not already loaded
        /// </summary>
        private async Task LoadDistributionServerIfNecessaryAsync(CancellationToken cancellationToken)
        {
            // One repository instance is created lazily and shared by both lookups below.
            IDistributionServerRepository repo = null;
            // A server is only fetched when its field is still null and its id is positive, so
            // repeat calls cost nothing once both are loaded.
            if (_definitionsDistributionServer == null && _sources.DefinitionsDistributionServerId > 0)
            {
                repo = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();
                try
                {
                    _definitionsDistributionServer = await repo.FindAsync(_sources.DefinitionsDistributionServerId, cancellationToken)
                       .ConfigureAwait(false);
                }
                catch (InvalidOperationException ex)
                {
                    // The failure is logged and then rethrown. The field stays null, so the next
                    // call tries the lookup again.
                    Trace.Out().Error(ex);
                    throw;
                }

            }
            // This check runs whether or not the definitions lookup above ran.
            if (_patchesDistributionServer == null && _sources.PatchesDistributionServerId > 0)
            {
                if (repo == null)
                {
                    repo = RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>();
                }
                try
                {
                    _patchesDistributionServer = await repo.FindAsync(_sources.PatchesDistributionServerId, cancellationToken)
                       .ConfigureAwait(false);
                }
                catch (InvalidOperationException ex)
                {
                    Trace.Out().Error(ex);
                    throw;
                }

            }
        }
        #endregion Helpers
    }
}
