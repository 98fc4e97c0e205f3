using System.Linq;
using System.Windows.Forms;
using EMActionManager.Controllers;
using EMConsole.ExpressionBuilder.View;
using PlugInActions.Interfaces;
using UIFramework.Ribbons.Command;
using Xunit;

namespace Tests.EMActionManager {

    public class ConditionBuilderTests {

        [Fact]
        public void TheRuleEditorsConditionBuilderOpensAndListsTheConditionsBesideIt() {
            using (var form = new Form())
            using (var builder = new AMExpressionBuilderViewController()) {
                var view = (ExpressionBuilderView)builder.LoadAMExpressionBuilder(form);
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                // The condition menu holds a command for each condition found in EMConditions.dll.
                var listed = view.BarManager.Items.Select(i => (i.Tag as CommandNode)?.Tag).OfType<IBasePlugInAction>().Select(p => p.ActionId).ToList();
                Assert.Contains("UEM.Condition.ColorDepth", listed);
                Assert.Contains("UEM.Condition.ClientAppName", listed);
            }
        }
    }
}
