/*
 * Checks that parameters written by SerializeParameters into Parameters come back from
 * ParseTemplateParameters with non-ASCII letters intact. Both the default value and the value are
 * checked. The third ScriptParameter argument reads back as DefaultValue and the fourth as Value.
 */
using System.Security.Principal;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.PowerShell;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.UI.Controllers.CalmeRios;
using Xunit;

namespace Tests.ProtectForms {

    public class CalmeRioTemplateParameterTests {

        /// <summary>A template's parameters, saved as the template editor saves them, read back with their accents.</summary>
        [Fact]
        public void ParametersWithAccentsReadBackAsSaved() {
            var template = new CalmeRioTemplateDetails(new PowerShellTemplate("Template", 1, new SecurityIdentifier("S-1-5-18"), false, 5985));
            template.Parameters = CalmeRioTemplatePresenter.SerializeParameters(new[] {
                new ScriptParameterViewItem(new ScriptParameter("Owner", "Besitzer", "Müller", "Zoë")) });

            var parameter = Assert.Single(CalmeRioTemplatePresenter.ParseTemplateParameters(template));

            Assert.Equal("Müller", parameter.DefaultValue);
            Assert.Equal("Zoë", parameter.Value);
        }
    }
}
