/*
 * Checks two input rules of the signature dialogs. Typing into the arguments box keeps a trailing
 * space in the box, but the dialog's Arguments value comes back trimmed. When an address is split,
 * a colon counts as the port separator only if it comes before the path starts.
 */
using System.Linq;
using AM;
using AM.Dialogs;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests.AMDialogs {

    public class ArgumentsAndAddressTests {

        [Fact]
        public void ArgumentsTypedWithASpaceBetweenThemKeepTheSpace() {
            using (var dialog = new AddSignatureDialog(false, SignatureAlgorithm.SHA256)) {
                var box = ((TextEdit)dialog.Controls.Find("editArguments", true).Single()).MaskBox;
                // Appends one character at a time, as keystrokes would, so every intermediate
                // text, including those ending in a space, passes through the mask box.
                foreach (var key in "-a -b ") box.Text += key;

                Assert.Equal("-a -b ", box.Text);
                Assert.Equal("-a -b", dialog.Arguments);
            }
        }

        [Fact]
        public void AColonInTheAddressPathIsNotTakenForThePort() {
            // With a scheme, the colon comes after the first path slash, so it stays in the path
            // and the port is empty. Without a scheme, ':80' comes before the slash and becomes
            // the port.
            Assert.Equal(new[] { "server", "", "/files/a:1" }, Split("http://server/files/a:1"));
            Assert.Equal(new[] { "server", "80", "/files" }, Split("server:80/files"));
        }

        /// <summary>
        /// Packs the three out values into one array so that a whole split can be compared in a
        /// single assertion.
        /// </summary>
        static string[] Split(string address) {
            HostNameAddressValidator.SplitAddress(address, out var host, out var port, out var path);
            return new[] { host, port, path };
        }
    }
}
