using MELRERO.Core;
using MELRERO.Core.Net.Http;
using MELRERO.Core.Security;
using MELRERO.Net.Http.OpenId.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Net.Http.OpenId
{
    /// <summary>
    /// Provides the methods to access the OpenId server
    /// </summary>
    [DebuggerStepThrough, DebuggerNonUserCode]
    public static class OpenIdClient
    {
        /// <summary>
        /// Requests a new access token.
        /// </summary>
        /// <param name="stsAddress">The sts address.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The requested access token</returns>
        /// <remarks>The underlying plain text password is cleared until internal marshalling completed</remarks>
        public static async Task<AccessToken> RequestAsync(Uri stsAddress, string scope, string userName, SecureData password, CancellationToken cancellationToken)
        {
            // The await is inside the using, so the converted password is disposed only after the
            // request has finished or failed.
            using (var pwd = password.FromSecureData())
                return await RequestAsync(stsAddress, scope, userName, pwd, cancellationToken).ConfigureAwait(false);
        }
        /// <summary>
        /// Requests a new access token.
        /// </summary>
        /// <param name="stsAddress">The sts address.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The requested access token</returns>
        /// <remarks>The underlying plain text password is cleared until internal marshalling completed</remarks>
        public static async Task<AccessToken> RequestAsync(Uri stsAddress, string scope, string userName, System.Security.SecureString password, CancellationToken cancellationToken)
        {
            // Cleared in finally, so the plain-text characters are wiped whether the request
            // succeeds, fails or is cancelled.
            var pwd = password.ToClearTextCharArray();
            try { return await RequestAsync(stsAddress, scope, userName, new string(pwd), cancellationToken).ConfigureAwait(false); }
            finally { Array.Clear(pwd, 0, pwd.Length); }
        }
        /// <summary>
        /// Requests a new access token.
        /// </summary>
        /// <param name="stsAddress">The sts address.</param>
        /// <param name="scope">The scope.</param>
        /// <param name="userName">The user name.</param>
        /// <param name="password">The password.</param>
        /// <param name="cancellationToken">The cancellation token to cancel the operation</param>
        /// <returns>The requested access token</returns>
        /// <exception cref="AccessTokenException">Failed to request access token</exception>
        /// <exception cref="HttpRequestException">An error occured while communicating with the server.</exception>
        public static async Task<AccessToken> RequestAsync(Uri stsAddress, string scope, string userName, string password, CancellationToken cancellationToken)
        {
            // Scope is optional and may be null or empty. Password may be empty but not null.
            Argument.NotNull(stsAddress, "stsAddress");
            Argument.NotNullOrEmpty(userName, "userName");
            Argument.NotNull(password, "password");

            // Both parts are percent-encoded before they are joined with ':', so a colon inside a
            // value cannot move the split. For example, user "a:b" with password "p" becomes
            // "a%3Ab:p" before Base64.
            var authorization = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", Uri.EscapeDataString(userName), Uri.EscapeDataString(password))));
            // When scope is null or empty, the scope field is left out rather than sent blank.
            var data = string.IsNullOrEmpty(scope)
                ?
                new[]
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                }
                :
                new[]
                {
                    new KeyValuePair<string, string>("grant_type", "client_credentials"),
                    new KeyValuePair<string, string>("scope", scope),
                };
            // Each call creates its own client and disposes it when the call ends.
            using (var client = new HttpClient())
            {
                client.AddUserAgent();
                client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Basic", authorization);
                using (var content = new FormUrlEncodedContent(data))
                using (var response = await client.PostAsync(stsAddress, content, cancellationToken).ConfigureAwait(false))
                {
                    // Only 200 is read as a token and only 400 is read as an error body. Any other
                    // status, including 401, gives an Unknown error that carries the status and
                    // reason phrase.
                    if (response.StatusCode == HttpStatusCode.OK)
                        return await ParseTokenAsync(response.Content, cancellationToken).ConfigureAwait(false);
                    else if (response.StatusCode == HttpStatusCode.BadRequest)
                        throw await ParseErrorAsync(response.Content, cancellationToken).ConfigureAwait(false);
                    else
                        throw new AccessTokenException(string.Format(CultureInfo.CurrentCulture, Resources.FailedToRequestAccessToken_2, response.StatusCode, response.ReasonPhrase ?? Resources.Unknown));
                }
            }
        }

        private static async Task<AccessTokenException> ParseErrorAsync(HttpContent content, CancellationToken cancellationToken)
        {
            var obj = await content.ReadAsAsync<Error>(cancellationToken).ConfigureAwait(false);

            // A missing or unrecognized code maps to Unknown. A missing description makes the
            // message the enum name.
            var error = AccessTokenException.MapAccessTokenError(obj.error);
            var description = obj.error_description;
            var uri = obj.error_uri;
            return new AccessTokenException(error, description, uri);
        }
        private static async Task<AccessToken> ParseTokenAsync(HttpContent content, CancellationToken cancellationToken)
        {
            var obj = await content.ReadAsAsync<Token>(cancellationToken).ConfigureAwait(false);

            var token = obj.access_token;
            var type = obj.token_type;
            // expires_in is whole seconds; 3600 gives one hour. If the field is absent, the int
            // default of 0 gives a zero duration.
            var expiration = TimeSpan.FromSeconds(obj.expires_in);
            return new AccessToken(token, type, expiration);
        }

        /// <summary>
        /// Property names match the reply's field names and must not be renamed, or the values will
        /// not bind.
        /// </summary>
        private sealed class Error
        {
            public string error
            {
                get;
                set;
            }
            public string error_description
            {
                get;
                set;
            }
            public string error_uri
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Property names match the reply's field names and must not be renamed, or the values will
        /// not bind.
        /// </summary>
        private sealed class Token
        {
            public string access_token
            {
                get;
                set;
            }
            public int expires_in
            {
                get;
                set;
            }
            public string token_type
            {
                get;
                set;
            }
        }
    }
}
