/*
 * Models one discovery filter of a machine group for the REST API. It holds a category, a name
 * whose meaning depends on that category (machine name, domain, IP address, IP range, file path,
 * OU or tag), an exclusion flag, credential ids, a note and links. Validate switches on the
 * category to one private check, and each check calls ValidateName first and returns its failure
 * if the name is blank. Static helpers build the self link for one filter and a result page with a
 * "next" link. Both credential-id properties read and write through one CredentialIds object.
 */
namespace MELRERO.Services.Api.Protect.Models
{
    using Trace = MELRERO.Services.Api.Protect.Trace;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Web.Http;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Data.Protect.Machines;
    using MELRERO.Services.Api.Protect.Properties;

    /// <summary>
    ///     Represents the REST request or response object to configure, add, or query specific machine discovery filter(s)
    /// </summary>
    /// <example>
    ///                     {
    ///                        "id": "3",
    ///                        "name": "Computer2",
    ///                        "category": "Machine",
    ///                        "isExcluded": "false",
    ///                        "credentialIds": {
    ///                          "adminCredentialId": "5b572d65-988b-4112-9573-6719daf7a25d",
    ///                          "containerCredentialId": "591f469e-25cf-4bb5-a7e4-9a77222c02ba"
    ///                        },
    ///                        "note": "Excluded server in East Coast",
    ///                        "includeChildOU": "true"
    ///                    }
    /// </example>
    /// <remarks>
    ///     more examples at Dev\Src\Services\MELRERO.Services.Api.Protect.Test.Api\Samples\Json.Api\DiscoveryFilter
    /// </remarks>
    public sealed class DiscoveryFilter : IValidatableObject {
        /// <summary>
        /// AdminCredentialId and ContainerCredentialId forward to this object instead of to fields
        /// of their own. The parameterless constructor creates it; the internal constructor stores
        /// whatever it is given.
        /// </summary>
        private readonly CredentialIds _credentialIds;

        /// <summary>
        ///     The identity of the machine discovery filter.
        /// </summary>
        /// <remarks>Range 0 through int.MaxValue</remarks>
        private readonly int _id;

        /// <summary>
        ///     The HATEOAS links for the machine discovery filter.
        /// </summary>
        private readonly Links _links;

        /// <summary>
        ///     Gets or sets the type of discovery filter.
        /// </summary>
        private DiscoveryFilterType _category;

        /// <summary>
        ///     Gets or sets a value indicating whether to include Organization Unit objects when enumerating for machines to
        ///     discover.
        /// </summary>
        private bool? _includeChildOU;

        /// <summary>
        /// Only the PredefinedGroupAllCloud and VirtualServerWildcard checks look at this flag, and
        /// both reject true.
        /// </summary>
        private bool _isExcluded;

        /// <summary>
        ///     Gets or sets the name of the machine.
        /// </summary>
        private string _name;

        /// <summary>
        ///     Gets or sets a note to describe the machine.
        /// </summary>
        private string _note;

        /// <summary>
        /// For JSON serialization
        /// </summary>
        public DiscoveryFilter()
        {
            // The credential-id setters write into this object, so it must exist before a
            // deserializer assigns AdminCredentialId or ContainerCredentialId.
            this._credentialIds = new CredentialIds();
        }

        /// <summary>
        /// Builds a filter from stored data. Id and Links have no setters, so this is the only way
        /// to give them values; filters made by the parameterless constructor keep Id 0 and Links
        /// null.
        /// </summary>
        internal DiscoveryFilter(int id, string name, DiscoveryFilterType category, bool isExcluded, CredentialIds credentialIds, string note, bool? includeChildOU, Links links)
        {
            this._id = id;
            this._name = name;
            this._category = category;
            this._isExcluded = isExcluded;
            this._credentialIds = credentialIds;
            this._note = note;
            this._includeChildOU = includeChildOU;
            this._links = links;
        }

        /// <summary>
        ///     The identity of the credential used to perform typical machine operations, e.g. file transfer and remote
        ///     registration.
        /// </summary>
        /// <remarks>
        ///     Default value is <b>null</b>.
        ///     <para>When <b>null</b>, we user the default saved credential</para>
        /// </remarks>
        public Guid? AdminCredentialId
        {
            // Reads and writes the shared CredentialIds object, so the value is also seen through
            // the CredentialIds property.
            get { return this._credentialIds.AdminCredentialId; }
            set { this._credentialIds.AdminCredentialId = value; }
        }

        /// <summary>
        ///     Gets or sets the type of discovery filter.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public DiscoveryFilterType Category
        {
            get
            {
                return this._category;
            }

            set
            {
                this._category = value;
            }
        }

        /// <summary>
        ///     The identity of the credential to query the container, e.g. read AD OU attributes.
        /// </summary>
        /// <remarks>
        ///     Default value is <b>null</b>.
        ///     <para>When <b>null</b>, we user the default saved credential, only used for AD OU</para>
        /// </remarks>
        public Guid? ContainerCredentialId
        {
            // Goes through the CredentialIds property to the same object that AdminCredentialId
            // uses.
            get { return this.CredentialIds.ContainerCredentialId; }
            set { this.CredentialIds.ContainerCredentialId = value; }
        }

        /// <summary>
        /// Lets code in the assembly read both credential ids as one object.
        /// </summary>
        internal CredentialIds CredentialIds
        {
            get { return this._credentialIds; }
        }

        /// <summary>
        ///     The identity of the machine.
        /// </summary>
        /// <remarks>Range 0 through int.MaxValue</remarks>
        public int Id
        {
            get { return this._id; }
        }

        /// <summary>
        ///     Include child OU in the discovery
        /// </summary>
        public bool? IncludeChildOU
        {
            get
            {
                return this._includeChildOU;
            }

            set
            {
                this._includeChildOU = value;
            }
        }

        public bool IsExcluded
        {
            get
            {
                return this._isExcluded;
            }

            set
            {
                this._isExcluded = value;
            }
        }

        public Links Links
        {
            get { return this._links; }
        }

        /// <summary>
        ///     Gets or sets the name of the machine.
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        /// <summary>
        ///     A note to describe the machine.
        /// </summary>
        public string Note
        {
            get
            {
                return this._note;
            }

            set
            {
                this._note = value;
            }
        }

        /// <summary>Determines whether the specified object is valid</summary>
        /// <param name="validationContext"> The validation context to use for this validation. </param>
        /// <returns> A collection that holds failed-validation information. </returns>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            // Holds at most one result, because each category branch adds only the first failure
            // its check returns.
            var issues = new List<ValidationResult>();
            
            var domainValidation = default(ValidationResult);
            var fileValidation = default(ValidationResult);
            var ipAddressRangeValidation = default(ValidationResult);
            var machineNameValidation = default(ValidationResult);
            var nameValidation = default(ValidationResult);
            var predefinedGroupValidation = default(ValidationResult);
            var computerGroupValidation = default(ValidationResult);

            // Category decides how Name is checked. The first group of categories and any unlisted
            // value are rejected outright with NameNotSupported, so a Container filter fails even
            // with a valid name.
            switch (this._category)
            {
                case DiscoveryFilterType.All:
                case DiscoveryFilterType.Container:
                case DiscoveryFilterType.PredefinedGroupAzureVM:
                case DiscoveryFilterType.PredefinedGroupCustom:
                case DiscoveryFilterType.PredefinedGroupAWSEC2:
                case DiscoveryFilterType.PredefinedGroupHyperV:
                case DiscoveryFilterType.PredefinedGroupOpenStackVM:
                case DiscoveryFilterType.PredefinedGroupUnassigned:
                case DiscoveryFilterType.PredefinedGroupVSphere:
                    // The failure names the Category member, so the error points at that field
                    // instead of at Name.
                    issues.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.NameNotSupported_1, this._category), new[] { "Category" }));
                    break;

                case DiscoveryFilterType.Machine:
                    machineNameValidation = this.ValidateMachineName();
                    if (machineNameValidation != null)
                    {
                        issues.Add(machineNameValidation);
                    }

                    break;

                case DiscoveryFilterType.Domain:
                    domainValidation = this.ValidateDomainName();
                    if (domainValidation != null)
                    {
                        issues.Add(domainValidation);
                    }

                    break;

                // Only this branch keeps its result in a local declared here; the predeclared
                // locals above each serve a single branch.
                case DiscoveryFilterType.IPAddress:
                    var ipAddressValidation = this.ValidateIPAddress();
                    if (ipAddressValidation != null)
                    {
                        issues.Add(ipAddressValidation);
                    }

                    break;

                case DiscoveryFilterType.IPAddressRange:
                    ipAddressRangeValidation = this.ValidateIPAddressRange();
                    if (ipAddressRangeValidation != null)
                    {
                        issues.Add(ipAddressRangeValidation);
                    }

                    break;

                case DiscoveryFilterType.PredefinedGroupAllCloud:
                    predefinedGroupValidation = this.ValidatePredefinedGroup();
                    if (predefinedGroupValidation != null)
                    {
                        issues.Add(predefinedGroupValidation);
                    }

                    break;

                // All four file-based categories share ValidateFile, which never reports a missing
                // file as a failure.
                case DiscoveryFilterType.Excel:
                case DiscoveryFilterType.EC2TagList:
                case DiscoveryFilterType.FileAzureTags:
                case DiscoveryFilterType.HostFile:
                    fileValidation = this.ValidateFile();
                    if (fileValidation != null)
                    {
                        issues.Add(fileValidation);
                    }

                    break;

                // These categories need only a non-blank name; no format check follows.
                case DiscoveryFilterType.ActiveDirectoryOU:
                case DiscoveryFilterType.CloudVMWithTag:
                    nameValidation = this.ValidateName();
                    if (nameValidation != null)
                    {
                        issues.Add(nameValidation);
                    }

                    break;

                // Rejects a blank name first, then an exclusion filter.
                case DiscoveryFilterType.VirtualServerWildcard:
                    ValidationResult virtualServerWildcardValidation = this.ValidateVirtualServerWildcard();
                    if (virtualServerWildcardValidation != null)
                    {
                        issues.Add(virtualServerWildcardValidation);
                    }

                    break;

                // Catches any value with no case of its own, including numbers cast to
                // DiscoveryFilterType that are not named members.
                default:
                    issues.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.NameNotSupported_1, this._category), new[] { "Category" }));
                    break;
            }

            // An empty list means the filter passed.
            return issues;
        }

        /// <summary>
        /// Builds a single "self" link from the named route, putting the machine group id in Id and
        /// the filter id in DiscoveryFilterId.
        /// </summary>
        internal static Links BuildLinks(
                int id,
                int discoveryFilterId,
                ApiController controller)
        {
            return new Links
                       {
                           {
                                   "self",
                                   new Link(controller.Url.Link("v1.0_MachineGroups_Id_DiscoveryFilters_Id", new { Id = id, DiscoveryFilterId = discoveryFilterId }))
                           }
                       };
        }

        /// <summary>
        /// Makes one result page. An empty input gives an empty page with no next link. Otherwise
        /// the next link keeps the query's Count and sets discoveryFilterId one past the highest Id
        /// in this page: ids 3, 7 and 5 give 8.
        /// </summary>
        internal static Results<DiscoveryFilter> ToResults(
                QueryInput query,
                IReadOnlyList<DiscoveryFilter> discoveryFilters,
                ApiController controller)
        {
            // Checked first because Max over an empty list throws InvalidOperationException.
            if (discoveryFilters.Count == 0)
            {
                return Results.Create<DiscoveryFilter>(Array.Empty<DiscoveryFilter>());
            }

            // Takes the largest Id rather than the last one, so the order of the list does not
            // change the next-page start.
            int nextPageId = discoveryFilters.Max(id => id.Id) + 1;
            return Results.Create(
                    discoveryFilters,
                    new Links
                        {
                                {
                                        "next",
                                        new Link(controller.Url.Link("v1.0_MachineGroups_Id_DiscoveryFilters", new { count = query.Count, discoveryFilterId = nextPageId }))
                                }
                        });
        }

        /// <summary>
        /// Rejects a blank name, then any name that still contains a space after trimming: "
        /// corp.local " passes, while "corp local" fails.
        /// </summary>
        private ValidationResult ValidateDomainName()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            // Trimming first means spaces only at the ends are allowed.
            if (!this._name.Trim().Contains(" "))
            {
                return null;
            }

            return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.DomainNamesCannotHaveSpaces_1, this._name),
                    new[] { "Name" });
        }

        /// <summary>
        /// Fails only on a blank name. A path that does not exist on this computer is logged as a
        /// warning, and the method still returns null.
        /// </summary>
        private ValidationResult ValidateFile()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            // File.Exists reads a relative path against the process's current directory and
            // returns false rather than throwing for bad paths.
            var fileName = this._name.Trim();
            if (!File.Exists(fileName))
            {
                Trace.Out().Warning("The file '{0}' does not exist on this computer.", fileName);
            }

            return null;
        }

        private ValidationResult ValidateIPAddress()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            // IPAddress.TryParse accepts IPv4 and IPv6 text, including short IPv4 forms such as
            // "10.1", which it reads as 10.0.0.1. The failure message quotes the untrimmed name.
            if (!IPAddress.TryParse(this._name.Trim(), out _))
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidIPAddress_1, this._name),
                        new[] { "Name" });
            }

            return null;
        }

        private ValidationResult ValidateIPAddressRange()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            var range = this._name.Trim().Split('-');
            if (range.Length != 2)
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidIPAddress_1, this._name),
                        new[] { "Name" });
            }

            // Both ends must parse on their own; either failing gives the same InvalidIPAddress
            // message as a wrong part count.
            if (!IPAddress.TryParse(range[0], out _) || !IPAddress.TryParse(range[1], out _))
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidIPAddress_1, this._name),
                        new[] { "Name" });
            }

            return null;
        }

        /// <summary>
        /// Checks the trimmed name twice: first it rejects one longer than 255 characters, then one
        /// that fails IPValidation.ValidNetworkCharacters.
        /// </summary>
        private ValidationResult ValidateMachineName()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            var name = this._name.Trim();
            // The length failure reports the trimmed name and the 255 limit.
            if (name.Length > 255)
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineNamePrompt_2, name, 255),
                        new[] { "Name" });
            }

            // On failure the message lists the characters given to the user as not allowed.
            if (!IPValidation.ValidNetworkCharacters(name.Chop(255)))
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineNamePrompt_2, name, "` ~ ! @ # $ % ^ & * ( ) = + _ [ ] { } \\ | ; : . ' \" , < > / ?"),
                        new[] { "Name" });
            }

            return null;
        }

        /// <summary>
        /// This is the first step of every category check. A null, empty or whitespace-only name
        /// fails with MustBeSpecified, keyed to Name.
        /// </summary>
        private ValidationResult ValidateName()
        {
            if (!string.IsNullOrWhiteSpace(this._name))
                return null;

            return new ValidationResult(
                    string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Name"),
                    new[] { "Name" });
        }

        /// <summary>
        /// A PredefinedGroupAllCloud filter needs a name and may not be an exclusion. The failure
        /// reports the IsExcluded value and is keyed to that member.
        /// </summary>
        private ValidationResult ValidatePredefinedGroup()
        {
            var nameValidation = this.ValidateName();
            if (nameValidation != null)
                return nameValidation;

            if (this._isExcluded)
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "IsExcluded", this._isExcluded),
                        new[] { "IsExcluded" });
            }

            return null;
        }

        /// <summary>
        /// Applies the same rules as ValidatePredefinedGroup to VirtualServerWildcard filters: a
        /// non-blank name is required and IsExcluded must be false.
        /// </summary>
        private ValidationResult ValidateVirtualServerWildcard()
        {
            var nameValidation = this.ValidateName();

            if (nameValidation != null)
                return nameValidation;

            if (this._isExcluded)
            {
                return new ValidationResult(
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2, "IsExcluded", this._isExcluded),
                        new[] { "IsExcluded" });
            }

            return null;
        }
    }
}
