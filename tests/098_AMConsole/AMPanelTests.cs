using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AMConsole.Panel;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using Xunit;

namespace Tests.AMConsole {

    public class AMPanelTests {

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        [Fact]
        public void TheAMEditorPanelOpensFromThePanelFactoryWithItsRibbonAndTree() {
            var view = (RibbonForm)PanelFactory.Create().View;
            view.Show();
            Application.DoEvents();

            Assert.NotEmpty(view.Ribbon.Pages);
            Assert.True(All(view).OfType<TreeList>().Any(t => t.Nodes.Count > 0));
            view.Close();
        }
    }
}
