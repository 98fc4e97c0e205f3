using System.Globalization;
using System.IO;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.Deployments;
using MELRERO.UI.Controllers;

namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// Represents classes for resolving product-level changes to patch deploy item.
    /// </summary>
    /// <seealso cref="MELRERO.UI.UserControls.PatchDeploymentInformationItem" />
    internal sealed class ProductLevelDeploymentInformationItem : PatchDeploymentInformationItem
    {
        /// <summary>
        /// The model
        /// </summary>
        private readonly WindowsPatchCatalog _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductLevelDeploymentInformationItem"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="model">The model.</param>
        internal ProductLevelDeploymentInformationItem(PatchDeploymentInformation item, WindowsPatchCatalog model) : base(item)
        {
            _model = model;
            // The second placeholder carries its own leading space, so a product "P" with instance
            // "I" gives "P  (I)" (two spaces), and a product without an instance gives "P " with a
            // trailing space.
            _productName = string.Format(CultureInfo.CurrentCulture, "{0} {1}", item.Product, string.IsNullOrEmpty(item.InstanceName) ? string.Empty : " (" + item.InstanceName + ")");
        }

        /// <summary>
        /// Gets the downloaded.
        /// </summary>
        /// <value>
        /// The downloaded.
        /// </value>
        public override string Downloaded
        {
            get
            {
                return GetProductLevelDownloaded().ToYesNo();
            }
        }

        /// <summary>
        /// Gets the name of the download file.
        /// </summary>
        /// <value>
        /// The name of the download file.
        /// </value>
        public override string DownloadFileName
        {
            get
            {
                return GetProductLevelDownloadFileName();
            }
        }

        /// <summary>
        /// Gets the download method.
        /// </summary>
        /// <value>
        /// The download method.
        /// </value>
        public override string DownloadMethod
        {
            get
            {
                // With no product-level download, null is passed on to ToLocalizedString, whose
                // output decides what the Download Method column shows.
                return (_productLevelDownload?.DownloadMethod).ToLocalizedString();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has non automatic patch and has not been downloaded.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has non automatic patch and has not been downloaded; otherwise, <c>false</c>.
        /// </value>
        public override bool HasNonAutomaticPatchAndNotDownloaded
        {
            get
            {
                // True only if a product-level download exists, its method is not Automatic, and
                // its file is not yet on disk.
                return _productLevelDownload != null && _productLevelDownload.DownloadMethod != MELRERO.Engines.Catalog.DownloadMethod.Automatic && !GetProductLevelDownloaded();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is downloaded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is downloaded; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDownloaded
        {
            get
            {
                return GetProductLevelDownloaded();
            }
        }

        /// <summary>
        /// Gets the product level downloaded.
        /// </summary>
        /// <returns><c>true</c> if the product-level download file exists; otherwise, <c>false</c>.</returns>
        private bool GetProductLevelDownloaded()
        {
            var fileName = GetProductLevelDownloadFileName();
            // With no resolved file name or no composite, the item counts as not downloaded and no
            // disk check is made.
            if (string.IsNullOrEmpty(fileName) || _composite == null)
            {
                return false;
            }

            // This checks the disk on every read, and the grid's draw and filter code read it for
            // each row, so each repaint costs a file lookup per row.
            return File.Exists(Path.Combine(_composite.ContainingFolder, fileName));
        }

        /// <summary>
        /// Gets the name of the product level download file.
        /// </summary>
        /// <returns>The name of the product level download file.</returns>
        private string GetProductLevelDownloadFileName()
        {
            // A missing language id falls back to 0 for the culture lookup; a null download or a
            // patch that cannot be resolved gives a null file name.
            return _productLevelDownload?.ResolveDownloadablePatch(_model.FindContentCultureInfo(_item.LanguageId ?? 0))?.LocalFileName;
        }
    }
}
