/*
 * Shows the snippet dialog configured as the import command opens it. The test checks that its
 * link label carries exactly two links: one whose data is the community name and one whose data is
 * 'folder', in that order.
 */
using System.Linq;
using System.Windows.Forms;
using AM.Dialogs;
using Xunit;

namespace Tests.AMConsole {

    public class SnippetDialogTests {

        [Fact]
        public void TheImportSnippetDialogLinksTheCommunityAndTheTemplateFolderInItsLabel() {
            // As the editor's Import Snippet command (ImportSnippetHelper) opens it.
            using (var dialog = new SnippetDialog { TemplatePath = new WebInstallTemplateHelper().DefaultTemplatePath, MultiSelect = false }) {
                dialog.Show();
                Application.DoEvents();

                var label = (LinkLabel)dialog.Controls.Find("linkMyValroTroSnippets", true).Single();
                // LinkData is compared in sequence, so adding or reordering links in the label
                // breaks this assertion.
                Assert.Equal(new object[] { "QuameniaCommunity", "folder" }, label.Links.Cast<LinkLabel.Link>().Select(l => l.LinkData));
                dialog.Close();
            }
        }
    }
}
