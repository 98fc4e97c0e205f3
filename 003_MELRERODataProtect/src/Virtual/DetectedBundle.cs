/*
 * Wraps a stored row for a bundle detected under a bulletin and pairs the row's bundle ids with
 * resolved Bundle objects. Bind builds instances from loaded rows and attaches their bundles by
 * id. The public constructors take Bundle objects directly, and the row's bundle ids are filled in
 * later, before BulkMergeAsync writes the rows. Equality and hashing use the name (ignoring case)
 * and DetectedBulletinId, so both must be set before instances are deduplicated.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Results;
using MELRERO.Data.Protect.Virtual.DbAccess;

namespace MELRERO.Data.Protect.Virtual
{
    public sealed class DetectedBundle : IEquatable<DetectedBundle>
    {
        #region Instance Fields

        /// <summary>
        /// Every id and scalar property reads from or writes to this row, while the three Bundle
        /// fields hold the objects the row refers to only by id.
        /// </summary>
        private readonly DetectedBundleAccessor _accessor;
        private Bundle _installedBundle;
        private Bundle _newestBundle;
        private Bundle _requiredBundle;

        #endregion

        #region Properties

        internal DetectedBundleAccessor Accessor => _accessor;

        public int DetectedBulletinId => _accessor.DetectedBulletinId;

        public int? InstalledBundleId => _accessor.InstalledBundleId;

        public int Id => _accessor.Id;

        public Bundle InstalledBundle => _installedBundle;

        /// <summary>
        /// True when the newest and required ids are equal, including when both are null, because
        /// lifted nullable equality treats two nulls as equal.
        /// </summary>
        public bool IsNewestVersion => _accessor.NewestBundleId == Accessor.RequiredBundleId;

        public string Name => _accessor.Name;

        public Bundle NewestBundle => _newestBundle;

        public int? NewestBundleId => _accessor.NewestBundleId;

        public Bundle RequiredBundle => _requiredBundle;

        public int? RequiredBundleId => _accessor.RequiredBundleId;

        public InstallState RequiredBundleState { get => (InstallState)_accessor.RequiredBundleState; set => _accessor.RequiredBundleState = (byte)value; }

        #endregion

        #region Overrides

        public override bool Equals(object obj) => Equals(obj as DetectedBundle);

        /// <summary>
        /// Matches Equals: the case-insensitive name hash is XORed with the bulletin id, so names
        /// that differ only in case hash alike.
        /// </summary>
        public override int GetHashCode() =>  StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name) ^ _accessor.DetectedBulletinId;

        #endregion

        #region IEquatable Members

        public bool Equals(DetectedBundle other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return false;

            return string.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase) &&
                DetectedBulletinId == other.DetectedBulletinId;
        }

        #endregion

        #region Private Constructors

        private DetectedBundle(DetectedBundleAccessor accessor)
        {
            _accessor = accessor;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Chains to the four-argument constructor for validation and row setup, then adds the
        /// installed bundle, which may be null.
        /// </summary>
        public DetectedBundle(string name, InstallState requiredBundleState, Bundle installedBundle, Bundle newestBundle, Bundle requiredBundle)
            : this(name, requiredBundleState, newestBundle, requiredBundle)
        {
            _installedBundle = installedBundle;
        }

        public DetectedBundle(string name, InstallState requiredBundleState, Bundle newestBundle, Bundle requiredBundle)
        {
            Argument.NotNull(newestBundle, "newestBundle");
            Argument.NotNull(requiredBundle, "requiredBundle");

            // Only the name and state go into the row, and Id starts at -1; the bundle id columns
            // stay empty until they are assigned from merged Bundle objects during a batch save.
            _accessor = new DetectedBundleAccessor { Id = -1, Name = name, RequiredBundleState = (byte)requiredBundleState };
            _newestBundle = newestBundle;
            _requiredBundle = requiredBundle;
        }

        #endregion

        #region Internal Methods

        internal static DetectedBundle[] Bind(IList<DetectedBundleAccessor> detectedBundleAccessors, IList<BundleAccessor> bundleAccessors)
        {
            // Bundle rows are deduplicated by Id, keeping the first of each group, because
            // ToDictionary throws on a repeated key; two rows with Id 5 yield one Bundle under key
            // 5.
            Dictionary<int, Bundle> bundles = Bundle.Bind(bundleAccessors.GroupBy(group => group.Id).Select(group => group.First()).ToArray()).ToDictionary(id => id.Id);
            DetectedBundle[] detectedBundles = detectedBundleAccessors.Select(accessor => new DetectedBundle(accessor)).ToArray();

            foreach (DetectedBundle detectedBundle in detectedBundles)
            {
                // A null id leaves the reference null; a non-null id with no matching bundle row
                // throws KeyNotFoundException from the dictionary indexer.
                detectedBundle._installedBundle = detectedBundle.InstalledBundleId.HasValue ? bundles[detectedBundle.InstalledBundleId.Value] : null;
                detectedBundle._newestBundle = detectedBundle.NewestBundleId.HasValue ? bundles[detectedBundle.NewestBundleId.Value] : null;
                detectedBundle._requiredBundle = detectedBundle.RequiredBundleId.HasValue ? bundles[detectedBundle.RequiredBundleId.Value] : null;
            }
            
            return detectedBundles;
        }

        internal static Task BulkMergeAsync(Connection connection, IEnumerable<HypervisorResult> referencedHypervisorResults, IEnumerable<DetectedBundle> detectedBundles, CancellationToken cancellationToken)
        {
            DetectedBundlePersistManager detectedBundlePersistManager = new DetectedBundlePersistManager(connection);

            IdCollection referencedHypervisorResultIds = new IdCollection(referencedHypervisorResults.Select(id => id.Id).Distinct());
            // Distinct uses this class's Equals, so detected bundles with the same name in any
            // case and the same bulletin id are sent once.
            return detectedBundlePersistManager.BulkMergeAsync(referencedHypervisorResultIds, detectedBundles.Distinct().Select(a => a._accessor), cancellationToken);

        }

        #endregion
    }
}
