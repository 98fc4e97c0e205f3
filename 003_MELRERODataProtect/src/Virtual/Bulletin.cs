using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    /// <summary>
    /// Defines known virtual image bulletins.
    /// </summary>
    public sealed class Bulletin : IEquatable<Bulletin>
    {
        private readonly BulletinAccessor _accessor;

        /// <summary>
        /// Initializes a new instance of the <see cref="Bulletin"/> class.
        /// </summary>
        public Bulletin()
        {
            // -1 marks a bulletin that has no database row yet; BulkMergeAsync or SetId replaces
            // it.
            _accessor = new BulletinAccessor
            {
                Id = -1
            };
        }

        private Bulletin(BulletinAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets or sets the unique identifier that identifies the bulletin.
        /// </summary>
        public String BulletinId
        {
            get { return _accessor.BulletinId; }
            set { _accessor.BulletinId = value; }
        }

        /// <summary>
        /// Gets or sets the bulletin category.
        /// </summary>
        public BulletinCategory Category
        {
            get { return (BulletinCategory)_accessor.Category; }
            set { _accessor.Category = (Byte)value; }
        }

        /// <summary>
        /// Gets or sets the bulletin description.
        /// </summary>
        public String Description
        {
            get { return _accessor.Description; }
            set { _accessor.Description = value; }
        }

        /// <summary>
        /// Gets the unique identifier that identifies the bulletin.
        /// </summary>
        public Int32 Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Gets or sets the URL to the bulletin's Knowledge Base artice.
        /// </summary>
        public Uri KBUrl
        {
            // Throws if KbUrl is null or not an absolute URI; the setter rejects null, but rows
            // bound from the database are taken as they are.
            get { return new Uri(_accessor.KbUrl, UriKind.Absolute); }
            set
            {
                Argument.NotNull(value, "value");
                _accessor.KbUrl = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the date that the bulletin was released.
        /// </summary>
        public DateTime ReleaseDate
        {
            get { return _accessor.ReleaseDate; }
            set { _accessor.ReleaseDate = value; }
        }

        /// <summary>
        /// Gets or sets the bulletin release type.
        /// </summary>
        public BulletinReleaseType ReleaseType
        {
            get { return (BulletinReleaseType)_accessor.ReleaseType; }
            set { _accessor.ReleaseType = (Byte)value; }
        }

        /// <summary>
        /// Gets or sets the unique identifier of which bulletin replaced this bulletin.
        /// </summary>
        public String ReplacedBy
        {
            get { return _accessor.ReplacedBy; }
            set { _accessor.ReplacedBy = value; }
        }

        /// <summary>
        /// Gets or sets the bulletin severity.
        /// </summary>
        public BulletinSeverity Severity
        {
            get { return (BulletinSeverity)_accessor.Severity; }
            set { _accessor.Severity = (Byte)value; }
        }

        /// <summary>
        /// Gets or sets the bulletin summary.
        /// </summary>
        public String Summary
        {
            get { return _accessor.Summary; }
            set { _accessor.Summary = value; }
        }

        /// <summary>
        /// Gets or sets the bulletin urgency.
        /// </summary>
        public BulletinUrgency Urgency
        {
            get { return (BulletinUrgency)_accessor.Urgency; }
            set { _accessor.Urgency = (Byte)value; }
        }

        /// <summary>
        /// Gets or sets the bulletin vendor.
        /// </summary>
        public String Vendor
        {
            get { return _accessor.Vendor; }
            set { _accessor.Vendor = value; }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public override Boolean Equals(Object obj)
        {
            return Equals(obj as Bulletin);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override Int32 GetHashCode()
        {
            // Hashes with the same case-insensitive comparer that Equals uses, so bulletins equal
            // by BulletinId share a hash code; a null BulletinId makes this throw.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(BulletinId);
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public Boolean Equals(Bulletin other)
        {
            // This is reference equality, because the == operator is not overloaded, so it does
            // not recurse into Equals.
            if (this == other)
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Identity is the BulletinId string ignoring case, not the database Id.
            return String.Equals(_accessor.BulletinId, other._accessor.BulletinId, StringComparison.OrdinalIgnoreCase);
        }

        internal static Bulletin[] Bind(IEnumerable<BulletinAccessor> accessors)
        {
            return accessors.Select(accessor => new Bulletin(accessor)).ToArray();
        }

        /// <summary>
        /// BulletinIds in the input must be unique with ordinal, case-sensitive comparison, or
        /// ToDictionary throws; two ids that differ only in case both pass and are merged
        /// separately.
        /// </summary>
        internal static async Task BulkMergeAsync(Connection connection, IEnumerable<Bulletin> bulletins, CancellationToken cancellationToken)
        {
            // The map holds the same accessor instances the Bulletin objects wrap, so writing Id
            // here updates the caller's Bulletins.
            var bulletinMap = bulletins.ToDictionary(a => a.BulletinId, b => b._accessor);
            var manager = new BulletinPersistManager(connection);
            foreach (BulletinAccessor accessor in await manager.BulkMergeAndSelectAsync(bulletinMap.Values, cancellationToken).ConfigureAwait(false))
            {
                // The lookup needs the returned BulletinId to match the input exactly, including
                // case; a row coming back with different casing throws KeyNotFoundException.
                bulletinMap[accessor.BulletinId].Id = accessor.Id;
            }
        }

        internal void SetId(Int32 id)
        {
            _accessor.Id = id;
        }
    }
}
