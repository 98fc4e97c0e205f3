using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Deployment.Distribution;

namespace MELRERO.Deployment.Protect.DistributionServer
{
    /// <summary>
    /// Holds the per-subfolder comparison results for one server, together with the first or last
    /// error hit while collecting them.
    /// </summary>
    public sealed class DistributionServerInformation
    {
        private readonly MELRERO.Data.Protect.DistributionServers.DistributionServer _distributionServer;

        internal DistributionServerInformation( MELRERO.Data.Protect.DistributionServers.DistributionServer distributionServer ) : this( distributionServer, SyncError.None )
        {
        }


        #region Fields

        /// <summary>
        /// Keys are subfolder paths, compared ignoring case. The empty string stands for the
        /// server's synchronize root.
        /// </summary>
        private readonly Dictionary<string, DistributionServerDirectoryInformation> _distributionServerDirectoryInformation =
            new Dictionary<string, DistributionServerDirectoryInformation>( StringComparer.OrdinalIgnoreCase );

        #endregion

        #region Constructors and Destructors

        internal DistributionServerInformation( MELRERO.Data.Protect.DistributionServers.DistributionServer distributionServer, SyncError syncError )
        {
            _distributionServer = distributionServer;
            _syncError = syncError;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The distribution server configuration
        /// </summary>
        public MELRERO.Data.Protect.DistributionServers.DistributionServer DistributionServer
        {
            get { return this._distributionServer; }
        }

        /// <summary>
        /// The content on the distribution server that is disporportionate with the source of truth.
        /// </summary>
        public IReadOnlyCollection<DistributionServerDirectoryInformation> DistributionServerDirectoryInformation
        {
            get { return _distributionServerDirectoryInformation.Values; }
        }

        /// <summary>
        /// True if any error occurs while the information is being gathered.
        /// </summary>
        public bool HasError
        {
            get { return SyncError != SyncError.None; }
        }

        /// <summary>
        /// If an error occurs, this will represent that error if successful, this will be.<see cref="SyncError.None"/>
        /// </summary>
        public SyncError SyncError
        {
            get { return _syncError; }
        }

        #endregion

        #region Methods

        private SyncError _syncError;
        /// <summary>
        /// Bind some files if there is an collision, that is already binded before.
        /// </summary>
        /// <param name="subdirectory"></param>
        /// <param name="sourceFiles"></param>
        /// <param name="searchPattern"></param>
        /// <param name="pruneUnreferencedFiles"></param>
        /// <param name="reportOnAllFilesFound"></param>
        internal void GetFilesOnDistributionServer( string subdirectory, IReadOnlyCollection<FileInfo> sourceFiles, string searchPattern, bool pruneUnreferencedFiles, bool reportOnAllFilesFound )
        {
            try
            {
                DistributionServerDirectoryInformation rdsdi;
                // When a subfolder is seen again, the existing directory listing is reused. The
                // new source files are merged into it, and the first call's pattern and flags are
                // kept.
                if ( _distributionServerDirectoryInformation.TryGetValue( subdirectory, out rdsdi ) )
                {
                    rdsdi.Add( rdsdi.DistributionDirectoryContent.GetDistributionFileInfo( sourceFiles ) );
                    return;
                }

                // An empty subfolder maps to the synchronize root itself. Otherwise the subfolder
                // is combined with the root's local path.
                DistributionDirectoryContent distributionDirectoryContent = DistributionDirectoryContent.CreateDistributionDirectoryContents(
                    string.IsNullOrEmpty( subdirectory ) ? _distributionServer.SynchronizePath.LocalPath : Path.Combine( _distributionServer.SynchronizePath.LocalPath, subdirectory ),
                    searchPattern,
                    false );

                var changes = distributionDirectoryContent.GetDistributionFileInfo( sourceFiles );

                _distributionServerDirectoryInformation.Add( subdirectory, new DistributionServerDirectoryInformation( subdirectory, distributionDirectoryContent, changes, pruneUnreferencedFiles, reportOnAllFilesFound ) );
            }
            catch ( SecurityException ex )
            {
                Trace.Out().Error( ex );
                _syncError = SyncError.CannotConnectToRemoteMachine;
            }
            catch ( ArgumentException ex )
            {
                Trace.Out().Error( ex );
                _syncError = SyncError.InvalidPath;
            }
            catch ( DirectoryNotFoundException ex )
            {
                Trace.Out().Error( ex );
                _syncError = SyncError.DirectoryNotFound;
            }
            catch(PathTooLongException ex)
            {
                Trace.Out().Error( ex );
                _syncError = SyncError.InvalidPath;
            }
            catch ( IOException ex )
            {
                Trace.Out().Error( ex );
                // The HResult is cast to uint so it can be compared with the unsigned Win32
                // HRESULT constant below.
                uint errorCode = unchecked((uint)ex.HResult);

                if (errorCode == 0x80070043)
                {
                    _syncError = SyncError.NetworkNameNotFound;
                    return;
                }

                _syncError = SyncError.CannotConnectToRemoteMachine;
            }
        }

        /// <summary>
        /// Retrieves the list of patch catalog files
        /// </summary>
        /// <param name="path">
        /// The path where resides the patch catalog files
        /// </param>
        internal static FileInfo[] GetPatchFiles( string path )
        {
            DirectoryInfo source = new DirectoryInfo( path );
            // Only the top level of the folder is listed. Subfolders of the source are never
            // compared.
            return source.EnumerateFiles( DistributionServerFacade.DefaultFileSearchPattern ).ToArray();
        }

        /// <summary>
        /// Retrieves a filtered list of patch catalog files
        /// </summary>
        /// <param name="path">The path where resides the patch catalog files</param>
        /// <param name="fileFilter">The candidate files to be filtered by </param> 
        internal static IReadOnlyList<FileInfo> GetPatchFiles( string path, IEnumerable<string> fileFilter )
        {
            // An empty filter returns no files without touching the disk.
            if ( !fileFilter.Any() )
            {
                // We have no candidate files 
                return new FileInfo[0];
            }

            var sourceFiles = GetPatchFiles( path );
            var hash = new HashSet<string>( fileFilter );
            var files = new List<FileInfo>( fileFilter.Count() );
            
            // Apply the candidate file filter to only target relevant file candidate
            files.AddRange( sourceFiles.Where( localFile => hash.Contains( localFile.Name ) ) );
            
            return files;
        }

        #endregion
    }
}
