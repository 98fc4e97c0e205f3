using System.Collections.Generic;
using System.Linq;

using MELRERO.Data.Protect.ServicePacks.DbAccess;

namespace MELRERO.Data.Protect.ServicePacks
{
    /// <summary>
    /// Instances of this class are returned from
    /// <see cref="ProductService.GetInstallableServicePacksAsync(int, System.Threading.CancellationToken)"/>; this class is an abstraction of a
    /// service pack that is installable by Secure Transport engines and is associated with a particular catalog product
    /// in a Secure Transport deployment.
    /// </summary>
    public sealed class InstallableServicePack
    {
        /// <summary>
        /// All values are read through this accessor; the class adds no state of its own.
        /// </summary>
        readonly InstallableServicePackAccessor _accessor;

        /// <summary>
        /// Private, so instances come only from Bind.
        /// </summary>
        InstallableServicePack(InstallableServicePackAccessor accessor)
        {
            _accessor = accessor;
        }

        /// <summary>
        /// Gets the name of this service pack.
        /// </summary>
        /// <value>The name.</value>
        public string Name => _accessor.ServicePackName;

        /// <summary>
        /// Gets the ordinal of the service pack, representing its relative ordering and precedence with respect to
        /// other service packs and product levels.
        /// </summary>
        /// <value>The ordinal.</value>
        public int? Ordinal => _accessor.Ordinal;

        /// <summary>
        /// Gets the patch id.
        /// </summary>
        /// <value>The patch id.</value>
        public int PatchId => _accessor.PatchId;

        /// <summary>
        /// Gets the patch product link id.
        /// </summary>
        /// <value>The patch product link id.</value>
        public int PatchProductLinkId => _accessor.PatchProductLinkId;

        /// <summary>
        /// Gets the unique id of the product level to which this service pack belongs.
        /// </summary>
        /// <value>The linked product level id.</value>
        public int ProductLevelId => _accessor.ProductLevelId;

        /// <summary>
        /// Gets the name of the product level to which this service pack belongs.
        /// </summary>
        /// <value>The name of the linked product level.</value>
        public string ProductName => _accessor.ProductName;

        /// <summary>
        /// ToArray enumerates the accessors once and returns a detached array; an empty input gives
        /// an empty array.
        /// </summary>
        internal static InstallableServicePack[] Bind(IEnumerable<InstallableServicePackAccessor> accessors)
        {
            return accessors.Select(acc => new InstallableServicePack(acc)).ToArray();
        }
    }
}
