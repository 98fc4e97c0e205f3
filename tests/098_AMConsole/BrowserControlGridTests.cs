/*
 * Checks how the URL-redirection grid fills its unbound cells for a rule whose only URL redirects.
 * It builds a configuration with one custom rule and puts that rule into the controller's private
 * data field. It then calls the private unbound-column handler by reflection for row 0.
 */
using System.Reflection;
using AM;
using AM.Language;
using AMConsole.Controllers;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using ValroTro.Aom.BranchManagement;
using Xunit;

namespace Tests.AMConsole {

    public class BrowserControlGridTests {

        [Fact]
        public void ARedirectedUrlReadsAsDenyWithItsRedirectionPage() {
            var config = (Configuration)((IBranchManager)new AM.ObjectModel.DataStructureManagers.ConfigurationManager()).ManufactureInstance();
            var rule = config.CustomRules.New(true);
            var item = URLRedirectionItem.ManufactureInstance();
            item.Path = "http://blocked.example/";
            item.Action = URLRedirectionAction.Redirect;
            rule.URLRedirectionURLs.Add(item);

            var controller = new AMBrowserControlDataViewController(config, null, null);
            typeof(AMBrowserControlDataViewController).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(controller, rule);
            var handler = typeof(AMBrowserControlDataViewController).GetMethod("UrlRedirectionGridView_CustomUnboundColumnData", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each call builds event args for row 0 of a column known only by its name, runs the
            // handler and returns the value the handler set.
            object Cell(string column) {
                var e = new CustomColumnDataEventArgs(new GridColumn { Name = column }, 0, null, true, null);
                handler.Invoke(controller, new object[] { null, e });
                return e.Value;
            }

            // A Redirect action reads as Deny. With no redirection page given, the page cell shows
            // the default page phrase.
            Assert.Equal((string)Phrase.URLRedirectionActionDeny, Cell("urlActionGridColumn").ToString());
            Assert.Equal((string)Phrase.ConfigReportDefaultValroTroPage, Cell("redirectionURLGridColumn").ToString());
        }
    }
}
