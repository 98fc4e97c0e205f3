using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Provides a view of distribution servers and IP address ranges.
    /// </summary>
    public sealed class DistributionServerModel
    {
        private readonly Dictionary<Int32, IPRange> _ranges;
        private readonly Dictionary<Int32, DistributionServer> _servers;


        /// <summary>
        /// Servers are loaded first because each range is checked against the server map that
        /// results.
        /// </summary>
        internal DistributionServerModel( [NotNull] RelayServerDataWrapper dataWrapper )
        {
            _servers = new Dictionary<Int32, DistributionServer>( dataWrapper.ServerAccessors.Count );
            foreach( RelayServerAccessor acc in dataWrapper.ServerAccessors ) {
                EnvelopedCmsUserCredential publsiherCred;
                // Matched entries are removed, so the credential maps are consumed by this
                // constructor and cannot be reused afterwards.
                if( dataWrapper.PublisherCredentials.TryGetValue( acc.RelayID, out publsiherCred ) ) {
                    dataWrapper.PublisherCredentials.Remove( acc.RelayID );
                }
                EnvelopedCmsUserCredential clientCred;
                if( dataWrapper.ClientCredentials.TryGetValue( acc.RelayID, out clientCred ) ) {
                    dataWrapper.ClientCredentials.Remove( acc.RelayID );
                }

                // A server with no credential entry gets null for that credential.
                DistributionServer server = new DistributionServer( acc, publsiherCred, clientCred );
                // Add throws if two server accessors share a RelayID.
                _servers.Add( acc.RelayID, server );
            }

            _ranges = new Dictionary<Int32, IPRange>( dataWrapper.IPRangeAccessors.Count );
            foreach( RelayIPRangeAccessor acc in dataWrapper.IPRangeAccessors ) {
                // A range naming a server that is not loaded aborts the whole model build, not
                // just that range.
                if( !_servers.TryGetValue( acc.PrimaryServerId, out _ ) ) {
                    throw new InvalidOperationException( string.Format( CultureInfo.CurrentCulture, Resources.MissingEntityId_2, "DistributionServer", acc.PrimaryServerId ) );
                }
                if( acc.BackupServerId.HasValue && !_servers.TryGetValue( acc.BackupServerId.Value, out _ ) ) {
                    throw new InvalidOperationException( string.Format( CultureInfo.CurrentCulture, Resources.MissingEntityId_2, "DistributionServer", acc.BackupServerId.Value ) );
                }

                // Ranges are keyed by RirID, so two accessors with the same id throw.
                _ranges.Add( acc.RirID, IPRange.Bind( acc ) );
            }
        }


        /// <summary>
        /// Gets a list of the IPv4 address ranges.
        /// </summary>
        public IReadOnlyList<IPRange> IPRanges
        {
            [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Not a concern" )]
            get { return _ranges.Values.ToArray(); }
        }


        /// <summary>
        /// Gets a list of distribution servers.
        /// </summary>
        public IReadOnlyList<DistributionServer> Servers
        {
            [SuppressMessage( "Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Not a concern" )]
            get { return _servers.Values.ToArray(); }
        }


        /// <summary>
        /// Adds the specified <paramref name="ipRange"/> to the model.
        /// </summary>
        /// <param name="ipRange">
        /// The item to add.
        /// </param>
        /// <exception cref="InvalidOperationException">
        /// <paramref name="ipRange"/> has unsaved changes.
        /// </exception>
        public void Add( [NotNull] IPRange ipRange )
        {
            Argument.NotNull( ipRange, nameof( ipRange ) );

            // Only persisted, clean ranges may be added, since the range is keyed by its database
            // id.
            if( ipRange.IsDirty ) {
                throw new InvalidOperationException( string.Format( CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, "IPRange" ) );
            }

            // The indexer replaces any range already stored under the same id.
            _ranges[ ipRange.Id ] = ipRange;
        }


        /// <summary>
        /// Removes the <paramref name="server"/> from the model along with any IP address ranges. Any IP ranges using
        /// the removed <paramref name="server"/> as the primary server with be updated to use the backup. If the IP
        /// range does not have an active backup server then the IP range is removed.
        /// </summary>
        /// <param name="server">
        /// The distribution server to remove.
        /// </param>
        public void Remove( [NotNull] DistributionServer server )
        {
            Argument.NotNull( server, nameof( server ) );

            // Removing the server first does not affect the range pass, which compares only ids.
            _servers.Remove( server.Id );

            List<Int32> ipRangesToRemove = new List<Int32>();
            // Ranges cannot be removed from the dictionary while its keys are enumerated, so their
            // ids are collected and removed afterwards. The values are changed in place, which is
            // allowed.
            foreach( Int32 rangeId in _ranges.Keys ) {
                IPRange range = _ranges[ rangeId ];

                // The backup is cleared before the primary check, so a range with this server as
                // both primary and backup is dropped rather than promoted to the removed server.
                if( range.SecondaryServerId == server.Id ) {
                    range.SecondaryServerId = null;
                }
                if( range.PrimaryServerId == server.Id ) {
                    if( range.SecondaryServerId.HasValue ) {
                        // The backup is promoted to primary; for example primary 3 with backup 5
                        // becomes primary 5 with no backup when server 3 is removed.
                        range.PrimaryServerId = range.SecondaryServerId.Value;
                        range.SecondaryServerId = null;
                    } else {
                        ipRangesToRemove.Add( rangeId );
                    }
                }
            }
            foreach( Int32 id in ipRangesToRemove ) {
                _ranges.Remove( id );
            }
        }


        /// <summary>
        /// Removes the <paramref name="ipRange"/> from the model.
        /// </summary>
        /// <param name="ipRange">
        /// The item to remove.
        /// </param>
        public void Remove( [NotNull] IPRange ipRange )
        {
            Argument.NotNull( ipRange, nameof( ipRange ) );
            // An id not in the model is ignored.
            _ranges.Remove( ipRange.Id );
        }
    }
}
