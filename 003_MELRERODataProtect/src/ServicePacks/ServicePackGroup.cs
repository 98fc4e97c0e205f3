using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

using MELRERO.Core;
using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    /// <summary>
    /// A class representing a service pack group.
    /// </summary>
    /// <remarks>Service pack groups are used to associate collections of products with the service packs that are
    /// desired to the installed with those products. Service pack groups are used by Secure Transport cluster
    /// configurations to determine the service packs that should be installed into each node of the cluster.</remarks>
    public sealed class ServicePackGroup
    {
        /// <summary>
        /// Gets the maximum supported length of a service pack group name.
        /// </summary>
        public const int MaxNameLength = 255;

        readonly ServicePackGroupAccessor _accessor;
        SecurityIdentifier _owner;
        RelatedEntityManager<int, Guid, ServicePackGroupProduct> _productRelationship;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServicePackGroup"/> class.
        /// </summary>
        /// <param name="name">The name of the service pack group.</param>
        public ServicePackGroup(string name)
        {
            // Id -1 marks a group that has never been stored; IsNew relies on this value. The
            // accessor's Id getter reads a nullable, so it must be set before anything reads Id.
            _accessor = new ServicePackGroupAccessor();
            _accessor.Id = -1;

            // The creating user becomes the owner. The SID is kept in _owner so Owner does not
            // parse the stored string again.
            _owner = EnvironmentExtensions.GetUserSid();
            // The owner is stored as the SID string form, which must fit the accessor's
            // 195-character owner limit.
            _accessor.Owner = _owner.Value;
            _accessor.Name = name;

            // The callbacks are given in this order: set the parent key, insert, delete, update.
            // The manager uses them when Save runs.
            _productRelationship = new RelatedEntityManager<int, Guid, ServicePackGroupProduct>(SetServicePackGroupProductBaseKey, InsertServicePackGroupProductRelation, DeleteServicePackGroupProductRelation,
                UpdateServicePackGroupProductRelation);
        }

        /// <summary>
        /// This is used only by Bind. _owner stays null here so Owner parses the stored string on
        /// first use. _productRelationship is assigned by Bind's initializer.
        /// </summary>
        ServicePackGroup(ServicePackGroupAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets the accessor.
        /// </summary>
        internal ServicePackGroupAccessor Accessor => _accessor;
        /// <summary>
        /// Gets a value indicating the unique id for the service pack group.
        /// </summary>
        /// <value>The unique id.</value>
        public int Id => _accessor.Id;

        /// <summary>
        /// Gets a value indicating whether this object has been modified since a database operation was executed.
        /// </summary>
        /// <value><c>true</c> if this group is dirty; otherwise, <c>false</c>.</value>
        public bool IsDirty => _accessor.IsDirty();

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        /// <value><c>true</c> if this instance is new; otherwise, <c>false</c>.</value>
        public bool IsNew => (Id == -1);
        /// <summary>
        /// Gets the name for the service pack group.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return _accessor.Name; }
            // The accessor rejects names longer than 255 characters and marks the name column
            // modified, so the next update writes it.
            set { _accessor.Name = value; }
        }

        /// <summary>
        /// Gets the user <see cref="SecurityIdentifier"/> of the owner of this service pack group.
        /// </summary>
        /// <value>The owner.</value>
        public SecurityIdentifier Owner =>
            _owner ?? (_owner = new SecurityIdentifier(_accessor.Owner));

        /// <summary>
        /// Gets the product relationship manager. This member can be used to directly manage the collection of
        /// products contained within the service pack group.
        /// </summary>
        public RelatedEntityManager<int, Guid, ServicePackGroupProduct> ProductRelationship => _productRelationship;
        /// <summary>
        /// Gets the products contained within this service pack group.
        /// </summary>
        /// <value>The products.</value>
        public IReadOnlyList<ServicePackGroupProduct> Products =>
            _productRelationship.RelatedEntities.ToArray();

        /// <summary>
        /// Adds or updates the specified product in to the service pack group.
        /// </summary>
        /// <param name="catalogProductUid">The catalog product uid.</param>
        /// <param name="selectedServicePackName">Name of the selected service pack.</param>
        /// <param name="selectedServicePackOrdinal">Specifies the ordinal of the service pack within the product level spec</param>
        /// <param name="useLatest">Indicates whether the latest service pack should always be used, ignoring any selected service pack.</param>
        /// <returns>ServicePackGroupProduct.</returns>
        public ServicePackGroupProduct AddOrUpdateProduct(Guid catalogProductUid, string selectedServicePackName, byte? selectedServicePackOrdinal, bool useLatest)
        {
            // A catalog product appears at most once per group; a repeat call overwrites that
            // entry instead of adding a second row.
            if (_productRelationship.TryGetEntity(catalogProductUid, out var existingProduct))
            {
                existingProduct.SelectedServicePackName = selectedServicePackName;
                existingProduct.SelectedServicePackOrdinal = selectedServicePackOrdinal;
                existingProduct.UseLatest = useLatest;

                // Re-adding with the IsDirty predicate lets Save issue an update only when a field
                // actually changed.
                _productRelationship.AddRelation(catalogProductUid, existingProduct, () => existingProduct.IsDirty);
                return existingProduct;
            }

            var accessor = new ServicePackGroupProductAccessor
            {
                CatalogProductUid = catalogProductUid,
                SelectedServicePackName = selectedServicePackName,
                SelectedServicePackOrdinal = selectedServicePackOrdinal,
                UseLatest = useLatest
            };

            var product = new ServicePackGroupProduct(accessor);

            // A new product has no row id yet; it is inserted when the group's products are saved.
            _productRelationship.AddRelation(catalogProductUid, product);
            return product;
        }

        /// <summary>
        /// Removes the specified product from the service pack group.
        /// </summary>
        /// <param name="catalogProductUid">The catalog product uid.</param>
        public void RemoveProduct(Guid catalogProductUid)
        {
            _productRelationship.RemoveRelation(catalogProductUid);
        }

        /// <summary>
        /// Returns a human-readable description of the service pack group. Currently this is simply the name of the
        /// service pack group.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Rebuilds a stored group from the rows returned by the select queries. productAccessors
        /// must hold only this group's products; the owner is left to load lazily.
        /// </summary>
        internal static ServicePackGroup Bind(ServicePackGroupAccessor groupAccessor, IEnumerable<ServicePackGroupProductAccessor> productAccessors)
        {
            var result = new ServicePackGroup(groupAccessor)
            {
                _productRelationship = new RelatedEntityManager<int, Guid, ServicePackGroupProduct>(SetServicePackGroupProductBaseKey,
                InsertServicePackGroupProductRelation, DeleteServicePackGroupProductRelation, UpdateServicePackGroupProductRelation)
            };

            foreach (var accessor in productAccessors)
            {
                var product = new ServicePackGroupProduct(accessor);

                // Products bound this way count as already stored, so Save updates or deletes them
                // rather than inserting.
                result._productRelationship.BindExistingRelation(result.Id, accessor.CatalogProductUid, product, () => product.IsDirty);
            }

            return result;
        }

        /// <summary>
        /// The group row must be inserted first. Otherwise _accessor.Id is still -1 and every
        /// product would be given that as its group id.
        /// </summary>
        internal void SaveProducts(DbAccessLayer.Connection connection)
        {
            _productRelationship.Save(connection, _accessor.Id);
        }

        static void DeleteServicePackGroupProductRelation(DbAccessLayer.Connection conn, ServicePackGroupProduct product)
        {
            var manager = new ServicePackGroupProductPersistManager(conn);
            // Rows are addressed by the product's own row id, not by the catalog product uid, so
            // the product must have been stored already.
            manager.DeleteObject(new ServicePackGroupProductKey(product.Accessor.Id));
        }

        static void InsertServicePackGroupProductRelation(DbAccessLayer.Connection conn, ServicePackGroupProduct product)
        {
            var manager = new ServicePackGroupProductPersistManager(conn);
            manager.InsertObject(product.Accessor);
        }

        static void SetServicePackGroupProductBaseKey(ServicePackGroupProduct product, int servicePackGroupKey)
        {
            // Called by the relationship manager at save time so each product row points at the
            // group's database id.
            product.ServicePackGroupId = servicePackGroupKey;
        }

        static void UpdateServicePackGroupProductRelation(DbAccessLayer.Connection conn, ServicePackGroupProduct product)
        {
            var manager = new ServicePackGroupProductPersistManager(conn);
            // The update targets the product's row id; only the columns flagged as modified on the
            // accessor are relevant to the write.
            manager.UpdateObject(new ServicePackGroupProductKey(product.Accessor.Id), product.Accessor);
        }
    }
}
