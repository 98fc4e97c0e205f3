/*
 * Checks that ProgramUpdateController asks the configured update address for its manifest and
 * reads the answer. An HttpListener on that address serves a fixed JSON manifest from a background
 * task and records the path requested.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.UI.Controllers;
using Xunit;

namespace Tests.ProtectForms {

    public class ProgramUpdateTests {

        /// <summary>Help > Check for updates: the controller asks the configured autoUpdateUri (here a listener on this machine) for the manifest.</summary>
        [Fact]
        public async Task CheckForUpdatesReadsTheManifestAtTheConfiguredAddress() {
            using (var listener = new HttpListener()) {
                // The prefix is the configured AutoUpdateUri itself. HttpListener requires a
                // prefix to end with a slash, so the configured value must too.
                listener.Prefixes.Add(STEnvironment.AutoUpdateUri.ToString());
                listener.Start();
                string asked = null;
                var serving = Task.Run(async () => {
                    while (listener.IsListening) {
                        var context = await listener.GetContextAsync();
                        asked = context.Request.Url.AbsolutePath;
                        var body = Encoding.UTF8.GetBytes("{\"LatestVersion\":\"9.5.0.0\",\"Description\":\"Newer console\",\"DownloadUrl\":\"http://localhost/download\"}");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });

                var result = await ProgramUpdateController.CheckForUpdateAsync(new Version(9, 0, 0, 0));

                Assert.Equal(STEnvironment.AutoUpdateUri.AbsolutePath, asked);
                Assert.True(result.UpdateAvailable);
                Assert.Equal("Newer console", result.DescriptionOfLatest);
            }
        }
    }
}
