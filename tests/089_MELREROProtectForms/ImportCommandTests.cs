using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectForms {

    public class ImportCommandTests {

        [Fact]
        public void ImportCvesOpensTheImportCveDialog() => Sta.Run(() => {
            StateEventAggregator.InitDefault();
            var shown = new List<string>();
            using (var splash = new Splash())
            using (var form = new MainForm(splash, null))
            using (var timer = new Timer { Interval = 250 }) {
                splash.Show();
                form.Show();
                timer.Tick += (s, e) => { var f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal); if (f != null) { shown.Add(f.GetType().Name); f.Close(); } };
                timer.Start();
                var item = (DevExpress.XtraBars.BarItem)typeof(MainForm).GetField("miImportCves", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                item.PerformClick();
                // The message reaches its listener through the aggregator, after the click returns.
                for (var end = DateTime.Now.AddSeconds(30); !shown.Contains("ImportCveForm") && DateTime.Now < end;) {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.Contains("ImportCveForm", shown);
            }
        });
    }
}
