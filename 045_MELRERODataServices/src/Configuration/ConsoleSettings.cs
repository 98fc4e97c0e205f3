namespace MELRERO.Data.Services.Configuration
{
    using System;
    using MELRERO.Core;
    using MELRERO.Data.Services.Machines;

    /// <summary>
    /// Represents configuration settings that are related to the Console.
    /// </summary>
    public sealed class ConsoleSettings
    {
        private bool _autoDownloadData = DefaultAutoDownloadData;
        private bool _autoDownloadPatches = DefaultAutoDownloadPatches;
        private ConnectionMethod _connectionMethod = DefaultConnectionMethod;
        /// <summary>
        /// Starts at eight operations per processor, so the default differs between machines.
        /// </summary>
        private int _maxEngineOperationCount = DefaultMaxEngineOperationCount;
        private bool _rolesEnabled;
        private bool _usesProxy;

        /// <summary>
        /// The default value for <see cref="AutoDownloadData"/>.
        /// </summary>
        public const bool DefaultAutoDownloadData = true;

        /// <summary>
        /// The default value for <see cref="AutoDownloadPatches"/>.
        /// </summary>
        public const bool DefaultAutoDownloadPatches = true;

        /// <summary>
        /// The default value for <see cref="ConnectionMethod"/>.
        /// </summary>
        public const ConnectionMethod DefaultConnectionMethod = ConnectionMethod.IPAddress;

        /// <summary>
        /// Gets or sets a value indicating whether new data should be automatically downloaded.
        /// </summary>
        public bool AutoDownloadData
        {
            get { return _autoDownloadData; }
            set { _autoDownloadData = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether new patches should be automatically downloaded.
        /// </summary>
        public bool AutoDownloadPatches
        {
            get { return _autoDownloadPatches; }
            set { _autoDownloadPatches = value; }
        }

        /// <summary>
        /// Gets or sets the method used to connect to machines.
        /// </summary>
        public ConnectionMethod ConnectionMethod
        {
            get { return _connectionMethod; }
            set { _connectionMethod = value; }
        }

        /// <summary>
        /// Retrieves the default <see cref="MaxEngineOperationCount"/> for the current machine's resources.
        /// </summary>
        public static int DefaultMaxEngineOperationCount
        {
            get { return _defaultMaxEngineOperationCount; }
        }

        /// <summary>
        /// Retrieves or sets the maximum number of simultaneous engine operations to handle.
        /// </summary>
        public int MaxEngineOperationCount
        {
            get { return _maxEngineOperationCount; }
            set
            {
                // Zero and negative counts throw; there is no upper bound.
                Argument.Positive( value, "value" );
                _maxEngineOperationCount = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether roles are enabled.
        /// </summary>
        public bool RolesEnabled
        {
            get { return _rolesEnabled; }
            set { _rolesEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a proxy server is used to connect to MELRERO Network.
        /// </summary>
        public bool UsesProxy
        {
            get { return _usesProxy; }
            set { _usesProxy = value; }
        }

        /// <summary>
        /// Read once at type initialisation; e.g. 4 processors gives 32.
        /// </summary>
        private static readonly int _defaultMaxEngineOperationCount = 8 * Environment.ProcessorCount;
    }
}
