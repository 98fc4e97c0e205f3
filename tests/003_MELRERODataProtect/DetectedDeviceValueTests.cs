/*
 * One test: a StringList asset value given two entries through AddValueList must return both, in
 * the same order, from GetRawValues, since Assert.Equal compares the arrays element by element.
 */
using MELRERO.Data.Protect.AssetInventory.Device;
using Xunit;

namespace Tests.DataProtect {

    public class DetectedDeviceValueTests {

        [Fact]
        public void AStringListValueKeepsEveryEntry() {
            var definition = new AssetDefinition("Win32_NetworkAdapterConfiguration", "IPAddress", AssetType.StringList, 1);
            var value = new DetectedDeviceValue(definition, 0, null);

            value.AddValueList(new object[] { "10.0.0.1", "10.0.0.2" });

            Assert.Equal(new object[] { "10.0.0.1", "10.0.0.2" }, value.GetRawValues());
        }
    }
}
