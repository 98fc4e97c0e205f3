/*
 * Holds the cloud connection settings and converts them to and from a PropertyBag keyed by
 * "Cloud."-prefixed names. The PropertyBag constructor reads each key with a fallback default,
 * turning empty URI strings into null and a stored tick count into a TimeSpan. ToPropertyBag does
 * the reverse and skips any value equal to the constructor's fallback, so a key left out of the
 * bag reads back as that same default. The parameterless constructor leaves every URI and the key
 * identifier null, the Guid empty and the interval at fifteen minutes.
 */
namespace MELRERO.Data.Services.Configuration
{
    using System;
    using MELRERO.Core;

    /// <summary>
    /// Represents the configuration settings for Cloud Support.
    /// </summary>
    public sealed class CloudSupportSettings
    {
        /// <summary>
        /// Key names under which each setting is stored in the PropertyBag; the constructor and
        /// ToPropertyBag must use the same constant for a value to survive a round trip.
        /// </summary>
        private const string CloudAgentResultsStsUri = "Cloud.AgentResultsStsUri";
        private const string CloudAgentResultsUri = "Cloud.AgentResultsUri";
        private const string CloudAgentSupportStsUri = "Cloud.AgentSupportStsUri";
        private const string CloudAgentSupportUri = "Cloud.AgentSupportUri";
        private const string CloudAuthSubjectKeyIdentifier = "Cloud.AuthenticationSubjectKeyIdentifier";
        private const string CloudConsoleCloudSynchronizationStsUri = "Cloud.ConsoleCloudSynchronizationStsUri";
        private const string CloudConsoleCloudSynchronizationUri = "Cloud.ConsoleCloudSynchronizationUri";
        private const string CloudDelegateCompanyId = "Cloud.DelegateCompanyId";
        private const string CloudRemoteSyncEnrolled = "Cloud.RemoteSyncEnrolled";
        private const string CloudSyncInterval = "Cloud.SyncInterval";

        /// <summary>
        /// A null URI means the endpoint is not configured, and ToPropertyBag then writes no entry
        /// for it.
        /// </summary>
        private Uri _agentResultsStsUri;
        private Uri _agentResultsUri;
        private Uri _agentSupportStsUri;
        private Uri _agentSupportUri;
        private string _cloudAuthenticationSubjectKeyIdentifier;
        private Uri _consoleCloudSynchronizationStsUri;
        private Uri _consoleCloudSynchronizationUri;
        private Guid _delegateCompanyId;
        private bool _remoteSyncEnrolled;
        private TimeSpan _syncInterval = DefaultSyncInterval;

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Data.Services.Configuration.CloudSupportSettings"/> class.
        /// </summary>
        public CloudSupportSettings()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MELRERO.Data.Services.Configuration.CloudSupportSettings"/> class
        /// from the specified properties.
        /// </summary>
        public CloudSupportSettings( PropertyBag properties )
        {
            // Fails on a null bag before any field is assigned.
            Argument.NotNull( properties, "properties" );

            // A null fallback lets a missing key leave the identifier null, which ToPropertyBag in
            // turn omits; an empty string, by contrast, would be written back.
            _cloudAuthenticationSubjectKeyIdentifier = properties.SelectValue( CloudAuthSubjectKeyIdentifier, (string)null );
            _delegateCompanyId = properties.SelectValue( CloudDelegateCompanyId, Guid.Empty );

            // Each URI is read with an empty-string fallback so that a missing or empty entry
            // becomes null; a non-empty string that is not a valid absolute URI makes the Uri
            // constructor throw, and construction fails.
            string uriString = properties.SelectValue( CloudConsoleCloudSynchronizationUri, string.Empty );
            _consoleCloudSynchronizationUri = uriString.Length == 0 ? null : new Uri( uriString );
            uriString = properties.SelectValue( CloudConsoleCloudSynchronizationStsUri, string.Empty );
            _consoleCloudSynchronizationStsUri = uriString.Length == 0 ? null : new Uri( uriString );

            uriString = properties.SelectValue( CloudAgentResultsUri, string.Empty );
            _agentResultsUri = uriString.Length == 0 ? null : new Uri( uriString );
            uriString = properties.SelectValue( CloudAgentResultsStsUri, string.Empty );
            _agentResultsStsUri = uriString.Length == 0 ? null : new Uri( uriString );

            uriString = properties.SelectValue( CloudAgentSupportUri, string.Empty );
            _agentSupportUri = uriString.Length == 0 ? null : new Uri( uriString );
            uriString = properties.SelectValue( CloudAgentSupportStsUri, string.Empty );
            _agentSupportStsUri = uriString.Length == 0 ? null : new Uri( uriString );

            // Missing means not enrolled; ToPropertyBag writes this key only when the value is
            // true.
            _remoteSyncEnrolled = properties.SelectValue( CloudRemoteSyncEnrolled, false );

            // The interval is stored as a tick count (long), so the fallback is the default's
            // ticks; for example 15 minutes is 9,000,000,000 ticks. Unlike the SyncInterval
            // setter, this path does not check that the value is positive.
            _syncInterval = new TimeSpan( properties.SelectValue( CloudSyncInterval, DefaultSyncInterval.Ticks ) );
        }

        /// <summary>
        /// Represents the default synchronization interval.
        /// </summary>
        public static readonly TimeSpan DefaultSyncInterval = TimeSpan.FromMinutes( 15 );

        /// <summary>
        /// Gets/Sets the Agent Results STS URI.
        /// </summary>
        public Uri AgentResultsStsUri
        {
            get { return _agentResultsStsUri; }
            set { _agentResultsStsUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Agent Results URI.
        /// </summary>
        public Uri AgentResultsUri
        {
            get { return _agentResultsUri; }
            set { _agentResultsUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Agent Support STS URI.
        /// </summary>
        public Uri AgentSupportStsUri
        {
            get { return _agentSupportStsUri; }
            set { _agentSupportStsUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Agent Support URI.
        /// </summary>
        public Uri AgentSupportUri
        {
            get { return _agentSupportUri; }
            set { _agentSupportUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Cloud Authentication Certificate SubjectKeyIdentifier.
        /// </summary>
        public string CloudAuthenticationSubjectKeyIdentifier
        {
            get { return _cloudAuthenticationSubjectKeyIdentifier; }
            set { _cloudAuthenticationSubjectKeyIdentifier = value; }
        }

        /// <summary>
        /// Gets/Sets the Console Cloud Synchronization STS URI.
        /// </summary>
        public Uri ConsoleCloudSynchronizationStsUri
        {
            get { return _consoleCloudSynchronizationStsUri; }
            set { _consoleCloudSynchronizationStsUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Console Cloud Synchronization URI.
        /// </summary>
        public Uri ConsoleCloudSynchronizationUri
        {
            get { return _consoleCloudSynchronizationUri; }
            set { _consoleCloudSynchronizationUri = value; }
        }

        /// <summary>
        /// Gets/Sets the Delegate CompanyId.
        /// </summary>
        public Guid DelegateCompanyId
        {
            get { return _delegateCompanyId; }
            set { _delegateCompanyId = value; }
        }

        /// <summary>
        /// Gets/Sets whether the Console has been enrolled in Remote Sync.
        /// </summary>
        public bool RemoteSyncEnrolled
        {
            get { return _remoteSyncEnrolled; }
            set { _remoteSyncEnrolled = value; }
        }

        /// <summary>
        /// Gets/Sets the synchronization interval.
        /// </summary>
        public TimeSpan SyncInterval
        {
            get { return _syncInterval; }
            set 
            { 
                // Validates through Argument.Positive before storing the value.
                Argument.Positive( value, "value" );
                _syncInterval = value; 
            }
        }

        /// <summary>
        /// Returns a new <see cref="MELRERO.Core.PropertyBag"/> that represents the current property set.
        /// </summary>
        public PropertyBag ToPropertyBag()
        {
            // Builds a fresh bag on each call, so later changes to this instance do not alter bags
            // returned earlier.
            PropertyBag result = new PropertyBag();

            // URIs are written as AbsoluteUri strings, the form the constructor parses back with
            // new Uri.
            if ( _agentResultsUri != null )
            {
                result.AddOrUpdate( CloudAgentResultsUri, _agentResultsUri.AbsoluteUri );
            }
            if ( _agentResultsStsUri != null )
            {
                result.AddOrUpdate( CloudAgentResultsStsUri, _agentResultsStsUri.AbsoluteUri );
            }

            if ( _agentSupportUri != null )
            {
                result.AddOrUpdate( CloudAgentSupportUri, _agentSupportUri.AbsoluteUri );
            }
            if ( _agentSupportStsUri != null )
            {
                result.AddOrUpdate( CloudAgentSupportStsUri, _agentSupportStsUri.AbsoluteUri );
            }

            // The test is for null only, so an empty identifier is still written.
            if ( _cloudAuthenticationSubjectKeyIdentifier != null )
            {
                result.AddOrUpdate( CloudAuthSubjectKeyIdentifier, _cloudAuthenticationSubjectKeyIdentifier );
            }

            if ( _consoleCloudSynchronizationUri != null )
            {
                result.AddOrUpdate( CloudConsoleCloudSynchronizationUri, _consoleCloudSynchronizationUri.AbsoluteUri );
            }
            if ( _consoleCloudSynchronizationStsUri != null )
            {
                result.AddOrUpdate( CloudConsoleCloudSynchronizationStsUri, _consoleCloudSynchronizationStsUri.AbsoluteUri );
            }

            // An empty Guid matches the constructor's fallback and is left out.
            if ( _delegateCompanyId != Guid.Empty )
            {
                result.AddOrUpdate( CloudDelegateCompanyId, _delegateCompanyId );
            }

            // Only true is written; false is the constructor's fallback.
            if ( _remoteSyncEnrolled )
            {
                result.AddOrUpdate( CloudRemoteSyncEnrolled, _remoteSyncEnrolled );
            }

            // Omitted when equal to the fifteen-minute default, since the constructor restores
            // that default for a missing key.
            if ( _syncInterval != DefaultSyncInterval )
            {
                // Written as ticks to match the long value the constructor reads.
                result.AddOrUpdate( CloudSyncInterval, _syncInterval.Ticks );
            }

            return result;
        }
    }
}
