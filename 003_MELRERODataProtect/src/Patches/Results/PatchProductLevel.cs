/*
 * Links one patch to one product level, with the row data held in a LinkPatchProductAccessor.
 * Instances are built either in memory with identifier -1, or from loaded rows by Bind, which
 * finds each row's patch and product level by id. BulkMergeAsync copies the patch and level ids
 * into every input's accessor and merges them in one bulk call. It then writes each returned row
 * identifier back into the matching input. Equality needs equal patches and product levels, plus a
 * matching patch UID, or a matching name when a UID is missing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using Resources = MELRERO.Data.Protect.Properties.Resources;

namespace MELRERO.Data.Protect.Patches.Results
{
    /// <summary>
    /// Represents the association between a patch and product level
    /// </summary>
    public sealed class PatchProductLevel : IEquatable<PatchProductLevel>
    {
        #region Fields and Private properties

        /// <summary>
        /// The same accessor that PrepareForInsert fills and BulkMergeAsync updates, so Id and
        /// ProductLevelId change after a merge.
        /// </summary>
        private readonly LinkPatchProductAccessor _accessor;
        /// <summary>
        /// Kept apart from the accessor: the internal constructor may store null here, while loaded
        /// rows decode it from CatalogPatchId.
        /// </summary>
        private readonly string _name;
        private readonly Patch _patch;
        private readonly ProductLevel _productLevel;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the unique identifier of the linkPatchProduct
        /// </summary>
        public int Id => _accessor.PspplID;

        internal bool IsServicePack => _patch.IsServicePack;

        /// <summary>
        /// Gets the date and time the patch was last revised on by Microsoft
        /// </summary>
        public DateTime? LastRevisedOn => _accessor.LastRevisedOn;

        /// <summary>
        /// Gets the catalog name identifier of the patch
        /// </summary>
        /// <value>
        /// The catalog name identifier of the patch.
        /// </value>
        public string Name => _name;

        /// <summary>
        /// Gets the patch associated with the patch product level.
        /// </summary>
        /// <value>
        /// The patch.
        /// </value>
        public Patch Patch => _patch;

        /// <summary>
        /// Gets the patch UID of the patch
        /// </summary>
        public Guid? PatchUid => _accessor.PatchUid;

        /// <summary>
        /// Gets the product level associated with the patch product level.
        /// </summary>
        /// <value>
        /// The product level.
        /// </value>
        public ProductLevel ProductLevel => _productLevel;

        /// <summary>
        /// Set only when a row is loaded or when PrepareForInsert runs; before that it holds
        /// whatever the new accessor defaults to.
        /// </summary>
        internal int ProductLevelId => _accessor.PspplspplID;

        #endregion

        #region Public Methods

        /// <summary>
        /// Indicates whether the current patch product level object is equal to another patch product level object
        /// </summary>
        public bool Equals(PatchProductLevel other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other is null)
            {
                return false;
            }

            // A non-null UID on this side must equal the other's UID; otherwise the names must
            // match ordinally and at least one UID must be missing. For example, UIDs A and B with
            // the same name are not equal, while A and null with the same name are, if patch and
            // level also match.
            if ((DoPatchUidsMatchAndNotNull(other) || DoNamesMatchAndPatchUidIsNull(other))
                && _patch.Equals(other._patch))
            {
                return _productLevel.Equals(other._productLevel);
            }

            return false;
        }

        #endregion

        #region Internal Constructors

        /// <summary>
        /// PspplID -1 marks the link as not yet stored. The name is stored as UTF-16 bytes, and a
        /// null name leaves CatalogPatchId null. Patch and level ids are filled in later by
        /// PrepareForInsert.
        /// </summary>
        internal PatchProductLevel(Patch patch, ProductLevel productLevel, string name, Guid? patchUid)
        {
            Argument.NotNull(patch, nameof(patch));
            Argument.NotNull(productLevel, nameof(productLevel));

            _accessor = new LinkPatchProductAccessor
            {
                PspplID = -1,
                CatalogPatchId = name == null ? null : Encoding.Unicode.GetBytes(name),
                PatchUid = patchUid,
            };
            _patch = patch;
            _productLevel = productLevel;
            _name = name;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Determines whether the specified object is equal to the current object
        /// </summary>
        public override bool Equals(object obj) => Equals(obj as PatchProductLevel);

        /// <summary>
        /// Serves as the hash function for the patch product level
        /// </summary>
        public override int GetHashCode()
            => _patch.GetHashCode()
            ^ _productLevel.GetHashCode();

        /// <summary>
        /// Returns a string that represents the current object
        /// </summary>
        public override string ToString() => _name;

        #endregion

        #region Private constructor

        /// <summary>
        /// No null checks here, because Bind passes null when a row's patch or level id was not
        /// found.
        /// </summary>
        private PatchProductLevel(LinkPatchProductAccessor accessor, Patch patch, ProductLevel level)
        {
            _accessor = accessor;
            _patch = patch;
            _productLevel = level;

            // Encoding.GetString throws on a null array, so every loaded row must carry a catalog
            // patch id.
            _name = Encoding.Unicode.GetString(_accessor.CatalogPatchId);
        }

        #endregion

        #region Search binding

        /// <summary>
        /// Returns one instance per accessor, in accessor order.
        /// </summary>
        internal static List<PatchProductLevel> Bind(
            IList<LinkPatchProductAccessor> accessors,
            IEnumerable<Patch> patches,
            IReadOnlyList<ProductLevel> productLevels)
        {
            var list = new List<PatchProductLevel>(accessors.Count);
            if (accessors.Count == 0)
            {
                return list;
            }

            // Keeps the first patch for each id, so duplicate patches do not make ToDictionary
            // throw. Product levels get no such grouping, so duplicate level ids throw.
            var patchLookup = patches.GroupBy(p => p.Id)
                .Select(group => group.First())
                .ToDictionary(patch => patch.Id);

            var productLevelLookup = productLevels.ToDictionary(level => level.Id);

            foreach (var accessor in accessors)
            {
                // A failed lookup leaves patch or productLevel null, and the instance is still
                // added.
                patchLookup.TryGetValue(accessor.PspplpatchID, out var patch);
                productLevelLookup.TryGetValue(accessor.PspplspplID, out var productLevel);
                list.Add(new PatchProductLevel(accessor, patch, productLevel));
            }

            return list;
        }

        #endregion

        internal static async Task BulkMergeAsync(Connection connection, ICollection<PatchProductLevel> patchProductLevels, CancellationToken cancellationToken)
        {
            if (patchProductLevels.Count == 0)
            {
                return;
            }

            // Keys use this type's Equals, so two equal inputs throw here. PrepareForInsert also
            // throws if any patch or level is unsaved.
            var inputAccessorMap = patchProductLevels.ToDictionary(patchLevel => patchLevel, patchLevel => patchLevel.PrepareForInsert());

            // Remove duplicates
            var patches = inputAccessorMap.Keys.Select(patchLevel => patchLevel.Patch).Distinct().ToDictionary(patch => patch.Id);

            // Keeps the first product level per id, so results can be bound back to input objects.
            var uniqueInputProductLevels = inputAccessorMap.Keys
                .Select(pl => pl._productLevel)
                .GroupBy(plGroup => plGroup.Id, grp => grp)
                .ToDictionary(grp => grp.Key, grp => grp.First());

            var persistManager = new LinkPatchProductPersistManager(connection);

            // Update patchProductLevel with newly created identifiers
            var resultAccessors = await persistManager.BulkMergeAndSelectAsync(inputAccessorMap.Values, cancellationToken).ConfigureAwait(false);
            // Second lookup keyed on patch id, level id and name, used when equality matching
            // fails.
            var resultMap = new Dictionary<Tuple<int, int, string>, LinkPatchProductAccessor>(new LegacyPatchProductLevelComparer());
            var resultBinded = new Dictionary<PatchProductLevel, LinkPatchProductAccessor>();
            foreach (var resultAccessor in resultAccessors)
            {
                var key = LegacyPatchProductLevelComparer.CreateKey(resultAccessor);
                // Add throws if the merge returns two rows with the same key.
                resultMap.Add(key, resultAccessor);
                // Indexers throw KeyNotFoundException if a returned row names a patch or level id
                // that was not among the inputs.
                var patch = patches[resultAccessor.PspplpatchID];
                var productLevel = uniqueInputProductLevels[resultAccessor.PspplspplID];
                // A temporary instance is built from the row so it can be matched against inputs
                // by equality.
                resultBinded.Add(Bind(resultAccessor, patch, productLevel), resultAccessor);
            }

            foreach (var input in inputAccessorMap)
            {
                // When the rebuilt row is not equal to the input, for instance because its UID
                // differs, the input is matched by its key instead. That fails with
                // KeyNotFoundException if no row has the same ids and name.
                if (!resultBinded.TryGetValue(input.Key, out var resultAccessor))
                {
                    resultAccessor = resultMap[LegacyPatchProductLevelComparer.CreateKey(input.Value)];
                }

                // Writes the stored identifier back into the input's accessor, so Id no longer
                // reads -1.
                input.Value._data.PspplID = resultAccessor.PspplID;
            }
        }

        [SuppressMessage("Performance", "CA1822: Mark members as static", Justification = "Maintain backwards compatibility")]
        private static PatchProductLevel Bind(LinkPatchProductAccessor accessor, Patch patch, ProductLevel productLevel) => new PatchProductLevel(accessor, patch, productLevel);

        #region Private Methods

        /// <summary>
        /// Ordinal name match, accepted only when at least one side lacks a patch UID.
        /// </summary>
        private bool DoNamesMatchAndPatchUidIsNull(PatchProductLevel other)
            => string.Equals(_name, other._name, StringComparison.Ordinal)
            && (!_accessor.PatchUid.HasValue
            || !other._accessor.PatchUid.HasValue);

        /// <summary>
        /// Needs a UID on this side; Nullable.Equals then compares values, so a null UID on the
        /// other side gives false.
        /// </summary>
        private bool DoPatchUidsMatchAndNotNull(PatchProductLevel other) => _accessor.PatchUid.HasValue && _accessor.PatchUid.Equals(other._accessor.PatchUid);

        /// <summary>
        /// Returns the accessor object for inserting this data.
        /// </summary>
        private LinkPatchProductAccessor PrepareForInsert()
        {
            // -1 marks a patch or level that has not been stored, so no link row can reference it
            // yet.
            if (_productLevel.Id == -1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(ProductLevel)));
            }

            if (_patch.Id == -1)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(Patch)));
            }

            // Copies the current ids into the accessor so that the merge and the key both use
            // them.
            _accessor.PspplpatchID = _patch.Id;
            _accessor.PspplspplID = _productLevel.Id;
            return _accessor;
        }

        /// <summary>
        /// Compares merge keys by both ids and an ordinal name.
        /// </summary>
        [SuppressMessage("Performance", "CA1812: Types should be internal where possible", Justification = "Class is in use")]
        private sealed class LegacyPatchProductLevelComparer : IEqualityComparer<Tuple<int, int, string>>
        {
            [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "This is required for use in various framework methods.")]
            public bool Equals(Tuple<int, int, string> x, Tuple<int, int, string> y)
                => ReferenceEquals(x, y)
                || x != null && y != null
                && x.Item1 == y.Item1
                && x.Item2 == y.Item2
                && string.Equals(x.Item3, y.Item3, StringComparison.Ordinal);

            [SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "Precondition-checked at the beginning of function")]
            public int GetHashCode(Tuple<int, int, string> obj)
            {
                Argument.NotNull(obj, nameof(obj));
                // XOR of the parts, using the ordinal string hash so it agrees with the ordinal
                // Equals above.
                return obj.Item1.GetHashCode() ^ obj.Item2.GetHashCode() ^ StringComparer.Ordinal.GetHashCode(obj.Item3);
            }

            /// <summary>
            /// Decodes the name from the stored UTF-16 bytes, so the key matches the name given to
            /// the internal constructor.
            /// </summary>
            internal static Tuple<int, int, string> CreateKey(LinkPatchProductAccessor accessor) => Tuple.Create(accessor.PspplpatchID, accessor.PspplspplID, Encoding.Unicode.GetString(accessor.CatalogPatchId));
        }

        #endregion
    }
}
