using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Data.Protect.DistributionServers.DbAccess;
using MELRERO.Data.Protect.Properties;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Provides an IP range mapping a set of IP addresses to a primary and possibly backup distribution server. This
    /// model type is what is used to select the closest distribution server for a client.
    /// 
    /// <para>
    /// Alternatively, <see cref="RelayIPRangeAccessor"/> is most commonly used for querying and setting. This model
    /// type is built on top of the accessor and wraps validation around the setting of the lower and upper bounds.
    /// </para>
    /// </summary>
    public sealed class IPRange : IEquatable<IPRange>
    {
        /// <summary>
        /// All state lives in the accessor, so this type has no fields of its own to keep in sync.
        /// </summary>
        private readonly RelayIPRangeAccessor _accessor;


        /// <summary>
        /// Constructs a new instance entity with the specified <paramref name="lowerBound"/>,
        /// <paramref name="upperBound"/>, server, and backup.
        /// </summary>
        /// <param name="lowerBound">
        /// The lower bound of client IP addresses to service.
        /// </param>
        /// <param name="upperBound">
        /// The upper bound of client IP addresses to service, alternatively same as
        /// <paramref name="lowerBound"/> in the case of a single IP address.
        /// </param>
        /// <param name="primaryServerId">
        /// The id of the primary distribution server to select for clients from the associated IP range.
        /// </param>
        /// <param name="secondaryServerId">
        /// The id of the secondary distribution server to select for clients fromthe associated IP range.
        /// </param>
        public IPRange( [NotNull] IPAddress lowerBound,
                        [NotNull] IPAddress upperBound,
                        int primaryServerId,
                        int? secondaryServerId )
        {
            Argument.NotNull( lowerBound, nameof( lowerBound ) );
            Argument.NotNull( upperBound, nameof( upperBound ) );

            // An IPv4 and an IPv6 address cannot bound the same range, so mixed families are
            // rejected before anything is stored.
            if( lowerBound.AddressFamily != upperBound.AddressFamily ) {
                throw new ArgumentException( string.Format( CultureInfo.CurrentCulture, "Parameter address families do not match: {0} and {1}",
                                                            lowerBound.AddressFamily, upperBound.AddressFamily ) );
            }

            if( lowerBound.CompareTo( upperBound ) > 0 ) {
                IPAddress addr = lowerBound;
                lowerBound = upperBound;
                upperBound = addr;
            }

            // RirID -1 marks the range as unsaved, and IsNew relies on that value.
            _accessor = new RelayIPRangeAccessor() {
                RirID = -1,
                RirIPLow = lowerBound.ToString(),
                RirIPHigh = upperBound.ToString(),
                PrimaryServerId = primaryServerId,
                BackupServerId = secondaryServerId
            };
        }


        /// <summary>
        /// Wraps an accessor as is, with no bound validation, for rows already loaded from the
        /// database.
        /// </summary>
        private IPRange( [NotNull] RelayIPRangeAccessor accessor )
        {
            _accessor = accessor;
        }


        internal RelayIPRangeAccessor Accessor
        {
            get { return _accessor; }
        }


        /// <summary>
        /// Gets the id of the range.
        /// </summary>
        public int Id
        {
            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            get { return _accessor.RirID; }
        }


        /// <summary>
        /// Gets whether the entity has unsaved changes.
        /// </summary>
        public bool IsDirty
        {
            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            get { return _accessor.IsDirty(); }
        }


        /// <summary>
        /// Gets whether the entity has not been saved.
        /// </summary>
        public bool IsNew
        {
            // The constructor sets the id to -1, so this holds until a saved row gives the range a
            // real id.
            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            get { return _accessor.RirID == -1; }
        }


        /// <summary>
        /// Gets or sets the IP address lower bound of the clients serviced by the server range.
        /// </summary>
        public IPAddress LowerBound
        {
            [DebuggerStepThrough]
            get { return IPAddress.Parse( _accessor.RirIPLow ); }

            [DebuggerStepThrough]
            set
            {
                Argument.NotNull( value, nameof( value ) );
                _accessor.RirIPLow = value.ToString();
            }
        }


        /// <summary>
        /// Gets or sets the id of the primary distribution server to use for the range.
        /// </summary>
        public int PrimaryServerId
        {
            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            get { return _accessor.PrimaryServerId; }

            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            set { _accessor.PrimaryServerId = value; }
        }


        /// <summary>
        /// Gets or sets the id of the secondary distribution server to use for the range.
        /// </summary>
        public int? SecondaryServerId
        {
            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            get { return _accessor.BackupServerId; }

            [ExcludeFromCodeCoverage]
            [DebuggerStepThrough]
            set { _accessor.BackupServerId = value; }
        }


        /// <summary>
        /// Gets or sets the IP address upper bound of the clients serviced by the server range.
        /// </summary>
        public IPAddress UpperBound
        {
            [DebuggerStepThrough]
            get { return IPAddress.Parse( _accessor.RirIPHigh ); }

            [DebuggerStepThrough]
            set
            {
                Argument.NotNull( value, nameof( value ) );
                _accessor.RirIPHigh = value.ToString();
            }
        }


        /// <inheritdoc />
        public override Boolean Equals( Object obj )
        {
            return Equals( obj as IPRange );
        }


        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // ensure that object with equal IPv6 (unlikely but possible) addresses result in the same hashcode
            Int32 hash = LowerBound.GetHashCode();
            // Equal bounds are XORed to 0, so the hash falls back to the lower bound's own hash
            // instead.
            Int32 hash2 = UpperBound.GetHashCode();
            return hash != hash2 ? hash ^ hash2 : hash;
        }


        /// <inheritdoc />
        [DebuggerStepThrough]
        public override string ToString()
        {
            return string.Format( CultureInfo.InvariantCulture, "{0}-{1}", _accessor.RirIPLow, _accessor.RirIPHigh );
        }


        /// <inheritdoc />
        [DebuggerStepThrough]
        public Boolean Equals( IPRange other )
        {
            // The == operator is not overloaded, so both checks here compare references.
            if( other == null ) {
                return false;
            }

            if( this == other ) {
                return true;
            }

            // Equality looks only at the bounds; two ranges with different ids or servers but the
            // same bounds are equal.
            return LowerBound.CompareTo( other.LowerBound ) == 0 &&
                   UpperBound.CompareTo( other.UpperBound ) == 0;
        }


        [DebuggerStepThrough]
        internal static IPRange Bind( [CanBeNull] RelayIPRangeAccessor accessor )
        {
            // A null accessor binds to null, so a missing row maps to a null range rather than
            // throwing.
            if( accessor == null ) {
                return null;
            }

            return new IPRange( accessor );
        }


        [DebuggerStepThrough]
        internal static IPRange[] Bind( [CanBeNull] IEnumerable<RelayIPRangeAccessor> accessors )
        {
            // Unlike the single-item overload, a null sequence throws and a null item is wrapped
            // as is.
            return accessors.Select( acc => new IPRange( acc ) )
                            .ToArray();
        }
    }
}
