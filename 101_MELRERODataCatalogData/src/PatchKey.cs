/*
 * Value key that identifies a patch by bulletin id, KB and patch level, used as a dictionary key.
 * Both strings compare without regard to case and the level compares exactly, so ("b1", "kb5", 0)
 * equals ("B1", "KB5", 0) but not ("B1", "KB5", 1).
 */
using System;
using System.Globalization;
using MELRERO.Core;

namespace MELRERO.Data.CatalogData
{
    public struct PatchKey : IEquatable<PatchKey>
    {
        internal string BulletinId => _bulletinId;

        internal string KB => _kb;

        /// <summary>
        /// Patch level defaults to zero, which is the form IavaModel uses for both loading and
        /// lookup.
        /// </summary>
        public PatchKey(string bulletinId, string kb)
            : this(bulletinId, kb, 0)
        {
        }

        public PatchKey(string bulletinId, string kb, int patchLevel)
        {
            Argument.NotNull(bulletinId, nameof(bulletinId));
            Argument.NotNull(kb, "kb");
            _bulletinId = bulletinId;
            _kb = kb;
            _patchLevel = patchLevel;
        }

        public static bool operator ==(PatchKey left, PatchKey right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PatchKey left, PatchKey right)
        {
            return !left.Equals(right);
        }

        public override bool Equals(object obj)
        {
            return obj is PatchKey other && Equals(other);
        }

        /// <summary>
        /// Uses the same case-insensitive string hashing as Equals, so equal keys always land in
        /// the same bucket; the level is XORed in last.
        /// </summary>
        public override int GetHashCode()
        {
            return (StringComparer.OrdinalIgnoreCase.GetHashCode(_bulletinId)
                    ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_kb))
                ^ _patchLevel;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Bulletin: {0}, KB: {1}, PatchLevel: {2}", _bulletinId, _kb, _patchLevel);
        }

        public bool Equals(PatchKey other)
        {
            if (string.Equals(_kb, other._kb, StringComparison.OrdinalIgnoreCase) == false)
                return false;

            if (string.Equals(_bulletinId, other._bulletinId, StringComparison.OrdinalIgnoreCase) == false)
                return false;

            return _patchLevel == other._patchLevel;
        }
        private readonly string _bulletinId;
        private readonly string _kb;
        private readonly int _patchLevel;
    }
}
