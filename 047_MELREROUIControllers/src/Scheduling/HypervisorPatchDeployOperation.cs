/*
 * Carries the inputs for deploying hypervisor bulletins: the bulletins, whether all missing ones
 * are deployed, whether power state is restored, the deployment options, and a virtual inventory
 * resolver. The operation owns the resolver and releases it in Dispose, after which
 * InventoryServer throws. ScheduleConsoleTaskAsync always completes with false.
 */
using MELRERO.UI.Controllers.Virtual;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class HypervisorPatchDeployOperation : AgentlessOperation, IDisposable
{
    readonly bool _allMissing;
    readonly IReadOnlyCollection<DetectedHypervisorBulletinItem> _bulletins;
    readonly HypervisorBulletinDeploymentOptions _deployOptions;
    readonly bool _restorePowerState;

    /// <summary>
    /// Null both before a resolver is supplied and after Dispose; ThrowIfDisposed treats the two
    /// cases alike.
    /// </summary>
    VirtualInventoryResolver? _inventoryServer;

    public HypervisorPatchDeployOperation(TargetMachines targetMachines, string userDefinedScanName, IReadOnlyCollection<DetectedHypervisorBulletinItem> bulletins, bool allMissing, bool restorePowerState, VirtualInventoryResolver inventoryServer, HypervisorBulletinDeploymentOptions deployOptions) : this(targetMachines, userDefinedScanName)
    {
        Argument.NotNull(bulletins, nameof(bulletins));
        _bulletins = bulletins;
        _allMissing = allMissing;
        _restorePowerState = restorePowerState;
        _deployOptions = deployOptions;
        // The operation keeps the resolver returned by Create rather than the argument itself, and
        // that is the one it disposes.
        _inventoryServer = VirtualInventoryResolver.Create(inventoryServer);
    }

    /// <summary>
    /// Leaves the resolver null, so reading InventoryServer on an instance built this way throws
    /// ObjectDisposedException; the bulletin and option fields stay at their defaults.
    /// </summary>
    public HypervisorPatchDeployOperation(TargetMachines targetMachines, string userDefinedScanName) : base(targetMachines, userDefinedScanName)
    {
    }

    public bool AllMissing => _allMissing;

    public IReadOnlyCollection<DetectedHypervisorBulletinItem> Bulletins => _bulletins;

    public HypervisorBulletinDeploymentOptions DeployOptions => _deployOptions;

    internal VirtualInventoryResolver InventoryServer
    {
        get
        {
            ThrowIfDisposed();
            return _inventoryServer;
        }
    }

    public bool RestorePowerState => _restorePowerState;

    public override int InitialTemplateId => -1;

    public override Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        return Task.FromResult(false);
    }

    /// <summary>
    /// The field is cleared after disposal, so a second call does nothing.
    /// </summary>
    public void Dispose()
    {
        _inventoryServer?.Dispose();
        _inventoryServer = null;
    }

    void ThrowIfDisposed()
    {
        if(_inventoryServer == null)
            throw new ObjectDisposedException(nameof(_inventoryServer));
    }
}
