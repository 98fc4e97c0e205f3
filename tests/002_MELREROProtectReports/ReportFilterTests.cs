using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using MELRERO.Protect.Reports;
using MELRERO.ReportEngine;
using MELRERO.UI.UserControls;
using Xunit;

namespace Tests.ProtectReports {

    public class ReportFilterTests {

        // A machine report whose filter offers the machine properties only (comments, scanned state, machine types):
        // none of them is read from the database.
        const string MachinePropertyFilters = "<ReportMetadata><FilterItems>"
            + "<FilterItem dsName='mmDescription' dsAllowFilter='1'/>"
            + "<FilterItem dsName='smachNotFoundReasonErrorNum' dsAllowFilter='1'/>"
            + "<FilterItem dsName='smachServerType' dsAllowFilter='1'/>"
            + "</FilterItems></ReportMetadata>";

        static T Field<T>(ReportFilter filter, string name) => (T)typeof(ReportFilter).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(filter);

        static string SettingsXml(ReportFilter filter) => (string)typeof(ReportFilter).GetProperty("SettingsXml", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(filter);

        /// <summary>Opens the dialog as ReportDriver does; once it shows a filter panel, the user acts on it.</summary>
        static DialogResult Open(ReportFilter filter, Action user) {
            // The form's load is timed through the console's aggregator, which the console makes at its start.
            StateEventAggregator.InitDefault();
            ExceptionDispatchInfo failure = null;
            EventHandler idle = null;
            idle = (s, e) => {
                if (Field<TreeView>(filter, "tvFilter").SelectedNode?.Parent == null)
                    return;
                Application.Idle -= idle;
                try { user(); } catch (Exception ex) { failure = ExceptionDispatchInfo.Capture(ex); filter.Close(); }
            };
            Application.Idle += idle;
            // A dialog that never shows its panel is closed after a while, and the test fails instead of waiting.
            using (var guard = new Timer { Interval = 30000 }) {
                guard.Tick += (s, e) => filter.Close();
                guard.Start();
                try {
                    var result = (DialogResult)typeof(ReportFilter).GetMethod("GetCriteriaFromUser", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(filter, new object[] { null, MachinePropertyFilters, ReportCategory.Machine, null });
                    failure?.Throw();
                    return result;
                } finally {
                    Application.Idle -= idle;
                }
            }
        }

        [Fact]
        public void TheReportFilterDialogOpensOnItsFirstFilterPanel() => Sta.Run(() => {
            using (var filter = new ReportFilter()) {
                Control front = null;
                var result = Open(filter, () => {
                    front = ((SplitContainerControl)Field<Control>(filter, "pnlMain")).Panel2.Controls[0];
                    Field<SimpleButton>(filter, "btnCancel").PerformClick();
                });

                Assert.Equal(DialogResult.Cancel, result);
                Assert.Same(Field<Control>(filter, "plMachineProperties"), front);
                Assert.Equal(front.Parent.ClientSize, front.Size);
                Assert.Equal("Only with comments", Field<CheckEdit>(filter, "chkMachineOnlyComments").Properties.Caption);
            }
        });

        /// <summary>OK on the dialog as it opens adds no criteria: its machines' scanned state starts at "All".</summary>
        [Fact]
        public void TheReportFilterDialogLeftAsItOpensAddsNoCriteria() => Sta.Run(() => {
            using (var filter = new ReportFilter()) {
                var result = Open(filter, () => Field<SimpleButton>(filter, "btnOK").PerformClick());

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("", SettingsXml(filter));
            }
        });

        /// <summary>"Only with comments" and one other machine property go in the machine "or" group together.</summary>
        [Fact]
        public void OnlyWithCommentsAndAMachineTypeAreJoinedInTheMachineOrGroup() => Sta.Run(() => {
            using (var filter = new ReportFilter()) {
                var result = Open(filter, () => {
                    Field<CheckEdit>(filter, "chkMachineOnlyComments").Checked = true;
                    Field<CheckedListBoxControl>(filter, "lstMachineTypes").SetItemChecked(0, true);
                    Field<SimpleButton>(filter, "btnOK").PerformClick();
                });

                Assert.Equal(DialogResult.OK, result);
                var settings = new XmlDocument();
                settings.LoadXml(SettingsXml(filter));
                var machineGroup = Assert.Single(settings.SelectNodes("/CriteriaGroup[@link='and']/*").Cast<XmlElement>());
                Assert.Equal("or", machineGroup.GetAttribute("link"));
                Assert.Equal(2, machineGroup.SelectNodes("CriteriaGroup[Criteria/@dsName='mmDescription'] | Criteria[@dsName='smachServerType']").Count);
            }
        });
    }
}
