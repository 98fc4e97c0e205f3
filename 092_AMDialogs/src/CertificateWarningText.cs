/*
 * Turns X509 chain status entries into warning lines whose text comes from DialogResources. Build
 * walks the status array in order and asks StatusToString for each entry's text, putting a bullet
 * marker in front of it. A null array yields a single success message instead.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography.X509Certificates;

namespace AM.Dialogs
{
    public static class CertificateWarningText
    {
        /// <summary>
        /// Returns one line per status in input order, so an empty array gives an empty result
        /// while null gives a one-element array holding the success text. Example: statuses Revoked
        /// then NotTimeValid give "*  " + CertRevoked followed by "*  " + CertNotTimeValid.
        /// </summary>
        public static String[] Build(X509ChainStatus[] statuses)
        {
            string[] warnings;
            if (statuses == null)
            {
                warnings = new string[] { DialogResources.CertificateVerificationSuccessful };
            }
            else
            {
                int statusesLength = statuses.Length;
                warnings = new string[statusesLength];

                for (int i = 0; i < statusesLength; i++)
                {
                    X509ChainStatus status = statuses[i];

                    StringBuilder entry = new StringBuilder();
                    // The marker is an asterisk followed by two spaces, placed before the resource
                    // text.
                    entry.Append("*  ");
                    entry.Append(StatusToString(status));
                    warnings[i] = entry.ToString();
                }
            }
            return warnings;
        }

        /// <summary>
        /// Maps one status to its resource string. The switch matches exact values only, so a flag
        /// with no case, such as NoError, or a value with several flags combined returns the empty
        /// string, and Build's entry is then just the marker.
        /// </summary>
        private static String StatusToString(X509ChainStatus status)
        {
            // The empty string is the result for any status that no case matches.
            string statusString = "";
            switch (status.Status)
            {
                case X509ChainStatusFlags.CtlNotSignatureValid: statusString = DialogResources.CertCtlNotSignatureValid; break;
                case X509ChainStatusFlags.CtlNotTimeValid: statusString = DialogResources.CertCtlNotTimeValid; break;
                case X509ChainStatusFlags.CtlNotValidForUsage: statusString = DialogResources.CertCtlNotValidForUsage; break;
                case X509ChainStatusFlags.Cyclic: statusString = DialogResources.CertCyclic; break;
                case X509ChainStatusFlags.HasExcludedNameConstraint: statusString = DialogResources.CertHasExcludedNameConstraint; break;
                case X509ChainStatusFlags.HasNotDefinedNameConstraint: statusString = DialogResources.CertHasNotDefinedNameConstraint; break;
                case X509ChainStatusFlags.HasNotPermittedNameConstraint: statusString = DialogResources.CertHasNotPermittedNameConstraint; break;
                case X509ChainStatusFlags.HasNotSupportedNameConstraint: statusString = DialogResources.CertHasNotSupportedNameConstraint; break;
                case X509ChainStatusFlags.InvalidBasicConstraints: statusString = DialogResources.CertInvalidBasicConstraints; break;
                case X509ChainStatusFlags.InvalidExtension: statusString = DialogResources.CertInvalidExtension; break;
                case X509ChainStatusFlags.InvalidNameConstraints: statusString = DialogResources.CertInvalidNameConstraints; break;
                case X509ChainStatusFlags.InvalidPolicyConstraints: statusString = DialogResources.CertInvalidPolicyConstraints; break;
                case X509ChainStatusFlags.NoIssuanceChainPolicy: statusString = DialogResources.CertNoIssuanceChainPolicy; break;
                case X509ChainStatusFlags.NotSignatureValid: statusString = DialogResources.CertNotSignatureValid; break;
                case X509ChainStatusFlags.NotTimeNested: statusString = DialogResources.CertNotTimeNested; break;
                case X509ChainStatusFlags.NotTimeValid: statusString = DialogResources.CertNotTimeValid; break;
                case X509ChainStatusFlags.NotValidForUsage: statusString = DialogResources.CertNotValidForUsage; break;
                case X509ChainStatusFlags.OfflineRevocation: statusString = DialogResources.CertOfflineRevocation; break;
                case X509ChainStatusFlags.PartialChain: statusString = DialogResources.CertPartialChain; break;
                case X509ChainStatusFlags.RevocationStatusUnknown: statusString = DialogResources.CertRevocationStatusUnknown; break;
                case X509ChainStatusFlags.Revoked: statusString = DialogResources.CertRevoked; break;
                case X509ChainStatusFlags.UntrustedRoot: statusString = DialogResources.CertUntrustedRoot; break;
            }

            return statusString;
        }
    }
}
