/*
 * Wraps a hypervisor patch scan around a virtual inventory resolver that the operation owns and
 * releases in Dispose. InventoryServer throws ObjectDisposedException whenever no resolver is
 * held, and console scheduling always reports false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling;

public sealed class HypervisorPatchScanOperation : AgentlessOperation, IDisposable
{
    VirtualInventoryResolver? _inventoryServer;

    public HypervisorPatchScanOperation(TargetMachines targetMachines, string userDefinedScanName, VirtualInventoryResolver inventoryServer) : this(targetMachines, userDefinedScanName)
    {
        Argument.NotNull(inventoryServer, nameof(inventoryServer));
        // A null resolver is rejected, and the resolver kept is the one that Create returns for
        // it.
        _inventoryServer = VirtualInventoryResolver.Create(inventoryServer);
    }

    /// <summary>
    /// With this constructor no resolver is ever held, so InventoryServer throws at once.
    /// </summary>
    public HypervisorPatchScanOperation(TargetMachines targetMachines, string userDefinedScanName) : base(targetMachines, userDefinedScanName)
    {
    }

    internal VirtualInventoryResolver InventoryServer
    {
        get
        {
            ThrowIfDisposed();
            return _inventoryServer;
        }
    }

    public override int InitialTemplateId => -1;

    public override Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
    {
        return Task.FromResult(false);
    }

    /// <summary>
    /// The field is cleared after disposal, so a second call finds null and does nothing.
    /// </summary>
    public void Dispose()
    {
        if(_inventoryServer != null)
        {
            _inventoryServer.Dispose();
            _inventoryServer = null;
        }
    }

    void ThrowIfDisposed()
    {
        if(_inventoryServer == null)
            throw new ObjectDisposedException(nameof(_inventoryServer));
    }
}
