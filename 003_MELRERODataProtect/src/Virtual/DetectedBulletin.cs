/*
 * Wraps a DetectedBulletinAccessor row together with its Bulletin and DetectedBundle list. Two
 * instances are equal when their BulletinId and HypervisorResultId match. Bind builds instances
 * from rows loaded by the repository and links bulletins and bundles to them. BulkMergeAsync
 * writes a batch, then copies database Ids back onto the caller's instances by matching equal
 * rows.
 */
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Virtual.DbAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class DetectedBulletin : IEquatable<DetectedBulletin>
    {
        private readonly DetectedBulletinAccessor _accessor;
        /// <summary>
        /// Starts empty so that AddDetectedBundle works on newly built instances. Bind replaces the
        /// whole list.
        /// </summary>
        private List<DetectedBundle> _detectedBundles = new List<DetectedBundle>();

        private Bulletin _bulletin;

        internal DetectedBulletinAccessor Accessor
        {
            get { return _accessor; }
        }

        public Bulletin Bulletin
        {
            get { return _bulletin; }
        }

        public int BulletinId
        {
            get { return _accessor.BulletinId; }
            set { _accessor.BulletinId = value; }
        }

        public IReadOnlyCollection<DetectedBundle> DetectedBundles
        {
            get { return _detectedBundles; }
        }

        public int HypervisorResultId
        {
            get { return _accessor.HypervisorResultId; }
        }

        public int Id
        {
            get { return _accessor.Id; }
        }

        public bool IsInstalled
        {
            get { return _accessor.IsInstalled; }
            set { _accessor.IsInstalled = value; }
        }

        public bool IsReplaced
        {
            get { return _accessor.IsReplaced; }
            set { _accessor.IsReplaced = value; }
        }

        public DetectedBulletin(Bulletin bulletin)
        {
            Argument.NotNull(bulletin, nameof(bulletin));

            _accessor = new DetectedBulletinAccessor();
            // These fields hold -1 until they are set. PrepareForInsert sets BulletinId and
            // BulkMergeAsync sets Id.
            _accessor.HypervisorResultId = -1;
            _accessor.Id = -1;
            _accessor.BulletinId = -1;
            _accessor.IsInstalled = false;
            _accessor.IsReplaced = false;
            _bulletin = bulletin;
        }

        /// <summary>
        /// Leaves the bulletin null and the bundle list empty until Bind fills them.
        /// </summary>
        internal DetectedBulletin(DetectedBulletinAccessor accessor)
        {
            Argument.NotNull(accessor, nameof(accessor));

            _accessor = accessor;
        }

        public bool Equals(DetectedBulletin other)
        {
            if (object.ReferenceEquals(this, other))
                return true;
            if (other == null)
                return false;

            // Id is left out, so an unsaved instance with Id -1 equals the stored row for the same
            // bulletin and result. BulkMergeAsync relies on this to find rows.
            return BulletinId == other.BulletinId
                   && HypervisorResultId == other.HypervisorResultId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as DetectedBulletin);
        }

        public override int GetHashCode()
        {
            // For example, BulletinId 5 and HypervisorResultId 3 hash to 5 ^ 3 = 6.
            return _accessor.BulletinId.GetHashCode() ^ _accessor.HypervisorResultId;
        }

        public void AddDetectedBundle(DetectedBundle detectedBundle)
        {
            _detectedBundles.Add(detectedBundle);
        }

        internal static DetectedBulletin[] Bind(
            IList<DetectedBulletinAccessor> detectedBulletinAccessors,
            IList<BulletinAccessor> bulletinAccessors,
            IList<DetectedBundle> detectedBundles)
        {
            // Bulletin rows are deduplicated by Id, keeping the first, because ToDictionary throws
            // on a repeated key.
            var bulletinDictionary = Bulletin.Bind(bulletinAccessors.GroupBy(group => group.Id)
                .Select(group => group.First()).ToArray())
                .ToDictionary(id => id.Id);

            var result = detectedBulletinAccessors.Select(accessor => new DetectedBulletin(accessor)).ToArray();
            foreach (var item in result)
            {
                // Throws KeyNotFoundException when a detected row names a bulletin that is not
                // among the given bulletin rows.
                item._bulletin = bulletinDictionary[item.BulletinId];
                // Scans every bundle once for each bulletin and keeps those whose
                // DetectedBulletinId matches this Id.
                item._detectedBundles = detectedBundles.Where(item2 => item2.DetectedBulletinId == item.Id).ToList();
            }
            return result;
        }

        internal static async Task BulkMergeAsync(Connection connection, IEnumerable<DetectedBulletin> detectedBulletins, CancellationToken cancellationToken)
        {
            var persist = new DetectedBulletinPersistManager(connection);
            // PrepareForInsert copies each Bulletin.Id while the merge enumerates the input.
            // Distinct then sends each BulletinId and HypervisorResultId pair only once.
            var existingList = Bind(await persist.BulkMergeAndSelectAsync(
                detectedBulletins.Select(item => item.PrepareForInsert()).Distinct().Select(a => a.Accessor), cancellationToken).ConfigureAwait(continueOnCapturedContext: false));
            // Keyed by instance equality, so ToDictionary throws if the merge returns two rows
            // with the same pair.
            var existingDictionary = existingList.ToDictionary(detected => detected);
            foreach (var detectedBulletin in detectedBulletins)
                detectedBulletin._accessor.Id = existingDictionary[detectedBulletin].Id;
        }

        private static IList<DetectedBulletin> Bind(IEnumerable<DetectedBulletinAccessor> accessorList)
        {
            var results = new List<DetectedBulletin>();
            // A null accessor list gives an empty result.
            if (accessorList != null)
                results.AddRange(accessorList.Select(Bind));
            return results;
        }

        private static DetectedBulletin Bind(DetectedBulletinAccessor accessor)
        {
            return new DetectedBulletin(accessor);
        }

        private DetectedBulletin PrepareForInsert()
        {
            // Uses the linked Bulletin's Id so that equality and the merge see the real bulletin.
            _accessor.BulletinId = Bulletin.Id;
            return this;
        }
    }
}
