/*
 * Carries one virtual machine entry of a machine group through the API. The internal constructor
 * and ToHostedVirtualSystem fill it from a HostedVirtualSystem, while the public constructor and
 * setters let a request body populate it. Validate runs the server-name and inventory-path checks
 * and returns every failure together. ToResults maps a page of entries: each entry gets a self
 * link built by BuildLinks, and the page gets a next link whose marker follows the largest id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    public sealed class HostedVirtualMachine : IValidatableObject
    {
        #region Constructor(s)

        /// <summary>
        /// Leaves Id at 0, Category at its default value and Links null; only the settable
        /// properties can be filled afterwards.
        /// </summary>
        public HostedVirtualMachine()
        {
        }

        /// <summary>
        /// InventoryPath is assigned through its property, which writes the same backing field as
        /// the other assignments.
        /// </summary>
        internal HostedVirtualMachine(int id, string serverName,  DiscoveryFilterType category, Guid? adminCredentialId, string inventoryPath, string note, Links links)
        {
            _id = id;
            _serverName = serverName;
            _category = category;
            _adminCredentialId = adminCredentialId;
            InventoryPath = inventoryPath;
            _note = note;
            _links = links;
        }

        #endregion Constructor(s)

        #region Properties

        public Guid? AdminCredentialId
        {
            get { return _adminCredentialId; }
            set { _adminCredentialId = value; }
        }

        [JsonConverter(typeof(StringEnumConverter))]
        public DiscoveryFilterType Category => _category;

        public int Id => _id;

        /// <summary>
        /// Inventory path of the virtual machine resolved in the case of computing resources (cluster, pool, resource pool)
        /// </summary>
        public string InventoryPath
        {
            get { return _inventoryPath; }
            set { _inventoryPath = value; }
        }

        public Links Links => _links;

        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The server-name check runs before the inventory-path check, so the list holds zero, one
        /// or two results in that order.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var errors = new System.Collections.Generic.List<ValidationResult>();
            var serverNameError = ValidateServerName();
            if (serverNameError != null)
                errors.Add(serverNameError);

            var inventoryPathErrors = ValidateInventoryPath();
            if (inventoryPathErrors != null)
                errors.Add(inventoryPathErrors);

            return errors;
        }

        internal static Links BuildLinks(int id, int discoveryFilterId, ApiController controller)
        {
            // The route's Id receives the group id and DiscoveryFilterId receives the entry's own
            // id, so both must be in the right argument order.
            var self =  controller.Url.Link("v1.0_MachineGroups_Id_VirtualMachineDiscoveryFilters_Id", new { Id = id, DiscoveryFilterId = discoveryFilterId });
            return new Links { { "self", new Link(self) } };
        }

        internal static HostedVirtualMachine ToHostedVirtualSystem(int groupId, HostedVirtualSystem hostedVm, ApiController controller)
        {
            // A missing OnlineCredential gives a null AdminCredentialId, but HostingServer is
            // dereferenced directly and must be non-null.
            return new HostedVirtualMachine(hostedVm.Id, hostedVm.HostingServer.Name, hostedVm.HostingServer.Category, hostedVm.OnlineCredential?.Uid, hostedVm.InventoryPath, hostedVm.Note, BuildLinks(groupId, hostedVm.Id, controller));
        }

        internal static Results<HostedVirtualMachine> ToResults(QueryInput query, int id, System.Collections.Generic.IReadOnlyList<HostedVirtualSystem> filters, ApiController controller)
        {
            // An empty page is returned without a next link.
            if (filters.Count == 0)
            {
                return Results.Create(Array.Empty<HostedVirtualMachine>());
            }
            // The marker is one past the largest id in the page, whatever the order of the items:
            // ids 4, 9 and 6 give marker 10. The next link carries the query's Count unchanged.
            var maxId = filters.Max(item => item.Id) + 1;
            var nextUrl = controller.Url.Link("v1.0_MachineGroups_Id_VirtualMachineDiscoveryFilters", new { Count = query.Count, Marker = maxId });
            var filtersModel = filters.Select(filter => ToHostedVirtualSystem(id, filter, controller)).ToArray();
            return Results.Create(filtersModel, new Links() { { "next", new Link(nextUrl) } });
        }

        private ValidationResult ValidateInventoryPath()
        {
            // Only null or empty fails here; unlike ServerName, a whitespace-only path passes, and
            // the result names no member.
            if (!string.IsNullOrEmpty(_inventoryPath))
                return null;
            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, nameof(InventoryPath), _inventoryPath));
        }

        private ValidationResult ValidateServerName()
        {
            // Null, empty and whitespace-only names all fail, and the result names ServerName as
            // the offending member.
            if (!string.IsNullOrWhiteSpace(ServerName))
                return null;

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, nameof(ServerName)), new[] { nameof(ServerName) });
        }

        #endregion Methods

        #region Private Fields

        private readonly DiscoveryFilterType _category;
        private readonly int _id;
        private Guid? _adminCredentialId;
        private string _inventoryPath;
        private readonly Links _links;
        private string _note;
        private string _serverName;

        #endregion Private Fields
    }
}
