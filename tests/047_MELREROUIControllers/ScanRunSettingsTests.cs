/*
 * Covers two UI controller settings. PatchScan.ShouldAutoDeployNow, for an immediate scan, follows
 * DeploymentSettings.AutoDeploy. CalmeRioRunState.ReadXml must fill every field from saved XML.
 */
using System.IO;
using System.Xml;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using Xunit;

namespace Tests.UIControllers {

    public class ScanRunSettingsTests {

        [Fact]
        public void ImmediatePatchScanDeploysAfterwardsOnlyWithAutoDeployOn() {
            var scan = new PatchScan(new TargetMachines(), "Scan") {
                DeploymentSetting = new DeploymentSettings { AutoDeploy = false },
                ScheduleType = ScheduleType.Immediately
            };
            // With AutoDeploy off, an immediate scan does not deploy afterwards.
            Assert.False(scan.ShouldAutoDeployNow());

            // The same settings object is changed in place, so the scan sees the new value without
            // being rebuilt.
            scan.DeploymentSetting.AutoDeploy = true;
            Assert.True(scan.ShouldAutoDeployNow());
        }

        [Fact]
        public void SavedScriptRunSettingsLoadEveryValue() {
            var state = new CalmeRioRunState();
            // Each element holds one setting as text, with no whitespace between elements; numbers
            // and "true" must be parsed into the typed properties.
            const string saved = "<CalmeRio><templateId>7</templateId><templateName>Nightly</templateName>"
                + "<maxThreads>4</maxThreads><parameters>-Force</parameters>"
                + "<remotingUseSsl>true</remotingUseSsl><remotingPort>5986</remotingPort></CalmeRio>";
            using (var reader = XmlReader.Create(new StringReader(saved)))
                state.ReadXml(reader);

            Assert.Equal(7, state.TemplateId);
            Assert.Equal("Nightly", state.TemplateName);
            Assert.Equal(4, state.MaxThreads);
            Assert.Equal("-Force", state.Parameters);
            Assert.True(state.RemotingUseSsl);
            Assert.Equal(5986, state.RemotingPort);
        }
    }
}
