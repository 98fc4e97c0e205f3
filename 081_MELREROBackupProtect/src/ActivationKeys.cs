/*
 * Saves the activation keys reported by ActivationManager into a plain-text package part, one key
 * per line. On restore it reads them back, activates them in one call and refreshes licensing.
 * Backup writes no part when there are no keys, and restore treats a missing part as nothing to do
 * and succeeds. A part that exists but holds only empty lines makes restore throw a
 * BackupException. A licensing failure during activation is logged and returned as false instead
 * of thrown.
 */
namespace MELRERO.Backup.Protect
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using MELRERO.Licensing.Common;
    using MELRERO.Licensing.Protect;

    internal static class ActivationKeys
    {
        internal static void Backup(
            BackupPackage package,
            CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting backup of activation keys.");

            var activationKeys = ActivationManager.FindActivationKeys()
                .Select(activationKey => activationKey.ActivationKey)
                .ToArray();
            // With zero keys no part is created at all, so a later restore takes the part-missing
            // path and returns true.
            if (activationKeys.Length == 0)
            {
                Trace.Out().Information("Finished backup of '{0}' activation keys.", activationKeys.Length);
                return;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Disposing the writer flushes it and also closes the part stream, so the part's
            // contents are complete once this block ends.
            using (var partStream = package.AddPart(BackupPackage.ActivationKeysPart, System.IO.Packaging.CompressionOption.Normal))
            using (var writer = new StreamWriter(partStream))
            {
                foreach (var activationKey in activationKeys)
                {
                    writer.WriteLine(activationKey);
                }
            }

            Trace.Out().Information("Finished backup of '{0}' activation keys.", activationKeys.Length);
        }

        internal static async Task<bool> RestoreAsync(
            BackupPackage package,
            CancellationToken cancellationToken)
        {
            Trace.Out().Information("Starting restore of activation keys.");

            if (!package.PartExists(BackupPackage.ActivationKeysPart))
            {
                Trace.Out().Information(
                    "Part '{0}' does not exist, activation keys will not be restored.",
                    BackupPackage.ActivationKeysPart);
                return true;
            }

            // A BackupException thrown here for a part with no keys is not caught below and
            // reaches the caller.
            var activationKeys = ExtractActivationKeys(package);
            bool result;
            try
            {
                // If activation throws LicensingException, Refresh is skipped and the method
                // returns false after logging every key it tried.
                await ActivationManager.ActivateAsync(activationKeys, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                Licensing.Refresh();

                result = true;
            }
            catch (LicensingException e)
            {
                Trace.Out().Warning("Failed to apply activation key(s) '{0}': {1}", string.Join(", ", activationKeys), e);

                result = false;
            }

            Trace.Out().Information("Finished restore of '{0}' activation keys.", activationKeys.Count);
            return result;
        }

        private static System.Collections.Generic.List<string> ExtractActivationKeys(BackupPackage package)
        {
            var activationKeys = new System.Collections.Generic.List<string>();
            using (var partStream = package.GetPart(BackupPackage.ActivationKeysPart))
            using (var reader = new StreamReader(partStream))
            {
                string activationKey;
                while ((activationKey = reader.ReadLine()) != null)
                {
                    // Only zero-length lines are skipped; a line holding only spaces counts as a
                    // key.
                    if (activationKey.Length != 0)
                    {
                        activationKeys.Add(activationKey);
                    }
                }
            }

            if (activationKeys.Count == 0)
            {
                throw new BackupException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidPart_1, BackupPackage.ActivationKeysPart));
            }

            return activationKeys;
        }
    }
}
