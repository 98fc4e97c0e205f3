/*
 * Reads the Authenticode signature of a script file or of raw script text and keeps the outcome as
 * read-only values. Raw text is first written to a temporary .ps1 file, which is always deleted
 * again afterwards. The signer and timestamp certificates supply the simple names of their subject
 * and issuer.
 */
using System;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using System.Text;
using MELRERO.Core;
using MELRERO.Engines.Crypto;

namespace MELRERO.Engines.PowerShell
{
    public sealed class ScriptSignatureInfo
    {
        private readonly bool _isSigned;
        private readonly bool _isSignedByCalvavex;
        private readonly string _issuer;
        private readonly string _message;
        private readonly Signature _signature;
        private readonly string _subject;
        private readonly string _timestampIssuer;
        private readonly string _timestampSubject;

        /// <summary>
        /// isFileName tells whether scriptInput is a path or the script text itself.
        /// </summary>
        internal ScriptSignatureInfo(string scriptInput, bool isFileName)
        {
            string writeTempScriptFile(string rawScript)
            {
                // The Guid "N" format gives 32 hex digits with no dashes, so each call gets its
                // own temporary file name.
                string tempFileName = Path.Combine(Path.GetTempPath(),
                    Guid.NewGuid().ToString("N", CultureInfo.InvariantCulture) + ".ps1");
                Trace.Out().Verbose("Writing out '{0}'", tempFileName);
                File.WriteAllText(tempFileName, rawScript, Encoding.UTF8);
                return tempFileName;
            }

            string fileName = isFileName ? scriptInput : writeTempScriptFile(scriptInput);

            try
            {
                _signature = ScriptSigning.GetSignature(fileName);

                // With no signature object, only the message is set; every flag stays false and
                // every name stays null.
                if (_signature == null)
                {
                    _message = Properties.Resources.FailedToVerifyTheSignature;
                    return;
                }
                // Only a Valid status counts as signed; any other status leaves IsSigned false
                // while still keeping its message.
                _isSigned = _signature.Status == SignatureStatus.Valid;
                _message = _signature.StatusMessage;


                if (_signature.SignerCertificate != null)
                {
                    _subject = _signature.SignerCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
                    _issuer = _signature.SignerCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, true);
                    // Signer identity is checked only for a valid signature, so an invalid
                    // signature never sets this flag.
                    _isSignedByCalvavex = _isSigned && SignatureVerifier.IsSTCertificate(_signature.SignerCertificate);
                }
                if (_signature.TimeStamperCertificate != null)
                {
                    _timestampSubject = _signature.TimeStamperCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, false);
                    _timestampIssuer = _signature.TimeStamperCertificate.GetNameInfo(System.Security.Cryptography.X509Certificates.X509NameType.SimpleName, true);
                }
            }
            finally
            {
                // only delete the file if we created it
                if (!isFileName)
                {
                    // Only IOException is caught and logged; other exceptions from File.Delete
                    // still propagate out of the constructor.
                    try
                    {
                        Trace.Out().Verbose("Deleting '{0}'", fileName);
                        File.Delete(fileName);
                    }
                    catch (IOException e)
                    {
                        Trace.Out().Error(e);
                    }
                }
            }
        }

        public bool IsSigned
        {
            get { return _isSigned; }
        }

        /// <summary>
        /// True only when the signature is valid and SignatureVerifier.IsSTCertificate accepts the
        /// signer certificate.
        /// </summary>
        public bool IsSignedByCalvavex
        {
            get { return _isSignedByCalvavex; }
        }

        public string Issuer
        {
            get { return _issuer; }
        }

        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Gives the raw signature object, which is null when no signature could be read.
        /// </summary>
        [CLSCompliant(false)]
        public Signature Signature
        {
            get { return _signature; }
        }

        public string Subject
        {
            get { return _subject; }
        }

        public string TimestampIssuer
        {
            get { return _timestampIssuer; }
        }

        public string TimestampSubject
        {
            get { return _timestampSubject; }
        }
    }
}
