using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.Core;
using MELRERO.Data.Protect.Virtual;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a protected hypervisor.</para>
  /// </summary>
  public sealed class Hypervisor
  {
    /// <summary>
    /// <para>Protected hypervisor constructor (ESX/Hypervisor).</para>
    /// </summary>
    private Hypervisor(int id, string name, IPAddress ipaddress, string hostSystemName, string certificateThumbprint, bool isInMaintenanceMode, Links links)
    {
      _id = id;
      _name = name;
      // A null address stays null rather than throwing, so the serialized IPAddress is then null.
      _IPAddress = ipaddress?.ToString();
      _hostSystemName = hostSystemName;
      _isInMaintenanceMode = isInMaintenanceMode;
      _links = links;
      _certificateThumbprint = certificateThumbprint;
    }

    /// <summary>
    /// <para>Protected hypervisor constructor (ESX).</para>
    /// </summary>
    private Hypervisor(int id, string name, int port, IPAddress ipaddress, string hostSystemName, string certificateThumbprint, bool isInMaintenanceMode, Guid? credentialId, Links links)
      : this(id, name, ipaddress, hostSystemName, certificateThumbprint, isInMaintenanceMode, links)
    {
      // Only the standalone (ESX) form sets a port and credential; a vCenter-managed instance
      // leaves both null.
      _port = port;
      _credentialId = credentialId;
    }

    /// <summary>
    /// <para>Protected hypervisor constructor (vCenter).</para>
    /// </summary>
    private Hypervisor(int id, string name, int? vCenterServerId, IPAddress ipaddress, string hostSystemName, string certificateThumbprint, bool isInMaintenanceMode, Links links)
      : this(id, name, ipaddress, hostSystemName, certificateThumbprint, isInMaintenanceMode, links)
    {
      // Only the managed form sets the vCenter identifier; the standalone form leaves it null.
      _vCenterServerId = vCenterServerId;
    }

    /// <summary>
    /// <para>Gets the SSL certificate thumbprint on the hypervisor system.</para>
    /// </summary>
    public string CertificateThumbprint => _certificateThumbprint;

    /// <summary>
    /// <para>Gets the credential identifier that is used to connect to ESX.</para>
    /// </summary>
    public Guid? CredentialId => _credentialId;

    /// <summary>
    /// <para>Gets the host system name in vCenter.</para>
    /// </summary>
    public string HostSystemName => _hostSystemName;

    /// <summary>
    /// <para>Gets the hypervisor's identifier.</para>
    /// </summary>
    public int Id => _id;

    /// <summary>
    /// <para>Gets the hypervisor's network address.</para>
    /// </summary>
    public string IPAddress => _IPAddress;

    /// <summary>
    /// <para>Gets the status whether the hypervisor is in maintenance mode for the currently applicable ST_Server.</para>
    /// </summary>
    public bool IsInMaintenanceMode => _isInMaintenanceMode;

    /// <summary>
    /// <para>Gets the links for associated resources.</para>
    /// </summary>
    public Links Links => _links;

    /// <summary>
    /// <para>Gets the hypervisor's name.</para>
    /// </summary>
    public string Name => _name;

    /// <summary>
    /// <para>Gets the port that is used to connect to ESX.</para>
    /// </summary>
    public int? Port => _port;

    /// <summary>
    /// <para>Gets the identifier of the vCenter that manages the hypervisor.</para>
    /// </summary>
    public int? VCenterServerId => _vCenterServerId;


    // Transforms a HypervisorFacade into Hypervisor instance.
    internal static Hypervisor ToModel(HypervisorFacade facade, ApiController controller)
    {
      var links = BuildLinks(facade, controller);
      var h = facade.Hypervisor;

      // Managed hosts are reached through their vCenter, so they get the vCenter constructor and
      // no port or credential.
      if (facade.Hypervisor.IsManaged)
      {
        return new Hypervisor(
          h.Id,
          h.Name,
          h.VCenterServerId,
          h.IPAddress,
          h.HostSystemName,
          ConvertExtensions.ToHexString(h.GetCertificateThumbprint()),
          h.IsInMaintenanceMode,
          links);
      }

      // Standalone hosts read facade.ServerCredential.Uid, so the facade must carry a credential
      // here or this line throws.
      return new Hypervisor(
        h.Id,
        h.Name,
        h.Port,
        h.IPAddress,
        h.HostSystemName,
        ConvertExtensions.ToHexString(h.GetCertificateThumbprint()),
        h.IsInMaintenanceMode,
        facade.ServerCredential.Uid,
        links);
    }

    /// <summary>
    /// Maps every facade in order; the result holds one model per input item.
    /// </summary>
    internal static Results<Hypervisor> ToResults(IReadOnlyList<HypervisorFacade> hypervisors, ApiController controller)
    {
      // An empty list returns a fresh empty array without calling the controller's URL helper.
      if (hypervisors.Count == 0)
      {
        return Results.Create(Array.Empty<Hypervisor>());
      }
      return Results.Create(hypervisors.Select((HypervisorFacade hypervisor) => ToModel(hypervisor, controller)).ToArray());
    }

    #region Private Methods

    // Builds the links collection for a Hypervisor.
    private static Links BuildLinks(HypervisorFacade facade, ApiController controller)
    {
      var self = new Link(controller.Url.Link("v1.0_Hypervisors_Id", new { Id = facade.Hypervisor.Id }));
      var images = new Link(controller.Url.Link("v1.0_Hypervisors_Id_VirtualImages", new { Id = facade.Hypervisor.Id }));

      // Managed hypervisors get only self and images links; the usedby link is added only for
      // standalone ones.
      if (facade.Hypervisor.IsManaged)
      {
        return new Links { { "self", self }, { "images", images } };
      }

      var usedBy = new Link(controller.Url.Link("v1.0_Hypervisors_Id_UsedBy", new { Id = facade.Hypervisor.Id }));

      return new Links { { "self", self }, { "images", images }, { "usedby", usedBy } };
    }

    #endregion Private Methods

    #region Private Fields

    private readonly string _certificateThumbprint;
    private readonly Guid? _credentialId;
    private readonly string _hostSystemName;
    private readonly int _id;
    private readonly string _IPAddress;
    private readonly bool _isInMaintenanceMode;
    private readonly Links _links;
    private readonly string _name;
    private readonly int? _port;
    private readonly int? _vCenterServerId;

    #endregion Private Fields
  }
}
