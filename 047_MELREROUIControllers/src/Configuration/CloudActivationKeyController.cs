/*
 * Wraps the cloud activation-key service for the console UI. Each static method first loads the
 * stored cloud credential through CloudEnrollmentController, then builds its own AgentRegistrar
 * against the activation registration URI with that credential. It then creates a key, invalidates
 * keys, or lists keys or consoles with their policies. When no credential is stored, the methods
 * return null or an empty result instead of calling the service. Access-token, cloud-client and
 * timeout failures are rethrown as UserViewableException with a resource message, keeping the
 * original exception as the inner one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Agent.Common;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Services.Credentials;
using MELRERO.Net.Http.OpenId;
using MELRERO.Cloud.Client;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>Controls and retrieves Cloud access keys.</summary>
    public static class CloudActivationKeyController
    {
        /// <summary>Creates an activation key.</summary>
        /// <param name="activationCount">Number of activations for the key.</param>
        /// <param name="policyId">Policy to use with the key.</param>
        /// <param name="assignedGroup">Group to assign this key to.</param>
        /// <param name="consoleId">Console to use with the key.</param>
        /// <param name="expirationLength">Expiration from now.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous operation returning the key value.</returns>
        public static async Task<string> CreateKeyAsync(int activationCount, Guid policyId, string assignedGroup, Guid consoleId, TimeSpan expirationLength, CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential credential = await CloudEnrollmentController.LoadCredentialAsync(cancellationToken).ConfigureAwait(false);
            // A missing credential ends the call with a null key rather than an exception, so
            // callers must check the result for null.
            if (credential == null) { return null; }

            try
            {
                // Additional Properties Keys should always be the same key name as the web API.
                Dictionary<string, string> additionalProperties = new Dictionary<string, string>
                {
                    { "assignedGroup", assignedGroup }
                };
                // The registrar is built for this call only, and the key string it returns is
                // passed straight back; expirationLength is handed on as a span measured from now.
                return await new AgentRegistrar(STEnvironment.Activation.ConsoleRegistrationUri, credential.ToCredential()).CreateActivationKeyAsync(activationCount, policyId, consoleId, expirationLength, additionalProperties, cancellationToken).ConfigureAwait(false);
            }
            catch (AccessTokenException ate)
            {
                // Token failures get the credential message, while client and timeout failures
                // below share the not-available message, so the user can tell a sign-in problem
                // from an unreachable service.
                throw new UserViewableException(Resources.CloudSyncCredentialError, ate);
            }
            catch (CloudClientException cce)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, cce);
            }
            catch (TimeoutException te)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, te);
            }
        }

        /// <summary>Deletes activation keys.</summary>
        /// <param name="keys">Keys to delete.</param>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>Task for the asynchronous operation.</returns>
        public static async Task DeleteKeysAsync(IReadOnlyCollection<string> keys, CancellationToken cancellationToken)
        {
            // A null or empty key collection is rejected before any credential loading or network
            // call.
            Argument.NotNullOrEmpty(keys, nameof(keys));
            EnvelopedCmsUserCredential credential = await CloudEnrollmentController.LoadCredentialAsync(cancellationToken).ConfigureAwait(false);
            if (credential == null) { return; }

            // Holds the key being processed so the not-found handler can name it in its message.
            string currentKey = null;
            try
            {
                AgentRegistrar keyClient = new AgentRegistrar(STEnvironment.Activation.ConsoleRegistrationUri, credential.ToCredential());
                // Keys are invalidated one at a time, and the first exception stops the loop. For
                // keys A, B, C where B is not found, A is already invalidated, C is never tried,
                // and the message names B.
                foreach (string key in keys)
                {
                    currentKey = key;
                    await keyClient.InvalidateActivationKeyAsync(key, cancellationToken).ConfigureAwait(false);
                }
            }
            catch (AccessTokenException ate)
            {
                throw new UserViewableException(Resources.CloudSyncCredentialError, ate);
            }
            catch (CloudClientNotFoundException cce)
            {
                // Invariant culture is used to insert the key value into the message.
                throw new UserViewableException(string.Format(CultureInfo.InvariantCulture, Resources.CloudNotFound_1, currentKey), cce);
            }
            catch (CloudClientException cce)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, cce);
            }
            catch (TimeoutException te)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, te);
            }
        }

        /// <summary>Gets the list of available consoles.</summary>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>The list of available consoles.</returns>
        public static async Task<IReadOnlyList<CloudConsolePolicyModel>> FindAvailableConsolesAndPoliciesAsync(CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential credential = await CloudEnrollmentController.LoadCredentialAsync(cancellationToken).ConfigureAwait(false);
            // Returning an empty array instead of null lets callers bind or enumerate the result
            // without a null check.
            if (credential == null) { return Array.Empty<CloudConsolePolicyModel>(); }

            // Entries are added only after both lookups for a console succeed, and any exception
            // discards the whole list, so a partial list is never returned.
            List<CloudConsolePolicyModel> model = new List<CloudConsolePolicyModel>();
            try
            {
                AgentRegistrar keyClient = new AgentRegistrar(STEnvironment.Activation.ConsoleRegistrationUri, credential.ToCredential());
                IReadOnlyList<ConsoleInformation> consoles = await keyClient.FindAvailableConsolesAsync(cancellationToken).ConfigureAwait(false);
                foreach (ConsoleInformation console in consoles)
                {
                    // Policies are fetched once per console, so N consoles cost N + 1 service
                    // calls made in sequence.
                    IReadOnlyList<PolicySelection> policies = await keyClient.FindAvailablePoliciesAsync(console.ConsoleId.ConsoleId, cancellationToken).ConfigureAwait(false);
                    model.Add(new CloudConsolePolicyModel(console, policies));
                }
            }
            catch (AccessTokenException ate)
            {
                throw new UserViewableException(Resources.CloudSyncCredentialError, ate);
            }
            catch (CloudClientException cce)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, cce);
            }
            catch (TimeoutException te)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, te);
            }

            return model;
        }

        /// <summary>Gets the list of current agent keys.</summary>
        /// <param name="cancellationToken">Token for asynchronous cancellation.</param>
        /// <returns>The list of current agent keys.</returns>
        public static async Task<IReadOnlyList<CloudAgentKeyItem>> FindKeysAsync(CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential credential = await CloudEnrollmentController.LoadCredentialAsync(cancellationToken).ConfigureAwait(false);
            if (credential == null) { return Array.Empty<CloudAgentKeyItem>(); }

            // Assigned only inside the try, but every catch rethrows, so it is always set when the
            // return below runs.
            IReadOnlyList<ActivationKey> list;
            try
            {
                AgentRegistrar keyClient = new AgentRegistrar(STEnvironment.Activation.ConsoleRegistrationUri, credential.ToCredential());
                list = await keyClient.FindActivationKeysAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (AccessTokenException ate)
            {
                throw new UserViewableException(Resources.CloudSyncCredentialError, ate);
            }
            catch (CloudClientException cce)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, cce);
            }
            catch (TimeoutException te)
            {
                throw new UserViewableException(Resources.CloudSyncIsNotAvailable, te);
            }

            // Each key is wrapped in a CloudAgentKeyItem, which converts the expiry to local time
            // and reads the assigned group from the additional properties.
            return list.Select(k => new CloudAgentKeyItem(k)).AsReadOnlyList();
        }
    }
}
