/*
 * Pairs a machine Guid with its inventory path for one VirtualPowerCommand target. The path must
 * be non-empty, while the Guid is not checked, so Guid.Empty is accepted.
 */
using System;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Power
{
    [Serializable]
    public sealed class VirtualPowerSpecification
    {
        public VirtualPowerSpecification(Guid id, string inventoryPath)
        {
            Argument.NotNullOrEmpty(inventoryPath, "inventoryPath");
            this._machineUid = id;
            this._inventoryPath = inventoryPath;
        }

        public string InventoryPath
        {
            get
            {
                return this._inventoryPath;
            }
        }

        public Guid MachineUid
        {
            get
            {
                return this._machineUid;
            }
        }

        private readonly string _inventoryPath;

        private readonly Guid _machineUid;
    }
}
