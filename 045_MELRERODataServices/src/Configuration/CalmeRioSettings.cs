using System;
using MELRERO.Core;

namespace MELRERO.Data.Services.Configuration
{
    /// <summary>
    /// Represents CalmeRio-related settings. This class cannot be inherited.
    /// </summary>
    public sealed class CalmeRioSettings
    {
        /// <summary>
        /// The default maximum amount of time an API call will wait, 10 minutes.
        /// </summary>
        public static readonly TimeSpan DefaultApiTimeout = TimeSpan.FromMinutes(10.0);

        /// <summary>
        /// The default port to use for HTTP connections.
        /// </summary>
        public const Int32 DefaultHttpPort = 5985;

        /// <summary>
        /// The default port to use for HTTPS connections.
        /// </summary>
        public const Int32 DefaultHttpsPort = 5986;

        /// <summary>
        /// The default value to use for whether to use SSL for HTTPS connections.
        /// </summary>
        public const Boolean DefaultUseSsl = false;

        #region Fields

        /// <summary>
        /// The field defaults to false, matching DefaultUseSsl.
        /// </summary>
        private Boolean _useSsl;
        private TimeSpan _apiTimeout = DefaultApiTimeout;
        /// <summary>
        /// The port starts at the HTTP default, which is the default while UseSsl is false. Setting
        /// UseSsl does not move the port, so IsDefaultPort can turn false without the port
        /// changing.
        /// </summary>
        private Int32 _port = DefaultHttpPort;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the API timeout value. This value determines the maximum amount of time any API call may take.
        /// </summary>
        public TimeSpan ApiTimeout
        {
            get { return _apiTimeout; }
            set
            {
                // A negative timeout is rejected. Zero is accepted.
                Argument.Nonnegative(value, "value");
                _apiTimeout = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether port and UseSsl both have their default values.
        /// If this value is true, then neither value will be serialized.
        /// </summary>
        public Boolean IsDefaultPort { get { return _useSsl ? _port == DefaultHttpsPort : _port == DefaultHttpPort; } }

        /// <summary>
        /// Gets or sets the port to use in conjunction with a machine's DNS name to establish
        /// an HTTPS connection with PowerShell API.
        /// </summary>
        public Int32 Port
        {
            get { return _port; }
            set { _port = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use SSL when establishing an HTTPS connection
        /// with PowerShell API.
        /// </summary>
        public Boolean UseSsl
        {
            get { return _useSsl; }
            set { _useSsl = value; }
        }

        /// <summary>
        /// Gets the default port to use given the <see cref="UseSsl"/> value.
        /// </summary>
        /// <param name="useSsl">Indicates whether to use SSL to for HTTPS connections.</param>
        /// <returns>The default port.</returns>
        public static Int32 GetDefaultPort(Boolean useSsl)
        {
            // Returns 5986 for SSL and 5985 otherwise. This is the same pairing that IsDefaultPort
            // tests.
            return useSsl ? DefaultHttpsPort : DefaultHttpPort;
        }

        #endregion
    }
}
