/*
 * Checks that a VirtualImage built from discovered machine data keeps its tools version of 10338,
 * a value too large to fit in a single byte.
 */
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Protect.Virtual;
using Xunit;

namespace Tests.DataProtect {

    public class VirtualImageTests {

        [Fact]
        public void ADiscoveredImageKeepsAToolsVersionAbove255() {
            var image = new VirtualImage("esx01", "vm01", "564d1234-0000-0000-0000-000000000001", "/dc/vm/vm01",
                "[ds1] vm01/vm01.vmx", 2, 4096, 1048576, "Windows Server", "vm01", null,
                VirtualMachineState.PoweredOn, false, 10338, null, null);

            // Any value above 255 shows that the version is held wider than one byte.
            Assert.Equal(10338, image.ToolsVersion);
        }
    }
}
