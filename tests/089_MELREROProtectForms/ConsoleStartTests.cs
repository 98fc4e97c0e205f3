using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Main;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.Controllers.Tasks;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectForms {

    public class ConsoleStartTests {

        /// <summary>Answers the console's startup checks as a user who only reads and confirms.</summary>
        private sealed class Interaction : IConsoleStateInteraction {
            public readonly List<string> Shown = new List<string>();
            public Task CheckConsoleSchedulerCredentialAsync() => Task.CompletedTask;
            public Task DisplayExpiredLicenseMessageAsync(string message, Uri actionLink) { Shown.Add(message); return Task.CompletedTask; }
            public Task DisplayNotificationMessageAsync(StateValidationMessageType type, string message) { Shown.Add(message); return Task.CompletedTask; }
            public void DisplayNotificationMessageWithLicensing(string title, string primary, string secondary) => Shown.Add(primary);
            public void DisplayOkMessage(string title, string primary, string secondary, TaskDialogIcon icon) => Shown.Add(primary);
            public bool PromptForConfirmation(StateRecoveryPromptType promptType, string message) => false;
            public bool RecoverDataFiles(ConsoleDownloadLocations locations) => false;
            public void ResetCredentials(IReadOnlyList<EnvelopedCmsUserCredentialItem> credentials, ICredentialController controller) { }
        }

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public async Task StartupStopsAtTheConsoleChecksBeforeTheLicencePromptAndStaysUnregistered() {
            var interaction = new Interaction();
            var checks = typeof(ConsoleStateExaminer).GetMethod("RunChecksThatCauseApplicationExitAsync", BindingFlags.NonPublic | BindingFlags.Static);

            var result = await (Task<ApplicationValidationErrors>)checks.Invoke(null, new object[] { interaction });

            Assert.True(result.HasFlag(ApplicationValidationErrors.ValidationFailed));
            Assert.Equal(FormResources.NoConsoleCertWarning, Assert.Single(interaction.Shown));
            Assert.False(LicensingController.LicenseValidForStartup);
        }

        [Fact]
        public void MainFormOpensWithItsNavigatorMenusAndHomePanel() => Sta.Run(() => {
            StateEventAggregator.InitDefault();
            using (var splash = new Splash())
            using (var form = new MainForm(splash, null))
            using (var timer = new Timer { Interval = 500 }) {
                // The home panel's database error box may open while the form is shown.
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal)?.Close();
                timer.Start();
                splash.Show();
                form.Show();
                Application.DoEvents();

                Assert.True(Field<Navigator>(form, "uxNavigator").Visible);
                Assert.NotNull(Field<MainPanel>(form, "uxMainPanel"));
                Assert.NotEmpty(Field<DevExpress.XtraBars.BarSubItem>(form, "miView").ItemLinks);
            }
        });

        /// <summary>
        /// Opens MainForm as the console does, clicks the menu item once its presenter is made and pumps until a
        /// form named <paramref name="awaited"/> opens (60 s at most). A timer closes the top modal form each tick;
        /// the names of the closed forms are returned in order. A <paramref name="before"/> item is clicked first
        /// and pumped until its first modal form closes: its editor fails only after the database's connection
        /// time-out, which on a slow machine passes 20 s, and no other editor opens until then.
        /// </summary>
        private static List<string> ModalFormsOpenedBy(string menuItem, string awaited, string before = null) {
            var shown = new List<string>();
            Sta.Run(() => {
                StateEventAggregator.InitDefault();
                using (var splash = new Splash())
                using (var form = new MainForm(splash, null))
                using (var timer = new Timer { Interval = 250 }) {
                    splash.Show();
                    form.Show();
                    PumpUntil(() => Field<object>(form, "_presenter") != null);
                    timer.Tick += (s, e) => { var f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal); if (f != null) { shown.Add(f.GetType().Name); f.Close(); } };
                    timer.Start();
                    if (before != null) {
                        Field<DevExpress.XtraBars.BarItem>(form, before).PerformClick();
                        PumpUntil(() => shown.Count > 0);
                    }
                    // A message's listener gets it through the aggregator, after the click returns.
                    Field<DevExpress.XtraBars.BarItem>(form, menuItem).PerformClick();
                    PumpUntil(() => shown.Contains(awaited));
                }
            });
            return shown;
        }

        private static void PumpUntil(Func<bool> done) {
            for (var end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end;) {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        [Fact]
        public void HelpAboutOpensTheAboutDialog() => Assert.Equal("About", ModalFormsOpenedBy("miHelpAbout", "About").Last());

        [Fact]
        public void ImportCvesOpensTheImportCveDialog() => Assert.Contains("ImportCveForm", ModalFormsOpenedBy("miImportCves", "ImportCveForm"));

        [Fact]
        public void NewNixPatchGroupOpensTheNixPatchGroupEditor() => Assert.Contains("NixPatchGroupView", ModalFormsOpenedBy("miNewNixPatchGroup", "NixPatchGroupView"));

        /// <summary>New > Deployment template ends at the database error; the editors after it still open.</summary>
        [Fact]
        public void AnEditorThatFailsDoesNotBlockTheNextEditor() =>
            Assert.Contains("NixPatchGroupView", ModalFormsOpenedBy("miNewNixPatchGroup", "NixPatchGroupView", before: "miNewDeploymentTemplate"));

        /// <summary>Patch scan: staging now without touching the install choice saves a deployment that installs nothing.</summary>
        [Fact]
        public void StagingNowWithoutAnInstallChoiceSavesNoInstall() => Sta.Run(() => {
            StateEventAggregator.InitDefault();
            using (var form = new Form())
            using (var configuration = new PatchWorkflowConfiguration()) {
                form.Controls.Add(configuration);
                form.Show();
                Application.DoEvents();
                Field<DevExpress.XtraEditors.CheckEdit>(configuration, "rbStageNow").Checked = true;
                var scan = new PatchScan(new TargetMachines(), "Scan");

                configuration.SaveDeploymentOptionsAsync(scan, System.Threading.CancellationToken.None).Wait();

                Assert.Equal(MELRERO.Data.Protect.Deployments.DeploymentType.None, scan.DeploymentSetting.ExecutionSpecification.ExecutionType);
            }
        });
    }
}
