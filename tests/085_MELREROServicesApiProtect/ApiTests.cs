/*
 * Starts the service host in the test process and polls its help page until it answers. It then
 * checks that the patches controller refuses the caller, stops the host and expects the next
 * request to fail.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace Tests.Api {

    public class ApiTests {

        [Fact]
        public void HostedApiAnswersThroughItsPipeline() {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            using (var host = new MELRERO.ServiceHost.Host())
            using (var http = new HttpClient()) {
                host.StartService(new String[0]);
                // Local clients find the API at the port that the component registers.
                HttpResponseMessage help = null;
                // Up to 100 tries 200 ms apart, about 20 seconds in all. Connection failures
                // surface as AggregateException and are ignored until the host answers.
                for (int i = 0; i < 100 && help == null; i++) {
                    try {
                        Thread.Sleep(200);
                        help = http.GetAsync(Url("help")).Result;
                    }
                    catch (AggregateException) {
                    }
                }
                Assert.Equal(HttpStatusCode.OK, help.StatusCode);
                Assert.Contains("v1.0/patches", help.Content.ReadAsStringAsync().Result);
                // The other controllers want a Windows administrator, whom Mono's listener cannot authenticate.
                Assert.Equal(HttpStatusCode.Unauthorized, http.GetAsync(Url("patches")).Result.StatusCode);

                host.StopService();
                // With the host stopped the request cannot connect, and .Result wraps that failure
                // in AggregateException.
                Assert.Throws<AggregateException>(() => http.GetAsync(Url("help")).Result);
            }
        }

        private static String Url(String resource) {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Quamenia\Security Controls\Console\Runtime")) {
                // The port comes from the registry value APILocalPort; if the key or the value is
                // absent, port 1 is used.
                return String.Format("http://localhost:{0}/st/console/api/v1.0/{1}", key?.GetValue("APILocalPort") ?? 1, resource);
            }
        }
    }
}
