/*
 * Checks that a NavigationController still works after a back request on an empty history: once
 * one item is added, it offers neither back nor forward.
 */
using System;
using UIFramework.Controllers;
using Xunit;

namespace Tests.UIFramework {

    public class NavigationControllerTests {

        [Fact]
        public void BackOnAnEmptyHistoryLeavesItUsable() {
            var history = new NavigationController<string, object>(10);

            history.NavigateBack(null, EventArgs.Empty);
            history.AddItem(new NavigateTo<string, object>("first"));

            Assert.False(history.CanNavigateBack());
            Assert.False(history.CanNavigateForward());
        }
    }
}
