/*
 * Checks that ReportConfiguration can bind an empty contact list together with the Windows
 * reports. Afterwards its private description control must show the first report's description.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using MELRERO.Data.Protect.Emails;
using MELRERO.Protect.Forms.Email;
using MELRERO.Protect.Forms.Reports;
using Xunit;

namespace Tests.ProtectForms {

    public class ReportConfigurationTests {

        /// <summary>The e-mail settings pane binds its contacts first, while no report row is selected yet.</summary>
        [Fact]
        public void EmailSettingsBindContactsThenReports() => Sta.Run(() => {
            using (var config = new ReportConfiguration()) {
                var reports = ReportPresenter.GetWindowsReports();
                config.Bind(new List<EmailRecipient>(), reports);
                var description = (Control)typeof(ReportConfiguration).GetField("description", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(config);
                Assert.Equal(reports[0].Description, description.Text);
            }
        });
    }
}
