/*
 * Read-only API view of a virtual image on a hypervisor, copied field by field from the data-layer
 * VirtualImage of the same name. ToModel builds one with a self link made from the image's
 * hypervisor id and its own id. ToResults maps a page of images and adds a next link whose marker
 * follows the largest id. Enum values are serialized as names, and the IP address is written
 * through IPAddressJsonConverter.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using System;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    public sealed class VirtualImage
    {
        #region Constructor(s)
        private readonly string _hostName;
        private readonly int _id;
        private readonly string _inventoryPath;
        private readonly IPAddress _ipAddress;
        private readonly VirtualMachineState _lastKnownPowerState;
        private readonly Links _links;
        private readonly string _name;
        private readonly ToolsRunningStatus _toolsRunningStatus;
        private readonly ToolsVersionStatus _toolsVersionStatus;
        /// <summary>
        /// The data-layer type is fully qualified because this class shares its name. Every field
        /// is copied at construction and never changes afterwards.
        /// </summary>
        private VirtualImage(MELRERO.Data.Protect.Virtual.VirtualImage virtualImage, Links links)
        {
            _id = virtualImage.Id;
            _inventoryPath = virtualImage.InventoryPath;
            _name = virtualImage.Name;
            _hostName = virtualImage.HostName;
            _lastKnownPowerState = virtualImage.LastKnownPowerState;
            _ipAddress = virtualImage.IPAddress;
            _toolsRunningStatus = virtualImage.ToolsRunningStatus;
            _toolsVersionStatus = virtualImage.ToolsVersionStatus;
            _links = links;
        }

        #endregion Constructor(s)
        #region Properties

        public string HostName => _hostName;

        public int Id => _id;

        public string InventoryPath => _inventoryPath;

        [JsonConverter(typeof(IPAddressJsonConverter))]
        public IPAddress IPAddress => _ipAddress;

        [JsonConverter(typeof(StringEnumConverter))]
        public VirtualMachineState LastKnownPowerState => _lastKnownPowerState;

        public Links Links => _links;

        public string Name => _name;

        /// <summary>
        /// Exposed as RunningStatus and VersionStatus, so these JSON names differ from the
        /// data-layer property names.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ToolsRunningStatus RunningStatus => _toolsRunningStatus;

        [JsonConverter(typeof(StringEnumConverter))]
        public ToolsVersionStatus VersionStatus => _toolsVersionStatus;

        #endregion Properties

        #region Methods

        internal static VirtualImage ToModel(MELRERO.Data.Protect.Virtual.VirtualImage virtualImage, ApiController controller)
        {
            // The route takes both the hypervisor id and the image id.
            var self = new Link(controller.Url.Link("v1.0_Hypervisors_Id_VirtualImage_Id", new { HypervisorId = virtualImage.HypervisorId, Id = virtualImage.Id }));
            return new VirtualImage(virtualImage, new Links { { "self", self } });
        }

        internal static Results<VirtualImage> ToResults(System.Collections.Generic.IReadOnlyList<MELRERO.Data.Protect.Virtual.VirtualImage> virtualImages, QueryInput query, ApiController controller)
        {
            // An empty page is returned without a next link.
            if (virtualImages.Count == 0)
            {
                return Results.Create(Array.Empty<VirtualImage>());
            }

            // The marker is one past the highest id in the page: ids 12, 15 and 13 give 16. Count
            // is copied from the query unchanged.
            var maxId = virtualImages.Max(id => id.Id) + 1;

            var nextUrl = controller.Url.Link("v1.0_Hypervisors_Id_VirtualImages", new { Count = query.Count, Marker = maxId });
            var virtualImagesModel = virtualImages.Select(image => ToModel(image, controller)).ToArray();
            return Results.Create(virtualImagesModel, new Links() { { "next", new Link(nextUrl) } });
        }

        #endregion Methods

    }
}
