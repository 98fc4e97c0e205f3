/*
 * Checks that QuickSearch.FindAsync, given "web; ", ignores the blank term after the separator and
 * returns only members whose Name matches "web".
 */
using System.Linq;
using System.Threading.Tasks;
using MELRERO.UI.Controllers.SmartFilters;
using Xunit;

namespace Tests.UIControllers {

    public class QuickSearchTests {

        public sealed class Member {
            public string Name { get; set; }
        }

        [Fact]
        public async Task ASeparatorFollowedBySpacesAddsNoTermThatMatchesEverything() {
            var members = new[] { new Member { Name = "web01" }, new Member { Name = "sql01" } };
            // Property names tell the search which members to read; here only Name is searched.
            var found = await QuickSearch.FindAsync(members, new[] { nameof(Member.Name) }, "web; ");
            Assert.Equal(new[] { "web01" }, found.Select(m => m.Name));
        }
    }
}
