using System;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.DistributionServers
{
    ///<summary>
    ///  Contains details of a single distribution server/relay.
    ///</summary>
    public sealed class DistributionServer : IKeyedType<int>
    {
        private readonly RelayServerAccessor _accessor;
        private EnvelopedCmsUserCredential _clientCredential;
        private EnvelopedCmsUserCredential _synchronizeCredential;

        ///<summary>
        ///  Create a new instance of <see cref="DistributionServer"/>.
        ///</summary>
        public DistributionServer()
        {
            // These defaults give a new server values for every required column except the name.
            // RelayName stays null, so Name must be set before the accessor can pass its
            // null-field check on insert.
            _accessor = new RelayServerAccessor
            {
                AutoSync = false,
                RelayID = -1,
                RelayClientHttpPort = 80,
                RelayClientSSL = false,
                RelayClientType = 1
            };
        }

        /// <summary>
        /// Credentials are held on this object, not in the accessor. Saving the accessor therefore
        /// does not store them.
        /// </summary>
        internal DistributionServer(RelayServerAccessor accessor, EnvelopedCmsUserCredential synchronize, EnvelopedCmsUserCredential client)
        {
            _accessor = accessor;
            _synchronizeCredential = synchronize;
            _clientCredential = client;
        }

        /// <summary>
        /// Servers built here have no credentials, so both HasClientCredentials and
        /// HasSynchronizeCredentials return false until the credentials are assigned.
        /// </summary>
        private DistributionServer(RelayServerAccessor accessor)
        {
            _accessor = accessor;
        }

        internal RelayServerAccessor Accessor
        {
            get { return _accessor; }
        }

        ///<summary>
        ///  Gets or sets a value indicating whether a synchronization should be started automatically when adding a new <see
        ///   cref="RelayIPRange"/>.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if synchronization should be started automatically when adding a new <see
        ///   cref="RelayIPRange"/>; otherwise, <see langword="false" />.
        ///</returns>
        public bool AutoSync
        {
            get { return _accessor.AutoSync; }
            set { _accessor.AutoSync = value; }
        }

        ///<summary>
        ///  Gets or sets the server's client address.
        ///</summary>
        ///<returns>
        ///  The server's client address.
        ///</returns>
        public Uri ClientAddress
        {
            get
            {
                // The stored client path must be an absolute URI, as with SynchronizePath.
                // Otherwise reading ClientAddress throws.
                return _accessor.RelayClientPath != null ? new Uri(_accessor.RelayClientPath, UriKind.Absolute) : null;
            }
            set { _accessor.RelayClientPath = value != null ? value.ToString() : null; }
        }

        ///<summary>
        ///  Gets or sets the credential used to access a distribution server's client.
        ///</summary>
        public EnvelopedCmsUserCredential ClientCredential
        {
            get { return _clientCredential; }
            set { _clientCredential = value; }
        }

        ///<summary>
        ///  Gets or sets the port used to connect to a distribution server's client.
        ///</summary>
        public int? ClientPort
        {
            // ClientPort and HttpPort read and write the same column, so setting either one
            // changes both.
            get { return _accessor.RelayClientHttpPort; }
            set { _accessor.RelayClientHttpPort = value; }
        }

        ///<summary>
        ///  Gets or sets the type of a distribution server client.
        ///</summary>
        public DistributionClientType ClientType
        {
            // The enum value is stored in a single byte column. Only values from 0 to 255 are
            // kept.
            get { return (DistributionClientType) _accessor.RelayClientType; }
            set { _accessor.RelayClientType = (byte) value; }
        }

        ///<summary>
        ///  Gets a value indicating whether credentials are specified for a distribution server's client.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if credentials are specified for a distribution server's client; otherwise, <see
        ///   langword="false" />.
        ///</returns>
        public bool HasClientCredentials
        {
            get { return _clientCredential != null; }
        }

        ///<summary>
        ///  Gets a value indicating whether credentials are specified for a distribution server's synchronize handler.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if credentials are specified for a distribution server's synchronize handler; otherwise, <see
        ///   langword="false" />.
        ///</returns>
        public bool HasSynchronizeCredentials
        {
            get { return _synchronizeCredential != null; }
        }

        ///<summary>
        ///  Gets or sets the HTTP port used to connect to a server.
        ///</summary>
        ///<returns>
        ///  The HTTP port used to connect to a server.
        ///</returns>
        public int? HttpPort
        {
            get { return _accessor.RelayClientHttpPort; }
            set { _accessor.RelayClientHttpPort = value; }
        }

        ///<summary>
        ///  Gets the unique ID of a server.
        ///</summary>
        ///<returns>
        ///  The unique ID of a server.
        ///</returns>
        public int Id
        {
            // Id and UniqueId both return the relay ID. On an unsaved server they return -1.
            get { return _accessor.RelayID; }
        }

        ///<summary>
        ///  Gets the unique ID of a server.
        ///</summary>
        public int UniqueId
        {
            get { return Id; }
        }

        ///<summary>
        ///  Gets a value indicating whether a server has not been saved yet.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if a server has not been saved yet; otherwise, <see langword="false" />.
        ///</returns>
        public bool IsNew
        {
            // A new server carries the ID -1 from the public constructor until an insert replaces
            // it with the identity value the database returns. Any other value counts as saved.
            get { return _accessor.RelayID == -1; }
        }

        ///<summary>
        ///  Gets a value indicating whether a server is synchronized.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if a server is synchronized; otherwise, <see langword="false" />.
        ///</returns>
        public bool IsSynchronized
        {
            get { return !string.IsNullOrWhiteSpace(SynchronizePath?.AbsolutePath); }
        }

        ///<summary>
        ///  Gets or sets the name of a server.
        ///</summary>
        ///<returns>
        ///  The name of a server.
        ///</returns>
        public string Name
        {
            get { return _accessor.RelayName; }
            set
            {
                // An ordinal comparison skips the assignment when the name is unchanged. The name
                // column then stays unmarked and is left out of the generated update.
                if (!string.Equals(_accessor.RelayName, value, StringComparison.Ordinal))
                {
                    _accessor.RelayName = value;
                }
            }
        }

        ///<summary>
        ///  Gets or sets the credential used to access a distribution server's synchronize handler.
        ///</summary>
        public EnvelopedCmsUserCredential SynchronizeCredential
        {
            get { return _synchronizeCredential; }
            set { _synchronizeCredential = value; }
        }

        ///<summary>
        ///  Gets or sets the full URL to the Management Console on the Distribution Server.
        ///</summary>
        ///<returns>
        ///  The full Url to the Management Console on Distribution Server.
        ///</returns>
        public Uri SynchronizePath
        {
            get
            {
                // The stored string must be an absolute URI. A relative or malformed value throws
                // from this getter rather than returning null.
                return _accessor.RelayConsolePath != null ? new Uri(_accessor.RelayConsolePath, UriKind.Absolute) : null;
            }
            set { _accessor.RelayConsolePath = value != null ? value.ToString() : null; }
        }

        ///<summary>
        ///  Gets or sets a value indicating whether SSL should be used when connecting to a server.
        ///</summary>
        ///<returns>
        ///  <see langword="true" /> if SSL should be used when connecting to a server; otherwise, <see langword="false" />.
        ///</returns>
        public bool UseSsl
        {
            get { return _accessor.RelayClientSSL; }
            set { _accessor.RelayClientSSL = value; }
        }

        ///<summary>
        ///  Returns a <see cref="string"/> that represents this instance.
        ///</summary>
        public override string ToString()
        {
            return _accessor.RelayName;
        }

        internal static DistributionServer Bind(RelayServerAccessor accessor)
        {
            // A missing row, meaning a null accessor, becomes a null server rather than an
            // exception.
            return accessor != null ? new DistributionServer(accessor) : null;
        }

        internal static DistributionServer[] Bind(System.Collections.Generic.IList<RelayServerAccessor> accessors)
        {
            // Each accessor is wrapped without credentials. A null list throws, while an empty
            // list gives an empty array.
            return accessors.Select(acc => new DistributionServer(acc)).ToArray();
        }
    }
}
