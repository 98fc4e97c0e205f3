using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents credentials for a user.
    /// </summary>
    public sealed class UserCredential : IValidatableObject
    {
        private readonly Guid               _id;
        private readonly Links              _links;
        private readonly String             _ownerName;
        private readonly List<String>       _sharedWith;
        private readonly Boolean            _sharedWithService;
        private          String             _name;
        private          Password           _password;
        private          String             _userName;

        /// <summary>
        /// Leaves Id empty and Links, OwnerName and SharedWith null; those are only filled by the
        /// stored-credential constructor.
        /// </summary>
        internal UserCredential()
        {

        }

        /// <summary>
        /// Maps a stored credential for output. The password is never copied, so responses built
        /// this way carry no Password.
        /// </summary>
        internal UserCredential(EnvelopedCmsUserCredential userCredential, Boolean sharedWithService, Links links)
        {
            _id = userCredential.Uid;
            _name = userCredential.Name;
            _userName = userCredential.Credential.UserName;
            _links = links;
            _sharedWithService = sharedWithService;
            // The owner and each allowed key identifier are turned into account names, so
            // SharedWith holds names, not key identifiers.
            _ownerName = CredentialUserAdapter.Build(userCredential.Owner.User).AccountName;
            _sharedWith = userCredential.AllowedUserSubjectKeyIdentifiers
                                        .Select(CredentialUserAdapter.Build)
                                        .Select(x => x.AccountName)
                                        .ToList();
        }

        /// <summary>
        /// Gets a <see cref="System.Guid"/> value that represents an identifier of the user credential.
        /// </summary>
        public Guid   Id { get => _id; }
        /// <summary>
        /// Gets a <see cref="Links"/> value that represents HATEOAS links to other useful API endpoints.
        /// </summary>
        public Links  Links { get => _links; }
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> value that represents the name of a user credential.
        /// </summary>
        public String Name { get => _name; set => _name = value; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the name of the user who owns the credential.
        /// </summary>
        public String OwnerName { get => _ownerName; }
        /// <summary>
        /// Gets or sets a value that represents password for username in the credential.
        /// </summary>
        public Password Password { get => _password; set => _password = value; }
        /// <summary>
        /// Gets an <see cref="IReadOnlyCollection{T}"/> of <see cref="System.String"/> values that represent names of the users who have access to the credential.
        /// </summary>
        public IReadOnlyCollection<String> SharedWith { get => _sharedWith; }
        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value indicating whether the credential is shared with the service.
        /// </summary>
        public Boolean SharedWithService { get =>  _sharedWithService; }
        /// <summary>
        /// Gets or sets a <see cref="System.String"/> value that represents username in the credential.
        /// </summary>
        public String UserName { get => _userName; set => _userName = value; }

        /// <summary>
        /// Performs validation of this instance.
        /// </summary>
        /// <param name="validationContext">The validation context.</param>
        /// <returns>The results of validation.</returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            // Password is only checked for presence; its content is not validated here.
            if (_password == null)
            {
                results.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(Password)),
                                                 new[] { nameof(Password) }));
            }
            if (String.IsNullOrWhiteSpace(_userName))
            {
                results.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(UserName)),
                                                 new[] { nameof(UserName) }));
            }
            // 256 is the upper bound for UserName. Null counts as length 0, so a null name fails
            // only the required check above.
            if ((_userName?.Length ?? 0) > 256)
            {
                results.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, nameof(UserName), _userName, 256),
                                                 new[] { nameof(UserName) }));
            }
            if (String.IsNullOrWhiteSpace(_name))
            {
                results.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, nameof(Name)),
                                                 new[] { nameof(Name) }));
            }
            // Name is limited to 100 characters; unlike the other results, this one names no
            // member.
            if ((_name?.Length ?? 0) > 100)
            {
                results.Add(new ValidationResult(String.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, nameof(Name), _name, 100)));
            }

            return results;
        }

        internal static UserCredential ToModel(EnvelopedCmsUserCredential userCredential, Boolean sharedWithService,
                                               ApiController controller)
        {
            return new UserCredential(userCredential, sharedWithService, BuildLinks(userCredential, sharedWithService, controller));
        }

        private static Links BuildLinks(EnvelopedCmsUserCredential userCredential, Boolean sharedWithService,
                                         ApiController apiController)
        {
            // Each link is a named route taking the credential Uid; renaming a route breaks these
            // links at runtime.
            var selfLink = new Link(apiController.Url.Link("v1.0_Credentials_Id", new { id = userCredential.Uid }));
            var shareWithServiceLink = new Link(apiController.Url.Link("v1.0_Credentials_ShareWithService", new { id = userCredential.Uid }));
            var shareWithUsersLink = new Link(apiController.Url.Link("v1.0_Credentials_ShareWithUsers", new { id = userCredential.Uid }));

            var links = new Links
                        {
                            { "self", selfLink }, 
                            { "sharewithservice", shareWithServiceLink },
                            { "share", shareWithUsersLink }
                        };

            // The service credential link is added only when the credential is shared with the
            // service, since that resource exists only then.
            if (sharedWithService)
            {
                links.Add("serviceCredential",
                          new Link(apiController.Url.Link("v1.0_ServiceCredential_Id", new { id = userCredential.Uid.ToString() })));
            }

            return links;
        }
    }
}
