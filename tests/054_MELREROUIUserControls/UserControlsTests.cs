/*
 * Tests that ConcurrentFastBindingList updates its key index when an item is replaced by position.
 * Also tests that STSecureCredentialsInput keeps Enabled false when it is set before its window
 * exists.
 */
using System;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.UserControls {

    public class UserControlsTests {

        [Fact]
        public void AnItemReplacedByIndexIsNoLongerFoundUnderItsOldKey() {
            // Keys come from Item1, so the replacement changes the key at position 0 from 1 to 2.
            var list = new ConcurrentFastBindingList<int, Tuple<int, string>>(p => p.Item1, new[] { Tuple.Create(1, "one") });

            list[0] = Tuple.Create(2, "two");

            // The old key must leave the index, and the new key must be added.
            Assert.Null(list.FastFind(1));
            Assert.Equal("two", list.FastFind(2).Item2);
        }

        [Fact]
        public void CredentialsInputIsDisabledBeforeItsWindowExists() => Sta.Run(() => {
            using (var input = new STSecureCredentialsInput()) {
                input.Enabled = false;

                Assert.False(input.Enabled);
            }
        });
    }
}
