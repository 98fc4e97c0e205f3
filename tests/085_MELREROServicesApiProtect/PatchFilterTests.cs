/*
 * Checks that the API filter models deserialize from single-quoted JSON through Newtonsoft.Json
 * and then validate or convert.
 */
using MELRERO.Services.Api.Protect;
using MELRERO.Services.Api.Protect.Models;
using Newtonsoft.Json;
using Xunit;

namespace Tests.Api {

    public class PatchFilterTests {

        [Fact]
        public void AnAllFilterWithoutPropertyFilterValidates() {
            var filter = JsonConvert.DeserializeObject<PatchFilter>(
                "{ 'patchGroupFilterType': 'All', 'patchGroupIds': [ 1 ], 'patchPropertyFilter': null }");

            // With the All filter type, a null patchPropertyFilter is not an error, so
            // Validate(null) returns nothing.
            Assert.Empty(filter.Validate(null));
        }

        [Fact]
        public void FamiliesCountBesideAnEmptyVendorList() {
            var filter = JsonConvert.DeserializeObject<VendorFamilyProductFilter>(
                "{ 'included': { 'vendors': [], 'families': [ 5 ] } }");

            // An empty vendors list does not hide family 5, and exactly one hierarchy filter is
            // created.
            Assert.Single(ProductHierarchyFilterAdapter.Create(filter));
        }
    }
}
