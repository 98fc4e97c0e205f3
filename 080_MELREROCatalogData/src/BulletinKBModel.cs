/*
 * Indexes bulletin patch catalog data by KB number, so callers can go from a KB string to
 * bulletin/KB keys, and from a key to its patch UIDs and superseding bulletin names. BulletinKBKey
 * is the value-equal pair used as the dictionary key. The model is only built through
 * CreateBulletinKbModel. Its constructor builds the KB lookup from bulletin metadata, and the
 * factory then fills the two dictionaries from the full patch list. After that the model is only
 * read.
 */
using MELRERO.Data.CatalogData;
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.CatalogData
{
    /// <summary>
    /// Value-equal pair of bulletin ID and KB; both parts compare ordinally (case-sensitive) and
    /// either may be null.
    /// </summary>
    [Serializable]
    public sealed class BulletinKBKey : IEquatable<BulletinKBKey>
    {
        private readonly string _bulletin;
        private readonly string _kb;

        public BulletinKBKey(
            string bulletin,
            string kb)
        {
            _bulletin = bulletin;
            _kb = kb;
        }

        public string Bulletin => _bulletin;

        public string KB => _kb;

        public override bool Equals(object obj)
        {
            return Equals(obj as BulletinKBKey);
        }

        /// <summary>
        /// Null parts contribute 0 and the two string hashes are XORed, so keys that are equal
        /// under Equals always get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode =
                _bulletin == null ? 0 : _bulletin.GetHashCode();
            if (_kb != null)
            {
                hashCode ^= _kb.GetHashCode();
            }
            return hashCode;
        }

        public bool Equals(BulletinKBKey other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (!string.Equals(_bulletin, other._bulletin, StringComparison.Ordinal))
            {
                return false;
            }

            return string.Equals(_kb, other._kb, StringComparison.Ordinal);
        }
    }

    public sealed class BulletinKBModel
    {
        /// <summary>
        /// Grouped by KB ignoring case, with one element per metadata item, so a bulletin/KB pair
        /// listed more than once appears more than once in its group.
        /// </summary>
        private readonly ILookup<string, BulletinKBKey> _kbLookup;
        private readonly Dictionary<BulletinKBKey, HashSet<Guid>> _patchUids = new Dictionary<BulletinKBKey, HashSet<Guid>>();
        private readonly Dictionary<BulletinKBKey, HashSet<string>> _replacedBy = new Dictionary<BulletinKBKey, HashSet<string>>();

        private BulletinKBModel(BulletinPatchCatalog bulletinPatchData)
        {
            _kbLookup = bulletinPatchData.Bulletins
                .SelectMany(bull => bull.PatchMetadata)
                .ToLookup(
                    metaData => metaData.Value.KB,
                    v =>
                    {
                        var bulletinId = v.Value.Bulletin.BulletinId;
                        return new BulletinKBKey(bulletinId, v.Value.KB);
                    },
                    StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Matching on the KB ignores case, but the returned keys carry the catalog's own casing
        /// and compare ordinally. They only find patch UID and replaced-by entries stored under
        /// exactly those strings. An unknown KB yields an empty sequence.
        /// </summary>
        public IEnumerable<BulletinKBKey> FindBulletinKBKey(string kb)
        {
            return _kbLookup[kb];
        }

        /// <summary>
        /// Never returns null: a key with no entries gets an empty array, otherwise the model's own
        /// set is returned behind a read-only type.
        /// </summary>
        public IReadOnlyCollection<Guid> FindPatchUids(BulletinKBKey key)
        {
            if (_patchUids.TryGetValue(key, out var patchUids))
            {
                return patchUids;
            }
            return Array.Empty<Guid>();
        }

        public IReadOnlyCollection<string> FindReplacedBy(BulletinKBKey key)
        {
            if (_replacedBy.TryGetValue(key, out var replacedBy))
            {
                return replacedBy;
            }
            return Array.Empty<string>();
        }

        public bool IsKBValid(string kb)
        {
            return _kbLookup.Contains(kb);
        }

        internal static BulletinKBModel CreateBulletinKbModel(WindowsPatchCatalog windowsPatchData)
        {
            var kbData = new BulletinKBModel(windowsPatchData.BulletinPatchData);

            var allPatches = windowsPatchData.SelectAllPatches();
            var persistedPatchesByCatalogId = allPatches.ToLookup(p => p.PatchUid);

            // Each patch is expanded to every patch sharing its UID, so a UID listed twice is
            // visited four times. The HashSets absorb the repeats, leaving one UID and one
            // replaced-by name per key.
            foreach (var patch in allPatches.SelectMany(patch => persistedPatchesByCatalogId[patch.PatchUid]))
            {
                var key = new BulletinKBKey(patch.Bulletin.BulletinId, patch.KB);
                kbData.AddPatchUid(key, patch.PatchUid);
                var patchInformation = windowsPatchData.FindPatchInformation(patch.PatchUid);
                // Patch information may be absent, and null or empty superseding bulletins are not
                // recorded.
                if (!string.IsNullOrEmpty(patchInformation?.SupersededByBulletin))
                {
                    kbData.AddReplacedBy(key, patchInformation.SupersededByBulletin);
                }
            }
            return kbData;
        }

        /// <summary>
        /// Creates the set on first use of a key, so any key present in the dictionary has at least
        /// one UID.
        /// </summary>
        private void AddPatchUid(BulletinKBKey key, Guid patchUid)
        {
            if (_patchUids.TryGetValue(key, out var patchSet))
            {
                patchSet.Add(patchUid);
            }
            else
            {
                _patchUids.Add(key, new HashSet<Guid> { patchUid });
            }
        }

        private void AddReplacedBy(BulletinKBKey key, string replacedBy)
        {
            if (_replacedBy.TryGetValue(key, out var replacedBySet))
            {
                replacedBySet.Add(replacedBy);
            }
            else
            {
                _replacedBy.Add(key, new HashSet<string> { replacedBy });
            }
        }
    }
}
