using MELRERO.Protect.Forms.Workflow;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using Xunit;

namespace Tests.ProtectForms {

    public class PowerStateOperationComboBoxTests {

        /// <summary>Filling the list for a machine group's status scan keeps the wake-on-LAN setting for later fills.</summary>
        [Fact]
        public void FillForMachineGroupKeepsTheWakeOnLanSetting() => Sta.Run(() => {
            using (var combo = new PowerStateOperationComboBox()) {
                combo.AddTemplatesToView(new PowerStatusScan(new TargetMachines(7), "Status"), false, new PowerStateTemplateItem[0]);
                Assert.True(combo.AllowWakeOnLan);
            }
        });
    }
}
