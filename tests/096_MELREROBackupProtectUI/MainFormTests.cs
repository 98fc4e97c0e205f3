/*
 * Runs a backup from the main form with inputs set by reflection and checks that the form returns
 * to idle after the workflow fails. Idle means the cancel button reads Close again and the action
 * button is enabled; the backup file must also have been written. Private controls are fetched by
 * field name, and the action handler is invoked directly instead of clicking.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MELRERO.Backup.Protect.UI;
using MELRERO.Backup.Protect.UI.Properties;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.BackupUI {

    public class MainFormTests {

        static Control Field(Form form, string name) =>
            (Control)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void ABackupRunFailsInTheWorkflowAndTheFormReturnsToIdle() => Sta.Run(BackupRun);

        static void BackupRun() {
            StateEventAggregator.InitDefault();
            using (var form = new MainForm()) {
                form.Show();
                // A fresh GUID name in the temp folder means the existence check below can pass
                // only if this run created the file.
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bak");
                Field(form, "txtFileName").Text = file;
                // The chained assignment sets the confirmation first and then gives the passphrase
                // the same value.
                Field(form, "txtPassphrase").Text = Field(form, "txtConfirmPassphrase").Text = "secret";
                typeof(MainForm).GetMethod("BtnActionClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

                // The backup package is created, then the workflow fails here (no service control
                // manager, no SQL Server) and the run ends with the inputs enabled again.
                for (var until = DateTime.Now.AddSeconds(60); DateTime.Now < until && Field(form, "btnCancel").Text != Resources.Close;)
                    Application.DoEvents();
                // The wait loop above gives up after 60 seconds, so this assertion fails instead
                // of hanging if the run never finishes.
                Assert.Equal(Resources.Close, Field(form, "btnCancel").Text);
                Assert.True(Field(form, "btnBackupRestore").Enabled);
                // The file must exist even though the run failed afterwards, since the package is
                // written before the failing step.
                Assert.True(File.Exists(file));
                File.Delete(file);
            }
        }
    }
}
