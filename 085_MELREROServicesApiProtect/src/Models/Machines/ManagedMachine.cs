using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.Services.Api.Protect.Models.Machines
{
    /// <summary>
    /// Represents an instance of a managed machine.
    /// </summary>
    public sealed class ManagedMachine
    {
        private readonly string _assignedGroup;
        private readonly ConnectionMethod _connectionMethod;
        private readonly string _consoleName;
        private readonly string _dnsName;
        private readonly string _domain;
        private readonly int _id;
        private readonly IPAddress _ipAddress;
        private readonly Links _links;
        private readonly string _name;
        private readonly string _virtualMachinePath;
        private readonly string _virtualServer;

        /// <summary>
        /// Copies every summary field once; all fields are readonly, so the model does not change
        /// after it is built.
        /// </summary>
        private ManagedMachine(MachineSummary summary, Links links)
        {
             _id = summary.ManagedMachineId;
        _name = summary.MachineName;
        _dnsName = summary.DnsName;
        _domain = summary.Domain;
        _ipAddress = summary.IPAddress;
        _virtualMachinePath = summary.Path;
        _virtualServer = summary.VirtualServerName;
        _consoleName = summary.Console;
        _connectionMethod = (ConnectionMethod)summary.ConnectionMethod;
        _assignedGroup = summary.AssignedGroup;

            _links = links;
        }

        /// <summary>
        /// The group the managed machine is assigned to.
        /// </summary>
        public string AssignedGroup => _assignedGroup;

        /// <summary>
        /// How the managed machine was initially resolved.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ConnectionMethod ConnectionMethod => _connectionMethod;

        /// <summary>
        /// The console where this managed machine was discovered.
        /// </summary>
        public string ConsoleName => _consoleName;

        /// <summary>
        /// The DNS name of the managed machine.
        /// </summary>
        public string DnsName => _dnsName;

        /// <summary>
        /// The domain of the managed machine.
        /// </summary>
        public string Domain => _domain;

        /// <summary>
        /// The ID of the managed machine.
        /// </summary>
        public int Id => _id;

        /// <summary>
        /// The IP address of the managed machine.
        /// </summary>
        [JsonConverter(typeof(IPAddressJsonConverter))]
        public IPAddress IPAddress => _ipAddress;

        /// <summary>
        /// The links associated with the managed machine.
        /// </summary>
        public Links Links => _links;

        /// <summary>
        /// The name of the managed machine.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// The path to the managed machine.
        /// </summary>
        public string VirtualMachinePath => _virtualMachinePath;

        /// <summary>
        /// Gets the name of the virtual server that owns the virtual machine. Returns empty string if the managed machine is a non-virtual
        /// machine
        /// </summary>
        public string VirtualServer => _virtualServer;

        internal static ManagedMachine ToModel(MachineSummary summary, ApiController controller)
        {
            return new ManagedMachine(summary, BuildLinks(controller, summary));
        }

        /// <summary>
        /// Builds one page of machines plus a "next" link that resumes after the highest ID on this
        /// page.
        /// </summary>
        internal static Results<ManagedMachine> ToResults(
            IReadOnlyList<MachineSummary> summaries,
            QueryInputIPNameDomain query,
            ApiController controller)
        {
            // An empty page returns no next link, which tells the client that paging has finished.
            if (summaries.Count == 0)
            {
                return Results.Create(Array.Empty<ManagedMachine>());
            }

            Func<MachineSummary, ManagedMachine> transform = summary =>
            {
                return new ManagedMachine(summary, BuildLinks(controller, summary));
            };
            // The array is built before the next ID is computed; both use the same summaries list.
            ManagedMachine[] machines = summaries.Select(transform).ToArray();

            //
            // The search order is by the ID. To build the nextLink, we need the maximum ID value
            // in the current set of managed machines and add 1 to it for the next starting position.
            //
            int nextId = summaries.Max(id => id.ManagedMachineId) + 1;

            //
            // 'next' link copies the entire query so the next call maintains all arguments across API calls.
            // e.g server://v1.0/machines?domain=east1&name=Win7x86Proc*&ipAddress=172.*&start=100&count=100
            // Only IPAddress, Name, and Domain values can be used to prefix search if wildcard was used on the end.
            //
            string nextLink = controller.Url
                .Link(
                    "v1.0_Machines",
                    new
                    {
                        count = query.Count,
                        start = nextId,
                        domain = query.Domain?.Trim(),
                        name = query.Name?.Trim(),
                        ipAddress = query.IPAddress?.Trim()
                    });

            // The next link is always added when the page is non-empty, even if the page holds
            // fewer than Count items, so the client may make one further request that comes back
            // empty.
            return Results.Create(machines, new Links { { "next", new Link(nextLink) } });
        }

        private static Links BuildLinks(ApiController controller, MachineSummary summary)
        {
            // Each machine gets its own self link built from its ID, for example .../machines/42.
            var selfLink = new Link(controller.Url.Link("v1.0_Machines_Id", new { id = summary.ManagedMachineId }));
            return new Links { { "self", selfLink } };
        }
    }
}
