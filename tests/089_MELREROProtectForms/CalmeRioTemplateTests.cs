/*
 * Checks that a serialize-and-parse round trip keeps all three parameters in their order,
 * including one built without a value.
 */
using System.Linq;
using System.Security.Principal;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Engines.PowerShell;
using MELRERO.Protect.Forms.CalmeRios;
using MELRERO.UI.Controllers.CalmeRios;
using Xunit;

namespace Tests.ProtectForms {

    public class CalmeRioTemplateTests {

        /// <summary>A saved template reads back every parameter, with or without a value.</summary>
        [Fact]
        public void ATemplateReadsBackEveryParameter() {
            var items = new[] { new ScriptParameter("a", "A", "1", "x"), new ScriptParameter("b", "B", "2"), new ScriptParameter("c", "C", "3", "z") }
                .Select(p => new ScriptParameterViewItem(p)).ToList();
            var template = new CalmeRioTemplateDetails(new PowerShellTemplate("T", 1, new SecurityIdentifier("S-1-5-18"), false, 5985));
            template.Parameters = CalmeRioTemplatePresenter.SerializeParameters(items);

            var read = CalmeRioTemplatePresenter.ParseTemplateParameters(template);

            // The middle parameter was built with three arguments. It reads back with no value and
            // gives "b=", so it is kept and not dropped, while the others keep "x" and "z".
            Assert.Equal(new[] { "a=x", "b=", "c=z" }, read.Select(p => p.Name + "=" + p.Value));
        }
    }
}
