/*
 * Builds a source folder and a server folder in a temporary directory and checks how
 * DistributionServerInformation compares them. Files missing on the server or differing in length
 * are listed for synchronization and equal files are not. Files only on the server are still
 * recorded. A server folder that does not exist sets SyncError to DirectoryNotFound.
 */
using System;
using System.IO;
using System.Linq;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Deployment.Distribution;
using MELRERO.Deployment.Protect.DistributionServer;
using Xunit;

namespace Tests.DeploymentProtect {

    public class DistributionServerTests {

        [Fact]
        public void TheServerFolderIsComparedWithTheConsolesFiles() {
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string source = Directory.CreateDirectory(Path.Combine(root, "source")).FullName;
            string server = Directory.CreateDirectory(Path.Combine(root, "server")).FullName;
            // same.cab is equal on both sides and new.cab exists only in source (Missing).
            // grown.cab has 4 bytes in source and 2 on the server (LengthDiffers). old.cab exists
            // only on the server.
            foreach (var (folder, name, text) in new[] { (source, "same.cab", "abc"), (server, "same.cab", "abc"), (source, "new.cab", "abc"),
                                                         (source, "grown.cab", "abcd"), (server, "grown.cab", "ab"), (server, "old.cab", "x") })
                File.WriteAllText(Path.Combine(folder, name), text);

            // A file-path Uri points SynchronizePath at the local server folder.
            var info = new DistributionServerInformation(new DistributionServer { SynchronizePath = new Uri(server) });
            info.GetFilesOnDistributionServer("", new DirectoryInfo(source).GetFiles(), "*.cab", true, false);

            var directory = info.DistributionServerDirectoryInformation.Single();
            var toSync = directory.DistributionFileInfoToSynchronizeAndReportOn.ToDictionary(f => f.Name, f => f.DistributionFileStatus);
            // Two entries: same.cab matches in length and is left out, and old.cab has no source
            // file.
            Assert.Equal(2, toSync.Count);
            Assert.Equal(DistributionFileStatus.Missing, toSync["new.cab"]);
            Assert.Equal(DistributionFileStatus.LengthDiffers, toSync["grown.cab"]);
            // Every listed file records the source folder it came from.
            Assert.All(directory.DistributionFileInfo, f => Assert.Equal(source, f.SourceDirectory));
            // Server-only files stay in the directory content even though they are not
            // synchronized.
            Assert.True(directory.DistributionDirectoryContent.FileInfo.ContainsKey("old.cab"));
            Assert.False(info.HasError);

            var absent = new DistributionServerInformation(new DistributionServer { SynchronizePath = new Uri(Path.Combine(root, "absent")) });
            absent.GetFilesOnDistributionServer("", new DirectoryInfo(source).GetFiles(), "*.cab", true, false);
            // The missing folder is reported through SyncError rather than an exception.
            Assert.Equal(SyncError.DirectoryNotFound, absent.SyncError);
            // Reached only when every assertion above has passed.
            Directory.Delete(root, true);
        }
    }
}
