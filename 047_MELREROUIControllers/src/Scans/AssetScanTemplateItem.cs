using System;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a wrapper around an asset scan resource that augments its 
    /// behavior with UI-specific concerns.
    /// </summary>
    public sealed class AssetScanTemplateItem : UniqueObject, IUserEntity, IUserCreated, INamedEntity, IScannerInput
    {
        #region Fields

        private readonly AssetScanTemplate _scanTemplate;
        private string _name;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="AssetScanTemplateItem"/> class.
        /// </summary>
        /// <param name="scanTemplate">The operation.</param>
        public AssetScanTemplateItem(AssetScanTemplate scanTemplate)
        {
            Argument.NotNull(scanTemplate, nameof(scanTemplate));
            _scanTemplate = scanTemplate;
            // Goes through the same conversion as the setter, so the stored name always matches
            // what later assignments produce.
            SetNameInternal(_scanTemplate.Name);
        }

        #endregion

        #region Properties

        public string Description
        {
            get { return _scanTemplate.Description; }
        }

        /// <summary>
        /// Gets a value that indicates whether this resource is provided with the base product (and therefore not user editable).
        /// </summary>
        public bool IsSystem
        {
            get { return _scanTemplate.IsSystem; }
        }

        /// <summary>
        /// Gets the underlying target.
        /// </summary>
        public AssetScanTemplate Summary
        {
            get { return _scanTemplate; }
        }

        public Guid Uid
        {
            get { return _scanTemplate.Uid; }
        }

        #endregion

        #region INamedEntity Implementation

        public string Name
        {
            get { return _name; }
            set { SetNameInternal(value); }
        }

        #endregion

        #region IUserEntity Implementation

        public int Id
        {
            get { return _scanTemplate.Id; }
        }

        public string Creator
        {
            get { return _scanTemplate.Creator; }
        }

        #endregion

        #region Implementation

        private void SetNameInternal(string value)
        {
            // The conversion is given the template Uid, so the displayed name can depend on which
            // template this is and not only on the raw text. The value is passed in without a null
            // check.
            _name = value.ToScanTemplateName(_scanTemplate.Uid);
        }

        #endregion
    }
}
