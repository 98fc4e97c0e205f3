using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.PowerShell;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.CustomPatch.Data;
using MELRERO.Data;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Distribution;
using MELRERO.Engines.Catalog;
using SoftwareManagerWin32 = MELRERO.Core.Win32.NetworkCredentials;

namespace MELRERO.Deployment.Protect.DistributionServer
{
    /// <summary>
    /// Entry point for comparing a central patch or data store with distribution servers. Every
    /// public method validates its arguments and then funnels into one per-server loop that builds
    /// a single report.
    /// </summary>
    public static class DistributionServerFacade
    {
        #region Fields

        internal const string DefaultFileSearchPattern = "*";
        internal const string DefaultWindowsPatchCatalogDeletaFileSearchString = "*.zip";
        internal const string PowerShellModuleFileSearchString = "*.*";

        #endregion

        #region Methods

        /// <summary>
        /// Build a report of difference between source's files and designated distribution servers. The report is generated asynchronously
        /// </summary>
        /// <param name="source">The digital source</param>
        /// <param name="targets">Collection of distribution servers</param>
        /// <param name="cancellationToken">The cancellation token the cancel operation</param>
        /// <returns>The report of differences between source and targets</returns>
        public static Task<DistributionServerSyncInformation> GetPatchFileReportAsync( string source,
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            CancellationToken cancellationToken )
        {
            // Both arguments must be non-empty. The source folder is read once here, before any
            // server is contacted.
            Argument.NotNullOrEmpty( source, "source" );
            Argument.NotNullOrEmpty( targets, "targets" );

            FileInfo[] sourceFiles = null;

            try
            {
                sourceFiles = DistributionServerInformation.GetPatchFiles( source );
            }
            catch ( UnauthorizedAccessException ex )
            {
                // Only access denied on the source is wrapped, so callers can tell a source
                // problem apart from per-server errors. Any other exception from reading the
                // source propagates unchanged.
                throw new DistributionSourceAccessException( ex.Message, ex );
            }

            // Patch files are compared only at the root of the synchronize path with pattern "*".
            // Nothing is pruned, and the report is limited to the source files.
            SubDirectoryConfiguration subfolderWithSourceFiles = new SubDirectoryConfiguration( sourceFiles );
            SubDirectoryConfiguration[] subDirectoryConfigurations = { subfolderWithSourceFiles };

            return CreateDistributionServerSyncInformationAsync( subDirectoryConfigurations, targets, cancellationToken );
        }

        /// <summary>
        /// Gets the synchronization instructions contains subdirectory path and collection of Filename and hash value of sourcefiles and hash value file targets target. 
        /// </summary>
        /// <param name="source">The source directory</param>
        /// <param name="targets">The collection of target destinations</param>
        /// <param name="dataFiles">True if synchronization is being done on data files</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The comparison information between source directory and target destinations</returns>
        public static Task<DistributionServerSyncInformation> GetSynchronizationInstructionsAsync( string source, 
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            bool dataFiles,
            CancellationToken cancellationToken )
        {
            Argument.NotNullOrEmpty( source, "source" );
            Argument.NotNullOrEmpty( targets, "targets" );

            return CreateDistributionServerSyncInformationAsync( source, targets, dataFiles, cancellationToken );
        }

        /// <summary>
        /// Gets the synchronization instructions contains subdirectory path and collection of Filename and hash value of sourcefiles and hash value file targets target. 
        /// </summary>
        /// <param name="source">The source directory</param>
        /// <param name="targets">The collection of target destinations</param>
        /// <param name="dataFiles">True if synchronization is being done on data files</param>
        /// <param name="candidateFiles">Filter list of files candidates showing differences</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The comparison information between source directory and target destinations</returns>
        public static Task<DistributionServerSyncInformation> GetSynchronizationInstructionsAsync( string source, 
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            bool dataFiles,
            IReadOnlyCollection<string> candidateFiles,
            CancellationToken cancellationToken )
        {
            Argument.NotNullOrEmpty( source, "source" );
            Argument.NotNullOrEmpty( targets, "targets" );
            // An empty candidate list is rejected here, even though GetPatchFiles would treat an
            // empty filter as "no files".
            Argument.NotNullOrEmpty( candidateFiles, "candidateFiles" );

            return CreateDistributionServerSyncInformationAsync( source, targets, candidateFiles, dataFiles, cancellationToken );
        }

        /// <summary>
        /// Performs asynchronous tasks to build comparison information.
        /// </summary>
        /// <param name="sourceSubDirectoryContents">The collection of subdirectory configuration</param>
        /// <param name="targets">The collection of target destinations</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The comparison information between source and target destinations</returns>
        private static async Task<DistributionServerSyncInformation> CreateDistributionServerSyncInformationAsync(
            IReadOnlyCollection<SubDirectoryConfiguration> sourceSubDirectoryContents,
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            CancellationToken cancellationToken )
        {
            // The current user is resolved once, before the loop. Every server's stored credential
            // is looked up for this user and decrypted with this user's certificate.
            CredentialUser currentUser = ( (ICredentialUserContext)UserCertificateManagerAdapter.Create() ).GetCurrent();
            List<DistributionServerInformation> distributionServerDirectories = new List<DistributionServerInformation>();

            // Servers are processed one at a time, awaiting each credential lookup in turn. The
            // resulting list has one entry per target in target order, whether that server
            // succeeded or failed.
            foreach ( MELRERO.Data.Protect.DistributionServers.DistributionServer ds in targets )
            {
                EnvelopedCmsUserCredential userCredential = await GetCredentialsAsync( ds.Id, currentUser, cancellationToken ).ConfigureAwait( false );
                // Cancellation is checked only between servers. Once the file comparison for a
                // server has started inside RunAs, it runs to the end.
                cancellationToken.ThrowIfCancellationRequested();

                DistributionServerInformation distributionServerInformation = new DistributionServerInformation( ds );

                try
                {
                    // A null credential means no stored credential was found for this user and
                    // server. It is still passed to RunAs rather than skipping the server.
                    Credential credential = null;
                    if ( null != userCredential )
                    {
                        // The certificate store is opened read-only and disposed as soon as
                        // decryption is done, so the certificate is never held for the rest of the
                        // server's scan.
                        using ( UserCertificateManager manager = UserCertificateManager.CreateReadOnly() )
                        {
                            using ( X509Certificate2 cert = manager.Find( currentUser.SubjectKeyIdentifier ) )
                            {
                                credential = EncryptedCredentialAdapter.DecryptToCredential( userCredential, cert );
                            }
                        }
                    }

                    // All directory enumeration for a server has to happen inside this delegate,
                    // so that remote file access runs under that server's credential.
                    SoftwareManagerWin32.RunAs( credential, () =>
                    {
                        foreach ( SubDirectoryConfiguration sdc in sourceSubDirectoryContents )
                        {
                            // Each subfolder configuration is compared in sequence. A failure
                            // inside one configuration is recorded on the server object rather
                            // than thrown, so the remaining configurations still run.
                            distributionServerInformation.GetFilesOnDistributionServer( sdc.SubDirectoryPath,
                                sdc.Sourcefiles, sdc.SearchPattern, sdc.PruneUnreferencedFiles, sdc.ReportOnAllFiles );
                        }

                        // The server is added only after every subfolder is scanned. If RunAs
                        // throws, this line is skipped and the catch below adds an error entry for
                        // the server instead.
                        distributionServerDirectories.Add( distributionServerInformation );
                    } );
                }
                catch ( SecurityException ex )
                {
                    Trace.Out().Error( ex );
                    // The loop does not stop on a security failure. The server is reported with a
                    // connection error and the next server is processed.
                    distributionServerDirectories.Add( new DistributionServerInformation( ds, SyncError.CannotConnectToRemoteMachine ) );
                }
                catch ( Win32Exception ex )
                {
                    Trace.Out().Error( ex );
                    // A Win32 failure is handled the same way as a security failure, so one
                    // unreachable server never aborts the whole report.
                    distributionServerDirectories.Add( new DistributionServerInformation( ds, SyncError.CannotConnectToRemoteMachine ) );
                }
            }

            return new DistributionServerSyncInformation( distributionServerDirectories );
        }

        /// <summary>
        /// Performs asynchronous tasks to build comparison information based on datafiles or patchfiles flag.
        /// </summary>
        /// <param name="source">DataFiles or PatchFiles directory</param>
        /// <param name="targets">Distribution servers</param>
        /// <param name="dataFiles">True if synchronization is being done on data files</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The comparison information between source and target destinations</returns>
        private static Task<DistributionServerSyncInformation> CreateDistributionServerSyncInformationAsync( string source,
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            bool dataFiles,
            CancellationToken cancellationToken )
        {
            // Patch files.
            if ( !dataFiles )
            {
                // Without a candidate filter, patch mode compares every file found in the source
                // folder.
                return GetPatchFileReportAsync( source, targets, cancellationToken );
            }

            // In data-file mode the source argument is ignored. The file list is built from the
            // environment's data files directory and the catalogs.
            IReadOnlyCollection<SubDirectoryConfiguration> subDirectoryConfigurations = GetDataDirectoryContents();

            return CreateDistributionServerSyncInformationAsync( subDirectoryConfigurations, targets, cancellationToken );
        }

        /// <summary>
        /// Performs asynchronous tasks to build comparison information based 
        /// on datafiles, patchfiles and candidate file filter.
        /// </summary>
        /// <param name="source">Directory to use as source of truth</param>
        /// <param name="targets">Distribution servers</param>
        /// <param name="candidateFiles">Filter list of files candidates</param>
        /// <param name="dataFiles">True if synchronization is being done on data files</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The comparison information between source and target destinations</returns>
        private static Task<DistributionServerSyncInformation> CreateDistributionServerSyncInformationAsync( string source,
            IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> targets,
            IReadOnlyCollection<string> candidateFiles,
            bool dataFiles,
            CancellationToken cancellationToken )
        {
            // Patch files.
            if ( !dataFiles )
            {
                // Only source files whose names appear in candidateFiles are compared. The match
                // is exact, because the HashSet is built with its default comparer.
                SubDirectoryConfiguration sdc = new SubDirectoryConfiguration( DistributionServerInformation.GetPatchFiles( source, candidateFiles ) );

                return CreateDistributionServerSyncInformationAsync( new[] { sdc }, targets, cancellationToken );
            }

            // The candidate filter does not apply to data files. The full data directory set is
            // always compared.
            IReadOnlyCollection<SubDirectoryConfiguration> subDirectoryConfigurations = GetDataDirectoryContents();

            return CreateDistributionServerSyncInformationAsync( subDirectoryConfigurations, targets, cancellationToken );
        }

        /// <summary>
        /// Generates the Delta directory content if it exists
        /// </summary>
        /// <param name="coreFile">The core file</param>
        /// <returns>The content of the delta directory</returns>
        private static SubDirectoryConfiguration GenDeltaDirectoryContent( CoreFile coreFile )
        {
            List<FileInfo> deltaFiles = new List<FileInfo>();

            // A core file with no delta folder path yields no delta subfolder configuration.
            if ( string.IsNullOrEmpty( coreFile.DeltaClientRelativePath ) )
            {
                // No Delta Dir Content, return null
                return null;
            }

            // Get delta filenames and paths in the catalog
            string deltaDirPath = Path.Combine( STEnvironment.DataFilesDirectory, coreFile.DeltaClientRelativePath );
            // Only deltas that have a download URI are kept, and each is reduced to the file name
            // of its URI path. For example, ".../x/a.zip" becomes "a.zip". Entries with an empty
            // path or name are dropped.
            IEnumerable<string> filesNamesInCatalog = coreFile.Deltas.Where( d => d.DownloadUri != null ).Select( delta => string.IsNullOrEmpty( delta.DownloadUri.AbsolutePath ) ? string.Empty : Path.GetFileName( delta.DownloadUri.AbsolutePath ) ).Where( deltaFileName => !string.IsNullOrEmpty( deltaFileName ) );

            foreach ( string deltaFile in filesNamesInCatalog )
            {
                // Only catalog deltas that exist locally are compared. Missing ones are just
                // logged, so a partial local delta set never fails the report.
                if ( File.Exists( Path.Combine( deltaDirPath, deltaFile ) ) ) 
                {
                    deltaFiles.Add( new FileInfo( Path.Combine( deltaDirPath, deltaFile ) ) );
                }
                else
                {
                    Trace.Out().Information( "Delta file name '{0}' Not Found", deltaFile );
                }
            }

            // If no delta file exists locally, the subfolder is skipped entirely. This means
            // nothing on the target is pruned when the local set is empty.
            if ( deltaFiles.Count <= 0 )
            {
                // No Delta Files, return null.
                return null;
            }

            // The delta folder is compared against "*.zip" on the target, with pruning and full
            // reporting enabled, so extra zip files there are reported.
            return new SubDirectoryConfiguration( coreFile.DeltaClientRelativePath, deltaFiles, DefaultWindowsPatchCatalogDeletaFileSearchString, true, true );
        }

        /// <summary>
        /// Generates the PowerShell module directory content
        /// </summary>
        /// <returns>The content of the PowerShell module directory</returns>
        private static SubDirectoryConfiguration GenPowerShellModuleDirectoryContent()
        {
            // The catalog is loaded again here. A null catalog or a catalog with no modules gives
            // no configuration.
            ModuleCatalog psCatalog = PowerShellScriptImporter.LoadModuleCatalog();
            List<FileInfo> psFiles = psCatalog?.Modules.Select( module => new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, "PowerShellModules", module.ZipFileName ) ) ).ToList();
            if ( psFiles?.Count > 0 )
            {
                // Module files are listed from the catalog and are not checked for local
                // existence. Unreferenced files are reported but not pruned.
                return new SubDirectoryConfiguration( "PowerShellModules", psFiles, PowerShellModuleFileSearchString, false, true );
            }

            return null;
        }

        /// <summary>
        /// Gets credentials for distribution server id i.e the certificate used to encrypt the credentials and the credentials themselves
        /// </summary>
        /// <param name="dsId">Distribution server id</param>
        /// <param name="user">Digital source user</param>
        /// <param name="cancellationToken">Cancellation token to cancel the operation</param>
        /// <returns>The credentials to use when accessing the distribution server.</returns>
        private static async Task<EnvelopedCmsUserCredential> GetCredentialsAsync( int dsId, CredentialUser user, CancellationToken cancellationToken )
        {
            IUserCredentialUsageRepository userCredentialUsageRepository = RepositoryFactory.Current.CreateInstance<IUserCredentialUsageRepository>();
            IReadOnlyCollection<UserCredentialUsage> userCredentialUsages = await userCredentialUsageRepository.FindAsync( user, UserCredentialUsageType.DistributionServer, new object[] { dsId }, cancellationToken ).ConfigureAwait( false );
            // Only the first credential usage for this server is used. If there is none, the
            // server is accessed with a null credential.
            UserCredentialUsage userCredentialUsage = userCredentialUsages.FirstOrDefault();
            if ( null == userCredentialUsage ) {
                return null;
            }

            IUserCredentialRepository userCredentialRepository = RepositoryFactory.Current.CreateInstance<IUserCredentialRepository>();
            UserCredential repository = (await userCredentialRepository.FindAsync( new [] { userCredentialUsage.CredentialId }, cancellationToken).ConfigureAwait( false )).FirstOrDefault();
            // This returns null when the usage points to a credential that no longer exists.
            return repository?.EnvelopedCmsUserCredential;
        }

        /// <summary>
        /// Gets the content of the data directory
        /// </summary>
        /// <returns>The content of the data directory</returns>
        private static IReadOnlyCollection<SubDirectoryConfiguration> GetDataDirectoryContents()
        {
            List<SubDirectoryConfiguration> subDirectoryConfigurations = new List<SubDirectoryConfiguration>();
            // The manifest files are always expected at the root of the data folder, whether or
            // not they exist locally.
            List<FileInfo> dataFiles = new List<FileInfo>
            {
                // Add the manifest files
                new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, "protect.manifest.xml" ) ),
                new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, "protect.manifest.zip" ) ),
            };

            // Add the core files
            dataFiles.AddRange( ProtectCatalog.CoreFiles.CoreFiles.Select( cf => new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, cf.Name ) ) ) );

            // Add the core packages
            dataFiles.AddRange( ProtectCatalog.CoreFiles.CorePackages.Select( cp => new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, cp.Name ) ) ) );

            // Add the windows prerequisites
            dataFiles.AddRange( ProtectCatalog.WindowsPrerequisiteFiles.Select( pf => new FileInfo( Path.Combine( STEnvironment.DataFilesDirectory, pf.FileName ) ) ) );

            // Add the custom files - Include only the files for the custom patches that are enabled.
            CustomFileCollection customFiles = new CustomFileCollection( STEnvironment.CustomPatchConfigFilePath );
            // Only files of enabled custom patches are included. These may come from outside the
            // data folder, because the paths are taken as given.
            dataFiles.AddRange( customFiles.SelectAllEnabledFiles().Select( file => new FileInfo( file ) ) );

            // All root-level data files go into one configuration with an empty subfolder.
            // Duplicate names are removed by that configuration's constructor.
            subDirectoryConfigurations.Add( new SubDirectoryConfiguration( dataFiles ) );

            SubDirectoryConfiguration sdcDelta = GenDeltaDirectoryContent( ProtectCatalog.WindowsPatchCatalogFile );
            if ( null != sdcDelta ) {
                subDirectoryConfigurations.Add( sdcDelta );
            }

            // This catalog load only decides whether to include modules at all.
            // GenPowerShellModuleDirectoryContent loads the catalog a second time.
            ModuleCatalog psCatalog = PowerShellScriptImporter.LoadModuleCatalog();
            if ( psCatalog == null )
            {
                // Do not add/include the PowerShell module information in the catalog
                return subDirectoryConfigurations;
            }

            SubDirectoryConfiguration sdcPsModules = GenPowerShellModuleDirectoryContent();
            if ( null != sdcPsModules) {
                subDirectoryConfigurations.Add( sdcPsModules );
            }

            return subDirectoryConfigurations;
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Represents overridden configuration of content on digital source
        /// </summary>
        private sealed class SubDirectoryConfiguration
        {
            #region Fields

            private readonly bool _pruneUnreferencedFiles;
            private readonly bool _reportOnAllFiles;
            private readonly string _searchPattern;
            private readonly IReadOnlyList<FileInfo> _sourcefiles;
            private readonly string _subDirectoryPath;

            #endregion

            #region Constructors and Destructors

            /// <summary>
            /// This is the root-folder configuration: empty subfolder, pattern "*", no pruning, and
            /// a report on source files only.
            /// </summary>
            internal SubDirectoryConfiguration( IEnumerable<FileInfo> sourceFiles ) : this( string.Empty, sourceFiles, DefaultFileSearchPattern, false, false )
            {
            }

            internal SubDirectoryConfiguration( string subDirectoryName, IEnumerable<FileInfo> sourceFiles, string searchPattern, bool pruneUnreferencedFiles, bool reportOnAllFiles )
            {
                // Source files are keyed by name, ignoring case, and the first one wins. So
                // "A.zip" and "a.zip" from different folders count as one file.
                Dictionary<string, FileInfo> dictionary = new Dictionary<string, FileInfo>( StringComparer.OrdinalIgnoreCase );
                // The Where filter reads the dictionary as it is being filled, so a duplicate name
                // later in the sequence is skipped instead of throwing on Add.
                foreach ( FileInfo file in sourceFiles.Where( file => !dictionary.ContainsKey( file.Name ) ) )
                {
                    dictionary.Add( file.Name, file );
                }

                _searchPattern = searchPattern;
                _sourcefiles = dictionary.Values.ToArray();
                _subDirectoryPath = subDirectoryName;
                _pruneUnreferencedFiles = pruneUnreferencedFiles;
                _reportOnAllFiles = reportOnAllFiles;
            }

            #endregion

            #region Properties

            /// <summary>
            /// Delta directory files flag, if true unreferenced delta files on the target will be deleted
            /// </summary>
            internal bool PruneUnreferencedFiles
            {
                get { return _pruneUnreferencedFiles; }
            }

            /// <summary>
            /// If true all files on the target will be enumerated
            /// </summary>
            internal bool ReportOnAllFiles
            {
                get { return _reportOnAllFiles; }
            }

            /// <summary>
            /// The search filter pattern used to enumerate files on the target
            /// </summary>
            internal string SearchPattern
            {
                get { return _searchPattern; }
            }

            /// <summary>
            /// Collection of source files
            /// </summary>
            internal IReadOnlyList<FileInfo> Sourcefiles
            {
                get { return _sourcefiles; }
            }

            /// <summary>
            /// Subdirectory path
            /// </summary>
            internal string SubDirectoryPath
            {
                get { return _subDirectoryPath; }
            }

            #endregion
        }

        #endregion
    }
}
