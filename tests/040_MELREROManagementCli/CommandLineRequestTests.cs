/*
 * Checks CommandLineRequest.Create in three cases. A known command keeps its options. An unknown
 * switch is reported through the error callback with a null result. GetParameter throws
 * ArgumentOutOfRangeException for a parameter that was not supplied.
 */
using System;
using MELRERO.Management.Cli;
using Xunit;

namespace Tests.ManagementCli {

    public class CommandLineRequestTests {

        [Fact]
        public void ACloudCommandKeepsItsServiceUriAndAnUnknownSwitchIsRefused() {
            // The callback throws, so any parse error fails the test instead of being ignored.
            var request = CommandLineRequest.Create(new[] { "/get_all_ak", "/user:u", "/password:p", "/rp:http://localhost:9/" }, s => throw new Exception(s));
            Assert.Equal(CommandType.GetAllActivationKeys, request.Command);
            // The value after /rp: contains colons of its own and must come back as the whole URI.
            Assert.Equal(new Uri("http://localhost:9/"), request.GetOptionalParameter<Uri>("rp"));

            string error = null;
            Assert.Null(CommandLineRequest.Create(new[] { "/bogus" }, s => error = s));
            Assert.Equal("Unknown option '/bogus'.", error);
            // "if" is not given after /ac, so reading it as a required parameter must throw.
            Assert.Throws<ArgumentOutOfRangeException>(() => CommandLineRequest.Create(new[] { "/ac" }, null).GetParameter<string>("if"));
        }
    }
}
