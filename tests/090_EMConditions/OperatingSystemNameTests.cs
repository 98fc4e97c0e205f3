/*
 * Names an operating-system condition whose operator is NotEqual and whose other filters are all
 * Any or None. It then checks that leaving terminal services at Any adds nothing to the name.
 */
using EMConditions.Computer.Controllers;
using CommonClasses;
using Xunit;

namespace Tests.EMConditions {

    public class OperatingSystemNameTests {

        [Fact]
        public void ANotEqualVersionWithTerminalServicesLeftAtAnyIsNotNamedWithTerminalServices() {
            var action = UEM.Action.ManufactureInstance();
            PropertyHelper.CreateProperty(action.ActionProperties, "Operator", "NotEqual");
            PropertyHelper.CreateProperty(action.ActionProperties, "Version", "Windows 10");
            PropertyHelper.CreateProperty(action.ActionProperties, "TSEnabled", "Any");
            // Architecture, edition and service pack are left at Any, so only the operator and
            // version should shape the expected name.
            foreach (var name in new[] { "Architecture", "Edition", "ServicePack" })
                PropertyHelper.CreateProperty(action.ActionProperties, name, "Any");
            PropertyHelper.CreateProperty(action.ActionProperties, "BuildNumberOperator", "None");

            OperatingSystemConditionNameBuilder.UpdateName(action);

            Assert.Equal("Operating system is not Windows 10", action.Name);
        }
    }
}
