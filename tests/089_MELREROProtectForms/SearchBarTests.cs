/*
 * Checks that BindSmartFilters selects the given unsaved filter and raises SmartFilterChanged with
 * it. The handler is attached before binding because the event fires during BindSmartFilters.
 * Assert.Same needs the very instance passed in, not an equal copy.
 */
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.SmartFilter;
using Xunit;

namespace Tests.ProtectForms {

    public class SearchBarTests {

        /// <summary>A view binds its filters with an unsaved filter to select; the view reloads on SmartFilterChanged.</summary>
        [Fact]
        public void BindingSelectsTheUnsavedFilterAndRaisesTheChange() => Sta.Run(() => {
            var unsaved = new SmartFilterGroup(GroupType.Machine, "Unsaved", false, MatchStyle.Any);
            var filters = new[] { unsaved, new SmartFilterGroup(GroupType.Machine, "Other", false, MatchStyle.Any) };
            using (var bar = new SearchBar()) {
                SmartFilterGroup raised = null;
                bar.SmartFilterChanged += (s, e) => raised = e.Item;
                bar.BindSmartFilters(filters, unsaved);
                Assert.Same(unsaved, raised);
            }
        });
    }
}
