using MELRERO.Deployment.Distribution;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Deployment.Protect.DistributionServer {
    /// <summary>
    /// This class represents the base information required to create a
    /// directory on a distribution server.
    /// </summary>
    public sealed class DistributionServerDirectoryInformation {
        #region Fields
        private readonly DistributionDirectoryContent 
            _distributionDirectoryContent;
        private readonly List<DistributionFileInfo> _distributionFileInfos;
        private readonly bool _pruneUnreferencedFiles;
        private readonly bool _reportAllFileStatus;
        private readonly string _subDirectoryName;
        #endregion Fields

        #region Ctor
        internal DistributionServerDirectoryInformation(
            string subDirectoryName,
            DistributionDirectoryContent distributionDirectoryContent,
            IEnumerable<DistributionFileInfo> distributionFileInfosToPush,
            bool pruneUnreferencedFiles,
            bool reportAllFileStatus
        ) {

            _subDirectoryName = subDirectoryName;
            // The directory content is stored as given and may be null; readers of the property
            // must allow for that.
            _distributionDirectoryContent = distributionDirectoryContent;
            // The input sequence is copied into a private list here, so later changes to the
            // caller's collection do not affect this object, and a null sequence throws at this
            // line.
            _distributionFileInfos = distributionFileInfosToPush.ToList();
            _pruneUnreferencedFiles = pruneUnreferencedFiles;
            _reportAllFileStatus = reportAllFileStatus;
        }
        #endregion Ctor

        #region Public Properties
        /// <summary>
        /// Gets the (potentially null) <see cref="DistributionDirectoryContent"/>
        /// the <see cref="DistributionServerDirectoryInformation" /> was created
        /// with.
        /// </summary>
        public DistributionDirectoryContent DistributionDirectoryContent {
            get { return _distributionDirectoryContent; }
        }

        /// <summary>
        /// ReadOnly List of <see cref="DistributionFileInfo"/>.
        /// </summary>
        public IReadOnlyList<DistributionFileInfo> DistributionFileInfo {
            get { return _distributionFileInfos; }
        }

        /// <summary>
        /// ReadOnly Copy of Distribution File info that only contains files
        /// that need to be synchronized.
        /// </summary>
        public IReadOnlyList<DistributionFileInfo> 
        DistributionFileInfoToSynchronizeAndReportOn {
            get {
                // When not every file status is reported, only files not already up to date are
                // returned, so a directory whose files are all current yields an empty list.
                if (!_reportAllFileStatus) {
                    // A new list is built on every get, so repeated reads cost a full filter pass
                    // each time and never return the same instance.
                    IReadOnlyList<DistributionFileInfo> distributionFileInfos =
                        DistributionFileInfo.Where(
                            status =>
                                status.DistributionFileStatus
                                != DistributionFileStatus.
                                    UpToDate
                        )
                        .ToList();

                    return distributionFileInfos;
                }

                // In report-all mode the live list is returned, so it reflects any files added
                // later through Add.
                return DistributionFileInfo;
            }
        }

        /// <summary>Gets the prune unreferenced files.</summary>
        public bool PruneUnreferencedFiles {
            get { return _pruneUnreferencedFiles; }
        }

        /// <summary>Gets the name of the subdirectory.</summary>
        /// <value>The name of the subdirectory.</value>
        public string SubdirectoryName {
            get { return _subDirectoryName; }
        }

        #endregion Public Properties

        #region Internal Methods
        /// <summary>
        /// This method will add elements to the
        /// <see cref="DistributionFileInfo"/> list.
        /// </summary>
        internal void Add(IEnumerable<DistributionFileInfo> 
                          distributionFileInfors) {
            // Add mutates the list that DistributionFileInfo exposes, so a caller holding that
            // read-only view sees the new entries; duplicates are not filtered out.
            _distributionFileInfos.AddRange(distributionFileInfors);
        }
        #endregion Internal Methods
    }
}
