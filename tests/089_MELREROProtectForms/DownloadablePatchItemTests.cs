/*
 * Checks that a download item whose patch file already sits in its folder reports the downloaded
 * status. A throwaway temp folder holds the file and is deleted afterwards, whatever the test's
 * outcome.
 */
using System;
using System.IO;
using MELRERO.Data.CatalogData;
using MELRERO.Protect.Forms;
using MELRERO.Protect.Forms.Download;
using Xunit;

namespace Tests.ProtectForms {

    public class DownloadablePatchItemTests {

        /// <summary>A patch file already in the download folder reads as downloaded, not as the download action.</summary>
        [Fact]
        public void PatchFileInTheFolderShowsAsDownloaded() {
            // A fresh GUID in "N" format (32 hex digits, no dashes) names the folder, so no two
            // runs share it.
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try {
                File.WriteAllText(Path.Combine(folder, "patch-en.exe"), "x");
                // The patch is named after the file written just above.
                var patch = new DownloadablePatch("patch-en.exe", ContentCultureInfo.AllLanguages, 1, new Uri("http://vendor.invalid/patch-en.exe"), null);
                var item = new DownloadablePatchItem("English", patch, folder);
                Assert.Equal(FormResources.Downloaded, item.Status);
            } finally {
                Directory.Delete(folder, true);
            }
        }
    }
}
