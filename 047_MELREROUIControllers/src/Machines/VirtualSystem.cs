/*
 * Wraps a HostedVirtualSystem as a ManagedGroupMember, so a hosted virtual machine or template can
 * appear in the same lists as discovery filters. Email links, note and online credential pass
 * through to the hosted system. Exclusion is fixed: the system is always included and never
 * excludable. Browse credentials come from the hosting server and cannot be set here. Unlike
 * PhysicalSystem, both display texts are built in the constructor and never rebuilt, so they
 * reflect the hosting server and template state at construction.
 */
using System;
using System.Collections.Generic;
using MELRERO.Data.Protect.Emails;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using static MELRERO.UI.Controllers.DataLocalizedResourceExtensions;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Domain object proxy for hosted virtual systems.
    /// </summary>
    public sealed class VirtualSystem : ManagedGroupMember
    {
        private readonly string _owningMachineGroupName;
        private readonly HostedVirtualSystem _system;
        private string? _browseCredentialsText;
        private string? _categoryText;

        #region Constructors

        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="system"/> is <see langword="null"/>.</exception>
        public VirtualSystem(HostedVirtualSystem system, string? owningMachineGroupName)
        {
            MELRERO.Core.Argument.NotNull(system, nameof(system));

            _system = system;
            _owningMachineGroupName = owningMachineGroupName;
            // Both binds run after _system is assigned because they read from it. Nothing calls
            // them again later.
            BindCategoryText();
            BindBrowseCredentialText();
        }

        #endregion

        public MELRERO.Data.Protect.Machines.VirtualMachines.HostedVirtualSystem Data
        {
            get { return _system; }
        }

        /// <summary>
        /// Whether or not there are any email links on the system.
        /// </summary>
        public bool HasEmailOptions
        {
            // True when the hosted system holds at least one email link.
            get { return _system.EmailLinks.AnyFast(); }
        }

        /// <summary>
        /// Whether or not the <see cref="VirtualSystem"/> represents a template.
        /// </summary>
        public bool IsTemplate
        {
            get { return _system.IsTemplate; }
        }

        public override void AddEmailLink(int recipientId, int reportId)
        {
            _system.AddEmailLink(recipientId, reportId);
        }

        public override UserCredential? AdministrativeCredentials
        {
                // The online credential of the hosted system serves as the administrative
                // credential.
                get { return _system.OnlineCredential; }
        }

        public override string? AdministrativeCredentialsText
        {
            get
            {
                if (null == AdministrativeCredentials)
                    return Properties.Resources.No;

                return AdministrativeCredentials.Name;
            }
        }

        /// <summary>
        /// Gets the credentials of the hosting server, or <see langword="null"/> if there is no hosting server.
        /// </summary>
        public override UserCredential? BrowseCredentials
        {
            // The null-conditional operator makes a missing hosting server yield null, and the
            // constructor's bind then stores the No text.
            get { return _system.HostingServer?.ServerCredentials; }
        }

        public override string? BrowseCredentialsText
        {
            get { return _browseCredentialsText!; }
        }

        public override DiscoveryFilterType Category
        {
            // The category is always OnPremVMWare, whatever the hosting server is.
            get { return DiscoveryFilterType.OnPremVMWare; }
        }

        public override string? CategoryText
        {
            get { return _categoryText!; }
        }

        public override void ClearAllEmail()
        {
            _system.ClearAllEmail();
        }

        public override ImageDescriptor EmailAssociatedImage
        {
            get
            {
                if (!HasEmailOptions)
                    return ImageDescriptor.EmailEmpty;

                return ImageDescriptor.EmailAssociated;
            }
        }

        public override string EmailAssociatedText
        {
            get { return HasEmailOptions.ToYesNo(); }
        }

        public override System.Collections.Generic.IEnumerable<IEmailLink> EmailLinks
        {
            get { return _system.EmailLinks; }
        }

        public override ImageDescriptor ExcludedImage
        {
            // Always shown as included, to match IsExcluded, which is always false.
            get { return ImageDescriptor.PatchInstalled; }
        }

        public override string ExcludedText
        {
            get { return Properties.Resources.Include; }
        }

        public override bool HasBrowseCredentials
        {
            // Checking for null first makes a missing hosting server return false instead of
            // throwing.
            get { return _system.HostingServer is not null && _system.HostingServer.HasCredentials; }
        }

        public override bool HasCredentials
        {
            get { return _system.OnlineCredential != null; }
        }

        public override bool HasEmailLink(int recipientId, int reportId)
        {
            return _system.HasEmailLink(recipientId, reportId);
        }

        public override bool IncludeChild
        {
            get { return false; }
        }

        public override bool IsDirty
        {
            get { return _system.IsDirty; }
        }

        public override bool IsExcludable
        {
            get { return false; }
        }

        public override bool IsExcluded
        {
            get { return false; }
        }

        public override string Name
        {
            // Example: name "web01" with EsxServerName " esx-a " gives "web01: esx-a". Only the
            // server name is trimmed, and the text is rebuilt on every read.
            get { return string.Format("{0}: {1}", _system.Name, _system.EsxServerName.Trim()); }
        }

        public override string Note
        {
            get { return _system.Note; }
            set
            {
                // Ordinal comparison, as in PhysicalSystem, so a change in case raises the Note
                // notification.
                if (!String.Equals(_system.Note, value, StringComparison.Ordinal))
                {
                    _system.Note = value;
                    OnPropertyChanged(PropertyNames.Note);
                }
            }
        }

        public override string? OwningMachineGroupName
        {
            get { return _owningMachineGroupName; }
        }

        public override void RemoveCredentials()
        {
            // Only the online credential is removed; the hosting server's credentials are not
            // touched, and no notification is raised.
            _system.RemoveOnlineCredentials();
        }

        public override void RemoveEmailLink(int recipientId, int reportId)
        {
            _system.RemoveEmailLink(recipientId, reportId);
        }

        /// <summary>
        /// Sets the online <see cref="UserCredential"/> of the hosted virtual system.
        /// </summary>
        public override void SetAdminCredentials(UserCredential? credential)
        {
            // The parameter is typed nullable to match the override, yet a null value throws
            // ArgumentNullException.
            MELRERO.Core.Argument.NotNull(credential, nameof(credential));

            _system.SetOnlineCredential(credential);
        }

        /// <summary>
        /// Browse credentials belong to the hosting server, so this setter does nothing. Likewise,
        /// inclusion cannot change, so the next two methods do nothing.
        /// </summary>
        public override void SetBrowseCredentials(UserCredential? credential) { }

        public override void SetExcluded() { }

        public override void SetIncluded() { }

        public override string? UniqueId
        {
            // Concatenating with null gives an empty string, so with no hosting server the id is
            // just the Uuid followed by the InventoryPath.
            get { return _system.HostingServer?.ToString() + _system.Uuid + _system.InventoryPath; }
        }

        private void BindBrowseCredentialText()
        {
            if (null != BrowseCredentials)
            {
                // Because Category is fixed to OnPremVMWare, this condition always picks the
                // VirtualServer resource.
                var browseType = this.Category == DiscoveryFilterType.OnPremVMWare ||
                    Category == DiscoveryFilterType.Vcloud ||
                    Category == DiscoveryFilterType.HyperV
                    ? Properties.Resources.VirtualServer : Properties.Resources.Domain;
                _browseCredentialsText = string.Format(
                    System.Globalization.CultureInfo.CurrentCulture, "{0} - {1}",
                    browseType,
                    BrowseCredentials.Name);
            }
            else
                _browseCredentialsText = Properties.Resources.No;
        }

        private void BindCategoryText()
        {
            // Templates and ordinary images get different category texts, fixed at construction.
            if (IsTemplate)
                _categoryText = Properties.Resources.HostedTemplate;
            else
                _categoryText = Properties.Resources.HostedImage;
        }
    }
}
