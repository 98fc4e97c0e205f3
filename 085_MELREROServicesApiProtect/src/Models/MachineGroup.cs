namespace MELRERO.Services.Api.Protect.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using System.Web.Http;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Properties;
    using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

    /// <summary>
    ///     Represents the REST request or response object to configure or query a machine group.
    /// </summary>
    /// <example>
    ///     [{
    ///      "ConnectionMethod": "HTTP",
    ///      "CredentialId": "d2f0c335-846d-42f1-88a3-1476db2d8416",
    ///      "Description": "DiscoveryFilters map : ",
    ///      "DiscoveryFilters": [
    ///                                        {
    ///                                          "id": 1,
    ///                                          "name": "ProtectConsoleComputer",
    ///                                          "category": "Machine",
    ///                                          "isExcluded": false,
    ///                                          "adminCredentialId": null,
    ///                                          "note": "",
    ///                                          "includeChildOU": true
    ///       },
    ///       {
    ///      "id": 2,
    ///                                         "name": "Computer1",
    ///                                          "category": "Machine",
    ///                                          "isExcluded": "true",
    ///                                          "adminCredentialId": null,
    ///                                          "note": "",
    ///                                          "includeChildOU": true
    ///                                         }],
    ///           "IsBuiltIn": false,
    ///           "SelfUpdateCredentials": [
    ///             "42917b64-c8d6-49b9-8bcf-6f330fbc5deb",
    ///             "5b572d65-988b-4112-9573-6719daf7a25d",
    ///             "d2f0c335-846d-42f1-88a3-1476db2d8416"
    ///           ],
    ///           "Id": 1,
    ///           "Name": "Everything",
    ///           "Path": ""
    ///         }
    ///     ]
    /// </example>
    /// <remarks>
    /// more examples at Dev\Src\Services\MELRERO.Services.Api.Protect.Test.Api\Samples\Json.Api\MachineGroup
    /// </remarks>
    public sealed class MachineGroup : IValidatableObject
    {
        /// <summary>
        ///     The method of how the core will connect to discovered machines.
        /// </summary>
        private ConnectionMethod _connectionMethod;

        /// <summary>
        ///     The name of the user that created this machine group.
        /// </summary>
        private readonly string _creator;

        /// <summary>
        ///     The identity of the credential used to perform typical machine operations, e.g. file transfer and remote
        ///     registration.
        /// </summary>
        /// <remarks>
        ///     Default value is <b>null</b>.
        ///     <para>User null value to use the default identity credential.</para>
        /// </remarks>
        private Guid? _credentialId;

        /// <summary>
        ///     A description for the machine group.
        /// </summary>
        private string _description;

        /// <summary>
        ///     Collection of the machine group's discovery filters.
        /// </summary>
        private IReadOnlyList<DiscoveryFilter> _discoveryFilters;

        /// <summary>
        ///     The identity of the machine group.
        /// </summary>
        /// <remarks>Range 0 through int.MaxValue</remarks>
        private readonly int _id;

        /// <summary>
        ///     True when this machine group is built into the product and cannot be deleted.
        /// </summary>
        private readonly bool _isBuiltIn;

        /// <summary>
        ///     True when this machine group cannot be changed.
        /// </summary>
        private readonly bool _isReadOnly;

        /// <summary>
        ///     The HATEOAS links for the machine group.
        /// </summary>
        private readonly Links _links;

        /// <summary>
        ///     Human-friendly unique identifier for machine group.
        /// </summary>
        private string _name;

        /// <summary>
        ///     Gets or sets the folder in which to organize machine groups.
        /// </summary>
        private string _path;

        /// <summary>
        ///     Flags that indicate what types of servers to include in the machine group.
        /// </summary>
        private ServerFilterTypes _serverFilterTypes;

        /// <summary>
        /// Collection of the hosted VMs in the group
        /// </summary>
        private IReadOnlyList<HostedVirtualMachine> _virtualMachineDiscoveryFilters = Array.Empty<HostedVirtualMachine>();

        /// <summary>
        /// For JSON serialization
        /// </summary>
        public MachineGroup()
        {
            // Every flag bit is set for JSON-created groups, so a request that omits
            // ServerFilterTypes includes all server types.
            this._serverFilterTypes = (ServerFilterTypes)(-1);
        }

        /// <summary>
        /// Discovery filters and hosted VMs are not taken here; callers set them through the
        /// properties afterwards.
        /// </summary>
        internal MachineGroup(ConnectionMethod connectionMethod, string creator, Guid? credentialId, string description, bool isBuiltIn,
                              bool isReadOnly, int id, string name, string path, ServerFilterTypes serverFilterTypes, Links links)
        {
            this._connectionMethod = connectionMethod;
            this._creator = creator;
            this._credentialId = credentialId;
            this._description = description;
            this._isBuiltIn = isBuiltIn;
            this._isReadOnly = isReadOnly;
            this._id = id;
            this._name = name;
            this._path = path;
            this._serverFilterTypes = serverFilterTypes;
            this._links = links;
        }

        /// <summary>
        ///     The method of how the core will connect to discovered machines.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ConnectionMethod ConnectionMethod
        {
            get
            {
                return this._connectionMethod;
            }

            set
            {
                this._connectionMethod = value;
            }
        }

        /// <summary>
        ///     The name of the user that created this machine group.
        /// </summary>
        public string Creator
        {
            get
            {
                return this._creator;
            }
        }

        /// <summary>
        ///     The identity of the credential used to perform typical machine operations, e.g. file transfer and remote
        ///     registration.
        /// </summary>
        /// <remarks>
        ///     Default value is <b>null</b>.
        ///     <para>User null value to use the default identity credential.</para>
        /// </remarks>
        public Guid? CredentialId
        {
            get
            {
                return this._credentialId;
            }

            set
            {
                this._credentialId = value;
            }
        }

        /// <summary>
        ///     A description for the machine group.
        /// </summary>
        public string Description
        {
            get
            {
                return this._description;
            }

            set
            {
                this._description = value;
            }
        }

        /// <summary>
        ///     Gets or sets the discovery filters for this machine group.
        /// </summary>
        public IReadOnlyList<DiscoveryFilter> DiscoveryFilters
        {
            get
            {
                return this._discoveryFilters;
            }

            set
            {
                this._discoveryFilters = value;
            }
        }

        /// <summary>
        ///     The identity of the machine group.
        /// </summary>
        /// <remarks>Range 0 through int.MaxValue</remarks>
        public int Id
        {
            get { return this._id; }
        }

        /// <summary>
        ///     True when this machine group is built into the product and cannot be deleted.
        /// </summary>
        public bool IsBuiltIn
        {
            get { return this._isBuiltIn; }
        }

        /// <summary>
        ///     True when this machine group cannot be changed.
        /// </summary>
        public bool IsReadOnly
        {
            get { return this._isReadOnly; }
        }

        /// <summary>
        /// Set only by the internal constructor, so groups read from a request have null links.
        /// </summary>
        public Links Links
        {
            get { return this._links; }
        }

        /// <summary>
        ///     Human-friendly unique identifier for machine group.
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
        ///     Gets or sets the folder in which to organize machine groups.
        /// </summary>
        public string Path
        {
            get
            {
                return this._path;
            }

            set
            {
                this._path = value;
            }
        }

        /// <summary>
        ///     Flags that indicate what types of servers to include in the machine group.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ServerFilterTypes ServerFilterTypes
        {
            get
            {
                return this._serverFilterTypes;
            }

            set
            {
                this._serverFilterTypes = value;
            }
        }

        /// <summary>
        /// Gets or sets the virtual machine discovery filters. The list will never be null. When set to null, we
        /// update to an empty list.
        /// </summary>
        public IReadOnlyList<HostedVirtualMachine> VirtualMachineDiscoveryFilters
        {
            get
            {
                return this._virtualMachineDiscoveryFilters;
            }

            set
            {
                // Null is replaced with an empty array so Validate and callers can enumerate
                // without a null check.
                this._virtualMachineDiscoveryFilters = value ?? Array.Empty<HostedVirtualMachine>();
            }
        }

        /// <summary>
        /// Collects every failure instead of stopping at the first, so one response can report
        /// Name, length and child-filter issues together.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var validationResults = new List<ValidationResult>();

            if (string.IsNullOrWhiteSpace(this._name))
            {
                validationResults.Add(
                        new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MustBeSpecified_1, "Name"),
                                new[] { "Name" }));
            }

            // Lengths are counted before trimming; a null description or path counts as length 0
            // and passes.
            if ((this._description?.Length ?? 0) > 255)
            {
                validationResults.Add(
                        new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Description", this._description, 255)));
            }

            // A null name is reported once by the blank check above and skipped here.
            if ((this._name?.Length ?? 0) > 255)
            {
                validationResults.Add(
                        new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", this._name, 255)));
            }

            if ((this._path?.Length ?? 0) > 500)
            {
                validationResults.Add(
                        new ValidationResult(
                                string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Path", this._path, 500)));
            }

            // Child filters are checked through their own Validate; DiscoveryFilters may be null,
            // since JSON does not set it unless present.
            ValidationResult validationResult = Validator.Validate(this._discoveryFilters, "DiscoveryFilters", false);
            if (validationResult != null)
            {
                validationResults.Add(validationResult);
            }

            validationResult = Validator.Validate(this._virtualMachineDiscoveryFilters, "VirtualMachineDiscoveryFilters", false);
            if (validationResult != null)
            {
                validationResults.Add(validationResult);
            }

            return validationResults;
        }

        internal static Results<MachineGroup> ToResults(IReadOnlyList<MachineGroup> machineGroups, QueryInput query, ApiController controller)
        {
            if (machineGroups.Count == 0)
            {
                return Results.Create(Array.Empty<MachineGroup>());
            }

            // As for discovery filters, the next page begins one past the highest group id in this
            // page, e.g. ids 1, 4 and 2 give machineGroupId 5.
            var nextPageId = machineGroups.Max(id => id.Id) + 1;

            var nextPageResults = controller.Url.Link(
                    "v1.0_MachineGroups",
                    new { count = query.Count, machineGroupId = nextPageId });

            return Results.Create(
                    machineGroups,
                    new Links
                    {
                            {
                                    "next",
                                    new Link(nextPageResults)
                            }
                    });
        }
    }
}
