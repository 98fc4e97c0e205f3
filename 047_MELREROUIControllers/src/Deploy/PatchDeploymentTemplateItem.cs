using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Composition class designed for view model binding.
    /// </summary>
    public sealed class PatchDeploymentTemplateItem : UniqueObject, IUserEntity
    {
        /// <summary>
        /// The internal member
        /// </summary>
        private readonly PatchDeployTemplate PatchDeployTemplate;

        /// <summary>
        /// The name of the deploy template.
        /// </summary>
        private string _name;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatchDeploymentTemplateItem"/> class.
        /// </summary>
        /// <param name="summary">The summary.</param>
        internal PatchDeploymentTemplateItem(PatchDeployTemplate summary)
        {
            // A null summary throws here, so every later member can read the template without a
            // null check.
            Argument.NotNull(summary, "summary");

            PatchDeployTemplate = summary;
            // The stored name is the template name after ToDeploymentTemplateName with the
            // template's Uid, not the raw name.
            this.SetNameInternal(this.PatchDeployTemplate.Name);
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        /// <value>The id.</value>
        public int Id
        {
            // Mirrors the template's UniqueId; it does not change when Name is set.
            get { return PatchDeployTemplate.UniqueId; }
        }

        /// <summary>
        /// Gets the unique uid which identifies all PolicyParts.
        /// </summary>
        /// <value>
        /// The uid.
        /// </value>
        public System.Guid Uid
        {
            get { return PatchDeployTemplate.Uid; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is system.
        /// </summary>
        /// <value><c>true</c> if this instance is system; otherwise, <c>false</c>.</value>
        public bool IsSystem
        {
            get { return PatchDeployTemplate.IsSystem; }
        }

        /// <summary>
        /// Gets the path.
        /// </summary>
        /// <value>
        /// The path.
        /// </value>
        public string Path
        {
            get { return PatchDeployTemplate.Path; }
        }

        /// <summary>
        /// Gets the Deployment Template.
        /// </summary>
        /// <value>The Deployment Template.</value>
        public PatchDeployTemplate Summary
        {
            get { return PatchDeployTemplate; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            // Assigned names go through the same conversion as the constructor, so Name may differ
            // from the value given.
            set { this.SetNameInternal(value); }
        }

        #region IUserEntity

        /// <summary>
        /// Gets the creator.
        /// </summary>
        /// <value>The creator.</value>
        public string Creator
        {
            get { return PatchDeployTemplate.Creator; }
        }

        #endregion IUserEntity

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetNameInternal(string value)
        {
            // A null value depends on ToDeploymentTemplateName; this method adds no guard of its
            // own.
            _name = value.ToDeploymentTemplateName(PatchDeployTemplate.Uid);
        }
    }
}
