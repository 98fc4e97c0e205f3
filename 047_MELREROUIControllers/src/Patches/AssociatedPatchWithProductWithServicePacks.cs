using MELRERO.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.BusinessObjects;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// Represents the association between a <see cref="PatchComposite" />
    /// and a <see cref="ProductWithServicePacks" />, containing details
    /// about the association.
    /// </summary>
    public sealed class AssociatedPatchWithProductWithServicePacks : IEquatable<AssociatedPatchWithProductWithServicePacks>
    {
        /// <summary>
        /// The set of service packs applicable to this 
        /// patch and product association.
        /// </summary>
        private readonly IReadOnlyCollection<ServicePackEntity> _applicableServicePacks;

        /// <summary>
        /// A pair representing the product and its associated service packs.
        /// </summary>
        private readonly ProductWithServicePacks _productWithServicePacks;

        /// <summary>
        /// The original source object.
        /// </summary>
        private readonly PatchComposite _source;

        /// <summary>
        /// The presentation data for this item.
        /// </summary>
        private string _presentation;

        /// <summary>
        /// Initializes a new instance of the <see cref="AssociatedPatchWithProductWithServicePacks" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="productWithServicePacks">The product and its associated service packs.</param>
        /// <param name="applicableServicePacks">The applicable service packs.</param>
        internal AssociatedPatchWithProductWithServicePacks(PatchComposite source, ProductWithServicePacks productWithServicePacks, IReadOnlyCollection<ServicePackEntity> applicableServicePacks)
        {
            // Arguments are not null-checked; a null source or product makes hashing, equality and
            // presentation throw later.
            _source = source;
            _productWithServicePacks = productWithServicePacks;
            _applicableServicePacks = applicableServicePacks;
        }

        /// <summary>
        /// Gets a string containing the location of the applicable end of life information.
        /// </summary>
        public string EndOfLifeLocation
        {
            // Comes directly from the product pair, not from the patch.
            get { return _productWithServicePacks.EndOfLifeInformation; }
        }

        /// <summary>
        /// Builds the affected product.
        /// </summary>
        /// <returns>the product name followed by the applicable service packs, separated by commas.</returns>
        public string BuildAffectedProducts()
        {
            // The text is built lazily once and then cached. It reflects the service pack
            // collection at the first call.
            var presentation = _presentation;
            if (presentation == null)
            {
                // Format is the product name, a space, then non-null service pack names joined by
                // ", ". For example "Office 2010 SP1, SP2". With no packs, the result ends in a
                // trailing space.
                var text = string.Format(CultureInfo.CurrentCulture, "{0} {1}", _productWithServicePacks.ProductName, _applicableServicePacks.Select(sp => sp.Name).JoinNonNull(", "));
                // Interned because many associations share the same product text. Concurrent first
                // calls can each build the string, but the results are equal.
                _presentation = presentation = string.Intern(text);
            }

            return presentation;
        }

        /// <summary>
        /// Determines whether the specified <see cref="AssociatedPatchWithProductWithServicePacks" /> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="AssociatedPatchWithProductWithServicePacks" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="AssociatedPatchWithProductWithServicePacks" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // A non-matching type becomes null and so compares unequal.
            return Equals(obj as AssociatedPatchWithProductWithServicePacks);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
        public override int GetHashCode()
        {
            // Hashes the whole source object while equality compares source UniqueId. Source
            // hashing must agree with UniqueId for hashed collections to work.
            return _source.GetHashCode() ^ _productWithServicePacks.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents this instance.</returns>
        public override string ToString()
        {
            return BuildAffectedProducts();
        }

        #region Implementation of IEquatable<AssociatedPatchWithProductWithServicePacks>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other" /> parameter; otherwise, false.
        /// </returns>
        public bool Equals(AssociatedPatchWithProductWithServicePacks other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Applicable service packs are ignored, so two associations differing only in packs
            // are equal.
            return _source.UniqueId.Equals(other._source.UniqueId) && _productWithServicePacks.Equals(other._productWithServicePacks);
        }

        #endregion
    }
}
