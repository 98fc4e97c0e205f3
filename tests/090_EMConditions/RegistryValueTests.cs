using EMConditions.Registry.Helpers;
using Xunit;

namespace Tests.EMConditions {

    public class RegistryValueTests {

        [Fact]
        public void BrowsedTextThatIsNotHexBytesGivesAnEmptyBinaryValue() {
            Assert.Equal("Cv8=", "0A FF ".ConvertStringToStringBase64());
            // A REG_DWORD_BIG_ENDIAN value has no type on the page, which keeps REG_BINARY; the browser gives "System.Byte[]".
            Assert.Equal("", "System.Byte[]".ConvertStringToStringBase64());
            Assert.Equal("", "1FF".ConvertStringToStringBase64());
        }
    }
}
