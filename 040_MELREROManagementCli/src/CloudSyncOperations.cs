using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Agent.Common;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Cloud.Client;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Configuration;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
    using Console = System.Console;

    /// <summary>
    /// Class to encapsulate establishing a connection with the cloud management portal.
    /// </summary>
    internal sealed class CloudSyncOperations
    {
        #region Fields

        /// <summary>
        /// The credential is built once in the constructor and shared by every operation on this
        /// instance.
        /// </summary>
        private readonly Credential _credential;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CloudSyncOperations"/> class.
        /// </summary>
        /// <param name="userName">Name of the cloud account user.</param>
        /// <param name="password">Portal password.</param>
        internal CloudSyncOperations(string userName, SecureData password)
        {
            Argument.NotNullOrEmpty(userName, "userName");
            Argument.NotNull(password, "password");

            // Length is checked separately because NotNull accepts an empty secure value, and a
            // credential with no password would only fail later at the service.
            if (password.Length == 0)
            {
                throw new ArgumentException(Resources.CannotBeEmpty, "password");
            }

            _credential = new Credential(userName, password);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generates a new system activation key.
        /// </summary>
        /// <param name="keyService">The service URI for the key service if it differs from the one in the environment.</param>
        /// <param name="activationCount">The number of new installations that should be allowed.</param>
        /// <param name="policyId">The id of the policy to apply on the console.</param>
        /// <param name="consoleId">The id of the console to register with.</param>
        /// <param name="additionalProperties">Additional properties to associate with the activation key.</param>
        /// <returns>A <see cref="Task"/> for completion of the key code generation.</returns>
        internal async Task CreateActivationKeyAsync(Uri                   keyService,
                                                     int                   activationCount,
                                                     Guid                  policyId,
                                                     Guid                  consoleId,
                                                     string                additionalProperties)
        {
            Uri serviceUri = MakeKeyServiceUri(keyService);
            var registrar = new AgentRegistrar(serviceUri, _credential);

            string key;
            try
            {
                // The properties string is parsed inside the try block. Malformed input therefore
                // surfaces through the same catch as service failures, and its message is printed
                // instead of ending the process.
                key = await registrar.CreateActivationKeyAsync(
                    activationCount,
                    policyId,
                    consoleId,
                    ParseAdditionalProperties(additionalProperties), CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Only critical exceptions propagate. Every other failure is reduced to its
                // message on the console, so callers of these methods never see a non-critical
                // fault and cannot tell success from failure by the returned task.
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
                // Returning here keeps the success line from printing with an unassigned key.
                return;
            }

            Console.WriteLine(Resources.ActivationKeyFormat_1, key);
        }

        /// <summary>
        /// Invalidates the system activation key.
        /// </summary>
        /// <param name="keyService">The service URI for the key service if it differs from the one in the environment.</param>
        /// <param name="activationKey">The text of the activation key to look for.</param>
        /// <returns>A <see cref="Task"/> for completion of the key invalidation.</returns>
        internal async Task DestroyActivationKeyAsync(Uri keyService, string activationKey)
        {
            Uri serviceUri = MakeKeyServiceUri(keyService);
            var registrar = new AgentRegistrar(serviceUri, _credential);

            try
            {
                await registrar.InvalidateActivationKeyAsync(activationKey, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Finds the information about a specific activation key.
        /// </summary>
        /// <param name="keyService">The service URI for the key service if it differs from the one in the environment.</param>
        /// <param name="activationKey">The text of the activation key to look for.</param>
        /// <returns>A <see cref="Task"/> for completion of the key query.</returns>
        internal async Task GetActivationKeyInfoAsync(Uri keyService, string activationKey)
        {
            Uri serviceUri = MakeKeyServiceUri(keyService);
            var registrar = new AgentRegistrar(serviceUri, _credential);

            ActivationKeyDetail key;
            try
            {
                key = await registrar.FindActivationKeyInfoAsync(activationKey, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
                return;
            }

            // A null result means the key is unknown. It is reported as not found rather than as
            // an error.
            if (key == null)
            {
                Console.WriteLine(Resources.ActivationKeyNotFound_1, activationKey);
            }
            else
            {
                Console.WriteLine(Resources.ActivationKeyFormat_1, activationKey);
                Console.WriteLine(Resources.KeyInitialActivationsFormat_1, key.InitialActivationCount);
                Console.WriteLine(Resources.KeyActivationsRemainingFormat_1, key.AvailableActivationCount);
                Console.WriteLine(Resources.KeyConsoleIdFormat_1, key.ConsoleId);
                Console.WriteLine(Resources.ConsoleNameFormat_1, key.ConsoleName);
                Console.WriteLine(Resources.KeyNotBeforeFormat_1, key.NotBefore);
                Console.WriteLine(Resources.KeyNotOnOrAfterFormat_1, key.NotOnOrAfter);
                Console.WriteLine(Resources.KeyPolicyIdFormat_1, key.PolicyId);
                Console.WriteLine(Resources.KeyPolicyNameFormat_1, key.PolicyName);
                // The check on Count assumes AdditionalProperties is never null for a returned
                // key.
                if (key.AdditionalProperties.Count > 0)
                {
                    foreach (KeyValuePair<string, string> property in key.AdditionalProperties)
                    {
                        Console.WriteLine(Resources.KeyAdditionalPropertiesFormat_2, property.Key, property.Value);
                    }
                }
            }

            Console.WriteLine();
        }

        /// <summary>
        /// Finds the available consoles and displays the policies available on each of them.
        /// </summary>
        /// <param name="keyService">The service URI for the key service if it differs from the one in the environment.</param>
        /// <returns>A <see cref="Task"/> for completion of the console find operation.</returns>
        internal async Task GetActivationKeyPoliciesAsync(Uri keyService)
        {
            Uri serviceUri = MakeKeyServiceUri(keyService);
            var registrar = new AgentRegistrar(serviceUri, _credential);
            try
            {
                // The console listing and the per-console policy queries share one try block. A
                // failure while querying any console's policies stops the listing at that point,
                // and output for earlier consoles is already written.
                IReadOnlyList<ConsoleInformation> consoles = await registrar.FindAvailableConsolesAsync(CancellationToken.None).ConfigureAwait(false);
                Console.WriteLine(Resources.AvailableConsolesFormat_1, consoles.Count);

                foreach (ConsoleInformation console in consoles)
                {
                    // The inner ConsoleId property supplies the identifier for the policy query,
                    // while the outer ConsoleId value is what gets printed.
                    IReadOnlyList<PolicySelection> policies = await registrar.FindAvailablePoliciesAsync(console.ConsoleId.ConsoleId, CancellationToken.None).ConfigureAwait(false);

                    Console.WriteLine(Resources.ConsoleIdFormat_1,   console.ConsoleId);
                    Console.WriteLine(Resources.ConsoleNameFormat_1, console.FriendlyName);
                    Console.WriteLine(Resources.AvailablePoliciesFormat_1,  policies.Count);
                    foreach (PolicySelection policy in policies)
                    {
                        Console.WriteLine(Resources.PolicyIdFormat_1, policy.PolicyId);
                        Console.WriteLine(Resources.PolicyNameFormat_1, policy.PolicyName);
                        Console.WriteLine();
                    }
                    Console.WriteLine();
                }
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Retrieves all of the current activation keys.
        /// </summary>
        /// <param name="keyService">The service URI for the key service if it differs from the one in the environment.</param>
        /// <returns>A <see cref="Task"/> for completion of the key query.</returns>
        internal async Task GetActivationKeysAsync(Uri keyService)
        {
            Uri serviceUri = MakeKeyServiceUri(keyService);
            var registrar = new AgentRegistrar(serviceUri, _credential);

            IReadOnlyList<ActivationKey> keys;
            try
            {
                keys = await registrar.FindActivationKeysAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
                return;
            }

            Console.WriteLine(Resources.KeyCountFormat_1, keys.Count);

            foreach (ActivationKey key in keys)
            {
                Console.WriteLine(Resources.ActivationKeyFormat_1, key.ActivationKeyValue);
                Console.WriteLine(Resources.KeyInitialActivationsFormat_1, key.Information.InitialActivationCount);
                Console.WriteLine(Resources.KeyActivationsRemainingFormat_1, key.Information.AvailableActivationCount);
                Console.WriteLine(Resources.KeyConsoleIdFormat_1, key.Information.ConsoleId);
                Console.WriteLine(Resources.ConsoleNameFormat_1, key.Information.ConsoleName);
                Console.WriteLine(Resources.ConsoleVersionFormat_1, key.Information.ConsoleVersion);
                Console.WriteLine(Resources.KeyNotBeforeFormat_1, key.Information.NotBefore);
                Console.WriteLine(Resources.KeyNotOnOrAfterFormat_1, key.Information.NotOnOrAfter);
                Console.WriteLine(Resources.KeyPolicyIdFormat_1, key.Information.PolicyId);
                Console.WriteLine(Resources.KeyPolicyNameFormat_1, key.Information.PolicyName);
                Console.WriteLine(Resources.KeyCreatedByFormat_1, key.Information.CreatedBy);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Sets the interval between cloud synchronizations.
        /// </summary>
        /// <param name="pollTime">The new synchronization interval.</param>
        /// <returns>A <see cref="Task"/> for completion of the settings update.</returns>
        internal static async Task SetCloudSyncPollTimeAsync(TimeSpan pollTime)
        {
            // Zero and negative intervals are rejected before the settings are loaded, so nothing
            // is read or written for them. The message is printed and the method returns normally
            // rather than throwing.
            if (pollTime <= TimeSpan.Zero)
            {
                Console.WriteLine(Resources.InvalidPollTime);
                return;
            }

            try
            {
                CloudSupportSettings settings = await STEnvironment.LoadCloudSupportSettingsAsync(CancellationToken.None).ConfigureAwait(false);
                // The old and new intervals are shown in minutes, and TotalMinutes can be
                // fractional. For example, a 90-second interval prints as 1.5.
                Console.WriteLine(Resources.ChangingPollIntervalFormat_2, settings.SyncInterval.TotalMinutes, pollTime.TotalMinutes);
                // The new interval is assigned only after the old one has been printed, so the
                // message shows the value being replaced.
                settings.SyncInterval = pollTime;
                // The change takes effect only if this save succeeds. A failure here is reported
                // like a load failure and leaves the stored settings as they were loaded.
                await STEnvironment.SaveCloudSupportSettingsAsync(settings, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Shows the details about registered consoles.
        /// </summary>
        /// <returns>A <see cref="Task"/> for completion of the registered console query.</returns>
        internal async Task ShowRegisteredConsolesAsync()
        {
            Console.WriteLine(Resources.RegisteredConsolesTitle);
            Console.WriteLine();

            // The enrollment client always uses the STS and registration URIs from the
            // environment. These console operations take no service override.
            var enrollment = new CloudEnrollment(STEnvironment.Activation.UserAccountStsUri, STEnvironment.Activation.ConsoleRegistrationUri, _credential);
            IReadOnlyList<RegisteredConsole> consoles;
            try
            {
                consoles = await enrollment.FindRegisteredConsolesAsync(CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
                return;
            }

            foreach (RegisteredConsole console in consoles)
            {
                Console.WriteLine(Resources.KeyConsoleIdFormat_1, console.ConsoleInformation.ConsoleId);
                Console.WriteLine(Resources.ConsoleNameFormat_1, console.ConsoleInformation.FriendlyName);
                Console.WriteLine(Resources.ConsoleVersionFormat_1, console.ConsoleInformation.Version);
                // Consoles that have never synchronized have no timestamp and print "never". Other
                // values use the general date/time pattern of the current culture.
                Console.WriteLine(Resources.LastSyncTimeFormat_1, console.ConsoleInformation.LastSynchronizedOn?.ToString("G", DateTimeFormatInfo.CurrentInfo) ?? "never");
                Console.WriteLine(Resources.StorageUsedFormat_1, console.CurrentStorageUsage);
                Console.WriteLine(Resources.StorageAllowedFormat_1, console.MaxStorageAllowed);
                Console.WriteLine(Resources.ProvisionalAgentsFormat_1, console.ProvisionalAgents);
                Console.WriteLine(Resources.RegisteredAgentsFormat_1, console.RegisteredAgents);
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Unregisters the console specified from the cloud service.
        /// </summary>
        /// <param name="consoleId">The Guid of the console to unregister.</param>
        /// <returns>A <see cref="Task"/> for completion of the unregister console operation.</returns>
        internal async Task UnregisterConsoleAsync(Guid consoleId)
        {
            // An empty Guid is refused locally so no unregister request is sent for it.
            if (consoleId == Guid.Empty)
            {
                Console.WriteLine(Resources.InvalidConsoleId);
                return;
            }

            // The message is printed before the request is made, so it appears even when
            // unregistering then fails.
            Console.WriteLine(Resources.UnregisteringConsoleFormat_1, consoleId);
            var enrollment = new CloudEnrollment(STEnvironment.Activation.UserAccountStsUri, STEnvironment.Activation.ConsoleRegistrationUri, _credential);
            try
            {
                await enrollment.UnregisterConsoleAsync(consoleId, CancellationToken.None).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                if (e.IsCritical())
                {
                    throw;
                }

                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// A null argument falls back to the console registration URI configured in the
        /// environment, so every key operation passes a null keyService unless another service is
        /// specified.
        /// </summary>
        private static Uri MakeKeyServiceUri(Uri rp)
        {
            return rp ?? STEnvironment.Activation.ConsoleRegistrationUri;
        }

        /// <summary>
        /// Turns "a=1;b=2" into a dictionary of two entries, a→1 and b→2. Empty segments from
        /// doubled or trailing semicolons are dropped, so "a=1;;b=2;" gives the same two entries. A
        /// null or empty string yields an empty dictionary rather than null, so the registrar
        /// always receives a collection.
        /// </summary>
        private static IReadOnlyDictionary<string, string> ParseAdditionalProperties(string additionalProperties)
        {
            if (String.IsNullOrEmpty(additionalProperties))
            {
                return new Dictionary<String, String>();
            }

            String[] pairs = additionalProperties.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var dictionary = new Dictionary<string, string>(pairs.Length);
            foreach (var pair in pairs)
            {
                // Splitting only on the first '=' means a value that itself contains '=' is kept
                // whole. For example, "k=a=b" stores k→a=b. A segment with no
                // '=' has only one element, so the indexer on the next line throws
                // IndexOutOfRangeException.
                String[] keyValuePair = pair.Split(new[] { '=' }, 2);
                // Add rejects a repeated key with ArgumentException, so "a=1;a=2" fails instead of
                // letting the last value win. Keys and values are not trimmed, so "a = 1" stores
                // the key "a " and the value " 1".
                dictionary.Add(keyValuePair[0], keyValuePair[1]);
            }
            
            return dictionary;
        }

        #endregion
    }
}
