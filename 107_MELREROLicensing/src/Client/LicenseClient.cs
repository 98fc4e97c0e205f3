using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Licensing.Common;

namespace MELRERO.Licensing.Client
{
    /// <summary>
    /// Stand-in for the client of the product activation service, which is not part of this
    /// build: every activation is refused, and no offline licence file is accepted, since none
    /// can be verified here. No licence is made on this side.
    /// </summary>
    public static class LicenseClient
    {
        public static Task<LicenseContainer> ActivateAsync(IReadOnlyCollection<STActivationKey> activationKeys, Uri validationUri,
            ProductSpecification productSpecification, CancellationToken cancellationToken)
        {
            if (activationKeys == null)
                throw new ArgumentNullException(nameof(activationKeys));
            cancellationToken.ThrowIfCancellationRequested();
            return Refuse(ErrorNumber.InvalidOrNonActivatedKey, "The activation service refused the activation keys.");
        }

        public static Task<LicenseContainer> ActivateTrialAsync(Uri validationUri, ProductSpecification productSpecification, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Refuse(ErrorNumber.NoActivationsAvailable, "The activation service refused the trial activation.");
        }

        /// <summary>Null: an offline licence file cannot be verified by this build.</summary>
        public static LicenseContainer ActivateOffline(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException(nameof(filePath));
            if (!File.Exists(filePath))
                throw new FileNotFoundException("The licence file does not exist.", filePath);
            return null;
        }

        private static Task<LicenseContainer> Refuse(ErrorNumber error, string message)
        {
            var refusal = new TaskCompletionSource<LicenseContainer>();
            refusal.SetException(new LicensingException(error, message));
            return refusal.Task;
        }
    }
}
