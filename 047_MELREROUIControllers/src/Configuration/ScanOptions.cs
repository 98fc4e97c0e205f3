/*
 * Holds scan settings as a plain mutable object with defaults set in code; nothing here reads or
 * writes configuration, and setters do no range checks, so zero or negative timeouts are kept as
 * given.
 */
namespace MELRERO.UI.Controllers.Configuration
{
    using System;

    public sealed class ScanOptions
    {
        private bool _browseListOnly;
        /// <summary>
        /// Defaults: connection timeouts of 5 and 10 for the two kinds, template id 1, an import
        /// timeout of 20 minutes, global exclusion and replacement patches on, and browse-list-only
        /// off.
        /// </summary>
        private short _connectionTimeout = 5;
        private int _defaultScanTemplateId = 1;
        private short _nixConnectionTimeout = 10;
        private TimeSpan _patchScanResultsImportTimeout = TimeSpan.FromMinutes(20.0);
        private bool _useGlobalExclusion = true;
        private bool _useReplacementPatches = true;

        /// <summary>
        /// Internal, so only code in this assembly can create instances.
        /// </summary>
        internal ScanOptions()
        {
        }

        public bool BrowseListOnly
        {
            get { return _browseListOnly; }
            set { _browseListOnly = value; }
        }

        public short ConnectionTimeout
        {
            get { return _connectionTimeout; }
            set { _connectionTimeout = value; }
        }

        public int DefaultPatchScanTemplateId
        {
            get { return _defaultScanTemplateId; }
            set { _defaultScanTemplateId = value; }
        }

        public short NixConnectionTimeout
        {
            get { return _nixConnectionTimeout; }
            set { _nixConnectionTimeout = value; }
        }

        public TimeSpan PatchScanResultsImportTimeout
        {
            get { return _patchScanResultsImportTimeout; }
            set { _patchScanResultsImportTimeout = value; }
        }

        public bool UseGlobalExclusion
        {
            get { return _useGlobalExclusion; }
            set { _useGlobalExclusion = value; }
        }

        public bool UseReplacementPatches
        {
            get { return _useReplacementPatches; }
            set { _useReplacementPatches = value; }
        }
    }
}
