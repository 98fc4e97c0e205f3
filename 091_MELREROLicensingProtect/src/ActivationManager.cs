using Microsoft.Win32;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Services.Credentials;
using MELRERO.Licensing.Client;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Branding;

namespace MELRERO.Licensing.Protect
{
    /// <summary>
    ///     Provides access to all activation states.
    /// </summary>
    public static class ActivationManager
    {
        /// <summary>
        /// Keys and timestamps must never contain a comma, because Deserialize rejects any stored
        /// record that does not split into exactly four fields.
        /// </summary>
        private const char StorageDelimiter = ',';

        /// <summary>
        ///     Activates a collection of activation keys asynchronous, applying any received licensing information.
        /// </summary>
        /// <param name="activationKeys">
        ///     A collection of activation keys that can be used to obtain a valid license.
        ///     Expired activation keys are still accepted.
        /// </param>
        /// <param name="cancellationToken">Propagates notification that asynchronous operations should be cancelled.</param>
        /// <returns>
        ///     A task that represents the asynchronous operation. The task result contains a collection of information about
        ///     the activations stored.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        ///     If <paramref name="activationKeys" /> is null.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     If <paramref name="activationKeys" /> is empty.
        /// </exception>
        /// <exception cref="LicensingException">
        ///     If an error occurred while the license was being acquired -OR-
        ///     if a self-signed certificate was rejected by the services -OR-
        ///     if the services reject the request for any reason.
        /// </exception>
        /// <exception cref="OperationCanceledException">
        ///     The specified cancellation token was canceled.
        /// </exception>
        /// <exception cref="SecurityException">
        ///     If the security manager denies access the sockets the underlying implementation uses.
        /// </exception>
        public static async Task<IReadOnlyList<ActivationKeyInfo>> ActivateAsync(IReadOnlyList<string> activationKeys, CancellationToken cancellationToken)
        {
            // Rejects null or empty input before any network call, so storage is never rewritten
            // for an empty request.
            Argument.NotNullOrEmpty(activationKeys, nameof(activationKeys));

            // Every key is wrapped before the request is sent, so a key that fails construction
            // throws here and nothing is sent.
            var keys = activationKeys.Select(key => new STActivationKey(key)).ToArray();

            try
            {
                var responseContainer = await LicenseClient.ActivateAsync(keys,
                                                                          STEnvironment.Activation.ValidationUri,
                                                                          CreateProductSpec(),
                                                                          cancellationToken)
                                                           .ConfigureAwait(false);
                // The machine's stored activation is replaced only after the server has answered
                // successfully.
                return CommitActivationToStorage(responseContainer);
            }
            catch (TimeoutException ex)
            {
                // Timeouts are rethrown as LicensingException so callers handle one exception
                // type, and the error number here is Unknown, unlike ActivateTrialAsync, which
                // reports WebTimedOut.
                throw new LicensingException(ErrorNumber.Unknown, ex.Message, ex);
            }
        }

        /// <summary>
        ///     Acquires a license from a Frontline server asynchronously.
        /// </summary>
        ///<param name = "entitlements">A collection of entitlements requesting. Leave empty for all entitlements</param>
        ///<param name = "reportOperationState">Used to report the state of the attempt to get all requested licenses.</param>
        ///<param name = "cancellationToken">Propagates notification that asynchronous operations should be cancelled.</param>
        ///<returns>
        ///     A task that represents the asynchronous operation. The task result contains a collection of information about
        ///     the activations stored.
        ///</returns>
        /// <exception cref="ArgumentNullException">
        ///     If any license request is null.
        /// </exception>
        /// <exception cref="LicensingException">
        ///     If an error occurred while the license was being acquired.
        /// </exception>
        /// <exception cref="OperationCanceledException">
        ///     The specified cancellation token was canceled.
        /// </exception>
        public static async Task<CategorizedLicenseResults>
         ActivateLeaAsync(IReadOnlyList<Entitlement> entitlements, IProgress<LicenseOperationStatus> reportOperationState, CancellationToken cancellationToken)
        {
            using (var leaClient = await ProtectLeaClient.CreateAsync(cancellationToken).ConfigureAwait(false))
            {
                CategorizedLicenseResults licenses;
                // A null list requests all entitlements through the overload without an
                // entitlement list, while an empty list is passed on as given.
                if (entitlements == null)
                {
                    licenses = await leaClient.ConsumeLicensesAsync("Calvavex-ISec",
                                                                    "1.00",
                                                                    reportOperationState,
                                                                    cancellationToken)
                                              .ConfigureAwait(false);
                }
                else
                {
                    licenses = await leaClient.ConsumeLicensesAsync("Calvavex-ISec",
                                                                    "1.00",
                                                                    entitlements,
                                                                    reportOperationState,
                                                                    cancellationToken)
                                              .ConfigureAwait(false);
                }

                // The user name is read after licenses are consumed and stored only when a
                // certificate user is returned; otherwise any earlier stored name is left as it
                // was.
                var certificateUser = await ProtectLeaClient.GetLeaUserCredentialUsageAsync(cancellationToken).ConfigureAwait(false);
                if (certificateUser != null)
                {
                    LeaStorageStrategy.SetUsername(certificateUser.UserName);
                }

                return licenses;
            }
        }

        /// <summary>
        ///     Activates a license file, applying any received licensing information.
        /// </summary>
        /// <param name="filePath">Path of a valid license file.</param>
        /// <exception cref="ArgumentException">
        ///     If the directory could not be obtained, because permissions were insufficient or the file
        ///     does not exist.
        /// </exception>
        /// <exception cref="LicensingException">
        ///     If an error occurred while the license was being acquired or the file could not be found &mdash; or &mdash; the
        ///     permission
        ///     level needed to activate the license was insufficient.
        /// </exception>
        public static void ActivateOffline(string filePath)
        {
            var container = LicenseClient.ActivateOffline(filePath);
            // A null container means the file could not be read as a license, and nothing is
            // written to the registry in that case.
            if (container == null)
            {
                throw new LicensingException(ErrorNumber.Unknown, Resources.InvalidLicenseFile);
            }

            CommitActivationToStorage(container);
        }

        /// <summary>
        ///     Activates a trial asynchronously, applying any received licensing information.
        /// </summary>
        /// <param name="cancellationToken">Propagates notification that asynchronous operations should be cancelled.</param>
        /// <exception cref="LicensingException">
        ///     If an error occurred while activating the trial.
        /// </exception>
        /// <exception cref="OperationCanceledException">
        ///     The specified cancellation token was canceled.
        /// </exception>
        public static async Task ActivateTrialAsync(CancellationToken cancellationToken)
        {
            try
            {
                var responseContainer = await LicenseClient.ActivateTrialAsync(STEnvironment.Activation.ValidationUri, CreateProductSpec(), cancellationToken)
                                                           .ConfigureAwait(false);
                CommitActivationToStorage(responseContainer);
            }
            catch (TimeoutException ex)
            {
                throw new LicensingException(ErrorNumber.WebTimedOut, ex.Message, ex);
            }
        }

        /// <summary>
        ///     Clears the Protect records from Registry
        /// </summary>
        public static void ClearSTData()
        {
            // Passing false means a missing key is not an error, so this can be called repeatedly.
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Quamenia\\Security Controls\\Console\\Activation", false);
        }

        /// <summary>
        ///     Creates Protect's product specification.
        /// </summary>
        /// <returns>product specification</returns>
        public static ProductSpecification CreateProductSpec()
        {
            return new ProductSpecification(Branded.ProductBrand, Branded.ProductNameBase, STEnvironment.ProductVersion, ProductClass.Consoles);
        }

        /// <summary>
        ///     Gets any activation keys stored on this computer.
        /// </summary>
        /// <returns>
        ///     A collection of information about the activations stored.
        /// </returns>
        public static IReadOnlyList<ActivationKeyInfo> FindActivationKeys()
        {
            var activations = new List<ActivationKeyInfo>();
            using (var keyRoot = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Quamenia\\Security Controls\\Console\\Activation\\Keys"))
            {
                // With no Keys subkey, an empty list is returned rather than null.
                if (keyRoot == null) return activations;

                // While the console is unregistered, every stored key is reported with
                // ErrorNumber.Unknown, whatever error was recorded when it was activated.
                var isActive = !Licensing.IsUnregistered;
                foreach (var keyName in keyRoot.GetValueNames())
                {
                    var activation = Deserialize((string) keyRoot.GetValue(keyName, string.Empty));
                    // Malformed entries are skipped silently rather than failing the whole lookup.
                    if (activation == null) continue;
                    if (!isActive)
                    {
                        activation = new ActivationKeyInfo(activation.ActivationKey, activation.ExpiresOn, activation.SeatCount, ErrorNumber.Unknown);
                    }

                    activations.Add(activation);
                }
            }

            return activations;
        }

        /// <summary>
        /// The AK, CAP and VK values are written before the Keys subtree is rebuilt, so a failure
        /// in between leaves a new license beside the old key list.
        /// </summary>
        private static IReadOnlyList<ActivationKeyInfo> CommitActivationToStorage(LicenseContainer responseContainer)
        {
            var activations = new List<ActivationKeyInfo>(responseContainer.ActivationKeyStateSet.KeyStates.Count);

            try
            {
                using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Quamenia\\Security Controls\\Console\\Activation"))
                {
                    if (key == null)
                    {
                        throw new LicensingException(Resources.ActivationKeyStorageCannotBeCreated);
                    }

                    key.SetValue("AK", responseContainer.License.ActivationKey, RegistryValueKind.String);
                    key.SetValue("CAP", responseContainer.License.GetCapabilities(), RegistryValueKind.Binary);
                    key.SetValue("VK", responseContainer.License.GetSignature(), RegistryValueKind.Binary);
                }

                // The old key list is deleted first so that no entry from an earlier activation,
                // for example index 003 after three keys, survives next to the new ones.
                Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Quamenia\\Security Controls\\Console\\Activation\\Keys", false);
                using (var key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Quamenia\\Security Controls\\Console\\Activation\\Keys"))
                {
                    if (key == null)
                    {
                        throw new LicensingException(Resources.ActivationKeyStorageCannotBeCreated);
                    }

                    var index = 0;
                    foreach (var state in responseContainer.ActivationKeyStateSet.KeyStates)
                    {
                        // Names are zero padded to three digits, 0 becomes "000" and 12 becomes
                        // "012", so they sort in activation order up to 999 entries.
                        key.SetValue(index.ToString("000", NumberFormatInfo.InvariantInfo), Serialize(state));
                        activations.Add(new ActivationKeyInfo(state));
                        index++;
                    }
                }
            }
            catch (IOException ex)
            {
                throw new LicensingException(ErrorNumber.Unknown, ex.Message, ex);
            }
            catch (SecurityException ex)
            {
                throw new LicensingException(ErrorNumber.Unknown, ex.Message, ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new LicensingException(ErrorNumber.Unknown, ex.Message, ex);
            }

            return activations;
        }

        private static ActivationKeyInfo Deserialize(string activationKeyInfo)
        {
            if (string.IsNullOrWhiteSpace(activationKeyInfo))
            {
                return null;
            }

            // Deserialize the activation key info
            var values = activationKeyInfo.Split(StorageDelimiter);
            // The expected format is key, error, seats, expiry, the same order Serialize writes.
            if (values.Length != 4)
            {
                return null;
            }

            ErrorNumber error;
            if (!Enum.TryParse(values[1], out error)) return null;

            // When either seat count or expiry is blank, both are dropped and defaults are used;
            // Serialize writes both as blank when Properties is null.
            if (string.IsNullOrWhiteSpace(values[2]) || string.IsNullOrWhiteSpace(values[3]))
            {
                return new ActivationKeyInfo(values[0], DateTime.MinValue, 0, error);
            }

            int seatCount;
            if (!int.TryParse(values[2], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out seatCount))
            {
                return null;
            }

            DateTime expiresOn;
            // RoundtripKind keeps the UTC kind written by the "o" format, so the later comparison
            // against DateTime.UtcNow stays correct.
            if (!DateTime.TryParse(values[3], DateTimeFormatInfo.InvariantInfo, DateTimeStyles.RoundtripKind, out expiresOn))
            {
                return null;
            }

            return new ActivationKeyInfo(values[0], expiresOn, seatCount, error);
        }

        private static string Serialize(ActivationKeyState activationKey)
        {
            var culture = CultureInfo.InvariantCulture;
            // With null Properties the output is "KEY,None,," (for example), which Deserialize
            // reads back as a key with no seat count and no expiry.
            return string.Format(culture,
                                 "{1}{0}{2}{0}{3}{0}{4}",
                                 StorageDelimiter,
                                 activationKey.ActivationKey,
                                 activationKey.ErrorState,
                                 activationKey.Properties?.SeatCount.ToString(NumberFormatInfo.InvariantInfo),
                                 activationKey.Properties?.ExpiresOn.ToString("o", DateTimeFormatInfo.InvariantInfo));
        }
    }
}
