/*
 * Checks that RollbackChanges on a CustomFileCollection returns to the last saved state. A file
 * that was added and saved survives when the same source is added again and then rolled back. The
 * collection keeps its own copy under Directory with UniqueFileName, and the test checks that copy
 * still exists. The temporary folder is deleted in finally even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using MELRERO.CustomPatch.Data;
using Xunit;

namespace Tests.CustomPatchData {

    public class CustomFileCollectionTests {

        [Fact]
        public void CancellingAReimportOfASavedFileKeepsTheSavedFile() {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try {
                string source = Path.Combine(folder, "fix.xml");
                File.WriteAllText(source, "<CustomPatches/>");
                var files = new CustomFileCollection(Path.Combine(folder, "CustomPatch.config"));
                files.AddNewFile(source);
                files.Save();

                // The selector imports the same file again (Overwrite), then the user cancels.
                files.AddNewFile(source);
                files.RollbackChanges();

                var kept = files.Single();
                Assert.Equal("fix.xml", kept.FileName);
                Assert.True(File.Exists(Path.Combine(kept.Directory, kept.UniqueFileName)));
            } finally {
                Directory.Delete(folder, true);
            }
        }
    }
}
