namespace MELRERO.Data.Services.Configuration
{
    using System;
    using System.Globalization;
    using MELRERO.Core;
    using MELRERO.Data.Services.Properties;

    /// <summary>
    /// Represents the configuration settings for email notifications.
    /// </summary>
    public sealed class EmailSettings
    {
        private const string AuthenticatedName = "Authenticated";
        private const string EnabledName = "Enabled";
        private const string EnableSslName = "EnableSsl";
        private const string HostName = "Host";
        private const string PortName = "Port";
        private const string SenderName = "Sender";

        private bool _authenticated;
        private bool _enabled;
        private bool _enableSsl;
        /// <summary>
        /// Starts empty although the setter rejects empty, so an unconfigured instance differs from
        /// anything a caller can assign.
        /// </summary>
        private string _host = string.Empty;
        private int _port = DefaultPort;
        private string _sender = string.Empty;

        /// <summary>
        /// The default SMTP host port number.
        /// </summary>
        public const int DefaultPort = 25;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailSettings" /> class.
        /// </summary>
        public EmailSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailSettings" /> class from the specified property bag.
        /// </summary>
        public EmailSettings( PropertyBag properties )
        {
            Argument.NotNull( properties, "properties" );

            _authenticated = properties.SelectValue( AuthenticatedName, false );
            _enabled = properties.SelectValue( EnabledName, false );
            _enableSsl = properties.SelectValue( EnableSslName, false );
            // Loading from a bag bypasses the non-empty checks of Host and Sender, so empty
            // strings can come back from here.
            _host = properties.SelectValue( HostName, string.Empty );
            // The stored port is taken as is, without the 0 to 65535 check the setter applies.
            _port = properties.SelectValue( PortName, DefaultPort );
            _sender = properties.SelectValue( SenderName, string.Empty );
        }

        /// <summary>
        /// Determines whether the SMTP host server credentials are used to authenticate the client.
        /// </summary>
        public bool Authenticated
        {
            get { return _authenticated; }
            set { _authenticated = value; }
        }

        /// <summary>
        /// Determines whether email notifications are enabled.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// Gets or sets whether the sender's email client uses TLS connections.
        /// </summary>
        public bool EnableSsl
        {
            get { return _enableSsl; }
            set { _enableSsl = value; }
        }

        /// <summary>
        /// Gets or sets the mail server host that will be used to send email messages.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is the empty string.</exception>
        public string Host
        {
            get { return _host; }
            set
            {
                // Null and empty both throw; once assigned, the host cannot be cleared through
                // this property.
                Argument.NotNullOrEmpty( value, "value" );
                _host = value;
            }
        }

        /// <summary>
        /// Gets or sets the mail server port number that will be used to send email messages.
        /// </summary>
        public int Port
        {
            get { return _port; }
            set
            {
                // Inclusive range 0 to 65535, matching what a TCP port can hold.
                if ( value < 0 || value > 65535 )
                {
                    string message = string.Format( CultureInfo.CurrentCulture, Resources.MustBeBetween_2, 0, 65535 );
                    throw new ArgumentOutOfRangeException( "value", value, message );
                }
                _port = value;
            }
        }

        /// <summary>
        /// Gets or sets the email "from" address of the sender.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is the empty string.</exception>
        public string Sender
        {
            get { return _sender; }
            set
            {
                Argument.NotNullOrEmpty( value, "value" );
                _sender = value;
            }
        }

        /// <summary>
        /// Returns a new <see cref="MELRERO.Core.PropertyBag"/> that represents the current property set.
        /// </summary>
        public PropertyBag ToPropertyBag()
        {
            // Only non-default values are written; false flags, empty strings and port 25 are
            // omitted and come back as the same defaults on load.
            PropertyBag result = new PropertyBag();

            if ( _authenticated )
            {
                result.AddOrUpdate( AuthenticatedName, _authenticated );
            }

            if ( _enabled )
            {
                result.AddOrUpdate( EnabledName, _enabled );
            }

            if ( _enableSsl )
            {
                result.AddOrUpdate( EnableSslName, _enableSsl );
            }

            if ( !string.IsNullOrEmpty( _host ) )
            {
                result.AddOrUpdate( HostName, _host );
            }

            // A port set back to 25 produces no entry, which reads the same as never set.
            if ( _port != DefaultPort )
            {
                result.AddOrUpdate( PortName, _port );
            }

            if ( !string.IsNullOrEmpty( _sender ) )
            {
                result.AddOrUpdate( SenderName, _sender );
            }

            return result;
        }
    }
}
