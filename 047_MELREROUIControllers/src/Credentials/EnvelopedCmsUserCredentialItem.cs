/*
 * Presents an enveloped CMS user credential for lists and pickers. The constructor computes once
 * whether it is shared, shared with the current user or with the background service, who created
 * it, and a comma-separated list of other allowed users. Equality and hashing go by the
 * credential's Uid, so separately built items for the same credential compare equal. Build marks
 * the user's default credential, and CreateInvalid rebuilds a credential with a placeholder user
 * name and an empty secret.
 */
using System;
using System.Globalization;
using System.Linq;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.UI.Controllers.Credentials
{
    public sealed class EnvelopedCmsUserCredentialItem : IEquatable<EnvelopedCmsUserCredentialItem>, IKeyedType<Guid>
    {
        /// <summary>
        /// Sentinel with no credential: Name gives NoItem, UniqueId is Guid.Empty, ShareCount is
        /// -1, and the string fields stay null.
        /// </summary>
        public static readonly EnvelopedCmsUserCredentialItem Empty = new EnvelopedCmsUserCredentialItem();
        private readonly string _allowedUserNames;
        private readonly EnvelopedCmsUserCredential _credential;
        private readonly bool _isShared;
        private readonly bool _isSharedWithCurrentUser;
        private readonly bool _isSharedWithService;
        private readonly string _sharedCredentialCreator;
        /// <summary>
        /// The only mutable field; set after construction by LabelAsDefaultCredential and never
        /// cleared.
        /// </summary>
        private bool _isDefaultForUser;

        public EnvelopedCmsUserCredentialItem(EnvelopedCmsUserCredential credential,
            ICredentialUserContext credentialUserContext)
        {
            Argument.NotNull(credential, "credential");
            Argument.NotNull(credentialUserContext, "credentialUserContext");

            this._credential = credential;

            // More than one allowed subject key identifier counts as shared; ShareCount uses the
            // same count minus one.
            this._isShared = this._credential.AllowedUserSubjectKeyIdentifiers.Count > 1;
            this._isSharedWithCurrentUser =
                this._credential.AllowedUserSubjectKeyIdentifiers.Contains(
                    credentialUserContext.GetCurrent().SubjectKeyIdentifier);
            this._sharedCredentialCreator = credential.Owner.User.TranslateOwnerForPresentation();

            var serviceUser = credentialUserContext.GetForService();
            this._isSharedWithService = this._credential.AccessGrantedTo(serviceUser);

            // Keeps only the other users' account names by dropping the service user and the
            // owner, matched by security identifier; e.g. owner, service and one colleague leave
            // just the colleague's name.
            var allowedUsers = this._credential.AllowedUserSubjectKeyIdentifiers
                .Select(CredentialUserAdapter.Build)
                .Where(user => (user.User != serviceUser) && (user.SecurityIdentifier != credential.Owner.User.Value))
                .Select(user => user.AccountName)
                .ToList();
            // The service is listed first under a fixed label rather than by its account name.
            if (this._isSharedWithService)
            {
                allowedUsers.Insert(0, Properties.Resources.BackgroundServices);
            }

            this._allowedUserNames = allowedUsers.JoinNotNullOrWhiteSpace(", ");
        }

        private EnvelopedCmsUserCredentialItem()
        {
        }

        public string AllowedUserNames => this._allowedUserNames;

        public Guid Id => this.UniqueId;

        public bool IsDefaultForUser => this._isDefaultForUser;

        /// <summary>
        /// For Empty the null-conditional yields false instead of throwing.
        /// </summary>
        public bool IsOwnedByCurrentUser => this._credential?.IsOwnedByCurrentUser() ?? false;

        public bool IsShared => this._isShared;

        public bool IsSharedWithCurrentUser => this._isSharedWithCurrentUser;

        public bool IsSharedWithService => this._isSharedWithService;

        public string Name => this._credential?.Name ?? Properties.Resources.NoItem;

        public string PresentationName
        {
            get
            {
                return
                    !this._isDefaultForUser
                        ? this.Name
                        : string.Format(CultureInfo.CurrentCulture, "{0} ({1})", this.Name,
                            Properties.Resources.DefaultCredential);
            }
        }

        /// <summary>
        /// E.g. three allowed identifiers give 2; Empty gives -1 because the missing count becomes
        /// 0.
        /// </summary>
        public int ShareCount => (this._credential?.AllowedUserSubjectKeyIdentifiers.Count ?? 0) - 1;

        public string SharedCredentialCreator => this._sharedCredentialCreator;

        public string SharedStatus
        {
            get
            {
                // For credentials the current user does not own, the label shows delegation if the
                // user is among the allowed users and the background-services-only label
                // otherwise; owned credentials show Yes or No for sharing.
                if (!this.IsOwnedByCurrentUser)
                {
                    return this.IsSharedWithCurrentUser
                        ? Properties.Resources.DelegatedToMe
                        : Properties.Resources.BackgroundServicesOnly;
                }

                return this.IsShared ? Properties.Resources.Yes : Properties.Resources.No;
            }
        }

        public EnvelopedCmsUserCredential UserCredential => this._credential;

        public string UserName => this._credential?.Credential?.UserName;

        /// <summary>
        /// Identity key for Equals, GetHashCode and Id; any items without a credential all share
        /// Guid.Empty and so compare equal.
        /// </summary>
        public Guid UniqueId => this._credential?.Uid ?? Guid.Empty;

        public override bool Equals(object obj)
        {
            return this.Equals(obj as EnvelopedCmsUserCredentialItem);
        }

        public override int GetHashCode()
        {
            return this.UniqueId.GetHashCode();
        }

        public override string ToString()
        {
            return this.PresentationName;
        }

        public bool Equals(EnvelopedCmsUserCredentialItem other)
        {
            if (other == null)
            {
                return false;
            }

            // Reference check first, then Uid, so two items wrapping different credential objects
            // with the same Uid are equal.
            return (this == other) || this.UniqueId.Equals(other.UniqueId);
        }

        internal static EnvelopedCmsUserCredentialItem Build(EnvelopedCmsUserCredential userCredential,
            Guid defaultCredentialId, ICredentialController credentialController)
        {
            // The certificate manager adapter serves as the user context that resolves the current
            // and service users.
            var item = new EnvelopedCmsUserCredentialItem(userCredential, credentialController.UserCertificateManagerAdapter);
            if (userCredential.Uid == defaultCredentialId)
            {
                item.LabelAsDefaultCredential();
            }

            return item;
        }

        internal static EnvelopedCmsUserCredentialItem CreateInvalid(EnvelopedCmsUserCredential credential,
            ICredentialUserContext credentialUserContext)
        {
            // A zero-length buffer becomes the placeholder credential's secret and is disposed
            // once the new item is built.
            using (var empty = new ZeroMemoryByteArray(0))
            {
                // Name, Uid, owner and allowed users are kept, so the invalid item still equals
                // the original and shows the same sharing details.
                return new EnvelopedCmsUserCredentialItem(
                    new EnvelopedCmsUserCredential(
                        credential.Name,
                        credential.Uid,
                        new EnvelopedCmsCredential(Properties.Resources.InvalidUserName,
                            new SecureData(empty).ToProtectedByteArray()),
                        credential.Owner,
                        credential.AllowedUserSubjectKeyIdentifiers),
                    credentialUserContext);
            }
        }

        /// <summary>
        /// Called by Build for the matching Uid; makes PresentationName append the
        /// default-credential label.
        /// </summary>
        internal void LabelAsDefaultCredential()
        {
            this._isDefaultForUser = true;
        }
    }
}
