/*
 * A product kept as a single ProductsAccessor. A new product starts with ProdID -1, and
 * BulkMergeAsync writes the stored ids back after merging a batch in one database call. Equality
 * uses the Uid when both sides have one, and otherwise falls back to the name, compared ignoring
 * case. The Bind helpers wrap loaded accessors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using Accessor = MELRERO.Data.Protect.Patches.DbAccess.ProductsAccessor;
using Persistence = MELRERO.Data.Protect.Patches.DbAccess.ProductsPersistManager;

namespace MELRERO.Data.Protect.Patches
{
    public sealed class Product : IKeyedType<int>, IEquatable<Product>
    {
        readonly Accessor _accessor;

        /// <summary>
        /// A new, unsaved product; ProdID stays -1 until BulkMergeAsync copies the stored id back.
        /// </summary>
        internal Product(string name, Guid? uid, bool isCustom)
        {
            _accessor = new Accessor
            {
                ProdID = -1, // Unsaved identifier, will be updated after a successful save.
                ProdName = name,
                ProdIsCustom = isCustom,
                Uid = uid
            };
        }

        Product(Accessor accessor)
        {
            _accessor = accessor;
        }

        public int Id
        {
            get { return _accessor.ProdID; }
        }

        public bool IsCustom
        {
            get { return _accessor.ProdIsCustom; }
        }

        public string Name
        {
            get { return _accessor.ProdName; }
        }

        public Guid? Uid
        {
            get { return _accessor.Uid; }
        }

        public override bool Equals(object obj)
        {
            // Passes to the typed overload; a non-Product becomes null there and gives false.
            return Equals(obj as Product);
        }

        public override int GetHashCode()
        {
            // Hashes only the name, ignoring case, the same comparison the name-based equality
            // uses.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.ProdName);
        }

        public bool Equals(Product other)
        {
            // Examples: if both Uids are set and equal, the products are equal whatever their
            // names. If both are set but differ, they are not equal, even with the same name. If
            // either Uid is null, "Office" equals "OFFICE".
            return ReferenceEquals(this, other) ||
                null != other &&
                (
                    DoUidsMatchAndNotNull(other) ||
                    DoProductNamesMatchAndUidIsNull(other)
                );
        }

        #region IKeyedType<out int> Members

        public int UniqueId
        {
            get { return _accessor.ProdID; }
        }

        #endregion

        #region ETL

        internal static Product[] Bind(IEnumerable<Accessor> accessors)
        {
            return accessors.Select((Accessor accessor) => new Product(accessor)).ToArray();
        }

        internal static Product Bind(Accessor accessor)
        {
            return new Product(accessor);
        }

        internal static async Task BulkMergeAsync(Connection connection, ICollection<Product> products, CancellationToken cancellationToken)
        {
            // Nothing to merge, so no database call.
            if (products.Count == 0)
                return;

            var manager = new Persistence(connection);
            // Sends all accessors in one merge and gets the stored rows back; their ids are
            // matched to the input products below.
            var merge = await manager.BulkMergeAndSelectAsync(products.Select(acc => acc._accessor), cancellationToken).ConfigureAwait(false);

            var uidMap = new Dictionary<Guid, Accessor>(merge.Count);
            var nameMap = new Dictionary<string, Accessor>(merge.Count, StringComparer.OrdinalIgnoreCase);
            foreach (var prod in merge)
            {
                // Rows are indexed by Uid before the duplicate-name check, so a row dropped from
                // nameMap can still be matched by Uid. Add throws if two returned rows share a
                // Uid.
                if (prod.Uid.HasValue)
                    uidMap.Add(prod.Uid.Value, prod);

                Accessor dup;
                // Names compare ignoring case; the first row wins, and each later one is skipped
                // after a warning.
                if (nameMap.TryGetValue(prod.ProdName, out dup))
                {
                    Trace.Out().Warning("Duplicate product in result; dropping this one: Name={0}, ProdID={1}, ProdIsCustom={2}, Uid={3}", prod.ProdName, prod.ProdID, prod.ProdIsCustom, prod.Uid);
                    continue;
                }

                nameMap.Add(prod.ProdName, prod);
            }

            foreach (var product in products)
            {
                Accessor modified;
                // Looks up the Uid first. A product with no Uid, or whose Uid is not among the
                // returned rows, falls back to its name. The nameMap indexer throws
                // KeyNotFoundException if that name is missing.
                modified = product.Uid.HasValue && uidMap.TryGetValue(product.Uid.Value, out modified)
                    ? modified
                    : nameMap[product.Name];
                // Writes the matched row's ProdID into this product's accessor data; for example,
                // a new product at -1 becomes 42 if the merge stored it as 42.
                product._accessor._data.ProdID = modified.ProdID;
            }
        }

        #endregion ETL

        bool DoProductNamesMatchAndUidIsNull(Product other)
        {
            // True when either side lacks a Uid and the names are equal ignoring case; two
            // products that both have Uids never match here.
            return (!_accessor.Uid.HasValue || !other._accessor.Uid.HasValue) && string.Equals(_accessor.ProdName, other._accessor.ProdName, StringComparison.OrdinalIgnoreCase);
        }

        bool DoUidsMatchAndNotNull(Product other)
        {
            // Needs this Uid to be set; Nullable Equals then also needs the other Uid to be set
            // and equal.
            return _accessor.Uid.HasValue && _accessor.Uid.Equals(other._accessor.Uid);
        }
    }
}
