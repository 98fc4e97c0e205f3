using System;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Scans;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Provides a wrapper around a patch scan resource that augments its 
    /// behavior with UI-specific concerns.
    /// </summary>
    public sealed class PatchScanTemplateItem : UniqueObject, IUserEntity, IUserCreated, INamedEntity, IScannerInput
    {
        #region Fields

        private readonly PatchScanTemplate _scanTemplate;
        private string _name;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchScanTemplateItem"/> class.
        /// </summary>
        /// <param name="scanTemplate">The operation.</param>
        public PatchScanTemplateItem(PatchScanTemplate scanTemplate)
        {
            Argument.NotNull(scanTemplate, nameof(scanTemplate));
            _scanTemplate = scanTemplate;
            // Sets the name through the shared conversion so construction and the setter behave
            // the same.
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
        /// Gets a value that indicates whether this instance is temporary.
        /// This is an artefact of a bug whereby a patch template is created when opening a windows scan operation
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is temporary; otherwise, <c>false</c>.
        /// </value>
        public bool IsTemporary
        {
            get { return _scanTemplate.IsTemporary; }
        }

        public string Path
        {
            get { return _scanTemplate.Path; }
        }

        /// <summary>
        /// Gets the underlying target.
        /// </summary>
        public PatchScanTemplate Summary
        {
            get { return _scanTemplate; }
        }

        public int SystemCode
        {
            get { return _scanTemplate.SystemCode; }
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
            // Converts the raw name with the template Uid; assigning Name never stores the raw
            // value directly.
            _name = value.ToScanTemplateName(_scanTemplate.Uid);
        }

        #endregion
    }
}
