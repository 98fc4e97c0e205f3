/*
 * Checks that an Int32List asset value holding 1 and 2 displays as "1, 2", with its values joined
 * by a comma and a space.
 */
using MELRERO.Data.Protect.AssetInventory.Device;
using MELRERO.UI.Controllers.Configuration.Assets;
using Xunit;

namespace Tests.UIControllers {

    public class DetectedHardwareTests {

        [Fact]
        public void AnIntegerListShowsItsValues() {
            var detected = new DetectedDeviceValue(new AssetDefinition("Win32_Processor", "Levels", AssetType.Int32List, 0), 0, null);
            detected.AddValueList(new object[] { 1, 2 });

            Assert.Equal("1, 2", new AssetValue(detected).DisplayValue);
        }
    }
}
