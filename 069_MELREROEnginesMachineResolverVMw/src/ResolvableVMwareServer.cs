/*
 * Resolves the virtual machines on one VMware server. ResolveAsync stores the resolver and
 * excluder in fields that every later step reads. EnumerateHostedVmsAsync then connects with the
 * container credential and lists all VMs. If images were added beforehand, only those are matched;
 * otherwise every listed VM is resolved. Each VM becomes a VMwareHostedMachine that is either
 * handed to a ResolvableMachine for its guest or published at once with an error code. Connection
 * failures are published for each image or as one container result.
 */
namespace MELRERO.Engines.MachineResolver.VMware;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Engines;
using MELRERO.Virtual.Vim;
using MELRERO.Data.Services.Machines;

public sealed class ResolvableVMwareServer : ContainerResolvableEntity
{
  /// <summary>
  /// Shared by all instances, so only one server connection and enumeration runs at a time in the
  /// process.
  /// </summary>
  private static readonly SemaphoreSlim _serverLock = new(1, 1);
  /// <summary>
  /// Any server version up to 5.1 with any build falls in the unsupported range. For example, 5.1
  /// and 5.1.2 compare lower or equal, while 5.5 does not.
  /// </summary>
  private static readonly Version LatestUnsupportedVersion = new(5, 1, int.MaxValue);

  private readonly List<ResolvableVMwareHostedImage> _virtualMachinesToResolve = [];
  private readonly Byte[] _certificateThumbprint;
  private readonly Int32 _port;
  private readonly String _serverName;
  private IExcluder? _excluder;
  /// <summary>
  /// Both are set by ResolveAsync and later read with the null-forgiving operator, so no resolution
  /// step may run before it.
  /// </summary>
  private Resolver? _resolver;

  public ResolvableVMwareServer(String name, String serverName, Byte[] certificateThumbprint, Int32 port, Credential? onlineCredential, Credential containerCredential,
    ConnectionMethod connectionMethod, PropertyBag? extendedProperties)
    : base(name, onlineCredential, containerCredential, connectionMethod, extendedProperties)
  {
    Argument.NotNull(containerCredential, nameof(containerCredential));

    this._serverName = serverName;
    this._port = port;
    this._certificateThumbprint = certificateThumbprint;
  }

  public IExcluder? Excluder => this._excluder;

  public IReadOnlyList<ResolvableVMwareHostedImage> HostedImages => this._virtualMachinesToResolve;

  public Int32 Port => this._port;

  public String ServerName => this._serverName;

  public void AddVirtualMachineToResolve(ResolvableVMwareHostedImage candidateImage)
  {
    Argument.NotNull(candidateImage, nameof(candidateImage));

    this._virtualMachinesToResolve.Add(candidateImage);
  }

  public Byte[] GetCertificateThumbprint()
  {
    return this._certificateThumbprint;
  }

  /// <summary>
  /// Connection errors arrive as VMwareResolutionException and are published rather than thrown.
  /// </summary>
  public override async Task ResolveAsync(Resolver resolver, IExcluder? excluder)
  {
    Argument.NotNull(resolver, nameof(resolver));

    this._resolver = resolver;
    this._excluder = excluder;

    await this.ResolveVirtualMachinesAsync().ConfigureAwait(false);
  }

  /// <summary>
  /// Matches each requested image against the listed VMs. It starts a resolution for each match and
  /// publishes a VirtualMachineNotFound result for each miss. It returns the number of matches,
  /// which the caller uses as the server's VM count.
  /// </summary>
  private async Task<Int32> ApplyVmSelectionAsync(IList<VirtualMachine> vms)
  {
    List<Task> resolutionTasks = [];
    Int32 newVmCount = 0;

    // Only resolve the VMs specified by the candidate images
    foreach (ResolvableVMwareHostedImage imageToResolve in this._virtualMachinesToResolve)
    {
      String? targetInventoryPath = imageToResolve.InventoryPath;
      String? uuid = imageToResolve.Uuid;
      // Inventory path is compared first and UUID only as a fallback, both case-insensitively. Two
      // images that match the same VM each start a resolution and each add to the count.
      VirtualMachine? targetVm = vms.FirstOrDefault(item => String.Equals(item.InventoryPath, targetInventoryPath, StringComparison.OrdinalIgnoreCase)) ??
                                    (String.IsNullOrEmpty(uuid) ? null : vms.FirstOrDefault(item => String.Equals(item.Config.Uuid, uuid, StringComparison.OrdinalIgnoreCase)));

      if (targetVm != null)
      {
        ++newVmCount;
        resolutionTasks.Add(this.ResolveVirtualMachineAsync(targetVm, imageToResolve.OnlineCredential, imageToResolve.ExtendedProperties));

        continue;
      }

      // An unmatched image is reported with only its own data: template false, power state
      // Unknown, and Guid.Empty when no UUID was given. A non-empty UUID must parse as a GUID, or
      // Guid.Parse throws.
      VMwareHostedMachine hostedMachine = new(imageToResolve.Name, targetInventoryPath!, false, this._serverName, this._port, this._certificateThumbprint,
        VMPowerState.Unknown, String.IsNullOrEmpty(uuid) ? Guid.Empty : Guid.Parse(uuid), this.ConnectionMethod, imageToResolve.ExtendedProperties) { ServerCredential = this.ContainerCredential };

      hostedMachine.RealMachine = new RealMachine(hostedMachine.Name, null!, imageToResolve.ExtendedProperties);
      hostedMachine.RealMachineError = VMwareResolutionExceptionFactory.Create(VMwareResolutionErrorCode.VirtualMachineNotFound);
      this.PublishResult(new VMwareServerResolutionResult(hostedMachine, hostedMachine.RealMachineError));
    }

    // Results reach the resolver through PublishResult, so these tasks are awaited only for
    // completion, and only those still running.
    await Task.WhenAll(resolutionTasks.Where(t => !t.IsCompleted)).ConfigureAwait(false);
    return newVmCount;
  }

  /// <summary>
  /// Returns all VMs of the server's inventory and holds the shared lock for the whole connection.
  /// Errors are logged and rethrown as VMwareResolutionException. An invalid certificate thumbprint
  /// gets its own code; every other connection or client error becomes UnableToConnect.
  /// </summary>
  private async Task<IList<VirtualMachine>> EnumerateHostedVmsAsync()
  {
    await _serverLock.WaitAsync().ConfigureAwait(false);

    try
    {
      using VirtualInventoryModel server = new(this._serverName, this._certificateThumbprint, this.ContainerCredential, this._port);

      await server.ConnectAsync(this._resolver!.CancellationToken).ConfigureAwait(false);
      return server.FindAllVirtualMachines();
    }
    catch (VirtualServerConnectionException exception)
    {
      Trace.Out().Error(exception, this.ServerName);

      if (exception.ErrorCode == VirtualServerErrorCode.InvalidCertificateThumbprint) throw VMwareResolutionExceptionFactory.CreateInvalidCertificate(this._serverName, exception);

      throw VMwareResolutionExceptionFactory.CreateUnableToConnect(this._serverName, exception);
    }
    catch (VimClientException exception)
    {
      Trace.Out().Error(exception, this.ServerName);

      throw VMwareResolutionExceptionFactory.CreateUnableToConnect(this._serverName, exception);
    }
    finally
    {
      // Released in finally so that a failed connection does not block other servers waiting on
      // the lock.
      _serverLock.Release();
    }
  }

  private void PublishResult(ResolutionResult result)
  {
    this._resolver!.PublishResult(result);
  }

  /// <summary>
  /// Resolves the guest of a VM as an ordinary machine. It is named by the first label of its DNS
  /// host name, for example 'web01' from 'web01.corp.example', and uses the guest IP when that is
  /// usable.
  /// </summary>
  private Task ResolveOnlineVirtualMachineAsync(VMwareHostedMachine hostedMachine, VirtualMachine virtualMachine, Credential? onlineCredential)
  {
    String hostName = virtualMachine.Guest.DnsHostName;
    Int32 index = virtualMachine.Guest.DnsHostName.IndexOf('.');

    if (index >= 0)
      hostName = virtualMachine.Guest.DnsHostName.Substring(0, index);

    ResolvableMachine machine;

    if (IPAddress.TryParse(virtualMachine.Guest.IP, out IPAddress? address) && !address.Equals(IPAddress.Any) && !address.Equals(IPAddress.None) && !address.Equals(IPAddress.IPv6Any) &&
        !address.Equals(IPAddress.IPv6None) && !address.Equals(IPAddress.Loopback) && !address.Equals(IPAddress.IPv6Loopback))
    {
      machine = new ResolvableMachine(address, hostName, null, null, onlineCredential, this.ConnectionMethod, hostedMachine.ExtendedProperties);
    }
    else
    {
      machine = new ResolvableMachine(hostName, onlineCredential, this.ConnectionMethod, hostedMachine.ExtendedProperties);
    }

    // The hosted machine is passed as an IResultCreator; its Create records a RealMachine and
    // error on it and returns a VMwareServerResolutionResult.
    return machine.ResolveAsync(this._resolver!, this._excluder, hostedMachine);
  }

  /// <summary>
  /// Builds the hosted machine from the VM's configuration; Config.Uuid has to parse as a GUID.
  /// Runtime power state 1 with a DNS name goes on to guest resolution. Power state 1 without a DNS
  /// name is reported as VMwareToolsNotRunning. Any other state is reported as
  /// OfflineOperationsNotSupported on servers up to 5.1, and as VirtualMachineOffline otherwise.
  /// </summary>
  private async Task ResolveVirtualMachineAsync(VirtualMachine virtualMachine, Credential? onlineCredential, PropertyBag extendedProperties)
  {
    VMwareHostedMachine hostedMachine = new(virtualMachine.Name, virtualMachine.InventoryPath, virtualMachine.Config.Template, this._serverName, this._port, this._certificateThumbprint,
      virtualMachine.PowerState, Guid.Parse(virtualMachine.Config.Uuid), virtualMachine.Config.VmxPath, virtualMachine.VmdkPaths, this.ConnectionMethod, extendedProperties)
    { ServerCredential = this.ContainerCredential, RealMachine = new RealMachine(virtualMachine.Name, this.ConnectionMethod, extendedProperties, onlineCredential) };

    if (virtualMachine.VirtualRuntime.PowerState == 1)
    {
      if (!String.IsNullOrWhiteSpace(virtualMachine.Guest.DnsHostName))
      {
        await this.ResolveOnlineVirtualMachineAsync(hostedMachine, virtualMachine, onlineCredential).ConfigureAwait(false);
      }
      else
      {
        hostedMachine.RealMachineError = VMwareResolutionExceptionFactory.Create(VMwareResolutionErrorCode.VMwareToolsNotRunning);
        this.PublishResult(new VMwareServerResolutionResult(hostedMachine));
      }
    }
    else
    {
      // A null server version skips this check and falls through to VirtualMachineOffline.
      if ((virtualMachine.ServerVersion != null) && (virtualMachine.ServerVersion <= LatestUnsupportedVersion))
      {
        hostedMachine.RealMachineError = VMwareResolutionExceptionFactory.CreateOfflineOperationsNotSupported(virtualMachine.ServerVersion);
        this.PublishResult(new VMwareServerResolutionResult(hostedMachine, hostedMachine.RealMachineError));

        return;
      }

      hostedMachine.RealMachineError = VMwareResolutionExceptionFactory.Create(VMwareResolutionErrorCode.VirtualMachineOffline);
      this.PublishResult(new VMwareServerResolutionResult(hostedMachine));
    }
  }

  /// <summary>
  /// Enumerates the VMs, resolves either the selected images or every VM, and publishes
  /// ContainerEmpty when the count is zero.
  /// </summary>
  private async Task ResolveVirtualMachinesAsync()
  {
    try
    {
      IList<VirtualMachine> vms = await this.EnumerateHostedVmsAsync().ConfigureAwait(false);
      Int32 count;

      // Check if there are specific VMs to resolve (from multiple target selection)
      if (this._virtualMachinesToResolve.Count > 0)
      {
        // The count is the number of images that matched. A server whose VMs match none of them is
        // therefore also published as ContainerEmpty, alongside each image's
        // VirtualMachineNotFound result.
        count = await this.ApplyVmSelectionAsync(vms).ConfigureAwait(false);
      }
      else
      {
        List<Task> resolutionTasks = [];

        foreach (VirtualMachine virtualMachine in vms)
          resolutionTasks.Add(this.ResolveVirtualMachineAsync(virtualMachine, this.Credential, this.ExtendedProperties));

        count = vms.Count;
        await Task.WhenAll(resolutionTasks.Where(t => !t.IsCompleted)).ConfigureAwait(false);
      }

      if (count == 0)
      {
        Trace.Out().Error("Empty container '{0}'.", this._serverName);
        this.PublishResult(new ContainerResolutionResult(this.ExtendedProperties, ResolutionResultCode.ContainerEmpty));
      }
    }
    catch (VMwareResolutionException exception)
    {
      // Check if there are specific VMs to resolve (from multiple target selection)
      if (this._virtualMachinesToResolve.Count > 0)
      {
        // No image can be checked after a failed connection. Each selected image gets its own
        // result carrying the same exception, built as for an unmatched image.
        foreach (ResolvableVMwareHostedImage imageToResolve in this._virtualMachinesToResolve)
        {
          VMwareHostedMachine hostedMachine = new(imageToResolve.Name, imageToResolve.InventoryPath, false, this._serverName, this._port, this._certificateThumbprint, VMPowerState.Unknown,
            String.IsNullOrEmpty(imageToResolve.Uuid) ? Guid.Empty : Guid.Parse(imageToResolve.Uuid), this.ConnectionMethod, imageToResolve.ExtendedProperties) { ServerCredential = this.ContainerCredential };

          hostedMachine.RealMachine = new RealMachine(hostedMachine.Name, null!, imageToResolve.ExtendedProperties);
          hostedMachine.RealMachineError = exception;
          this.PublishResult(new VMwareServerResolutionResult(hostedMachine, exception));
        }
      }
      else
      {
        // Without a selection, the failure is published once for the whole container as
        // ContainerContentNotFound.
        this.PublishResult(new ContainerResolutionResult(this.ExtendedProperties, exception, ResolutionResultCode.ContainerContentNotFound));
      }
    }
  }
}
