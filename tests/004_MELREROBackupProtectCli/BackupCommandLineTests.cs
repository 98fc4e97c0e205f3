/*
 * Exercises CommandLine.Parse and BackupPackage. On success Parse returns a CommandLine with null
 * messages; on a problem it returns null and a message describing it. A package written with
 * BackupSettings is then reopened for restore to check the content it records.
 */
using System;
using System.IO;
using MELRERO.Backup.Protect;
using MELRERO.Backup.Protect.Cli;
using Xunit;

namespace Tests.BackupCli {

    public class BackupCommandLineTests {

        [Fact]
        public void ModePasswordAndOptionsAreReadAndExclusionsWin() {
            // The mode is upper case here and lower case in the other tests, so both spellings
            // must parse.
            var commandLine = CommandLine.Parse(new[] { "BACKUP", "secret", "-f:c.bak", "-x", "ActivationKeys" }, out string messages);

            Assert.Null(messages);
            Assert.Equal((Mode.Backup, "secret", "c.bak"), (commandLine.Mode, commandLine.Password, commandLine.FileName));
            // The expected value is All with only ActivationKeys cleared, so "-x" must remove its
            // entity from the full set.
            Assert.Equal(BackupEntities.All & ~BackupEntities.ActivationKeys, commandLine.BackupEntities);
        }

        [Fact]
        public void AMissingOrUnknownModeAndABadOptionAreReported() {
            // There is only one argument, so the password is absent too and one combined message
            // is expected.
            Assert.Null(CommandLine.Parse(new[] { "backup" }, out string messages));
            Assert.Equal("The mode of operation (Backup or Restore) and the password are missing.", messages);

            Assert.Null(CommandLine.Parse(new[] { "copy", "secret" }, out messages));
            // Only requires that the message names the unknown mode, and leaves the rest of its
            // wording free.
            Assert.Contains("copy", messages);

            Assert.Null(CommandLine.Parse(new[] { "restore", "secret", "-z" }, out messages));
            Assert.Equal("Unknown option '-z'.", messages);
        }

        [Fact]
        public void AMisspelledEntityNameIsReportedNotThrown() {
            // Parse must turn the failed entity lookup into a null result and a message naming the
            // bad value, and must not let an exception escape.
            Assert.Null(CommandLine.Parse(new[] { "backup", "secret", "-e", "ActivationKeyz" }, out string messages));
            Assert.Contains("ActivationKeyz", messages);
        }

        [Fact]
        public void APackageThatThisBuildWritesPassesRestoresVersionCheck() {
            var settings = new BackupSettings(BackupEntities.ActivationKeys, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bak"), "secret");
            // The backup package is created and disposed before the same file is opened for
            // restore with the same settings.
            BackupPackage.CreateForBackup(settings).Dispose();

            using (var package = BackupPackage.CreateForRestore(settings))
                Assert.Equal(BackupEntities.ActivationKeys, package.PackageContent);
            // This line is skipped if the assertion above throws.
            File.Delete(settings.FilePath);
        }
    }
}
