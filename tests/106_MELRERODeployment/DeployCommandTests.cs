/*
 * Serializes deployment command objects and parses them back, checking that nested values survive
 * the round trip. The values checked are the custom action patch specifier, the packager patch
 * status id, a distribution server IP range and the chosen server, safe reboot force timing, and a
 * recurring schedule's weekdays. Each round trip calls Serialize with the current-user data
 * protection scope and ParseMessage with the expected type.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using MELRERO.Core.Net;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Deployment.Packaging;
using MELRERO.Deployment.Scheduling;
using MELRERO.Engines.Client.Deployment;
using MELRERO.Engines.Serialization;
using Xunit;

namespace Tests.Deployment {

    public class DeployCommandTests {

        [Fact]
        public void TheDeploymentOptionsReachTheEngineHostAsTheConsoleSetThem() {
            var patch = new PatchSpecifier(Guid.NewGuid(), false, 1033);
            var server = new DistributionServerParameter(1, "ds", new Uri("http://ds/"), null);
            // The force options carry the two-minute delay that is later read back as
            // TimeUntilForce.
            var reboot = new SafeRebootOptions(PowerState.Reboot, new ScheduleActionOptions(TimeSpan.FromMinutes(5)),
                new ForceActionOptions(null, TimeSpan.FromMinutes(2), true, true, TimeSpan.FromSeconds(60)), SafeRebootRequestor.PatchDeployV3, "me");
            // The same server object is both listed and set as the specific distribution server;
            // its name 'ds' is checked after the round trip.
            var options = new PatchOptions(new[] { new CustomActionParameter(CustomActionType.AfterDeployment, "cmd", patch) }, new string[0],
                new DistributionServerConfiguration(RelayErrorRetry.Periodic, 5, true,
                    new[] { new DistributionServerClientBinding(IPRange.CreateRange(IPAddress.Parse("10.0.0.1"), IPAddress.Parse("10.0.0.9")), "ds", null) }, new[] { server }, server),
                new[] { new PackagerPatchScanMachine(7, new PackagerPatch("", patch, 42)) });

            var read = CommandSerializer.ParseMessage<PatchOptions>(CommandSerializer.Serialize(options, DataProtectionScope.CurrentUser));
            Assert.Equal(patch, read.CustomActionParameters[0].PatchSpecifier);
            Assert.Equal(42, read.PackagerPatches[0].Patch.StatusId);
            Assert.Equal(IPAddress.Parse("10.0.0.9"), read.DistributionServerConfiguration.IpRanges[0].Range.UpperBound);
            Assert.Equal("ds", read.DistributionServerConfiguration.SpecificDistributionServer.Name);
            // The safe reboot options passed first here come back as PostDeploymentRebootOptions,
            // whose force delay is checked below.
            var rebootRead = CommandSerializer.ParseMessage<RebootOptions>(CommandSerializer.Serialize(new RebootOptions(reboot, false, null, null, null), DataProtectionScope.CurrentUser));
            Assert.Equal(TimeSpan.FromMinutes(2), rebootRead.PostDeploymentRebootOptions.RequestSafeRebootDetails.TimeUntilForce);
            // Built with a 7-day period, a 3-hour span and Monday as its only day; only the first
            // weekday is checked after the round trip.
            var schedule = CalvavexSchedule.CreateRecurringNotMonthly(TimeSpan.FromDays(7), TimeSpan.FromHours(3), new[] { DayOfWeek.Monday });
            Assert.Equal(DayOfWeek.Monday, CommandSerializer.ParseMessage<CalvavexSchedule>(CommandSerializer.Serialize(schedule, DataProtectionScope.CurrentUser)).DaysOfWeek[0]);
        }
    }
}
