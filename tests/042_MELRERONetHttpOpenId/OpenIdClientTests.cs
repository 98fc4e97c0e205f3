/*
 * Runs OpenIdClient.RequestAsync against a one-shot HttpListener on a loopback port and checks
 * both sides of the exchange. Listen picks a free port and starts the listener. ServeOnceAsync is
 * started before each request so the listener is already waiting. It answers with a chosen status
 * and JSON body and returns the Authorization header and form body it received, for the test to
 * inspect.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Net.Http.OpenId;
using Xunit;

namespace Tests.OpenId {

    public class OpenIdClientTests {

        /// <summary>
        /// Answers one request on a loopback port with the given status and JSON body, and hands back
        /// what the request carried.
        /// </summary>
        private static async Task<(String Authorization, String Body)> ServeOnceAsync(HttpListener listener, Int32 status, String json) {
            // Waits for the client's request, so the returned task completes only after
            // RequestAsync has sent one.
            var context = await listener.GetContextAsync();
            String body;
            // The body is read in full before any reply is written.
            using (var reader = new StreamReader(context.Request.InputStream)) {
                body = reader.ReadToEnd();
            }
            var bytes = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            // Close sends the response and ends the exchange, so RequestAsync can read the reply.
            context.Response.Close();
            return (context.Request.Headers["Authorization"], body);
        }

        private static HttpListener Listen(out Uri address) {
            // Port 0 lets the system choose a free port; the probe is stopped so HttpListener can
            // bind that port instead.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Int32 port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The trailing slash is needed because HttpListener prefixes must end in "/".
            address = new Uri($"http://127.0.0.1:{port}/sts/token/");
            var listener = new HttpListener();
            listener.Prefixes.Add(address.ToString());
            listener.Start();
            return listener;
        }

        [Fact]
        public async Task ATokenIsRequestedWithClientCredentialsAndReadFromTheReply() {
            using (var listener = Listen(out Uri address)) {
                var served = ServeOnceAsync(listener, 200, "{\"access_token\":\"abc\",\"token_type\":\"bearer\",\"expires_in\":3600}");
                // The client id "a:b" contains a colon, the separator in Basic credentials.
                AccessToken token = await OpenIdClient.RequestAsync(address, "agents", "a:b", "p", CancellationToken.None);
                var request = await served;

                // An expires_in of 3600 seconds must come back as one hour.
                Assert.Equal(("abc", "bearer", TimeSpan.FromHours(1)), (token.Token, token.TokenType, token.ExpiresIn));
                // The client id is form-encoded, so ":" becomes "%3A", then joined to the secret
                // with ":" and Base64-encoded; the id's own colon is never read as the separator.
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("a%3Ab:p")), request.Authorization);
                // The scope passed to RequestAsync is sent in the form body next to the
                // client_credentials grant.
                Assert.Equal("grant_type=client_credentials&scope=agents", request.Body);
            }
        }

        [Fact]
        public async Task AnErrorReplyBecomesAnAccessTokenException() {
            using (var listener = Listen(out Uri address)) {
                var served = ServeOnceAsync(listener, 400, "{\"error\":\"invalid_client\",\"error_description\":\"no such client\"}");
                // With a null scope and an empty secret the request still goes out. The 400
                // reply's error code maps to InvalidClient and its description is kept.
                var ex = await Assert.ThrowsAsync<AccessTokenException>(() => OpenIdClient.RequestAsync(address, null, "user", "", CancellationToken.None));
                await served;
                Assert.Equal((AccessTokenError.InvalidClient, "no such client"), (ex.Error, ex.Description));

                // The same listener serves a second request. A 401 with an empty JSON object has
                // no error code, so the error is Unknown.
                served = ServeOnceAsync(listener, 401, "{}");
                ex = await Assert.ThrowsAsync<AccessTokenException>(() => OpenIdClient.RequestAsync(address, null, "user", "", CancellationToken.None));
                await served;
                Assert.Equal(AccessTokenError.Unknown, ex.Error);
            }
        }
    }
}
