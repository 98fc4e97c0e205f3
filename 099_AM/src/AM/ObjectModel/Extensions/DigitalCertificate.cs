namespace AM.ObjectModel.Extensions
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    ///     This class adds additional functionality, that derives from the base class in <see cref="AM.DigitalCertificate" />.
    /// </summary>
    public class DigitalCertificate : AM.DigitalCertificate
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="DigitalCertificate" /> class.
        /// </summary>
        /// <param name="aomCert">The aom cert.</param>
        public DigitalCertificate(AM.DigitalCertificate aomCert)
        {
            RawCertificateData = aomCert.RawCertificateData;
            Description = aomCert.Description;
            ErrorIgnoreFlags = aomCert.ErrorIgnoreFlags;
            EnforceExpiryDate = aomCert.EnforceExpiryDate;
        }

        /// <summary>
        ///     Verifies whether a valid chain can be built for this certificate.
        /// </summary>
        /// <param name="onlineVerification">if set to <c>true</c> should also do an online verification of the certificates' chain.</param>
        /// <param name="errorStatuses">If cert is not valid the status will be contained here.</param>
        /// <returns>true if the certificate is valid, false otherwise</returns>
        public bool Verify(bool onlineVerification, out X509ChainStatus[] errorStatuses)
        {
            var result = false;

            // The stored ErrorIgnoreFlags integer is reinterpreted directly as
            // X509VerificationFlags, so its bit values must match that enum.
            var flags = (X509VerificationFlags)ErrorIgnoreFlags;

            var configAssemblyCert = new X509Certificate2();
            var chain = new X509Chain();
            errorStatuses = null;

            // Throws FormatException if RawCertificateData is not valid Base64; the exception is
            // not caught here.
            configAssemblyCert.Import(Convert.FromBase64String(RawCertificateData));

            chain.ChainPolicy.VerificationFlags = flags;
            // Revocation is checked for every certificate in the chain, not only the end
            // certificate. Offline mode uses only cached revocation data.
            chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
            if (onlineVerification)
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
            }
            else
            {
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Offline;
            }

            if (!EnforceExpiryDate)
            {
                // This is combined with the stored flags using a bitwise OR, so expiry is ignored
                // even when the stored flags did not request it.
                chain.ChainPolicy.VerificationFlags |= X509VerificationFlags.IgnoreNotTimeValid;
            }

            result = chain.Build(configAssemblyCert);

            // On success errorStatuses stays null, not an empty array.
            if (!result)
            {
                errorStatuses = chain.ChainStatus;
            }

            return result;
        }

        /// <summary>
        ///     Verifies whether a valid chain can be built for this certificate.
        /// </summary>
        /// <param name="onlineVerification">if set to <c>true</c> should also do an online verification of the certificates' chain.</param>
        /// <returns>true if the certificate is valid, false otherwise</returns>
        public bool Verify(bool onlineVerification)
        {
            X509ChainStatus[] errorStatuses;
            return Verify(onlineVerification, out errorStatuses);
        }
    }
}
