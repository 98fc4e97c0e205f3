using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Serialization;
using MELRERO.Agent.Client.Api.Models;
using MELRERO.Net.Http.OpenId;

[assembly:InternalsVisibleTo("ST.Agent.Tests")]
namespace MELRERO.Agent.Client
{
    /// <summary>
    ///     Represents the HTTP client for interacting with a RaltaVia Agent.
    /// </summary>
    internal sealed class AgentClient : IDisposable
    {
        /// <summary>
        /// Route segments are relative and are joined onto the endpoint path, so they carry no
        /// leading slash.
        /// </summary>
        private const string StatusRoute = "v3.0/status";
        private const string TasksRoute = "v3.0/tasks";
        private readonly Uri _endpoint;
        /// <summary>
        /// Not readonly because Dispose sets it to null so that a second Dispose call does nothing.
        /// </summary>
        private HttpClient _client;

        /// <summary>
        ///     Initializes a new instance of the <see cref="AgentClient" /> class.
        /// </summary>
        /// <param name="endpoint">
        ///     The <see cref="Uri">endpoint</see> for the agent.
        /// </param>
        /// <param name="token">
        ///     The <see cref="AccessToken">authentication token</see>.
        /// </param>
        internal AgentClient(Uri endpoint, AccessToken token)
        {
            // The endpoint is kept whole; each request copies it into a new UriBuilder, so no call
            // changes the base address.
            _endpoint = endpoint;
            _client = new HttpClient();
            try
            {
                // Reading TokenType or Token can throw when token is null. The catch below
                // releases the HttpClient before rethrowing, because the caller never receives an
                // instance it could dispose.
                _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(token.TokenType, token.Token);
            }
            catch (Exception)
            {
                _client.Dispose();
                throw;
            }
        }

        /// <summary>
        ///     Releases all resources consumed by the <see cref="AgentClient" />.
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose be called more than once. Calls made after Dispose will
            // fail, because _client is then null.
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }

        /// <summary>
        ///     Attempts to cancel a task on an agent.
        /// </summary>
        /// <param name="taskId">
        ///     The <see cref="Guid">ID</see> for the task to be cancelled.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task">task</see> representing the cancel.
        /// </returns>
        internal async Task CancelTaskAsync(Guid taskId, CancellationToken cancellationToken)
        {
            // The response is only checked for success; any body the agent sends back is
            // discarded.
            using (var response = await DeleteAsync($"{TasksRoute}/{taskId}", cancellationToken).ConfigureAwait(false))
            {
                // Every non-success status becomes an HttpRequestException, including 401 and 404.
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        ///     Queries the state of the agent.
        /// </summary>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> that represents the operation and its result.
        /// </returns>
        internal async Task<AgentStateModel> FindAgentStatusAsync(CancellationToken cancellationToken)
        {
            // Passing a null query makes GetAsync leave the URI's query string untouched.
            using (var response = await GetAsync(StatusRoute, query: null, cancellationToken: cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                // Json.NET deserializes through the default formatters. Property names match
                // without regard to case, so the camelCase names the agent sends still bind.
                return await response.Content.ReadAsAsync<AgentStateModel>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Queries the list of engines for a specific RaltaVia package.
        /// </summary>
        /// <param name="packageId">
        ///     The <see cref="string">ID</see> of the package to find engines for.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> that represents the operation and its result.
        /// </returns>
        internal async Task<PackageStateModel> FindPackageStatusAsync(string packageId, CancellationToken cancellationToken)
        {
            // The packageId is placed into the path without escaping, so it must be a valid path
            // segment.
            using (var response = await GetAsync($"{StatusRoute}/packages/{packageId}", query: null, cancellationToken: cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<PackageStateModel>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Queries the list of tasks from the agent.
        /// </summary>
        /// <param name="engineId">
        ///     An optional parameter indicating the filter by <see cref="Guid">engine ID</see>.
        /// </param>
        /// <param name="operationId">
        ///     An optional parameter indicating the filter by <see cref="Guid">operation ID</see>.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> that represents the operation and its result.
        /// </returns>
        internal async Task<TaskStateListModel> FindTasksAsync(Guid? engineId, Guid? operationId, CancellationToken cancellationToken)
        {
            // Null means no filter at all: the agent is asked for every task.
            string query = null;
            // The operationId filter is added only when engineId is also set. With engineId null,
            // the operationId is never sent.
            if (engineId != null)
            {
                // Format gives the Guid's default "D" form, for example
                // engineId=0f8fad5b-d9cb-469f-a165-70867728950e.
                var builder = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "engineId={0}", engineId));
                if (operationId != null)
                {
                    builder.AppendFormat(CultureInfo.InvariantCulture, "&operationId={0}", operationId);
                }

                query = builder.ToString();
            }

            // The query may stay null here, and GetAsync skips the query in that case.
            using (var response = await GetAsync(TasksRoute, query, cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<TaskStateListModel>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Queries the status of a task.
        /// </summary>
        /// <param name="taskId">
        ///     The <see cref="Guid">ID</see> of the task to query.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> that represents the operation and its result.
        /// </returns>
        internal async Task<TaskStateModel> FindTaskStatusAsync(Guid taskId, CancellationToken cancellationToken)
        {
            using (var response = await GetAsync($"{TasksRoute}/{taskId}", query: null, cancellationToken: cancellationToken).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsAsync<TaskStateModel>(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        ///     Attempts to queue a new task for the agent to process.
        /// </summary>
        /// <param name="request">
        ///     The <see cref="AgentTaskRequest">request</see> to queue the
        ///     <see cref="AgentTaskRequest">agentTask</see>.
        /// </param>
        /// <param name="cancellationToken">
        ///     The <see cref="CancellationToken">token</see> used to cooperatively request cancellation of the operation.
        /// </param>
        /// <returns>
        ///     An awaitable <see cref="Task{TResult}">task</see> representing the operation and its result.
        /// </returns>
        internal async Task<Uri> QueueTaskAsync(AgentTaskRequest request, CancellationToken cancellationToken)
        {
            // Unauthorized is checked before EnsureSuccessStatusCode so that a 401 raises
            // UnauthorizedAccessException rather than HttpRequestException. Only this method makes
            // that distinction.
            using (var response = await PostAsync(request, TasksRoute, cancellationToken).ConfigureAwait(false))
            {
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    throw new UnauthorizedAccessException(Properties.Resources.AuthenticationFailed);
                }

                response.EnsureSuccessStatusCode();
                // Location is the address of the new task and may be null when the agent sends no
                // such header. The caller checks for null.
                return response.Headers?.Location;
            }
        }

        /// <summary>
        /// Each helper builds the URI afresh from _endpoint, so the base path, for example
        /// "/stagent", stays first and the route follows it.
        /// </summary>
        private Task<HttpResponseMessage> DeleteAsync(string route, CancellationToken cancellationToken)
        {
            var builder = new UriBuilder(_endpoint);
            builder.Path = Path.Combine(builder.Path, route);
            return _client.DeleteAsync(builder.Uri, cancellationToken);
        }

        private Task<HttpResponseMessage> GetAsync(string route, string query, CancellationToken cancellationToken)
        {
            var builder = new UriBuilder(_endpoint);
            builder.Path = Path.Combine(builder.Path, route);
            if (!string.IsNullOrEmpty(query))
            {
                // UriBuilder.Query takes the text without the leading '?', and a '?' is added when
                // the URI is built.
                builder.Query = query;
            }

            return _client.GetAsync(builder.Uri, cancellationToken);
        }

        /// <summary>
        /// A new formatter is made for each call. Its settings are camelCase property names with
        /// null properties left out, so on a task request only one of ParameterId and ParameterData
        /// reaches the wire.
        /// </summary>
        private Task<HttpResponseMessage> PostAsync<TRequest>(TRequest requestBody, string route, CancellationToken cancellationToken)
        {
            var builder = new UriBuilder(_endpoint);
            builder.Path = Path.Combine(builder.Path, route);
            var mediaFormatter = new JsonMediaTypeFormatter();
            mediaFormatter.SerializerSettings.ContractResolver = new CamelCasePropertyNamesContractResolver();
            mediaFormatter.SerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            return _client.PostAsync(builder.Uri, requestBody, mediaFormatter, cancellationToken);
        }
    }
}
