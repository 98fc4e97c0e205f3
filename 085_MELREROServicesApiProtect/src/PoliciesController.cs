/*
 * Serves an HTTP API for agent policies: creating, listing, reading and deleting policies, and
 * adding, listing, reading and deleting their Linux and Windows patch tasks. Each action checks
 * its input, loads policy entities through an IPolicyRepository on a connection opened for that
 * call, and converts between API models and data entities through adapters and ToModel helpers.
 * Known exceptions become 400, 404 or 409 responses, while any other exception is logged and
 * rethrown. Task changes are made on a loaded policy entity and written by SavePolicyAsync inside
 * a committable transaction. Proxy credentials run through the credential facade: creating a
 * policy with a credential records a usage keyed by the current user certificate and the policy
 * Uid, reads look that usage up to report the credential id, and deletion removes it after the
 * policy.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.AgentPolicy;
using MELRERO.Services.Api.Protect.Properties;
using LinuxPatchTask = MELRERO.Services.Api.Protect.Models.AgentPolicy.LinuxPatchTask;
using Policy = MELRERO.Services.Api.Protect.Models.AgentPolicy.Policy;
using PolicyTask = MELRERO.Services.Api.Protect.Models.AgentPolicy.PolicyTask;
using WindowsPatchTask = MELRERO.Services.Api.Protect.Models.AgentPolicy.WindowsPatchTask;

namespace MELRERO.Services.Api.Protect
{
    using DistributionServer = MELRERO.Data.Protect.DistributionServers.DistributionServer;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Every action requires the caller to hold the Windows built-in Administrator role, and every
    /// route below is relative to v1.0/policies.
    /// </summary>
    [RoutePrefix("v1.0/policies")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class PoliciesController : ApiController
    {
        #region ================================================================ FIELDS ( private )

        /// <summary>
        /// Read once per controller instance and used for every repository connection, patch group
        /// lookup and distribution server lookup this controller makes.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;
        /// <summary>
        /// One facade per controller instance; it finds credentials and adds, finds and removes
        /// credential usages, each tied to the current user's certificate.
        /// </summary>
        private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();

        #endregion /////////////////////////////////////////////////////////////////////////////////

        #region ================================================================ FIELDS ( internal )

        /// <summary>
        /// IdRouteName and TaskRouteName are passed to Url.Link to build the Location header of
        /// Created responses, so renaming a route here must match the Name on its attribute.
        /// </summary>
        internal const string IdRouteName = "v1.0_Policy_Id";
        internal const string TaskRouteName = "v1.0_Policy_Task";
        internal const string TasksRouteName = "v1.0_Policy_Tasks";

        #endregion /////////////////////////////////////////////////////////////////////////////////

        #region CONSTRUCTORS

        public PoliciesController() { }

        #endregion ////////////////////////////////////////////////////////////////////////////////

        #region METHODS ( public )

        /// <summary>
        /// The checks run in a fixed order (null body, model state, proxy credential, distribution
        /// server) and each returns before anything is written, so a bad reference never leaves a
        /// partially created policy.
        /// </summary>
        [HttpPost, Route]
        public async Task<IHttpActionResult> AddAsync(Policy policy, CancellationToken cancellationToken)
        {
            try
            {
                if (policy == null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }

                // Search for proxy credentials
                EnvelopedCmsUserCredential proxyCredential = null;
                // GetProxyCredentialsAsync returns null both when the credential does not exist
                // and when the service certificate has no access, so both cases give the same 400
                // naming InternetProxyCredentialsId.
                if (policy.InternetProxyCredentialsId != null)
                {
                    proxyCredential = await GetProxyCredentialsAsync(policy, cancellationToken).ConfigureAwait(true);

                    if (proxyCredential == null)
                    {
                        return BadRequest(
                            string.Format(CultureInfo.CurrentCulture,
                            Resources.NotFound_2,
                            nameof(Policy.InternetProxyCredentialsId),
                            policy.InternetProxyCredentialsId));
                    }
                }

                // The server is checked only when the source is DistributionServerSpecific and an
                // id is given; a specific source with a null DistributionServerId passes this step
                // unchecked.
                if (policy.DownloadSource == DownloadSource.DistributionServerSpecific &&
                    policy.DistributionServerId != null)
                {
                    var server = await GetDistributionServerAsync(policy, cancellationToken).ConfigureAwait(true);
                    if (server == null)
                    {
                        return BadRequest(
                            string.Format(CultureInfo.CurrentCulture,
                            Resources.NotFound_2,
                            nameof(Policy.DistributionServerId),
                            policy.DistributionServerId));
                    }
                }

                // AddInternalAsync throws DuplicatePolicyNameException when the trimmed name is
                // already taken, and the first catch below turns that into a 409.
                var entity = await AddInternalAsync(policy, proxyCredential, cancellationToken).ConfigureAwait(true);

                // Location
                var location = Url.Link(IdRouteName, new { id = entity.UniqueId });

                // The response carries the proxy credential Uid, or null when no credential was
                // given, the same way the read endpoints report it.
                return Created(location, Policy.ToModel(entity, proxyCredential?.Uid, this));
            }
            catch (Exception e) when (
                e is DuplicateTaskNameException ||
                e is DuplicateKeyException ||
                e is StatementConflictException ||
                e is DuplicatePolicyNameException)
            {
                // All four conflict exceptions are reported against the policy Name with the same
                // DuplicateFound message, whichever one was thrown.
                return this.Conflict(
                    string.Format(CultureInfo.CurrentCulture,
                    Resources.DuplicateFound_2,
                    nameof(policy.Name),
                    policy?.Name));
            }
            catch (Exception e) // Not supposed to catch
            {
                // Bare throw keeps the original stack trace; the exception is logged here and the
                // HTTP response is left to the framework.
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// The whole policy data model is loaded rather than the single policy because the adapter
        /// receives the model together with the policy; only that policy is then saved.
        /// </summary>
        [HttpPost, Route("{id}/tasks/linuxpatch")]
        public async Task<IHttpActionResult> AddLinuxPatchTaskAsync(Guid id, LinuxPatchTask linuxPatchTask, CancellationToken cancellationToken)
        {
            if (linuxPatchTask == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var model = await LoadDataModelAsync(cancellationToken).ConfigureAwait(true);
                // A missing data model is answered exactly like a missing policy, with a 400
                // naming the policy id.
                if (model == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                // A policy id that matches nothing gives 400 with the NotFound text, not 404,
                // because the id is part of the input being validated.
                var policy = model.Policies.FirstOrDefault(p => p.Uid == id);
                if (policy == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                // The adapter gets the caller's Windows identity name; the returned task's Id is
                // used for the Location link, and the change reaches the database only through the
                // SavePolicyAsync call that follows.
                var addedTask = PatchTaskAdapter.ToEntity(policy, linuxPatchTask, model, User.Identity.Name);

                // Save changes
                await SavePolicyAsync(policy, cancellationToken).ConfigureAwait(true);

                // Location
                var location = Url.Link(TaskRouteName, new { id, taskId = addedTask.Id });

                return Created(location, PolicyTask.ToModel(id, addedTask, this));
            }
            catch (ArgumentException e)
            {
                // ArgumentException raised while building or saving the task is passed back to the
                // client as a 400 with its own message.
                return BadRequest(e.Message);
            }
            catch (Exception e) when (
                e is DuplicateTaskNameException ||
                e is DuplicateKeyException ||
                e is StatementConflictException)
            {
                // Duplicate and conflict exceptions are reported against the new task's Name, not
                // the policy's.
                return this.Conflict(
                    string.Format(CultureInfo.CurrentCulture,
                    Resources.DuplicateFound_2,
                    nameof(linuxPatchTask.Name),
                    linuxPatchTask.Name));
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Same flow as the Linux variant, with extra checks that referenced patch and product
        /// level groups exist before the adapter runs.
        /// </summary>
        [HttpPost, Route("{id}/tasks/windowspatch")]
        public async Task<IHttpActionResult> AddWindowsPatchTaskAsync(Guid id, WindowsPatchTask windowsPatchTask, CancellationToken cancellationToken)
        {
            if (windowsPatchTask == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var model = await LoadDataModelAsync(cancellationToken).ConfigureAwait(true);
                if (model == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                var policy = model.Policies.FirstOrDefault(p => p.Uid == id);
                if (policy == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                // The group checks run only when DeploymentEnabled is true; a null or false value
                // skips both of them.
                if (windowsPatchTask.DeploymentEnabled == true)
                {
                    // A null PatchDeployment is compared as the enum's default value by
                    // GetValueOrDefault.
                    if (windowsPatchTask.PatchDeployment.GetValueOrDefault() == WindowsPatchDeployment.PatchGroupOnly ||
                        windowsPatchTask.PatchDeployment.GetValueOrDefault() == WindowsPatchDeployment.PatchGroupPlusVendorCritical)
                    {
                        // A missing ApprovedPatchGroupId is looked up as Guid.Empty, and the inner
                        // test rejects only ids that were actually supplied. For example, id X not
                        // found returns 400 naming ApprovedPatchGroupId and X, while a null id
                        // falls through to the adapter.
                        if (await PatchGroupsController.FindAsync(windowsPatchTask.ApprovedPatchGroupId.GetValueOrDefault(), _connectionString, cancellationToken).ConfigureAwait(true) == null)
                        {
                            if (windowsPatchTask.ApprovedPatchGroupId != null)
                            {
                                return BadRequest(
                                    string.Format(CultureInfo.CurrentCulture,
                                    Resources.NotFound_2,
                                    nameof(WindowsPatchTask.ApprovedPatchGroupId),
                                    windowsPatchTask.ApprovedPatchGroupId.GetValueOrDefault()));
                            }
                        }
                    }

                    // Same rule for product level groups: an ApprovedProductLevelId is verified
                    // only under ProductLevelGroupOnly, and only a supplied id that is not found
                    // is rejected.
                    if (windowsPatchTask.ProductLevelDeployment.GetValueOrDefault() == WindowsProductLevelDeployment.ProductLevelGroupOnly)
                    {
                        if (await ProductLevelGroupsController.FindAsync(windowsPatchTask.ApprovedProductLevelId.GetValueOrDefault(), _connectionString, cancellationToken).ConfigureAwait(true) == null)
                        {
                            if (windowsPatchTask.ApprovedProductLevelId != null)
                            {
                                return BadRequest(
                                    string.Format(CultureInfo.CurrentCulture,
                                    Resources.NotFound_2,
                                    nameof(WindowsPatchTask.ApprovedProductLevelId),
                                    windowsPatchTask.ApprovedProductLevelId.GetValueOrDefault()));
                            }
                        }
                    }
                }

                // The Windows adapter is asynchronous and gets the connection string and token, so
                // it can run its own database queries while building the task.
                var addedTask = await PatchTaskAdapter.ToEntityAsync(policy, windowsPatchTask, model, User.Identity.Name, _connectionString, cancellationToken).ConfigureAwait(true);

                // Save changes
                await SavePolicyAsync(policy, cancellationToken).ConfigureAwait(true);

                // Location
                var location = Url.Link(TaskRouteName, new { id, taskId = addedTask.Id });

                return Created(location, PolicyTask.ToModel(id, addedTask, this));
            }
            catch (ArgumentException e)
            {
                return BadRequest(e.Message);
            }
            catch (Exception e) when (
                e is DuplicateTaskNameException ||
                e is DuplicateKeyException ||
                e is StatementConflictException)
            {
                return this.Conflict(
                    string.Format(CultureInfo.CurrentCulture,
                    Resources.DuplicateFound_2,
                    nameof(windowsPatchTask.Name),
                    windowsPatchTask.Name));
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// A missing policy gives 400, a missing task gives 404, and a successful removal gives 204
        /// with no body.
        /// </summary>
        [HttpDelete, Route("{id}/tasks/{taskId}")]
        public async Task<IHttpActionResult> DeleteTaskAsync(Guid id, Guid taskId, CancellationToken cancellationToken)
        {
            try
            {
                var policy = await FindPolicyInternalAsync(_connectionString, id, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                // Make sure it exists
                var task = policy.Tasks.All(t => t.Id != taskId);
                // True when no task of the policy has taskId; All is true on an empty sequence, so
                // a policy with no tasks always answers 404 here.
                if (task)
                {
                    return NotFound();
                }

                // Remove it
                policy.RemoveTask(taskId);

                // Save changes
                await SavePolicyAsync(policy, cancellationToken).ConfigureAwait(true);

                // No content
                return StatusCode(System.Net.HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException)
            {
                // NoRowsAffectedException raised while saving the policy is answered as 404 rather
                // than logged and rethrown.
                return NotFound();
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// With no query string the bound query can be null, and it is replaced by an empty
        /// QueryInput, which means no name filter.
        /// </summary>
        [HttpGet, Route]
        public async Task<IHttpActionResult> FindAsync([FromUri]QueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var entities = await FindInternalAsync(query ?? new QueryInput(), cancellationToken).ConfigureAwait(true);
                // An empty result returns an empty Results wrapper at once and skips the
                // per-policy credential lookups.
                if (entities.Count == 0)
                {
                    return Ok(Results.Create(Array.Empty<Policy>()));
                }

                // Each policy is paired with the Uid of its proxy credential, or null, so ToModel
                // can fill in the credential id.
                var policyTuples = new List<(Data.Protect.Policies.Policy, Guid?)>(entities.Count);

                foreach (var policy in entities)
                {
                    // Each policy costs one awaited credential lookup, run one after another, so
                    // the response time grows with the number of policies.
                    var cmsCredential = await FindCredentialByUsageAsync(UserCredentialUsageType.PolicyProxyConfiguration, policy.Uid, cancellationToken).ConfigureAwait(true);
                    policyTuples.Add((policy, cmsCredential?.Uid));
                }

                return Ok(Policy.ToModel(policyTuples, this));
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the task endpoints, a missing policy here gives 404, because the policy itself is
        /// the resource being requested.
        /// </summary>
        [HttpGet, Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindPolicyAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var policy = await FindPolicyInternalAsync(_connectionString, id, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return NotFound();
                }

                // Return credential id
                var cmsCredential = await FindCredentialByUsageAsync(UserCredentialUsageType.PolicyProxyConfiguration, policy.Uid, cancellationToken).ConfigureAwait(true);

                // The credential id is found through the usage recorded for the current user's
                // certificate, so it is null when that user recorded no usage for this policy.
                Models.AgentPolicy.Policy model = Policy.ToModel(policy, cmsCredential?.Uid, this);

                return Ok(model);
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }

        }

        /// <summary>
        /// A missing policy gives 400 while a missing task gives 404, keeping the parent-id problem
        /// apart from the resource lookup.
        /// </summary>
        [HttpGet, Route("{id}/tasks/{taskId}", Name = TaskRouteName)]
        public async Task<IHttpActionResult> FindTaskAsync(Guid id, Guid taskId, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var policy = await FindPolicyInternalAsync(_connectionString, id, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                // GetTask returns null for an unknown taskId, which the next check turns into 404.
                var task = policy.GetTask(taskId);

                if (task == null)
                {
                    return NotFound();
                }
                return Ok(PolicyTask.ToModel(id, task, this));
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// The optional name filter is applied in memory to the loaded policy's tasks by
        /// FindTasksInternal.
        /// </summary>
        [HttpGet, Route("{id}/tasks", Name = TasksRouteName)]
        public async Task<IHttpActionResult> FindTasksAsync(Guid id, [FromUri]QueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }
            try
            {
                var policy = await FindPolicyInternalAsync(_connectionString, id, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture,
                        Resources.NotFound_2,
                        nameof(Policy),
                        id));
                }

                return Ok(PolicyTask.ToModel(id, FindTasksInternal(policy, query ?? new QueryInput()), this));
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// A policy that is still referenced raises EntityInUseException or
        /// StatementConflictException, which becomes a 409 with the InUse message.
        /// </summary>
        [HttpDelete, Route("{id}")]
        public async Task<IHttpActionResult> RemoveAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var policy = await FindPolicyInternalAsync(_connectionString, id, cancellationToken).ConfigureAwait(true);
                if (policy == null)
                {
                    return NotFound();
                }

                // Remove the policy first, so a failed delete keeps its credential usage
                await policy.DeleteAsync(cancellationToken).ConfigureAwait(true);

                // Remove usage on the credential associated to the policy
                await RemoveCredentialUsageAsync(policy, cancellationToken).ConfigureAwait(true);
                // The credential usage has already been removed by this point, and 204 signals
                // success with no body.
                return StatusCode(System.Net.HttpStatusCode.NoContent);
            }
            catch (Exception e) when (
                e is NotFoundException ||
                e is NoRowsAffectedException)
            {
                return NotFound();
            }
            catch (Exception e) when (
               e is StatementConflictException ||
               e is EntityInUseException)
            {
                return this.Conflict(
                    string.Format(CultureInfo.CurrentCulture,
                    Resources.InUse_1,
                    id));
            }
            catch (Exception e) // Not supposed to catch
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        // CONTROLLER/REPOSITORY ----------------------------------------------

        internal static async Task<Data.Protect.Policies.Policy> FindPolicyInternalAsync(string connectionString, Guid id, CancellationToken cancellationToken)
        {
            // Static and given an explicit connection string, so it does not depend on controller
            // state; the connection is disposed when the awaited find completes, and the returned
            // entity outlives it.
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                // ConfigureAwait(false) is used in these repository helpers because they touch no
                // request state after the awaits.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repo = RepositoryFactory.Current.CreateInstance<IPolicyRepository>(conn);

                return await repo.FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns the full policy data model, which the patch task actions pass to their adapters.
        /// </summary>
        internal async Task<PolicyDataModel> LoadDataModelAsync(CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repo = RepositoryFactory.Current.CreateInstance<IPolicyRepository>(conn);

                // Load the data model
                return await repo.FindModelAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// The name is checked against the loaded model after trimming, so " Web " clashes with an
        /// existing "Web". The policy is saved before the credential usage is added, so an
        /// exception from AddUsageAsync leaves the policy stored without a usage.
        /// </summary>
        private async Task<Data.Protect.Policies.Policy> AddInternalAsync(Policy policy, EnvelopedCmsUserCredential userCredential, CancellationToken cancellationToken)
        {
            var model = await FindInternalAsync(cancellationToken).ConfigureAwait(false);

            var name = policy.Name.Trim();
            if (model.TryGetPolicyByName(name, out Data.Protect.Policies.Policy existingPolicy))
            {
                // Thrown here and caught in AddAsync, which maps it to a 409 on Name.
                throw new DuplicatePolicyNameException(name);
            }

            // The new entity is added to the model and saved through the model, not through
            // SavePolicyAsync.
            var entity = PolicyAdapter.ToEntity(policy);

            model.AddPolicy(entity);
            await model.SaveAsync(cancellationToken).ConfigureAwait(false);

            if (userCredential != null)
            {
                // The usage is keyed by the current user's certificate SubjectKeyIdentifier, the
                // usage type and the policy Uid; FindCredentialByUsageAsync and
                // RemoveCredentialUsageAsync rebuild the same key from the current user, so they
                // match only for that user.
                var user = _credentialFacade.UserCertificateManagerAdapter.GetCurrent();
                var cus = UserCredentialUsage.Create(userCredential.Uid, user.SubjectKeyIdentifier, UserCredentialUsageType.PolicyProxyConfiguration, entity.Uid);

                // Save credential usage
                await _credentialFacade.AddUsageAsync(cus, cancellationToken).ConfigureAwait(false);

                // Telemetry records the usage type and the kind of access this user has to the
                // credential.
                TelemetryForUserCredentialUsage.NewUsage(cus.UsageType, userCredential.ToAccessType(user));
            }

            return entity;
        }

        /// <summary>
        /// Finds the credential linked to an entity through a usage key built from the current
        /// user's certificate, the usage type and the entity id; it returns whatever the facade
        /// yields when no usage exists.
        /// </summary>
        private async Task<EnvelopedCmsUserCredential> FindCredentialByUsageAsync(UserCredentialUsageType usageType, Guid entityId, CancellationToken cancellationToken)
        {
            var user = CredentialUsageKey.Create(_credentialFacade.UserCertificateManagerAdapter.GetCurrent(), usageType, entityId);
            return await _credentialFacade.FindAsync(user, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// A null, empty or blank name returns every policy in the model; otherwise the trimmed
        /// name gives an exact repository lookup with zero or one result.
        /// </summary>
        private async Task<IReadOnlyCollection<Data.Protect.Policies.Policy>> FindInternalAsync(QueryInput query, CancellationToken cancellationToken)
        {
            var name = query.Name?.Trim();

            if (string.IsNullOrEmpty(name))
            {
                return (await FindInternalAsync(cancellationToken).ConfigureAwait(false)).Policies;
            }

            // The string argument selects the private name overload, not the static Guid overload
            // of the same name.
            var policy = await FindPolicyInternalAsync(name, cancellationToken).ConfigureAwait(false);

            return policy == null ?
                Array.Empty<Data.Protect.Policies.Policy>() :
                new[] { policy };
        }

        /// <summary>
        /// Loads the full data model on its own connection, which is disposed once the model has
        /// been read.
        /// </summary>
        private async Task<PolicyDataModel> FindInternalAsync(CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repo = RepositoryFactory.Current.CreateInstance<IPolicyRepository>(conn);

                // Load the data model
                return await repo.FindModelAsync(cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Repository lookup by policy name; it opens and disposes its own connection.
        /// </summary>
        private async Task<Data.Protect.Policies.Policy> FindPolicyInternalAsync(string name, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repo = RepositoryFactory.Current.CreateInstance<IPolicyRepository>(conn);

                return await repo.FindAsync(name, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Without a filter the policy's own Tasks collection is returned as is. Otherwise the
        /// first task whose name matches the trimmed filter ordinally, ignoring case, is returned
        /// alone, so "linux" matches "LINUX".
        /// </summary>
        private static IReadOnlyCollection<Data.Protect.Policies.PolicyTask> FindTasksInternal(Data.Protect.Policies.Policy policy, QueryInput query)
        {
            var normalizedName = query.Name?.Trim();

            if (string.IsNullOrEmpty(normalizedName))
            {
                return policy.Tasks;
            }

            var task = policy.Tasks.FirstOrDefault(t => string.Equals(normalizedName, t.Name, StringComparison.OrdinalIgnoreCase));
            return task != null ?
                new[] { task } :
                Array.Empty<Data.Protect.Policies.PolicyTask>();
        }
        /// <summary>
        /// Loads the whole distribution server model and matches UniqueId against the policy's
        /// server id; the result is null when none matches.
        /// </summary>
        private async Task<DistributionServer> GetDistributionServerAsync(Policy policy, CancellationToken cancellationToken)
        {
            return (await DistributionServersController.FindModelAsync(_connectionString, cancellationToken).ConfigureAwait(false))
                .Servers
                .FirstOrDefault(ds => ds.UniqueId == policy.DistributionServerId);
        }

        /// <summary>
        /// Access is checked against the service certificate from GetForService, not the current
        /// user's certificate used for the usage keys.
        /// </summary>
        private async Task<EnvelopedCmsUserCredential> GetProxyCredentialsAsync(Policy policy, CancellationToken cancellationToken)
        {
            // It's never supposed to be called if there's no id
            if (policy.InternetProxyCredentialsId == null)
            {
                return null;
            }

            // Search for proxy credentials
            var proxyCredential = await _credentialFacade.FindAsync(policy.InternetProxyCredentialsId.Value, cancellationToken).ConfigureAwait(false);

            // The user doesn't have access or it doesn't exist
            if (proxyCredential == null || !proxyCredential.AccessGrantedTo(UserCertificateManagerAdapter.Create().GetForService()))
            {
                return null;
            }
            return proxyCredential;
        }

        /// <summary>
        /// The key is built from the current user's certificate, so it removes only a usage
        /// recorded under that same user.
        /// </summary>
        private async Task RemoveCredentialUsageAsync(Data.Protect.Policies.Policy policy, CancellationToken cancellationToken)
        {
            // Remove usage
            var key = CredentialUsageKey.Create(
                _credentialFacade.UserCertificateManagerAdapter.GetCurrent(),
                UserCredentialUsageType.PolicyProxyConfiguration,
                policy.Uid);

            await _credentialFacade.RemoveUsageAsync(key, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The connection is opened enlisted in the transaction, and CommitAsync runs only after
        /// SaveAsync succeeds; if SaveAsync throws, the commit is never reached before both are
        /// disposed.
        /// </summary>
        private async Task SavePolicyAsync(Data.Protect.Policies.Policy policy, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = new Connection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                await policy.SaveAsync(conn, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }
        #endregion ////////////////////////////////////////////////////////////////////////////////
    }
}
