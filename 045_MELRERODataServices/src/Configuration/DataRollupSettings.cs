namespace MELRERO.Data.Services.Configuration
{
    using System;
    using System.Globalization;
    using MELRERO.Core;
    using MELRERO.Data.Services.Properties;
    using Linq = System.Linq;

    /// <summary>
    /// Represents the data rollup settings that are stored in client databases.
    /// </summary>
    public sealed class DataRollupSettings
    {
        private bool _enabled;
        private string _hostName;
        private bool _keepImportedFiles;
        private bool _receiveEnabled;

        /// <summary>
        /// The default interval between rollup cycles.
        /// </summary>
        public static readonly TimeSpan DefaultInterval = TimeSpan.FromHours( 4 );

        /// <summary>
        /// The default maximum age of results to transfer in a rollup cycle.
        /// </summary>
        public static readonly TimeSpan DefaultMaxResultAge = TimeSpan.FromDays( 365 );

        /// <summary>
        /// The default port used to receive data.
        /// </summary>
        public const int DefaultPort = 3121;

        /// <summary>
        /// The maximum allowed value for <see cref="Interval"/>.
        /// </summary>
        public static readonly TimeSpan MaxInterval = TimeSpan.FromDays( 7 );

        /// <summary>
        /// The minimum allowed value for <see cref="Interval"/>.
        /// </summary>
        public static readonly TimeSpan MinInterval = TimeSpan.FromMinutes( 10 );

        /// <summary>
        /// The default of 4 hours lies inside the 10 minute to 7 day range the setter enforces.
        /// </summary>
        private TimeSpan _interval = DefaultInterval;
        private TimeSpan _maxResultAge = DefaultMaxResultAge;
        private int _port = DefaultPort;

        /// <summary>
        /// Gets or sets a value indicating whether data is rolled up and sent to other databases.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Gets or sets an address of the machine to which data is sent if <see cref="Enabled"/> is <c>true</c>.
        /// </summary>
        public string HostName
        {
            get { return _hostName; }
            set { _hostName = value; }
        }

        /// <summary>
        /// Gets or sets the interval to wait between rollup cycles.
        /// </summary>
        public TimeSpan Interval
        {
            get { return _interval; }
            set
            {
                // Both bounds are inclusive: exactly 10 minutes or exactly 7 days is accepted.
                if ( value < MinInterval || value > MaxInterval )
                {
                    string message = string.Format( CultureInfo.CurrentCulture, Resources.MustBeBetween_2, MinInterval, MaxInterval );
                    throw new ArgumentOutOfRangeException( "value", value, message );
                }
                _interval = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to keep .stcb files after reading.
        /// </summary>
        public bool KeepImportedFiles
        {
            get { return _keepImportedFiles; }
            set { _keepImportedFiles = value; }
        }

        /// <summary>
        /// Sets the internal value of the <see cref="Interval"/> property, bypassing validation.
        /// </summary>
        /// <remarks>For internal use only.</remarks>
        internal void SetIntervalInternal( TimeSpan interval )
        {
            // Skips the range check, so values outside MinInterval to MaxInterval can be held and
            // later returned by Interval.
            _interval = interval;
        }

        /// <summary>
        /// Gets or sets the maximum age of results to transfer in a rollup cycle.
        /// </summary>
        public TimeSpan MaxResultAge
        {
            get { return _maxResultAge; }
            set
            {
                // Zero is allowed here, unlike the positive-only checks elsewhere; only negative
                // ages throw.
                Argument.Nonnegative( value, "value" );
                _maxResultAge = value;
            }
        }

        /// <summary>
        /// Gets or sets a port on the <see cref="HostName"/> machine to which data is sent if <see cref="Enabled"/> is <c>true</c>.
        /// </summary>
        public int Port
        {
            get { return _port; }
            set
            {
                // Range 0 to 65535 inclusive; port 0 passes this check.
                if ( value < 0 || value > 65535 )
                {
                    string message = string.Format( CultureInfo.CurrentCulture, Resources.MustBeBetween_2, 0, 65535 );
                    throw new ArgumentOutOfRangeException( "value", value, message );
                }
                _port = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether data is received from other databases.
        /// </summary>
        public bool ReceiveEnabled
        {
            get { return _receiveEnabled; }
            set { _receiveEnabled = value; }
        }
    }
}
