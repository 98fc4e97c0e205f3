/*
 * Represents one patch to deploy to one scanned machine. It joins the catalog patch data, the
 * scan's deployment information and a download resolved for the patch's language. Create returns
 * null when no download can be resolved, so callers must drop nulls. Equality and hashing use only
 * ScanItemId, so two entries for the same scan item are equal whatever their other data.
 * VerifyFileSignature checks the already downloaded file in a given directory against the patch's
 * vendor certificate policy.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Patches;
using MELRERO.Deployment.Protect.Properties;
using MELRERO.Engines.Catalog;

namespace MELRERO.Deployment.Protect
{
    /// <summary>
    /// The debugger shows the same bulletin, KB, product, service pack and machine summary that the
    /// trace warnings use.
    /// </summary>
    [DebuggerDisplay("{" + nameof(CreatePatchTraceMessage) + "()}")]
    public sealed class PatchDeploymentEntry : IEquatable<PatchDeploymentEntry>
    {
        private readonly Patch _dataPatch;
        private readonly PatchDeploymentInformation _deploymentInformation;
        private readonly DownloadablePatch _downloadablePatch;
        /// <summary>
        /// The only mutable state: it starts from the deployment information's value and can later
        /// be replaced through the setter.
        /// </summary>
        private long _linkDeploymentScanItemId;

        private PatchDeploymentEntry(Patch dataPatch, PatchDeploymentInformation deploymentInformation, DownloadablePatch downloadablePatch)
        {
            _dataPatch = dataPatch;
            _deploymentInformation = deploymentInformation;
            _linkDeploymentScanItemId = _deploymentInformation.LinkDeploymentScanItemId;
            _downloadablePatch = downloadablePatch;
        }

        internal string BaseFileName
        {
            get { return _dataPatch.BaseFileName; }
        }

        internal DownloadMethod DownloadMethod
        {
            get { return _dataPatch.DownloadMethod; }
        }

        internal DownloadableFile DownloadableFile
        {
            get { return _downloadablePatch.DownloadableFile; }
        }

        internal string FileName
        {
            // An empty or null BaseFileName yields an empty name; VerifyFileSignature then
            // combines the directory with an empty string, and File.Exists is false for a
            // directory, so the result is Missing.
            get { return string.IsNullOrEmpty(_dataPatch.BaseFileName) ? string.Empty : _downloadablePatch.LocalFileName; }
        }

        internal string InstanceName
        {
            get { return _deploymentInformation.InstanceName.Trim(); }
        }

        internal bool IsServicePack
        {
            get { return _dataPatch.IsServicePack; }
        }

        internal string KB
        {
            get { return _dataPatch.KB; }
        }

        /// <summary>
        /// Taken from the culture of the resolved download, not from the language id in the
        /// deployment information.
        /// </summary>
        internal int LanguageId
        {
            get { return _downloadablePatch.Culture.RegionId; }
        }

        internal Uri LanguageUri
        {
            get { return _downloadablePatch.VendorUri; }
        }

        internal long LinkDeploymentScanItemId
        {
            get { return _linkDeploymentScanItemId; }
            set { _linkDeploymentScanItemId = value; }
        }

        internal Guid PatchUid
        {
            get { return _deploymentInformation.PatchUid; }
        }

        internal long ScanItemId
        {
            get { return _deploymentInformation.ScanItemId; }
        }

        internal int ScanMachineId
        {
            get { return _deploymentInformation.ScanMachineId; }
        }

        internal string ScanMachineName
        {
            get { return _deploymentInformation.ScanMachineName; }
        }

        internal int? ServicePackId
        {
            // Non-service-pack patches report null; service packs report the patch's product id.
            get { return IsServicePack ? _dataPatch.PatchProductId : default(int?); }
        }

        private VendorCertificatePolicy VendorCertificatePolicy
        {
            get { return _dataPatch.PatchDownload.VendorCertificatePolicy; }
        }

        public string CreatePatchTraceMessage()
        {
            return CreatePatchTraceMessage(_dataPatch, _deploymentInformation);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PatchDeploymentEntry);
        }

        public override int GetHashCode()
        {
            // Hashes the same ScanItemId that Equals compares, keeping hash-based collections
            // consistent with equality.
            return _deploymentInformation.ScanItemId.GetHashCode();
        }

        #region IEquatable<PatchDeploymentEntry> Members

        public bool Equals(PatchDeploymentEntry other)
        {
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            // All other fields are ignored, so entries with different downloads but the same scan
            // item count as duplicates.
            return ScanItemId == other.ScanItemId;
        }

        #endregion IEquatable<PatchDeploymentEntry> Members

        /// <summary>
        /// The catalog argument is not null-checked, unlike the patch and deployment information.
        /// </summary>
        internal static PatchDeploymentEntry Create(WindowsPatchCatalog windowsPatchCatalog, Patch dataPatch, PatchDeploymentInformation deploymentInformation)
        {
            Argument.NotNull(dataPatch, "dataPatch");
            Argument.NotNull(deploymentInformation, "deploymentInformation");
            if (dataPatch.PatchDownload == null)
            {
                Trace.Out().Warning("No download found for {0}", CreatePatchTraceMessage(dataPatch, deploymentInformation));
                return null;
            }

            // A missing language id becomes 0 through GetValueOrDefault before the catalog lookup.
            var contentCultureInfo = windowsPatchCatalog.FindContentCultureInfo(deploymentInformation.LanguageId.GetValueOrDefault());
            DownloadablePatch downloadablePatch = dataPatch.PatchDownload.BuildDownloadablePatch(contentCultureInfo);
            if (downloadablePatch == null)
            {
                Trace.Out().Warning("No download found for {0}", CreatePatchTraceMessage(dataPatch, deploymentInformation));
                return null;
            }

            return new PatchDeploymentEntry(dataPatch, deploymentInformation, downloadablePatch);
        }

        /// <summary>
        /// Yields Missing when the file is absent, Found or FoundNotSigned from the signature
        /// check, or Error when that check raises a Win32Exception.
        /// </summary>
        internal FileSignatureTestResult VerifyFileSignature(string downloadDirectory)
        {
            FileSignatureTestResult returnValue;
            var localPackageFile = Path.Combine(downloadDirectory, FileName);
            if (File.Exists(localPackageFile))
            {
                try
                {
                    returnValue = SignatureChecker.IsFileSigned(localPackageFile, VendorCertificatePolicy) ? FileSignatureTestResult.Found : FileSignatureTestResult.FoundNotSigned;
                }
                catch (Win32Exception e)
                {
                    Trace.Out().Error("Signature validation failed on '{0}' with '{1}'", localPackageFile, e.Message);
                    returnValue = FileSignatureTestResult.Error;
                }
            }
            else
            {
                returnValue = FileSignatureTestResult.Missing;
            }

            Trace.Out().Verbose("FileSigned for {0} is {1}", FileName, returnValue);

            return returnValue;
        }

        private static string CreatePatchTraceMessage(Patch dataPatch, PatchDeploymentInformation deploymentInformation)
        {
            // A missing IP address is formatted as an empty string so the six-argument message can
            // still be built.
            return string.Format(CultureInfo.CurrentCulture, Resources.PatchTrace_6, dataPatch.BulletinId, dataPatch.KB, dataPatch.ProductName, deploymentInformation.ServicePackName, deploymentInformation.ScanMachineName, deploymentInformation.ScanMachineIPAddress?.ToString() ?? string.Empty);
        }
    }
}
