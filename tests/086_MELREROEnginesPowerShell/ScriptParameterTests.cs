/*
 * Checks that ValidateValue returns null for a closed quoted string and a non-null error for one
 * missing its closing quote.
 */
using MELRERO.Engines.PowerShell;
using Xunit;

namespace Tests.EnginesPowerShell {

    public class ScriptParameterTests {

        [Fact]
        public void AValueIsValidatedByParsingItsAssignment() {
            Assert.Null(ScriptParameter.ValidateValue("name", "'text'"));
            Assert.NotNull(ScriptParameter.ValidateValue("name", "'text"));
        }
    }
}
