/*
 * Calls the extension dialog's private load handler and then its add-button handler by reflection.
 * It checks that one click puts exactly one entry into the dictionary handed to the dialog.
 */
using System;
using System.Reflection;
using AM.Dialogs;
using Xunit;

namespace Tests.AMDialogs {

    public class ExtensionFilteringTests {

        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);

        [Fact]
        public void ClickingAddPutsANewExtensionInTheList() {
            var extensions = AM.FileExtensionDictionary.ManufactureInstance();
            using (var dialog = new ExtensionFilteringDialog { FileExtensions = extensions, FilteringEnabled = true }) {
                Call(dialog, "ExtensionFilteringDialog_Load", null, EventArgs.Empty);

                Call(dialog, "AddButton_Click", null, EventArgs.Empty);

                Assert.Equal(1, extensions.Count);
            }
        }
    }
}
