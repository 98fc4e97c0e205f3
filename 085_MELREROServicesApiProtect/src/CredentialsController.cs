/*
 * Exposes an administrator-only HTTP API for storing, reading, sharing and removing user
 * credentials kept as enveloped CMS objects behind a credential facade. Each action first resolves
 * the caller to a CredentialUser, then loads the credential and checks access. Reads need the
 * caller to be among the allowed users, while writes need the caller's Windows identity to equal
 * the stored owner. Changes go through an EnvelopedCmsUserCredentialBuilder seeded from the stored
 * credential, and the private UpdateAsync stamps the caller as owner, builds the credential and
 * saves it. Incoming passwords become SecureData through DecryptPassword under the caller's
 * impersonated token, and each result is mapped to the output model with a flag for service
 * sharing.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Telemetry.Protect;
using Password = MELRERO.Services.Api.Protect.Models.Password;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;
using SessionKey = MELRERO.Services.Api.Protect.Models.SessionKey;

namespace MELRERO.Services.Api.Protect
{
    using UserCredential = MELRERO.Services.Api.Protect.Models.UserCredential;
    /// <summary>
    /// Provides public interface to CredentialFacade methods.
    /// </summary>
    [RoutePrefix("v1.0/credentials")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed partial class CredentialsController : ApiController
    {
        /// <summary>
        /// Name of the by-id GET route. AddAsync passes it to Url.Link to build the Location header
        /// of its 201 response, so the Route attribute and the link must keep the same name.
        /// </summary>
        internal const string IdRouteName = "v1.0_Credentials_Id";
        /// <summary>
        /// This and the next constant hold the same text as the literal Name values on the two
        /// ShareAsync routes. The attributes repeat the strings instead of using the constants, so
        /// a rename must change both places.
        /// </summary>
        internal const string ShareWithServiceRouteName = "v1.0_Credentials_ShareWithService";
        internal const string ShareWithUsersRouteName = "v1.0_Credentials_ShareWithUsers";
        /// <summary>
        /// A facade is created with each controller instance. Its UserCertificateManagerAdapter is
        /// also cast to ICredentialUserContext wherever the service's CredentialUser is needed.
        /// </summary>
        private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();

        /// <summary>
        /// Add user credentials.
        /// </summary>
        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> AddAsync(UserCredential credential, CancellationToken cancellationToken)
        {
            // A missing body is rejected before model validation, so the client gets the specific
            // no-input message instead of a model-state error list.
            if (credential == null)
                return this.BadRequest(Resources.NoInputWasProvided);

            // Validation failures on the bound model come back as a 400 that carries the per-field
            // errors.
            if (!ModelState.IsValid)
                return this.BadRequest(ModelState);

            try
            {
                // Resolves the caller's certificate-backed credential user. A null result ends the
                // request with a bare 400, not 401.
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // WARNING! Important to impersonate the logged in user when trying to access key stored in this.User.Identity
                // AmbientDataKey will prefer using key stored in this (application) process if identity isn't impersonated.
                SecureData secureData;
                // Only the DecryptPassword delegate runs as the caller. The context is disposed
                // right after, so building and saving the credential below run under the process
                // identity.
                using (RunAsContext runAsContext = RunAsContext.Create((WindowsIdentity)User.Identity))
                {
                    secureData = WindowsIdentity.RunImpersonated(runAsContext.RunAsIdentity.AccessToken, () => DecryptPassword(credential.Password));
                }

                // The caller is always an allowed user of a new credential. With SharedWithService
                // set, the service's CredentialUser becomes a second recipient, so the list holds
                // two entries.
                List<CredentialUser> users = new List<CredentialUser> { currentUser };
                if (credential.SharedWithService)
                {
                    users.Add(((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService());
                }

                var identity = (WindowsIdentity)User.Identity;

                // Create the user owned credential
                var userCredential = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .SetName(credential.Name)
                    .SetCredential(credential.UserName, secureData)
                    .SetOwner(new CredentialOwner(identity.User, EnvironmentExtensions.MachineSid))
                    .AddAllowedUsers(users)
                    .Build();

                // Persists the newly built credential. A storage clash surfaces as
                // DuplicateKeyException or StatementConflictException and is turned into 409
                // below.
                await _credentialFacade.AddOrUpdateAsync(userCredential, cancellationToken).ConfigureAwait(true);

                // The mapped model supplies the Id for the by-id route link, so the response is
                // 201 Created with the new resource's address and the model as body.
                UserCredential updatedCredentialObject = this.ConvertToOutputObject(userCredential);
                var location = this.Url.Link(IdRouteName, new { id = updatedCredentialObject.Id });
                return this.Created(location!, updatedCredentialObject);
            }
            catch (Exception e) when (e is DuplicateKeyException || e is StatementConflictException)
            {
                // Key or statement clashes map to 409 and are not logged.
                return this.Conflict();
            }
            catch (Exception e) when (e is CryptographicException || e is ArgumentException)
            {
                // DecryptPassword rethrows its decryption failures as ArgumentException, so a bad
                // password payload ends here as 400 with the exception message.
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                // Any other failure is logged and rethrown, which leaves the response to the
                // framework's error handling.
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Find all user credentials available to the user.
        /// </summary>
        [HttpGet]
        [Route]
        public async Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
        {
            try
            {

                // Same caller resolution as the other actions. With no credential user there is
                // nothing to list, and the result is a bare 400.
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // Each credential the facade returns for this user is mapped to the output model.
                // The service-shared flag is computed separately for each item.
                UserCredential[] credentialModels = (await FindAllCredentialsForUserAsync(currentUser, cancellationToken).ConfigureAwait(true))
                                                                                          .Select(ConvertToOutputObject)
                                                                                          .ToArray();
                // The array is wrapped by Results.Create rather than returned bare.
                return this.Ok(Results.Create(credentialModels));
            }
            catch (CryptographicException e)
            {
                // Cryptographic failures while loading or mapping the credentials become 400 with
                // the exception message.
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Find a specific user credential by id.
        /// </summary>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            // An empty Guid is answered with 404 before any lookup or caller resolution takes
            // place.
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            try
            {

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // The lookup is by id across the store, not limited to the caller's credentials,
                // so the AccessGrantedTo check below decides visibility.
                EnvelopedCmsUserCredential credential = await FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                // Only access to the owner of the credential is allowed
                if (!credential.AccessGrantedTo(currentUser))
                {
                    // A caller without access gets 401, while an id that is not found gets 404.
                    return this.Unauthorized();
                }

                UserCredential credentialModel = this.ConvertToOutputObject(credential);
                return this.Ok(credentialModel);
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Find a specific user credential by name.
        /// </summary>
        [HttpGet]
        [Route]
        public async Task<IHttpActionResult> FindAsync(string name, CancellationToken cancellationToken)
        {
            // A null or empty name gives 400 with a message naming the parameter. This action
            // shares the bare route with the listing action, and the name is bound from the query
            // string.
            if (string.IsNullOrEmpty(name))
            {
                return this.BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(name)));
            }
            try
            {

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // Searches only the credentials listed for the caller, matching Name
                // case-insensitively and taking the first hit. For example, "Backup" and "backup"
                // resolve to the same credential.
                EnvelopedCmsUserCredential credential = await FindCredentialByUserByNameAsync(currentUser, name, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                // Only access to the owner of the credential is allowed
                if (!credential.AccessGrantedTo(currentUser))
                {
                    return this.Unauthorized();
                }

                UserCredential credentialModel = this.ConvertToOutputObject(credential);
                return this.Ok(credentialModel);
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Find a credential's sharing status by id.
        /// </summary>
        [HttpGet]
        [Route("{id}/share")]
        public async Task<IHttpActionResult> FindCredentialSharesAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                if (id == Guid.Empty)
                {
                    return this.NotFound();
                }

                // Resolves the caller before the lookup so that the access test below has a
                // CredentialUser to check.
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // Calls the facade directly instead of FindCredentialByIdAsync. Both reach the
                // same FindAsync(Guid) overload.
                EnvelopedCmsUserCredential credential = await _credentialFacade.FindAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                // Only owners or users allowed access to the credential can list the access
                if (!credential.AccessGrantedTo(currentUser))
                {
                    return this.Unauthorized();
                }

                // Returns the same output model as the by-id lookup, including the service-shared
                // flag that ConvertToOutputObject computes.
                return this.Ok(this.ConvertToOutputObject(credential));
            }
            catch (Exception e)
            {
                // This action has no CryptographicException handler, so such failures are logged
                // and rethrown like any other error.
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Remove a credential by id.
        /// </summary>
        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> RemoveAsync(Guid id, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            try
            {
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                // Ownership is tested by comparing the stored Owner with the caller's identity
                // converted by ToCredentialOwner. currentUser plays no part in this check.
                var windowsIdentity = (WindowsIdentity)User.Identity;
                // Only owners are allowed to remove the entire credential
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // The facade removes by Uid through a batch call, which here receives a
                // one-element array.
                await _credentialFacade.RemoveAsync(new[] { credential.Uid }, cancellationToken).ConfigureAwait(true);

                return this.StatusCode(HttpStatusCode.NoContent);
            }
            catch (DataIntegrityException e)
            {
                // DataIntegrityException becomes 400 with its message. A delete that affects no
                // rows gives 404, and a statement conflict gives 409.
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (NoRowsAffectedException)
            {
                return this.NotFound();
            }
            catch (StatementConflictException)
            {
                return this.Conflict();
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Share a credential with the service by id.
        /// </summary>
        [HttpPost]
        [Route("{id}/sharewithservice", Name = "v1.0_Credentials_ShareWithService")]
        public async Task<IHttpActionResult> ShareAsync(Guid id, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            try
            {

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                // As in RemoveAsync, the owner test uses the Windows identity rather than the
                // resolved credential user.
                var windowsIdentity = (WindowsIdentity)User.Identity;
                // Only owners are allowed to perform sharing of their own credentials
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // Update credential to be shared with the service
                CredentialUser serviceUser = ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService();
                // From copies the stored credential into the builder and AddAllowedUsers appends
                // the service user. UpdateAsync then sets the caller as owner, builds and saves.
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .From(credential)
                    .AddAllowedUsers(new[] { serviceUser });

                await this.UpdateAsync(windowsIdentity, builder, cancellationToken).ConfigureAwait(true);

                // Answers 204 without first checking whether the service already had access,
                // unlike StopSharingAsync, which returns early in that case.
                return this.StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException)
            {
                return this.NotFound();
            }
            catch (StatementConflictException)
            {
                return this.Conflict();
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Share a credential with the listed users of a credential by id.
        /// </summary>
        [HttpPost]
        [Route("{id}/share", Name = "v1.0_Credentials_ShareWithUsers")]
        public async Task<IHttpActionResult> ShareAsync(Guid id, CredentialSharingOptions sharingOptions, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            if (sharingOptions == null)
            {
                // A missing options body is a bare 400 returned before any lookup.
                return this.BadRequest();
            }

            try
            {

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await this.FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                var windowsIdentity = (WindowsIdentity)User.Identity;
                // Only owners are allowed to perform sharing of their own credentials
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // Starts empty so that an empty UserNames list skips the account lookup and adds
                // no users later.
                CredentialUser[] usersToShareWith = Array.Empty<CredentialUser>();
                if (sharingOptions.UserNames.Length > 0)
                {
                    try
                    {
                        // Resolving names to users can fail with InvalidOperationException or any
                        // SystemException. Both are logged with the joined names and answered with
                        // 400 before anything is changed.
                        usersToShareWith = this.LookupUsersByUsername(sharingOptions.UserNames);
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is SystemException)
                    {
                        Trace.Out().Error(e, string.Join(",", sharingOptions.UserNames));
                        return this.BadRequest();
                    }
                }

                // Update the credential by adding all users in the provided usernames.
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .From(credential);

                // Users are added to the allowed list copied from the stored credential, so
                // existing access is kept and these users are added to it.
                if (usersToShareWith.Length > 0)
                {
                    builder.AddAllowedUsers(usersToShareWith);
                }

                if (sharingOptions.ShareWithService)
                {
                    // Update credential to be shared with the service
                    builder.AddAllowedUsers(new[] { ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService() });
                }

                // The returned credential is kept because its allowed-user count feeds telemetry
                // and it forms the response body.
                EnvelopedCmsUserCredential updatedCredential = await this.UpdateAsync(
                    windowsIdentity,
                    builder, cancellationToken)
                    .ConfigureAwait(true);

                // Runs after the credential is saved, once per looked-up user, passing the
                // original credential and that user to PropagateUsagesAsync. overwrite is true
                // only for PropagateUsagePolicy.Overwrite.
                if (sharingOptions.PropagateUsages)
                {
                    bool overwrite = sharingOptions.PropagateUsagePolicy == PropagateUsagePolicy.Overwrite;
                    foreach (CredentialUser userToShareWith in usersToShareWith)
                    {
                        try
                        {
                            IReadOnlyList<UserCredentialUsage> userCredentialUsages = await _credentialFacade.PropagateUsagesAsync(credential, userToShareWith, overwrite, cancellationToken).ConfigureAwait(true);
                            // One telemetry event is recorded for each usage returned, tagged as
                            // admin access.
                            foreach (UserCredentialUsage userCredentialUsage in userCredentialUsages) TelemetryForUserCredentialUsage.NewUsage(userCredentialUsage.UsageType, UserCredentialAccessType.Admin); // Telemetry
                        }
                        catch (StatementConflictException e)
                        {
                            // If already exists and policy isn't set to overwrite
                            Trace.Out().Error(e, "Conflicting usages exist when propagating usages for credential '{0}'", credential.Name);
                            // The first clash ends the request with 409 and names every requested
                            // user in the message. By then the sharing update above has already
                            // been saved.
                            return this.Conflict(string.Format(CultureInfo.CurrentCulture, Resources.AlreadyHasUsage_1, string.Join(",", sharingOptions.UserNames)));
                        }
                    }
                }

                // Reports the allowed-user count as an invariant-culture string. For example, a
                // credential with three allowed identifiers is sent as "3".
                TelemetryTracker.AddEvent("action.userCredential.share", new Dictionary<string, string>
                    {["numberOfAllowedUsers"] = updatedCredential.AllowedUserSubjectKeyIdentifiers.Count.ToString(NumberFormatInfo.InvariantInfo) });    // Telemetry

                return this.Ok(this.ConvertToOutputObject(updatedCredential));
            }
            catch (IdentityNotMappedException e)
            {
                // Also ends with a bare 400 and logs the requested names.
                Trace.Out().Error(e, string.Join(",", sharingOptions.UserNames));
                return this.BadRequest();
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Remove sharing for sole usage of specified credential from the service by id.
        /// </summary>
        [HttpDelete]
        [Route("{id}/sharewithservice")]
        public async Task<IHttpActionResult> StopSharingAsync(Guid id, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            try
            {

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                var windowsIdentity = (WindowsIdentity)User.Identity;
                // Only owners are allowed to stop credential sharing of their own credentials
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // Update credential to stop being shared with the service
                CredentialUser serviceUser = ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService();

                // If no allowed identifier equals the service's subject key identifier (compared
                // ignoring case), nothing is saved and 204 is returned, so repeating the call
                // gives the same result.
                if (!credential.AllowedUserSubjectKeyIdentifiers.Any(x => string.Equals(serviceUser.SubjectKeyIdentifier, x, StringComparison.OrdinalIgnoreCase)))
                {
                    return this.StatusCode(HttpStatusCode.NoContent);
                }

                // Removes the service user from a copy of the stored credential and saves it
                // through UpdateAsync with the caller as owner.
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .From(credential)
                    .RemoveAllowedUser(new[] { serviceUser });

                await this.UpdateAsync(windowsIdentity, builder, cancellationToken).ConfigureAwait(true);

                return this.StatusCode(HttpStatusCode.NoContent);
            }
            catch (DataIntegrityException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (NoRowsAffectedException)
            {
                return this.NotFound();
            }
            catch (StatementConflictException)
            {
                return this.Conflict();
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Stop sharing access to specified list of users who credential is shared with, by id.
        /// </summary>
        [HttpDelete]
        [Route("{id}/share")]
        public async Task<IHttpActionResult> StopSharingAsync(Guid id, CredentialSharingOptions sharingOptions, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            if (sharingOptions == null)
            {
                return this.BadRequest();
            }

            try
            {
                // The identity is read before the lookup here. It is the same value the other
                // actions read after finding the credential.
                var windowsIdentity = (WindowsIdentity)User.Identity;

                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);
                if (credential == null)
                {
                    return this.NotFound();
                }

                // Only owners are allowed to stop credential sharing of their own credentials
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // Lookup the users to remove from the provided usernames before we update the credential.
                CredentialUser[] usersToRemoveAccessFrom = Array.Empty<CredentialUser>();
                // The same name lookup and error handling as in ShareAsync. It runs before the
                // self-removal check so that the check compares resolved users.
                if (sharingOptions.UserNames.Length > 0)
                {
                    try
                    {
                        usersToRemoveAccessFrom = this.LookupUsersByUsername(sharingOptions.UserNames);
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is SystemException)
                    {
                        Trace.Out().Error(e, string.Join(",", sharingOptions.UserNames));
                        return this.BadRequest();
                    }
                }

                // Prevent owners from removing access from themselves
                var ownerUser = CredentialUserAdapter.Build(currentUser);
                // CredentialUserAdapter.Build wraps the caller so its SubjectKeyIdentifier can be
                // compared, ignoring case, with each user to remove. A single match rejects the
                // whole request with 400 before any change is made.
                if (usersToRemoveAccessFrom.Any(x => string.Equals(x.SubjectKeyIdentifier, ownerUser.User.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase)))
                {
                    return this.BadRequest(Resources.CannotRemoveCurrentUserFromAccess);
                }

                // Update the credential by removing all users in the provided usernames.
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(UserCertificateManagerAdapter.Create())
                    .From(credential);

                // Only the listed users are removed. Other allowed users stay as stored.
                if (usersToRemoveAccessFrom.Length > 0)
                {
                    builder.RemoveAllowedUser(usersToRemoveAccessFrom);
                }

                // The flag has the opposite effect here: false removes the service's access, and
                // true leaves it as stored without adding it.
                if (!sharingOptions.ShareWithService)
                {
                    // Stop being shared with the service
                    builder.RemoveAllowedUser(new[] { ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService() });
                }

                // Saves the trimmed credential with the caller stamped as owner.
                await this.UpdateAsync(
                    windowsIdentity,
                    builder, cancellationToken)
                    .ConfigureAwait(true);

                return this.Ok(HttpStatusCode.NoContent);
            }
            catch (IdentityNotMappedException e)
            {
                Trace.Out().Error(e, string.Join(",", sharingOptions.UserNames));
                return this.BadRequest();
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Update a credential by id.
        /// </summary>
        [HttpPut]
        [Route("{id}")]
        public async Task<IHttpActionResult> UpdateAsync(Guid id, UserCredential credential, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            if (credential == null)
                return this.BadRequest(Resources.NoInputWasProvided);

            if (!ModelState.IsValid)
                return this.BadRequest(ModelState);

            try
            {
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                // The stored credential is loaded first so that only its owner can replace the
                // name, user name and password.
                EnvelopedCmsUserCredential existingCredential = await this.FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (existingCredential == null)
                {
                    return this.NotFound();
                }

                var windowsIdentity = (WindowsIdentity)User.Identity;
                // Only owners are allowed to update the entire credential
                if (existingCredential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                // WARNING! Important to impersonate the logged in user when trying to access key stored in this.User.Identity
                // AmbientDataKey will prefer using key stored in this (application) process if identity isn't impersonated.
                SecureData secureData;
                using (RunAsContext runAsContext = RunAsContext.Create((WindowsIdentity)this.User.Identity))
                {
                    // The password is decrypted under the caller's token, as in AddAsync, and only
                    // after the ownership check has passed.
                    secureData = WindowsIdentity.RunImpersonated(runAsContext.RunAsIdentity.AccessToken, () => DecryptPassword(credential.Password));
                }

                // Update
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .From(existingCredential)
                    .SetName(credential.Name)
                    .SetCredential(credential.UserName, secureData);

                // From carries over the stored allowed users, which is why UpdateSharingAsync must
                // remove them explicitly. Only the name and secret change here.
                await this.UpdateAsync(windowsIdentity,
                    builder,
                    cancellationToken).ConfigureAwait(true);

                return this.StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException)
            {
                // A save that affects no rows gives 404 and a statement conflict gives 409.
                // Decryption and argument failures become 400 with the message.
                return this.NotFound();
            }
            catch (StatementConflictException)
            {
                return this.Conflict();
            }
            catch (Exception e) when (e is CryptographicException || e is ArgumentException)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Update ACL for a credential by id.
        /// </summary>
        [HttpPut]
        [Route("{id}/share")]
        public async Task<IHttpActionResult> UpdateSharingAsync(Guid id, CredentialSharingOptions sharingOptions, CancellationToken cancellationToken)
        {
            if (id == Guid.Empty)
            {
                return this.NotFound();
            }

            if (sharingOptions == null)
            {
                return this.BadRequest();
            }

            try
            {
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return this.BadRequest();
                }

                EnvelopedCmsUserCredential credential = await this.FindCredentialByIdAsync(id, cancellationToken).ConfigureAwait(true);

                if (credential == null)
                {
                    return this.NotFound();
                }

                var windowsIdentity = (WindowsIdentity)User.Identity;

                // Only owners are allowed to update sharing of their own credentials
                if (credential.Owner != windowsIdentity.ToCredentialOwner())
                {
                    return this.Unauthorized();
                }

                CredentialUser[] usersToShareWith = Array.Empty<CredentialUser>();
                // Same name resolution as in ShareAsync, and it must succeed before the list is
                // rebuilt.
                if (sharingOptions.UserNames.Length > 0)
                {
                    try
                    {
                        usersToShareWith = this.LookupUsersByUsername(sharingOptions.UserNames);
                    }
                    catch (Exception e) when (e is InvalidOperationException || e is SystemException)
                    {
                        Trace.Out().Error(e, string.Join(",", sharingOptions.UserNames));
                        return this.BadRequest();
                    }
                }

                // WARNING! To wipe existing users from the allowed user list, we need to remove all existing users and add the provided users.
                IEnvelopedCmsUserCredentialBuilder builder = new EnvelopedCmsUserCredentialBuilder(_credentialFacade.UserCertificateManagerAdapter)
                    .From(credential);

                // Every stored identifier is wrapped in a CredentialUser and removed. For example,
                // with A, B and the service stored, UserNames C and ShareWithService false, all
                // three are removed and only C is added back.
                builder.RemoveAllowedUser(credential.AllowedUserSubjectKeyIdentifiers.Select(x => new CredentialUser(x)).ToArray());
                if (usersToShareWith.Length > 0)
                {
                    builder.AddAllowedUsers(usersToShareWith);
                }

                // The service is added back only when requested, because the removal above already
                // dropped it if it was present.
                if (sharingOptions.ShareWithService)
                {
                    // Update credential to be shared with the service
                    builder.AddAllowedUsers(new[] { ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService() });
                }

                await this.UpdateAsync(windowsIdentity,
                    builder,
                    cancellationToken).ConfigureAwait(true);

                return this.Ok(HttpStatusCode.NoContent);
            }
            catch (CryptographicException e)
            {
                Trace.Out().Error(e);
                return this.BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);
                throw;
            }
        }

        /// <summary>
        /// Turns the request's Password model into SecureData according to ProtectionMode.
        /// LocalDPApi is unprotected with the current user's DPAPI key, and SessionKey is decrypted
        /// with a symmetric key recovered from the console certificate. Any other mode uses
        /// ClearText, or an empty secret when ClearText is null. Callers run it impersonated so
        /// that DPAPI's CurrentUser scope refers to the requesting user, and failures are rethrown
        /// as ArgumentException, which the actions map to 400.
        /// </summary>
        internal static SecureData DecryptPassword(Password password)
        {
            try
            {
                switch (password.ProtectionMode)
                {
                    case ProtectionMode.LocalDPApi:
                        return DpApiUserDecrypt(password.CipherText);
                    case ProtectionMode.SessionKey:
                        return SessionKeyDecrypt(password.CipherText, password.SessionKey);
                    default:
                        // The default branch covers every mode not listed above, including values
                        // outside the enum's named members.
                        return password.ClearText ?? EmptyPassword();
                }
            }
            catch (TargetInvocationException e)
            {
                // Reported as an unsupported FIPS algorithm, with the original exception kept as
                // InnerException.
                throw new ArgumentException(Resources.UnsupportedFipsAlgorithm, e);
            }
            catch (CryptographicException e)
            {
                // Bad cipher text or a bad session key ends up here, with the original kept as
                // InnerException.
                throw new ArgumentException(Resources.InvalidPasswordCypherOrSessionKey, e);
            }
        }

        /// <summary>
        /// The service-shared flag is true when any allowed identifier equals the service's subject
        /// key identifier, ignoring case. The controller itself is also passed to ToModel.
        /// </summary>
        private UserCredential ConvertToOutputObject(EnvelopedCmsUserCredential userCredential)
        {
            CredentialUser serviceUser = ((ICredentialUserContext)_credentialFacade.UserCertificateManagerAdapter).GetForService();
            return UserCredential.ToModel(userCredential, userCredential.AllowedUserSubjectKeyIdentifiers.Any(x => string.Equals(x, serviceUser.SubjectKeyIdentifier, StringComparison.OrdinalIgnoreCase)), this);
        }

        /// <summary>
        /// Resolves a Windows account name to its SID through NTAccount.Translate, which throws
        /// IdentityNotMappedException for names it cannot map.
        /// </summary>
        private static SecurityIdentifier ConvertUsernameToSecurityIdentifier(string username)
        {
            return (SecurityIdentifier)(new NTAccount(username)).Translate(typeof(SecurityIdentifier));
        }

        /// <summary>
        /// Null or empty cipher text yields an empty secret without calling DPAPI. Otherwise
        /// ProtectedData.Unprotect, with no extra entropy and CurrentUser scope, returns the plain
        /// bytes, which are wrapped in ZeroMemoryByteArray while the SecureData is built.
        /// </summary>
        private static SecureData DpApiUserDecrypt(byte[] cipherText)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                return EmptyPassword();
            }

            using (var decrypted = new ZeroMemoryByteArray(ProtectedData.Unprotect(cipherText, null, DataProtectionScope.CurrentUser)))
            {
                return new SecureData(decrypted);
            }
        }

        /// <summary>
        /// Builds a SecureData from a zero-length ZeroMemoryByteArray. It serves missing cipher
        /// text in both decrypt paths and a null ClearText.
        /// </summary>
        private static SecureData EmptyPassword()
        {
            using (var emptyArray = new ZeroMemoryByteArray(0))
            {
                return new SecureData(emptyArray);
            }
        }

        /// <summary>
        /// Thin wrapper over the facade's per-user FindAsync, shared by the listing and by-name
        /// actions.
        /// </summary>
        private Task<IReadOnlyList<EnvelopedCmsUserCredential>> FindAllCredentialsForUserAsync(CredentialUser user, CancellationToken cancellationToken)
        {
            return _credentialFacade.FindAsync(user, cancellationToken);
        }

        /// <summary>
        /// Thin wrapper over the facade's by-id FindAsync, used by every action that changes a
        /// credential.
        /// </summary>
        private Task<EnvelopedCmsUserCredential> FindCredentialByIdAsync(Guid id, CancellationToken cancellationToken)
        {
            return _credentialFacade.FindAsync(id, cancellationToken);
        }

        /// <summary>
        /// Loads every credential for the user and returns the first whose Name matches ignoring
        /// case, or null when none does. Among duplicate names, the facade's order decides the
        /// result.
        /// </summary>
        private async Task<EnvelopedCmsUserCredential> FindCredentialByUserByNameAsync(CredentialUser user, string name, CancellationToken cancellationToken)
        {
            return (await FindAllCredentialsForUserAsync(user, cancellationToken).ConfigureAwait(true)).FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Empty cipher text returns an empty secret. Otherwise the symmetric key is recovered by
        /// RSA-OAEP-SHA1 decryption of EncryptedKey with the console certificate's private key, and
        /// the cipher text is decrypted with that key and the supplied IV in a single
        /// TransformFinalBlock call.
        /// </summary>
        private static SecureData SessionKeyDecrypt(byte[] cipherText, SessionKey sessionKey)
        {
            if (cipherText == null || cipherText.Length == 0)
            {
                return EmptyPassword();
            }

            // The algorithm is chosen by name from the session key supplied in the request.
            using var symmetricAlgorithm = SymmetricAlgorithm.Create(sessionKey.AlgorithmIdentifier);

            byte[] key;
            using (var certificate = ConsoleCertificateManager.FindConsoleCertificate(true)!)
            using (RSA privKey = certificate.GetRSAPrivateKey()!)
            {
                // The recovered key is a plain array here and is wrapped in ZeroMemoryByteArray
                // just below.
                key = privKey.Decrypt(sessionKey.EncryptedKey, RSAEncryptionPadding.OaepSHA1);
            }

            // Both the key bytes and the decrypted text are wrapped so that they are zeroed on
            // dispose. The using blocks end, in reverse order, after the SecureData has been
            // created.
            using (var keyBytes = new ZeroMemoryByteArray(key))
            using (var decryptor = symmetricAlgorithm.CreateDecryptor(keyBytes.Value, sessionKey.IV))
            using (var clearText = new ZeroMemoryByteArray(decryptor.TransformFinalBlock(cipherText, 0, cipherText.Length)))
            {
                return new SecureData(clearText);
            }
        }

        /// <summary>
        /// Shared save step for every modifying action. It stamps the given identity as owner,
        /// builds the enveloped credential, stores it with AddOrUpdateAsync and returns the built
        /// object for the response or telemetry. Callers have already checked that this identity
        /// equals the stored owner, so setting it again leaves ownership unchanged.
        /// </summary>
        private async Task<EnvelopedCmsUserCredential> UpdateAsync(WindowsIdentity identity, IEnvelopedCmsUserCredentialBuilder builder, CancellationToken cancellationToken)
        {
            // Update the credential
            var userCredential = builder
                    .SetOwner(identity.ToCredentialOwner())
                    .Build();

            await _credentialFacade.AddOrUpdateAsync(userCredential, cancellationToken).ConfigureAwait(true);

            return userCredential;
        }
    }
}
