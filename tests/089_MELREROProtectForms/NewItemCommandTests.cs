using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Forms.PatchGroups;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectForms {

    public class NewItemCommandTests {

        private static object Field(object owner, string name) =>
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        private static void PumpUntil(Func<bool> done) {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(20)) { Application.DoEvents(); Thread.Sleep(50); }
        }

        [Fact]
        public void NewNixPatchGroupOpensTheNixPatchGroupEditor() => Sta.Run(() => {
            StateEventAggregator.InitDefault();
            var opened = false;
            using (var splash = new Splash())
            using (var form = new MainForm(splash, null))
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 }) {
                splash.Show();
                form.Show();
                PumpUntil(() => Field(form, "_presenter") != null);
                timer.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToList()) { opened |= f is NixPatchGroupView; f.Close(); } };
                timer.Start();

                ((DevExpress.XtraBars.BarItem)Field(form, "miNewNixPatchGroup")).PerformClick();
                PumpUntil(() => opened);

                Assert.True(opened);
            }
        });
    }
}
