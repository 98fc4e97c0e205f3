using System;
using System.Reflection;
using System.Windows.Forms;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectForms {

    public class HomeAndNavigatorTests {

        /// <summary>The home panel's statistics end at the missing database here: the loading overlay goes back behind the dashboard.</summary>
        [Fact]
        public void HomePanelUncoversTheDashboardWhenItsStatisticsFailToLoad() => Sta.Run(() => {
            StateEventAggregator.InitDefault();
            using (var form = new Form())
            using (var panel = new MainPanel { Dock = DockStyle.Fill }) {
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();
                var spinner = (Control)typeof(MainPanel).GetField("spinner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
                Func<bool> behind = () => spinner.Parent.Controls.GetChildIndex(spinner) == spinner.Parent.Controls.Count - 1;
                for (var end = DateTime.Now.AddSeconds(30); !behind() && DateTime.Now < end;) {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Assert.True(behind());
            }
        });

        /// <summary>A folder dropped on a template in folder X (its own path "A" is the prefix) moves what lies under it to X.</summary>
        [Fact]
        public void FolderDroppedOnATemplateMovesItsContentsUnderTheTargetFolder() =>
            Assert.Equal(@"X\B\C", NavigatorPresenter.BuildNewFolderPath("A", "X", false, @"A\B\C"));

        /// <summary>A menu item that the licence hides, at start and again at a licence change, has its shortcut back once shown.</summary>
        [Fact]
        public void AMenuItemHiddenAndShownAgainKeepsItsShortcut() {
            var item = new DevExpress.XtraBars.BarButtonItem { ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F5) };
            item.SetVisibility(false);
            item.SetVisibility(false);
            item.SetVisibility(true);
            Assert.Equal(Keys.F5, item.ItemShortcut.Key);
        }
    }
}
