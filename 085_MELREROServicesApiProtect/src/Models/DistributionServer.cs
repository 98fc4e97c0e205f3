using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using MELRERO.Data.Protect.DistributionServers;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a protected distribution server.</para>
  /// </summary>
  public sealed class DistributionServer
  {
    /// <summary>
    /// All values are stored as given; no range or null checks are made on the port or paths.
    /// </summary>
    internal DistributionServer(int id, string name, Uri synchronizePath, Uri clientPath, int? clientHttpPort, DistributionClientType clientType,
      bool autoSync, bool clientSsl, Links links)
    {
      _id = id;
      _name = name;
      _synchronizePath = synchronizePath;
      _clientPath = clientPath;
      _clientHttpPort = clientHttpPort;
      _clientType = clientType;
      _autoSync = autoSync;
      _clientSsl = clientSsl;
      _links = links;
    }

    #region Public Properties

    /// <summary>
    /// <para>Gets a boolean value indicating whether the distribution server should be updated from its ST_Server.</para>
    /// </summary>
    public Boolean AutoSync => _autoSync;

    /// <summary>
    /// <para>Gets the HTTP port, if applicable, used to communicate with the distribution server.</para>
    /// </summary>
    public Int32? ClientHttpPort => _clientHttpPort;

    /// <summary>
    /// <para>Gets the directory path, if applicable, of the distribution server.</para>
    /// </summary>
    public Uri ClientPath => _clientPath;

    /// <summary>
    /// <para>Gets a boolean value indicating whether (https) requests to the distribution server use SSL.</para>
    /// </summary>
    public Boolean ClientSsl => _clientSsl;

    /// <summary>
    /// <para>Gets the type, Folder or Http, of the distribution server.</para>
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public DistributionClientType ClientType => _clientType;

    /// <summary>
    /// <para>Gets the unique numeric identifier of the distribution server.</para>
    /// </summary>
    public Int32 Id => _id;

    /// <summary>
    /// <para>Gets the links for associated resources.</para>
    /// </summary>
    public Links Links => _links;

    /// <summary>
    /// <para>Gets unique display name of the distribution server.</para>
    /// </summary>
    public String Name => _name;

    /// <summary>
    /// <para>Gets the heartbeat synchronize URI of the distribution server.</para>
    /// </summary>
    public Uri SynchronizePath => _synchronizePath;

    #endregion Public Properties

    #region Internal Methods

    internal static DistributionServer ToModel(MELRERO.Data.Protect.DistributionServers.DistributionServer distributionServer, ApiController controller)
    {
      // The data layer's ClientAddress, HttpPort and UseSsl map to ClientPath, ClientHttpPort and
      // ClientSsl; keep this order matching the constructor's parameters.
      return new DistributionServer(distributionServer.Id, distributionServer.Name, distributionServer.SynchronizePath,
        distributionServer.ClientAddress, distributionServer.HttpPort, distributionServer.ClientType, distributionServer.AutoSync, distributionServer.UseSsl,
        BuildLinks(distributionServer, controller));
    }

    internal static Results<DistributionServer> ToResult(IReadOnlyCollection<MELRERO.Data.Protect.DistributionServers.DistributionServer> distributionServers, ApiController controller)
    {
      // Empty input returns an empty result without touching the URL helper.
      if (distributionServers.Count == 0)
      {
        return Results.Create(Array.Empty<DistributionServer>());
      }

      // The array keeps the input order, one model per distribution server.
      var output = distributionServers.Select((MELRERO.Data.Protect.DistributionServers.DistributionServer ds) => ToModel(ds, controller)).ToArray();
      return Results.Create(output);
    }

    #endregion Internal Methods

    #region Private Methods

    // Builds the links collection for a protected distribution server (has self link).
    private static Links BuildLinks(MELRERO.Data.Protect.DistributionServers.DistributionServer distributionServer, ApiController controller)
    {
      // Only a self link is published; any other related resource would need its own route name
      // here.
      return new Links
      {
        {
          "self",
          new Link(controller.Url.Link("v1.0_DistributionServers_Id", new { Id = distributionServer.Id }))
        }
      };
    }

    #endregion Private Methods

    #region Fields

    private readonly Boolean _autoSync;
    private readonly Int32? _clientHttpPort;
    private readonly Uri _clientPath;
    private readonly Boolean _clientSsl;
    private readonly DistributionClientType _clientType;
    private readonly Int32 _id;
    private readonly Links _links;
    private readonly String _name;
    private readonly Uri _synchronizePath;

    #endregion Fields
  }
}
