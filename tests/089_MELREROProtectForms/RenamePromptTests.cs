using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Data.Protect.Policies;
using MELRERO.Protect.Forms;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectForms {

    public class RenamePromptTests {

        /// <summary>A rename to another template's name plus a trailing space is refused, as the name is saved trimmed.</summary>
        [Fact]
        public void ARenameToATakenNameWithATrailingSpaceIsRefused() => Sta.Run(() => {
            var saved = new List<string>();
            var boxes = 0;
            using (var owner = new Form())
            using (var timer = new Timer { Interval = 200 }) {
                // The first input box gets the name and OK; every other modal form (the refusal, the box asked again) is closed.
                timer.Tick += (s, e) => {
                    var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (top is InputBox box && boxes++ == 0) {
                        Field<Control>(box, "txtInput").Text = "Other ";
                        Field<STSimpleButton>(box, "btnOk").PerformClick();
                    } else top?.Close();
                };
                timer.Start();
                var rename = UserPrompt.PromptAndRenameSummaryAsync(owner, new PowerRebootOptionsPart("Mine"),
                    name => { saved.Add(name); return Task.CompletedTask; }, s => !string.IsNullOrWhiteSpace(s), 255,
                    new HashSet<string> { "Other" }, "power template", m => { });
                while (!rename.IsCompleted) Application.DoEvents();
            }
            Assert.Empty(saved);
        });

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}
