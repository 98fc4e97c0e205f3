/*
 * Builds a PowerShellScript from a text whose comment header block carries its metadata and wraps
 * it in a CalmeRioItem. It then checks that the public property list shows the minimum engine
 * version as "8.0".
 */
using System;
using System.Linq;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Properties;
using Xunit;

namespace Tests.UIControllers {

    public class CalmeRioItemTests {

        /// <summary>A new script requires engine 8.0 (two parts); its property list shows that version.</summary>
        [Fact]
        public void ThePropertiesOfAScriptWithATwoPartEngineVersionListIt() {
            var script = new PowerShellScript("Script", Guid.NewGuid(), new Version(1, 0, 0), new Version(1, 0), "Author",
                "<#\n<stScript>\n<name>Script</name>\n<version>1.0.0</version>\n<author>Author</author>\n<description>\n<category>Test</category>\n"
                + "<purpose>Test</purpose>\n<inputs>None</inputs>\n<outputs>None</outputs>\n</description>\n</stScript>\n#>\nGet-Date");
            script.Accessor.Id = 1;

            // Entries are keyed by the localized label from Resources, so the lookup uses that
            // same resource string.
            var properties = new CalmeRioItem(script).SelectPublicProperties();

            // The value is compared as text, so a two-part version must show as "8.0" with no
            // extra components.
            Assert.Equal("8.0", properties.Single(p => p.Key == Resources.MinimumCalmeRiosEngineVersion).Value);
        }
    }
}
