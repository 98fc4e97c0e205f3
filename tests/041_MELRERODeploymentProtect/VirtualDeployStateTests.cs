/*
 * Round-trips a VirtualDeployState with an empty item array through XmlSerializer and checks that
 * the deploy id, the empty item list and the template name come back.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Protect;
using Xunit;

namespace Tests.DeploymentProtect {

    public class VirtualDeployStateTests {

        [Fact]
        public void AStateWithNoItemsIsReadBack() {
            var serializer = new XmlSerializer(typeof(VirtualDeployState));
            var text = new StringWriter();
            // The empty long array is the edge case: the items must deserialize as an empty
            // collection, and Assert.Empty would throw on null.
            serializer.Serialize(text, new VirtualDeployState(new PatchDeployTemplate("Standard"), 7, new long[0], Guid.NewGuid(), true));

            var state = (VirtualDeployState)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(7, state.DeployId);
            Assert.Empty(state.DeployItems);
            Assert.Equal("Standard", state.Template.Name);
        }
    }
}
