using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.Data.Protect.DistributionServers;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a range of IP addresses and its association with distribution servers.</para>
  /// </summary>
  public sealed class IPRange
  {
    internal IPRange(int id, System.Net.IPAddress lowerBound, System.Net.IPAddress upperBound, int primaryServerId, int? secondaryServerId, Links links)
    {
      _id = id;
      _lowerBound = lowerBound;
      _upperBound = upperBound;
      _primaryServerId = primaryServerId;
      _secondaryServerId = secondaryServerId;
      _links = links;
    }

    #region Public Properties

    /// <summary>
    /// <para>Gets the unique numeric identifier of the distribution IP range.</para>
    /// </summary>
    public int Id => _id;

    /// <summary>
    /// <para>Gets the links for associated resources.</para>
    /// </summary>
    public Links Links => _links;

    /// <summary>
    /// <para>Gets the lower bound IP address of the distribution IP range.</para>
    /// </summary>
    [JsonConverter(typeof(IPAddressJsonConverter))]
    public System.Net.IPAddress LowerBound => _lowerBound;

    /// <summary>
    /// <para>Gets the identifier of the distribution server that handles conflicts for this IP range.</para>
    /// </summary>
    public int PrimaryServerId => _primaryServerId;

    /// <summary>
    /// <para>Gets the identifier of the distribution server that handles non-conflicting requests for this IP range.</para>
    /// </summary>
    public int? SecondaryServerId => _secondaryServerId;

    /// <summary>
    /// <para>Gets the upper bound IP address of the distribution IP range.</para>
    /// </summary>
    [JsonConverter(typeof(IPAddressJsonConverter))]
    public System.Net.IPAddress UpperBound => _upperBound;

    #endregion Public Properties

    #region Internal Methods

    internal static IPRange ToModel(ApiController controller, MELRERO.Data.Protect.DistributionServers.IPRange ipRange)
    {
      // Bounds are passed through as IPAddress objects and written as strings by
      // IPAddressJsonConverter.
      return new IPRange(ipRange.Id, ipRange.LowerBound, ipRange.UpperBound, ipRange.PrimaryServerId, ipRange.SecondaryServerId, BuildLinks(controller, ipRange));
    }

    internal static IReadOnlyList<IPRange> ToResult(ApiController controller, IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.IPRange> ipRanges)
    {
      // An empty input returns the shared empty array and builds no links.
      if (ipRanges.Count == 0)
      {
        return Array.Empty<IPRange>();
      }

      // ToArray runs the mapping once here, so link generation happens before the list is
      // returned.
      return ipRanges.Select((MELRERO.Data.Protect.DistributionServers.IPRange ipr) => ToModel(controller, ipr)).ToArray();
    }

    #endregion Internal Methods

    #region Private Methods

    // Builds the links collection for a protected distribution IP Range (has self, primarydistributionserver and secondarydistributionserver links).
    private static Links BuildLinks(ApiController controller, MELRERO.Data.Protect.DistributionServers.IPRange ipRange)
    {
      // Self and primary links are always present because PrimaryServerId is non-nullable.
      var links = new Links
      {
        {
          "self",
          new Link(controller.Url.Link("v1.0_DistributionIPRanges_Id", new { Id = ipRange.Id }))
        },
        {
          "primarydistributionserver",
          new Link(controller.Url.Link("v1.0_DistributionServers_Id", new { Id = ipRange.PrimaryServerId }))
        }
      };

      // The secondary server is optional; its link is added only when an ID is present, so clients
      // must not expect the key.
      if (ipRange.SecondaryServerId.HasValue)
      {
        links.Add("secondarydistributionserver", new Link(controller.Url.Link("v1.0_DistributionServers_Id", new { Id = ipRange.SecondaryServerId.Value })));
      }

      return links;
    }

    #endregion Private Methods

    #region Fields

    private readonly Int32 _id;
    private readonly Links _links;
    private readonly System.Net.IPAddress _lowerBound;
    private readonly Int32 _primaryServerId;
    private readonly Int32? _secondaryServerId;
    private readonly System.Net.IPAddress _upperBound;

    #endregion Fields
  }
}
