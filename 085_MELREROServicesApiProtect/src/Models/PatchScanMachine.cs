using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using MELRERO.Data.Protect.Patches;

namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// <para>Represents a machine used in patch scanning.</para>
  /// </summary>
  public sealed class PatchScanMachine
  {
    /// <summary>
    /// <para>Default constructor.</para>
    /// </summary>
    public PatchScanMachine()
    {
    }

    /// <summary>
    /// Every value is copied from the summary; counts and the error number stay null when the
    /// summary has none.
    /// </summary>
    internal PatchScanMachine(PatchScanMachineSummary patchScanMachineSummary, Links links)
    {
      _completedOn = patchScanMachineSummary.CompletedOn;
      _dnsName = patchScanMachineSummary.DnsName;
      _domain = patchScanMachineSummary.Domain;
      _errorDescription = patchScanMachineSummary.ErrorDescription;
      _errorNumber = patchScanMachineSummary.ErrorNumber;
      _id = patchScanMachineSummary.Id;
      _installedPatchCount = patchScanMachineSummary.InstalledPatches;
      _missingPatchCount = patchScanMachineSummary.MissingPatches;
      _missingServicePackCount = patchScanMachineSummary.MissingServicePacks;
      _name = patchScanMachineSummary.Name;
      _virtualMachinePath = patchScanMachineSummary.VirtualMachinePath;
      _virtualServer = patchScanMachineSummary.VirtualServerName;
      _links = links;
    }

    #region Public Properties

    /// <summary>
    /// <para>Gets the date and time that the scan for this machine finished.</para>
    /// </summary>
    public DateTime CompletedOn => _completedOn;

    /// <summary>
    /// <para>Gets the DNS name of this machine.</para>
    /// </summary>
    public string DnsName => _dnsName;

    /// <summary>
    /// <para>Gets the domain of this machine.</para>
    /// </summary>
    public string Domain => _domain;

    /// <summary>
    /// <para>Gets the error description identifying a problem in scanning the machine.</para>
    /// </summary>
    public string ErrorDescription => _errorDescription;

    /// <summary>
    /// <para>Gets the error number identifying a problem in scanning the machine.</para>
    /// </summary>
    public Int16? ErrorNumber => _errorNumber;

    /// <summary>
    /// <para>Gets the ID, less than or equal to 64 characters, of the machine.</para>
    /// </summary>
    public Int32 Id => _id;

    /// <summary>
    /// <para>Gets the number of installed patches on this machine.</para>
    /// </summary>
    public Int32? InstalledPatchCount => _installedPatchCount;

    /// <summary>
    /// <para>Gets the links attached to this resource.</para>
    /// </summary>
    public Links Links => _links;

    /// <summary>
    /// <para>Gets the number of missing patches on this machine.</para>
    /// </summary>
    public Int32? MissingPatchCount => _missingPatchCount;

    /// <summary>
    /// <para>Gets the number of missing service packs on this machine.</para>
    /// </summary>
    public Int32? MissingServicePackCount => _missingServicePackCount;

    /// <summary>
    /// <para>Gets the name of this machine.</para>
    /// </summary>
    public string Name => _name;

    /// <summary>
    /// <para>Gets the virtual machine path of this machine detail.</para>
    /// </summary>
    public string VirtualMachinePath => _virtualMachinePath;

    /// <summary>
    /// <para>Gets the name of the virtual server hosting this machine.</para>
    /// </summary>
    public string VirtualServer => _virtualServer;

    #endregion Public Properties

    #region Private Methods

    internal static PatchScanMachine ToModel(PatchScanMachineSummary summary, Guid scanId, ApiController controller)
    {
      // The patches link needs both the scan ID and this machine's ID.
      var patches = new Link(controller.Url.Link("v1.0_PatchScans_MachinesId_Patches", new { scanId, machineId = summary.Id }));
      Links links = new Links { { "patches", patches } };

      return new PatchScanMachine(summary, links);
    }

    internal static Results<PatchScanMachine> ToResult(IReadOnlyList<PatchScanMachineSummary> scanMachines, QueryInput query, Guid scanId, ApiController controller)
    {
      // Empty page returns no next link, which signals the end of paging.
      if (scanMachines.Count == 0)
      {
        return Results.Create(Array.Empty<PatchScanMachine>());
      }

      var output = scanMachines.Select((PatchScanMachineSummary scanMachine) => ToModel(scanMachine, scanId, controller)).ToArray();
      // The next page starts after the last machine's Id, so the input must be sorted by Id
      // ascending; e.g. last Id 41 gives startValue 42.
      int startValue = scanMachines[scanMachines.Count - 1].Id + 1;
      // The next link keeps the caller's page size from query.Count.
      string requestUri = controller.Url.Link("v1.0_PatchScans_Machines", new { count = query.Count, startValue });

      // A next link is added to every non-empty page, even a short last one, so the final page is
      // only known when a request returns empty.
      return Results.Create(output, new Links() { { "next", new Link(requestUri) } });
    }

    #endregion Private Methods

    #region Private Fields

    private readonly DateTime _completedOn;
    private readonly string _dnsName;
    private readonly string _domain;
    private readonly string _errorDescription;
    private readonly Int16? _errorNumber;
    private readonly Int32 _id;
    private readonly Int32? _installedPatchCount;
    private readonly Links _links;
    private readonly Int32? _missingPatchCount;
    private readonly Int32? _missingServicePackCount;
    private readonly string _name;
    private readonly string _virtualMachinePath;
    private readonly string _virtualServer;

    #endregion Private Fields
  }
}
