/*
 * Checks how AgentEngineStatus parses the agent's engine status XML from UTF-8 bytes. Read wraps
 * the given engine elements in the agentEngineStatus root element.
 */
using System;
using System.Text;
using MELRERO.Agent.Client.Protect.Command;
using Xunit;

namespace Tests.AgentClientProtect {

    public class AgentEngineStatusTests {

        private static AgentEngineStatus Read(string engines) {
            return AgentEngineStatus.CreateEngineStatus(Encoding.UTF8.GetBytes("<agentEngineStatus>" + engines + "</agentEngineStatus>"));
        }

        [Fact]
        public void AnAssetEngineWithEmptyDpdValuesKeepsTheEngineStatuses() {
            var status = Read("<AGENTASSET dpdDate=\"\" dpdVersion=\"\"/><AGENTPATCH dataSourceVersion=\"2.3.4\"/>");
            // Empty dpd attributes give a null DpdVersion, and the patch engine that follows is
            // still read.
            Assert.Null(status.Asset.DpdVersion);
            Assert.Equal(new Version(2, 3, 4), status.Patch.DataSourceVersion);
        }

        [Fact]
        public void AMalformedEngineVersionGivesNoStatus() {
            // One unparseable version makes the whole result null, not just that engine's field.
            Assert.Null(Read("<AGENTPATCH dataSourceVersion=\"2.x\"/>"));
        }
    }
}
