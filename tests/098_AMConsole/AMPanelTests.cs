/*
 * Opens the console panel from PanelFactory and checks that its ribbon has pages and that some
 * tree list has nodes. A second test builds a custom rule screen and runs it through create,
 * ribbon wiring, load and destroy. It then renames the rule, showing that the closed screen no
 * longer blocks the edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AM;
using AM.ObjectModel.DataStructureManagers;
using AMConsole.Controllers;
using AMConsole.Panel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using Xunit;

namespace Tests.AMConsole {

    public class AMPanelTests {

        /// <summary>
        /// Recursively yields every descendant control, each parent before its own children, so
        /// tree lists nested inside panels are found.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        [Fact]
        public void TheAMEditorPanelOpensFromThePanelFactoryWithItsRibbonAndTree() {
            var view = (RibbonForm)PanelFactory.Create().View;
            view.Show();
            // One message pump lets the shown form finish loading before the ribbon and tree are
            // inspected.
            Application.DoEvents();

            Assert.NotEmpty(view.Ribbon.Pages);
            Assert.True(All(view).OfType<TreeList>().Any(t => t.Nodes.Count > 0));
            view.Close();
        }

        [Fact]
        public void AClosedCustomRuleScreenLetsTheRuleBeRenamed() => Sta.Run(() => {
            // The screen asks the clipboard whether it can paste; Mono answers null when it is empty.
            Clipboard.SetText("x");
            var view = (RibbonForm)PanelFactory.Create().View;
            // The cast to IBranchManager is needed to reach ManufactureInstance, whose result is
            // then cast to Configuration.
            var config = (Configuration)((ValroTro.Aom.BranchManagement.IBranchManager)new ConfigurationManager()).ManufactureInstance();
            var rule = config.CustomRules.New(true);
            var screen = new AMConfigIndividualCustomDataViewController(config, AMNavBarController.Current, rule);
            screen.Create(rule);
            // The calls follow the screen's lifecycle order, and the rename below happens only
            // after Destroy.
            screen.WireRibbon();
            screen.OnLoadView(null, EventArgs.Empty);
            screen.Destroy();

            rule.Name = "Renamed";
            Assert.Equal("Renamed", rule.Name);
            view.Close();
        });
    }
}
