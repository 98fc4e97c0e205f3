/*
 * Bundles the server and IP range accessors loaded from the database with per-server client and
 * publisher credential dictionaries, so the repository can hand them all to
 * DistributionServerModel in one object.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.DistributionServers.DbAccess;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Wraps a set of server data for easier passing to the <see cref="DistributionServerModel"/> type.
    /// </summary>
    internal sealed class RelayServerDataWrapper
    {
        private readonly IList<RelayIPRangeAccessor> _ipRangeAccessors;
        private readonly IList<RelayServerAccessor> _relayServerAccessors;
        /// <summary>
        /// Keyed by server id and assigned after construction; the model constructor removes each
        /// entry it uses, so building a model alters the dictionary.
        /// </summary>
        private Dictionary<Int32, Services.Credentials.EnvelopedCmsUserCredential> _clientCredentials;
        private Dictionary<Int32, Services.Credentials.EnvelopedCmsUserCredential> _publisherCredentials;


        internal RelayServerDataWrapper( IList<RelayServerAccessor> relayServerAccessors, IList<RelayIPRangeAccessor> ipRangeAccessors )
        {
            // The lists are stored as given, not copied.
            _relayServerAccessors = relayServerAccessors;
            _ipRangeAccessors = ipRangeAccessors;
        }


        internal Dictionary<Int32, Services.Credentials.EnvelopedCmsUserCredential> ClientCredentials
        {
            get { return _clientCredentials; }
            // Both repository model methods set this before building the model.
            set { _clientCredentials = value; }
        }


        internal IList<RelayIPRangeAccessor> IPRangeAccessors
        {
            get { return _ipRangeAccessors; }
        }


        internal Dictionary<Int32, Services.Credentials.EnvelopedCmsUserCredential> PublisherCredentials
        {
            get { return _publisherCredentials; }
            set { _publisherCredentials = value; }
        }


        internal IList<RelayServerAccessor> ServerAccessors
        {
            get { return _relayServerAccessors; }
        }
    }
}
