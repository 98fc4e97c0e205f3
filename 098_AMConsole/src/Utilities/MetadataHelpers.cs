/*
 * Fills a FileMetadata from an executable: the vendor name from the file's signing certificate,
 * company, product and version details from its version resource, and certificate trust options
 * chosen in a dialog. PopulateMetadata stores in a field which file supplied a certificate, and a
 * later VerifyCertificate reuses that file instead of asking the user to pick one again. Both
 * methods expand environment variables in the given path and use it to seed an open-file dialog
 * when they need one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.NativeInterop;
using DevExpress.XtraEditors;
using File = System.IO.File;

namespace AMConsole.Utilities
{
    internal class MetadataHelpers
    {
        #region Member Attributes

        /// <summary>
        /// Set only when PopulateMetadata read a certificate from the chosen file; it is cleared at
        /// the start of every PopulateMetadata call and whenever VerifyCertificate can no longer
        /// read a certificate from it.
        /// </summary>
        private string _activeFileNameForCertificateInformation;

        #endregion

        #region Public Methods

        public bool PopulateMetadata(IWin32Window window, string fileName, FileMetadata metadata, bool noUI)
        {
            _activeFileNameForCertificateInformation = null;
            string expandedPath;
            // With noUI the expanded path is used as it is; otherwise it only seeds the dialog.
            ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(fileName, out expandedPath);

            string mainFilename;
            if (noUI)
            {
                mainFilename = expandedPath;
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    // Path parsing can throw ArgumentException for an invalid path, in which case
                    // the dialog opens without a preset folder or file.
                    try
                    {
                        dialog.InitialDirectory = Path.GetDirectoryName(expandedPath);
                        dialog.FileName = Path.GetFileName(expandedPath);
                    }
                    catch (ArgumentException) { }
                    dialog.Title = Phrase.SelectFileToLoadMetadataFrom;
                    dialog.Multiselect = false;
                    dialog.Filter = Phrase.ExecutableFilesFilter;
                    // Cancelling returns false without showing the error message.
                    if (dialog.ShowDialog() != DialogResult.OK) return false;
                    mainFilename = dialog.FileName;
                }
            }

            // Certificate reading and version reading succeed or fail independently and their
            // exceptions are swallowed; if either one succeeds, the call returns true.
            bool retval = false;
            if (File.Exists(mainFilename))
            {
                try
                {
                    X509Certificate2 x509Cert;
                    // The vendor name becomes the certificate's simple name.
                    if (DigitalCertificateInterop.ReadCertFromSignedFile(mainFilename, out x509Cert) && x509Cert != null)
                    {
                        string embeddedVendorName = x509Cert.GetNameInfo(X509NameType.SimpleName, false);
                        metadata.VendorName = embeddedVendorName;
                        _activeFileNameForCertificateInformation = mainFilename;
                    }
                    else
                    {
                        // For an unsigned file this clears only a vendor name that has a value,
                        // leaving null or empty as it was.
                        if (!string.IsNullOrEmpty(metadata.VendorName)) metadata.VendorName = string.Empty;
                    }
                    retval = true;
                }
                catch { }

                try
                {
                    FileVersionInfo versioninfo = FileVersionInfo.GetVersionInfo(mainFilename);
                    metadata.CompanyName = versioninfo.CompanyName;
                    metadata.FileDescription = versioninfo.FileDescription;
                    metadata.FileVersionMaximum = new Version(
                        versioninfo.FileMajorPart,
                        versioninfo.FileMinorPart,
                        versioninfo.FileBuildPart,
                        versioninfo.FilePrivatePart).ToString();
                    metadata.FileVersionMinimum = new Version(
                        versioninfo.FileMajorPart,
                        versioninfo.FileMinorPart,
                        versioninfo.FileBuildPart,
                        versioninfo.FilePrivatePart).ToString();
                    metadata.ProductName = versioninfo.ProductName; 
                    metadata.ProductVersionMaximum = new Version(
                        versioninfo.ProductMajorPart,
                        versioninfo.ProductMinorPart,
                        versioninfo.ProductBuildPart,
                        versioninfo.ProductPrivatePart).ToString();
                    metadata.ProductVersionMinimum = new Version(
                        versioninfo.ProductMajorPart,
                        versioninfo.ProductMinorPart,
                        versioninfo.ProductBuildPart,
                        versioninfo.ProductPrivatePart).ToString();
                    retval = true;
                }
                catch { }
            }
            // A missing file, or a failure of both reads, shows one informational message, and
            // only when UI is allowed.
            if (!retval && !noUI)
            {
                string message = Phrase.ErrorMessageReadingMetadataFromFile;
                string title = Phrase.ErrorTitleReadingMetadataFromFile;
                XtraMessageBox.Show(
                    window,
                    message,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            return retval;
        }

        public bool VerifyCertificate(IWin32Window window, string fileName, FileMetadata metadata)
        {
            X509Certificate2 x509Cert = null;
            // Reuses the file remembered by PopulateMetadata so the user is not asked to choose
            // again.
            if (!string.IsNullOrEmpty(_activeFileNameForCertificateInformation)
                && File.Exists(_activeFileNameForCertificateInformation))
            {
                x509Cert = ReadCertFromSignedFile(_activeFileNameForCertificateInformation);
                if (x509Cert == null)
                {
                    // there must be no certificate present in file->so
                    // forget it from now on.
                    _activeFileNameForCertificateInformation = null;
                }
            }

            // Prompts only when no remembered file gave a certificate; the prompt is seeded from
            // fileName after variable expansion.
            if (x509Cert == null) // either no cert known or read;
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    string expandedPath;
                    ReplaceEnvironmentVariablesHelper.ExpandEnvironmentVariableToPath(fileName, out expandedPath);

                    try
                    {
                        dialog.InitialDirectory = Path.GetDirectoryName(expandedPath);
                        dialog.FileName = Path.GetFileName(expandedPath);
                    }
                    catch (ArgumentException) { }
                    dialog.Title = Phrase.SelectFileToLoadMetadataFrom;
                    dialog.Multiselect = false;
                    dialog.Filter = Phrase.ExecutableFilesFilter;
                    if (dialog.ShowDialog() != DialogResult.OK) return false;
                    // A certificate read from a file picked here is not remembered for later
                    // calls.
                    x509Cert = ReadCertFromSignedFile(dialog.FileName);
                }
            }

            // Reached when the chosen file has no readable certificate; cancelling the dialog has
            // already returned false without this message.
            if (x509Cert == null) // either the file contains nothing, so skip on.
            {
                string message = Phrase.NoCertificateFoundText;
                string title = Phrase.NoCertificateFoundCaption;
                XtraMessageBox.Show(
                    window,
                    message,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                return false;
            }

            // Trust options are edited before the vendor name is filled in, and an existing vendor
            // name is kept.
            ApplyOptionsForCertificate(x509Cert, metadata, window);
            if (string.IsNullOrEmpty(metadata.VendorName))
            {
                string embeddedVendorName = x509Cert.GetNameInfo(X509NameType.SimpleName, false);
                metadata.VendorName = embeddedVendorName;
            }
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shows the certificate in the advanced options dialog, preloaded with the metadata's
        /// ignore-error flags (stored as uint and cast to X509VerificationFlags) and its
        /// expiry-enforcement setting. Metadata is written back only when the dialog returns OK and
        /// at least one of the two values has changed.
        /// </summary>
        private static void ApplyOptionsForCertificate(X509Certificate2 x509Cert, FileMetadata metadata, IWin32Window window)
        {
            using (AdvancedCertificateOptionsDialog dialog = new AdvancedCertificateOptionsDialog())
            {
                var certificate = DigitalCertificate.ManufactureInstance();
                certificate.ExpiryDate = x509Cert.GetExpirationDateString();
                certificate.IssuedTo = x509Cert.GetNameInfo(
                    X509NameType.SimpleName,
                    false);
                certificate.Description = certificate.IssuedTo;
                // The raw certificate bytes are carried as a Base64 string.
                certificate.RawCertificateData = Convert.ToBase64String(x509Cert.GetRawCertData());
                dialog.Certificate = certificate;
                dialog.IgnoreErrorMask = (X509VerificationFlags)metadata.VerifyTrustErrorIgnoreFlags;
                dialog.EnforceExpiryDate = metadata.VerifyTrustEnforceExpiryDate;
                X509VerificationFlags original = dialog.IgnoreErrorMask;
                bool originalState = dialog.EnforceExpiryDate;
                if (dialog.ShowDialog(window) == DialogResult.OK)
                {
                    X509VerificationFlags currentFlags = dialog.IgnoreErrorMask;
                    bool enforced = dialog.EnforceExpiryDate;
                    if (!currentFlags.Equals(original)
                        || enforced != originalState)
                    {
                        // Both values are written together even if only one of them changed.
                        metadata.VerifyTrustEnforceExpiryDate = dialog.EnforceExpiryDate;
                        metadata.VerifyTrustErrorIgnoreFlags = (uint)dialog.IgnoreErrorMask;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the interop call; a false result, a null certificate or any exception all give
        /// null.
        /// </summary>
        private static X509Certificate2 ReadCertFromSignedFile(string filename)
        {
            try
            {
                X509Certificate2 cert;
                var success = DigitalCertificateInterop.ReadCertFromSignedFile(filename, out cert);
                if (success && cert != null)
                {
                    return cert;
                }
            }
            catch
            {
            }
            return null;
        }

        #endregion
    }
}
