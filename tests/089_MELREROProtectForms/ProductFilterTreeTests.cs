/*
 * Checks that a ProductVendorAndFamilyTreeList bound to one vendor with two families checks only
 * the family named by a saved filter. Family derives its ids from the family id: family 201 gets
 * version 2010 and one product under it.
 */
using System;
using System.Linq;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Scans;
using MELRERO.Engines;
using MELRERO.Protect.Forms;
using Xunit;

namespace Tests.ProtectForms {

    public class ProductFilterTreeTests {

        static Family Family(int id, string name) {
            var product = new ProductWithServicePacks(Guid.NewGuid(), name + " 1", false, 100, id, id * 10, null, null, false, DateTime.Now, DateTime.Now, new Architecture[0]);
            return new Family(id, name, new[] { new ProductVersion(id * 10, "1", 1, null, new[] { product }) });
        }

        /// <summary>Patch scan template editor: a saved family filter checks that catalog family in the tree when the template is opened.</summary>
        [Fact]
        public void ASavedFamilyFilterChecksThatFamily() {
            Sta.Run(() => {
                using (var tree = new ProductVendorAndFamilyTreeList()) {
                    tree.Bind(new[] { new ProductVendorHierarchy(100, "Vendor", new[] { Family(200, "Alpha"), Family(201, "Beta") }) });
                    // UncheckAll clears any checks left by Bind, so only SelectFilters decides
                    // what is checked. Selecting family 201 must give exactly [201] back.
                    tree.UncheckAll();

                    tree.SelectFilters(new[] { new ProductHierarchyFilter(201, ProductFilterType.Family, true) });

                    Assert.Equal(new[] { 201 }, tree.GetSelectedFilters().Families.Select(f => f.Id));
                }
            });
        }
    }
}
