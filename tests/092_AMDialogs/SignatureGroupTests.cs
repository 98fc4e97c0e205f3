/*
 * Drives two signature-group screens through their private members by reflection. The rescan
 * status test loads two unfound files, checks that the grouped grid reorders them, then ticks the
 * remove box and clicks remove, expecting only the focused row's file to leave FilesNotFound. The
 * wizard test builds a signature-generation page for three copies of one temp file. It clicks the
 * stop button twice in a row, then pumps messages until three signatures exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AM.Dialogs;
using AM.Dialogs.Wizards;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.AMDialogs {

    public class SignatureGroupTests {

        /// <summary>
        /// Both helpers look up non-public instance members only, so a misspelled name gives a null
        /// member and a NullReferenceException rather than a failed assertion.
        /// </summary>
        static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        [Fact]
        public void RemovingACheckedNotFoundFileRemovesThatFileInTheGroupedGrid() {
            using (var dialog = new SignatureGroupRescanStatusDialog()) {
                // The grid groups and sorts by rule, so "Rule A" shows first though it was found second.
                dialog.FilesNotFound = new List<SignatureGroupRescanFileStatus> {
                    new SignatureGroupRescanFileStatus { RuleName = "Rule B", Path = @"C:\b.exe" },
                    new SignatureGroupRescanFileStatus { RuleName = "Rule A", Path = @"C:\a.exe" },
                };
                Call(dialog, "RefreshDataGrids");
                var view = (GridView)Field(dialog, "mainView");
                // Row 0 is the 'Rule A' file after grouping, not the first item of the list; the
                // final assertion expects exactly this row's file to be removed.
                view.FocusedRowHandle = 0;
                Assert.Equal(@"C:\a.exe", ((SignatureGroupRescanFileStatus)view.GetRow(0)).Path);

                // Raises the remove-signature change with a checked box as sender, as ticking it
                // would, before the remove click runs.
                Call(dialog, "checkBoxRemoveSignature_EditValueChanged", new CheckEdit { Checked = true }, EventArgs.Empty);
                Call(dialog, "btnRemoveFromConfig_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { @"C:\b.exe" }, dialog.FilesNotFound.Select(f => f.Path));
            }
        }

        [Fact]
        public void PausingAndResumingTheSignatureGenerationAtOnceHashesEveryFile() {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "signature");
            try {
                Sta.Run(() => {
                    var wizard = new SignatureGroupWizard();
                    // All three ReviewFile entries share one path, so the expected count of three
                    // depends on each entry being hashed, not on the files being distinct.
                    wizard.ReviewFiles.AddRange(Enumerable.Range(0, 3).Select(i => new ReviewFile(file)));
                    var controller = new SignatureGroupWizardSigGenPageController(wizard, AM.Configuration.ManufactureInstance());
                    using (var form = new Form()) {
                        var page = controller.CreatePage();
                        form.Controls.Add(page);
                        form.Show();
                        // The page is added to a shown form first so its controls exist before the
                        // stop button is read from the page's private field.
                        var stop = (SimpleButton)Field(page, "stopButton");

                        // Pause, then resume before the paused run has come back.
                        stop.PerformClick();
                        stop.PerformClick();
                        // Polls for at most 500 rounds of about 10 ms, pumping the message loop so
                        // work queued on this thread can add signatures. It stops early once three
                        // are present.
                        for (var i = 0; i < 500 && wizard.SignatureFiles.Count < 3; i++) {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(10);
                        }

                        Assert.Equal(3, wizard.SignatureFiles.Count);
                        controller.DestroyPage();
                    }
                });
            } finally {
                // Runs in finally so the temp file is removed even when the wizard run or an
                // assertion throws.
                File.Delete(file);
            }
        }
    }
}
