/*
 * Wraps a DiscoveryFilter as a ManagedGroupMember so the UI can show and edit it. Most members
 * read from or write to the filter directly. The display name is fixed at construction. The
 * category text and the browse credentials text are built on first read and cached. The category
 * text is never rebuilt. The browse credentials text is rebuilt after browse credentials are set,
 * and after credentials are removed from a filter that is not Hyper-V. Changes to the note and to
 * exclusion raise property change notifications; credential and email changes do not.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using static MELRERO.UI.Controllers.DataLocalizedResourceExtensions;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Domain object proxy for Machines.
    /// </summary>
    public class PhysicalSystem : ManagedGroupMember
    {
        private readonly DiscoveryFilter _filter;
        private readonly string _name;
        private readonly string _owningMachineGroupName;
        /// <summary>
        /// Null until LazyBind or BindBrowseCredentialText fills it.
        /// </summary>
        private string? _browseCredentialsText;
        /// <summary>
        /// Null means the lazy texts have not been built. LazyBind uses it as the flag for both
        /// cached texts.
        /// </summary>
        private string? _categoryText;

        #region Constructors

        /// <summary>
        /// Creates an instance from a filter.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null"/>.</exception>
        public PhysicalSystem(DiscoveryFilter filter, string? owningMachineGroupName)
            : this(filter, owningMachineGroupName, ManagedGroupDefault.UserCreated)
        { }

        /// <summary>
        /// Creates an instance from a filter, naming it according to <paramref name="systemGroupOrder"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="filter"/> is <see langword="null"/>.</exception>
        public PhysicalSystem(DiscoveryFilter filter, string? owningMachineGroupName, ManagedGroupDefault systemGroupOrder)
        {
            Argument.NotNull(filter, nameof(filter));

            _filter = filter;
            _owningMachineGroupName = owningMachineGroupName;
            // The filter is checked first, so a null filter throws ArgumentNullException before
            // filter.Name is read. For ManagedGroupDefault.All the filter name is used as is. Any
            // other value passes the name through ToMachineGroupName with that value.
            _name = systemGroupOrder == ManagedGroupDefault.All ? filter.Name : filter.Name.ToMachineGroupName(systemGroupOrder);
        }
        #endregion


        public DiscoveryFilter Data
        {
            get { return _filter; }
        }

        /// <summary>
        /// Whether or not there are any email links on the filter.
        /// </summary>
        public bool HasEmailOptions
        {
            get { return _filter.HasEmailOptions; }
        }

        public override void AddEmailLink(int recipientId, int reportId)
        {
            _filter.AddEmailLink(recipientId, reportId);
        }

        /// <summary>
        /// Administrative <see cref="MELRERO.Data.Services.Credentials.UserCredential"/> associated with the machine.
        /// </summary>
        public override MELRERO.Data.Services.Credentials.UserCredential AdministrativeCredentials
        {
            get { return _filter.AdministrativeCredentials; }
        }

        public override string AdministrativeCredentialsText
        {
            get
            {
                // Read twice through the property, so each read goes back to the filter.
                if (null == AdministrativeCredentials)
                    return Properties.Resources.No;

                return AdministrativeCredentials.Name;
            }
        }

        /// <summary>
        /// Gets the browse <see cref="MELRERO.Data.Services.Credentials.UserCredential"/> for the discovery filter group.
        /// </summary>
        public override MELRERO.Data.Services.Credentials.UserCredential BrowseCredentials
        {
            get { return _filter.ContainerCredentials; }
        }

        /// <summary>
        /// The text is built on first read and then cached; it is rebuilt when the browse
        /// credentials are set or removed.
        /// </summary>
        public override string BrowseCredentialsText
        {
            get
            {
                // LazyBind fills both texts on the first read of either one, so the field has been
                // set by the time it is returned.
                LazyBind();
                return _browseCredentialsText!;
            }
        }

        public override DiscoveryFilterType Category
        {
            get { return _filter.Category; }
        }

        public override string? CategoryText
        {
            get
            {
                // Shares LazyBind with BrowseCredentialsText, so reading either text builds both.
                LazyBind();
                return _categoryText!;
            }
        }

        public override void ClearAllEmail()
        {
            _filter.ClearAllEmail();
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

        public override System.Collections.Generic.IEnumerable<MELRERO.Data.Protect.Emails.IEmailLink> EmailLinks
        {
            get { return _filter.EmailLinks; }
        }

        public override ImageDescriptor ExcludedImage
        {
            get
            {
                if (!IsExcluded)
                    return ImageDescriptor.PatchInstalled;

                return ImageDescriptor.PatchMissing;
            }
        }

        public override string ExcludedText
        {
            get
            {
                if (!IsExcluded)
                    return Properties.Resources.Include;

                return Properties.Resources.Exclude;
            }
        }

        public override bool HasBrowseCredentials
        {
            get { return _filter.HasContainerCredentials; }
        }

        public override bool HasCredentials
        {
            get { return _filter.HasAdminCredentials; }
        }

        public override bool HasEmailLink(int recipientId, int reportId)
        {
            return _filter.HasEmailLink(recipientId, reportId);
        }

        public override bool IncludeChild
        {
            get { return _filter.IncludeChild; }
        }

        public override bool IsDirty
        {
            get { return _filter.IsDirty; }
        }

        public override bool IsExcludable
        {
            get { return _filter.IsExcludable; }
        }

        public override bool IsExcluded
        {
            get { return _filter.IsExcluded; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string Note
        {
            get { return _filter.Note; }
            set
            {
                // Ordinal comparison means a change in case counts as a change. An equal value
                // raises no notification.
                if (!String.Equals(_filter.Note, value, StringComparison.Ordinal))
                {
                    _filter.Note = value;
                    OnPropertyChanged(PropertyNames.Note);
                }
            }
        }

        public override string? OwningMachineGroupName
        {
            get { return _owningMachineGroupName; }
        }

        /// <summary>
        /// For Hyper-V, only the admin credentials are set to null, and the method returns before
        /// the filter's RemoveCredentials and the rebind. Any cached browse text therefore stays as
        /// it was. Other categories remove the credentials on the filter and then rebuild the
        /// browse text.
        /// </summary>
        public override void RemoveCredentials()
        {
            // Set the user credential explicitly to null for Hyper-V discovery.
            if (_filter.Category == DiscoveryFilterType.HyperV)
            {
                _filter.SetAdminCredentials(null);
                return;
            }
            _filter.RemoveCredentials();
            // If LazyBind has not yet run, it will still build both texts later, because the
            // category text is still null.
            BindBrowseCredentialText();
        }

        public override void RemoveEmailLink(int recipientId, int reportId)
        {
            _filter.RemoveEmailLink(recipientId, reportId);
        }


        public override void SetAdminCredentials(MELRERO.Data.Services.Credentials.UserCredential credential)
        {
            // A null value throws here; clearing credentials goes through RemoveCredentials.
            Argument.NotNull(credential, nameof(credential));

            _filter.SetAdminCredentials(credential);
        }

        public override void SetBrowseCredentials(MELRERO.Data.Services.Credentials.UserCredential credential)
        {
            Argument.NotNull(credential, nameof(credential));

            _filter.SetContainerCredentials(credential);
            BindBrowseCredentialText();
        }



        public override void SetExcluded()
        {
            _filter.SetExcluded();
            // Only ExcludedText is named in the notification; no separate notification is raised
            // for ExcludedImage or IsExcluded.
            OnPropertyChanged(PropertyNames.ExcludedText);
        }



        public override void SetIncluded()
        {
            _filter.SetIncluded();
            OnPropertyChanged(PropertyNames.ExcludedText);
        }


        private void BindBrowseCredentialText()
        {
            // Example: a HyperV, OnPremVMWare or Vcloud filter with a credential named "svc" gives
            // the VirtualServer resource, then " - svc". Any other category uses the Domain
            // resource as the prefix. With no browse credentials the text is the No resource.
            if (null != BrowseCredentials)
            {
                // The browse credentials are a virtual server field as domain browse is no longer supported.
                var browseType = Category == DiscoveryFilterType.OnPremVMWare ||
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

        private void BindCategory()
        {
            // Reads Name and IncludeChild at bind time. Because the text is cached, later changes
            // to IncludeChild on the filter are not reflected.
            _categoryText = Category.ToDiscoveryFilterPresentationValues(IncludeChild, Name);
        }

        private void LazyBind()
        {
            // Once the category text exists, LazyBind rebuilds neither text. After that, only the
            // credential setters refresh the browse text.
            if (null != _categoryText)
                return;

            BindCategory();
            BindBrowseCredentialText();
        }
    }
}
