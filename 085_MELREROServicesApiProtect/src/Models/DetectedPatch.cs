using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Policy.Capabilities.Patch;
using MELRERO.Services.Api.Protect.Models.Export;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a patch detected on a machine.</para>
  /// </summary>
  public sealed class DetectedPatch
  {
    #region Properties

    /// <summary>
    /// <para>Gets the bulletin id.</para>
    /// </summary>
    public string BulletinId => _bulletinId;

    /// <summary>
    /// <para>Gets the name of the culture used for presentation.</para>
    /// </summary>
    public string CultureName => _cultureName;

    /// <summary>
    /// <para>Gets the Knowledge base article.</para>
    /// </summary>
    public string KB => _kb;

    /// <summary>
    /// <para>Gets the links for associated resources.</para>
    /// </summary>
    public Links Links => _links;

    /// <summary>
    /// <para>Gets the patch identifier.</para>
    /// </summary>
    public Guid PatchId => _patchId;

    /// <summary>
    /// <para>Gets the patch type.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public KnownPatchType PatchType => _patchType;

    /// <summary>
    /// <para>Gets the product identifier.</para>
    /// </summary>
    public Guid? ProductId => _productUid;

    /// <summary>
    /// <para>Gets the product name.</para>
    /// </summary>
    public string ProductName => _productName;

    /// <summary>
    /// <para>Gets the scan item identifier.</para>
    /// </summary>
    public long ScanItemId => _scanItemId;

    /// <summary>
    /// <para>Gets the scan state.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public ItemType ScanState => _scanState;

    /// <summary>
    /// <para>Gets the service pack name.</para>
    /// </summary>
    public string ServicePackName => _servicePackName;

    /// <summary>
    /// <para>Gets the vendor severity.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public PatchSeverity VendorSeverity => _vendorSeverity;

    #endregion Properties

    #region Methods

    internal static Results<DetectedPatch> ToResults(ApiController controller, IReadOnlyList<DetectedPatchDetail> patches)
    {
      // Empty input returns an empty result with no link building.
      if (patches.Count == 0)
      {
        return Results.Create(Array.Empty<DetectedPatch>());
      }

      // One model per detail item, in input order.
      return Results.Create(patches.Select((DetectedPatchDetail patch) => ToModel(controller, patch)).ToArray());
    }

    private static Links BuildLinks(ApiController controller, Guid id, string cultureName)
    {
      var download = new Link(controller.Url.Link("v1.0_PatchDownloads_Id", new { id, cultureName }));
      return new Links { { "download", download } };
    }

    /// <summary>
    /// Service packs get no links at all, so Links is null for them rather than an empty
    /// collection.
    /// </summary>
    private static DetectedPatch ToModel(ApiController controller, DetectedPatchDetail detail)
    {
      if (detail.IsServicePack)
      {
        return new DetectedPatch(detail, null);
      }

      // The download link takes the patch ID and the presentation culture name, the same name the
      // constructor stores in CultureName.
      return new DetectedPatch(detail, BuildLinks(controller, detail.PatchUid, detail.LanguageId.FindPresentationCultureName()));
    }

    #endregion Methods

    #region Constructor

    /// <summary>
    /// Links may be null; every other value is copied straight from the detail record.
    /// </summary>
    private DetectedPatch(DetectedPatchDetail detectedPatchDetail, Links links)
    {
      _bulletinId = detectedPatchDetail.BulletinId;
      _kb = detectedPatchDetail.KB;
      _patchId = detectedPatchDetail.PatchUid;
      _patchType = detectedPatchDetail.PatchTypeDescription;
      _productUid = detectedPatchDetail.ProductUid;
      _productName = detectedPatchDetail.ProductName;
      _scanItemId = detectedPatchDetail.UniqueId;
      _scanState = detectedPatchDetail.ScanState;
      _servicePackName = detectedPatchDetail.ServicePackName;
      _vendorSeverity = detectedPatchDetail.VendorSeverity;
      _links = links;
      // Computed again from LanguageId, so it always matches the culture used in the download
      // link.
      _cultureName = detectedPatchDetail.LanguageId.FindPresentationCultureName();
    }

    #endregion Constructor

    #region Private Fields

    private readonly string _bulletinId;
    private readonly string _cultureName;
    private readonly string _kb;
    private readonly Links _links;
    private readonly Guid _patchId;
    private readonly KnownPatchType _patchType;
    private readonly string _productName;
    private readonly Guid? _productUid;
    private readonly long _scanItemId;
    private readonly ItemType _scanState;
    private readonly string _servicePackName;
    private readonly PatchSeverity _vendorSeverity;

    #endregion Private Fields
  }
}
