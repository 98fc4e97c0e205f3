using System;
using System.Linq;
using MELRERO.Data.CatalogData;
using MELRERO.Engines.ResultEntities.Patch;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    /// Provides details on the product level currently installed on a computer and the latest product level that has been assessed for a product.
    /// </summary>
    public sealed class AssessedProductLevel
    {
        readonly string _cultureRegion;
        readonly ProductLevel _currentServicePack;
        readonly DetectedPatch[] _detectedPatches;
        readonly string _instance;
        readonly bool _isCustom;
        readonly bool _isOperatingSystem;
        readonly ProductLevel _latestServicePack;
        readonly string _name;
        readonly Guid? _uid;

        AssessedProductLevel(string cultureRegion, ProductLevel currentServicePack, DetectedPatch[] detectedPatches, string instance, bool isCustom, bool isOperatingSystem, ProductLevel latestServicePack, string name, Guid? uid)
        {
            _cultureRegion = cultureRegion;
            _currentServicePack = currentServicePack;
            _detectedPatches = detectedPatches;
            _instance = instance;
            _isCustom = isCustom;
            _isOperatingSystem = isOperatingSystem;
            _latestServicePack = latestServicePack;
            _name = name;
            _uid = uid;
        }
        /// <summary>
        /// Gets the culture region for the populated language setting of the product that was detected on the target computer.
        /// </summary>
        /// <value>
        /// The culture region for the language setting.
        /// </value>
        /// <remarks>This value is formatted by using the <see href="https://tools.ietf.org/html/bcp47">BCP 47</see> standard.</remarks>
        public string CultureRegion => _cultureRegion;
        /// <summary>
        /// Gets details on a product that has been installed on a target machine.
        /// </summary>
        /// <value>
        /// The product that has been installed on the target machine or <c>null</c>
        /// if the product metadata had no upgrade relationship to the current product level's product.
        /// </value>
        public ProductLevel CurrentServicePack => _currentServicePack;
        /// <summary>
        /// Gets a collection of details on the target's patch inventory at the time of assessment.
        /// </summary>
        /// <value>
        /// The collection of details on the target's patch inventory.
        /// </value>
        public DetectedPatch[] DetectedPatches => _detectedPatches;
        /// <summary>
        /// Gets the name of the database instance identifier (i.e. <c>MSSQLSERVER</c>) that this product or product instance is associated with.
        /// </summary>
        /// <value>
        /// The name of the product instance identifier. If this product is not an instance of another product, this returns <c>null</c>.
        /// </value>
        public string Instance => _instance;
        /// <summary>
        /// Gets a value indicating whether these product level details were created by a customer for a proprietary product release.
        /// </summary>
        /// <value>
        /// <c>true</c> if these product level details were created by a customer; otherwise, <c>false</c> if created by the vendor.
        /// </value>
        public bool IsCustom => _isCustom;
        /// <summary>
        /// Gets a value indicating whether the product that was detected on the target computer is an operating system.
        /// </summary>
        /// <value>
        /// <c>true</c> if the product is an operating system; otherwise, <c>false</c>.
        /// </value>
        public bool IsOperatingSystem => _isOperatingSystem;
        /// <summary>
        /// Gets details about a product level that represents the latest service pack or update rollup detected on the target machine.
        /// </summary>
        /// <value>
        /// Details about the newest product level that has been assessed for a product on the target machine.
        /// </value>
        public ProductLevel LatestServicePack => _latestServicePack;
        /// <summary>
        /// Gets the name of the product that was detected on the target machine.
        /// </summary>
        /// <value>
        /// The name of the product or <c>null</c> if the product name could not be determined.
        /// </value>
        public string Name => _name;
        /// <summary>
        /// Gets the unique identifier that has been assigned to the current product.
        /// </summary>
        /// <value>
        /// The unique identifier for the product or <c>null</c> if the product could not be related to a unqiue product in the catalog of assessed products.
        /// </value>
        public Guid? Uid => _uid;
        /// <summary>
        /// Converts an engine result; each detected patch is converted eagerly, so a null
        /// DetectedPatches collection on the DTO throws here.
        /// </summary>
        internal static AssessedProductLevel FromDto(AssessedProductLevelDto dto)
        {
            DetectedPatch[]     detectedPatches;

            detectedPatches = dto.DetectedPatches.Select(DetectedPatch.FromDto)
                                                 .ToArray();

            // The language LCID becomes a culture name where one is known; otherwise it stays a
            // number written as a string, or null when there is no LCID.
            return new AssessedProductLevel(CultureInfoExtensions.FindPresentationCultureName(dto.Language), ProductLevel.FromDto(dto.CurrentProductLevel), detectedPatches, dto.Instance, dto.IsCustom, dto.IsOperatingSystem, ProductLevel.FromDto(dto.LatestProductLevel), dto.Name, dto.Uid);
        }
    }
}
