/*
 * Collects detected patches under a key made of a product-level id and an SQL instance name,
 * holding at most one patch per patch id. Equality and hashing use both parts of the key, so
 * instances can act as dictionary or set keys. Patches added later with an id already held are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.Protect.Patches.Results;

namespace MELRERO.Services.Export.Patch
{
    internal sealed class ProductLevelSqlInstance : IEquatable<ProductLevelSqlInstance>
    {
        private readonly int _id;
        private readonly string _sqlInstance;
        private readonly IDictionary<long, DetectedPatch> _detectedPatchs = new Dictionary<long, DetectedPatch>();

        internal ProductLevelSqlInstance(int productLevelKey, string sqlinstance)
        {
            _id = productLevelKey;
            // A null name stays null. Otherwise, upper-casing means names that differ only in
            // case, such as "sql01" and "SQL01", store the same text and give the same hash.
            if (sqlinstance != null) _sqlInstance = sqlinstance.ToUpperInvariant();
        }

        public bool Equals(ProductLevelSqlInstance other)
        {
            if (ReferenceEquals(this, other)) return true;
            if (other == null) return false;
            return _id == other._id && string.Equals(_sqlInstance, other._sqlInstance, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ProductLevelSqlInstance);
        }

        public override int GetHashCode()
        {
            // With a null name, the XOR is lifted to int? and yields null, so the hash falls back
            // to the id's hash alone.
            return (_id.GetHashCode() ^ _sqlInstance?.GetHashCode()) ?? _id.GetHashCode();
        }

        internal ICollection<DetectedPatch> DetectedPatchs => _detectedPatchs.Values;

        internal void Add(IEnumerable<DetectedPatch> detectedPatchs)
        {
            // The filter runs lazily per item, so a repeated id inside the same input is also
            // skipped. The first patch seen for an id wins.
            foreach (DetectedPatch detected in detectedPatchs.Where(detected => !_detectedPatchs.ContainsKey(detected.Id)))
            {
                _detectedPatchs.Add(detected.Id, detected);
            }
        }

        internal void Add(DetectedPatch detectedPatch)
        {
            if (!_detectedPatchs.ContainsKey(detectedPatch.Id)) _detectedPatchs.Add(detectedPatch.Id, detectedPatch);
        }
    }
}
