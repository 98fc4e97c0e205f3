using System.Linq;
using MELRERO.UI.Controllers.Configuration;
using Xunit;

namespace Tests.UIControllers {

    public class NavigatorConfigurationTests {

        /// <summary>The collapsed nodes of the Linux patch group tree are kept like those of the other trees.</summary>
        [Fact]
        public void CollapsedNodesOfTheLinuxPatchGroupTreeAreKept() {
            var element = new NavigatorConfigurationElement();
            var nodes = new TabDelimitedStringCollection();
            nodes.Add("Group 1");

            element.NixPatchGroupCollapsedNodes = nodes;

            Assert.Equal(new[] { "Group 1" }, element.NixPatchGroupCollapsedNodes.Cast<string>());
        }
    }
}
