/*
 * Drives the rule editor's condition builder on a shown form. It loads the builder view, reads the
 * condition commands from the view's bar manager, and clicks one to open its modal dialog. Each
 * condition is found as the Tag of a CommandNode, which is itself held in a bar item's Tag. The
 * last test builds the same expression twice through the view manager. It then checks that the XML
 * returned is the Xml stored on the configuration's log-off branch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using EMActionManager.Controllers;
using EMActionManager.EM;
using EMConsole.ExpressionBuilder.View;
using PlugInActions.Interfaces;
using PlugInActions.Views;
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

        [Fact]
        public void AConditionChosenFromTheBuildersMenuOpensItsDialogAndOkAddsItToTheXml() {
            using (var form = new Form())
            using (var builder = new AMExpressionBuilderViewController())
            using (var timer = new Timer { Interval = 100 }) {
                // As the custom rule view (098) loads it for a rule with no condition yet.
                var view = (ExpressionBuilderView)builder.LoadAMExpressionBuilder(form, string.Empty);
                form.Controls.Add(view);
                form.Show();
                Application.DoEvents();

                // The dialog is modal: the timer, ticking in its loop, notes each window that opens,
                // presses OK on the condition's dialog and closes anything else.
                var opened = new List<string>();
                // Each 100 ms tick records every visible form other than the host. Only the first
                // form recorded is pressed OK, and only if it is an ActionDialog; any other form
                // is closed.
                timer.Tick += (s, e) => {
                    foreach (var open in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList()) {
                        opened.Add(open.GetType().Name);
                        if (open is ActionDialog dialog && opened.Count == 1) dialog.ButtonOk.PerformClick();
                        else open.Close();
                    }
                };
                timer.Start();
                // PerformClick returns only once the modal dialog has closed, because the timer
                // keeps ticking inside the dialog's own message loop.
                view.BarManager.Items.Cast<BarItem>().First(i => ((i.Tag as CommandNode)?.Tag as IBasePlugInAction)?.ActionId == "UEM.Condition.ColorDepth").PerformClick();
                timer.Stop();

                // Exactly one window, the ActionDialog, may have opened; any extra form would be
                // recorded and fail this check.
                Assert.Equal(new[] { nameof(ActionDialog) }, opened);
                Assert.Contains("Identifier=\"UEM.Condition.ColorDepth\"", builder.UemConfigXml);
            }
        }

        [Fact]
        public void ABuilderBuiltAgainWritesItsConditionsIntoTheConfigurationItNowHolds() {
            // A log-off branch holding one enabled ColorDepth condition with two properties,
            // Operator and ColourDepth.
            const string expression = "<Branch ClassName=\"UEM.Branch.0000\" EventType=\"UserLogOff\"><Actions ClassName=\"UEM.ActionBaseCollection.0000\">"
                + "<Action ClassName=\"UEM.Action.0000\" Identifier=\"UEM.Condition.ColorDepth\" ActionType=\"268435456\" Name=\"Colour depth\" Enabled=\"True\" EventType=\"UserLogOff\">"
                + "<ActionProperties ClassName=\"UEM.ActionPropertyCollection.0000\"><ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"Operator\" PropertyType=\"String\" Value=\"Equal\" />"
                + "<ActionProperty ClassName=\"UEM.ActionProperty.0000\" Name=\"ColourDepth\" PropertyType=\"String\" Value=\"16 Colors\" /></ActionProperties></Action></Actions></Branch>";
            using (var form = new Form())
            using (var ribbon = new AMEMRibbonController()) {
                ribbon.Init(new DummyRibbonHost());
                using (var manager = new EMViewManager(ribbon, form)) {
                    // Called twice with the same expression so that the second build must also
                    // succeed.
                    Assert.True(manager.InitExpressionBuilder(expression));
                    Assert.True(manager.InitExpressionBuilder(expression));

                    string xml = manager.GetUemConfigXml();

                    Assert.Contains("Identifier=\"UEM.Condition.ColorDepth\"", xml);
                    // The returned XML must equal the Xml of the single log-off branch. This shows
                    // the rebuilt builder writes into the configuration it now holds.
                    Assert.Equal(xml, ((UEM.Configuration)manager.MainConfiguration).User.Events.Logoff.Branches.Single().Xml);
                }
            }
        }
    }
}
