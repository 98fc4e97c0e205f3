/*
 * Describes a patch rescan of specific machines: a non-empty list of RescanMachine entries, the
 * shared PatchGeneralOptions, an engine operation limit and a connection timeout. All of these are
 * stored in readonly [DataMember] fields and returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
    [DataContract]
    public sealed class PatchRescanCommand
    {
        /// <summary>
        /// rescanMachines must be non-null and non-empty, generalOptions must be non-null, and
        /// maxEngineOperationCount must be positive. connectionTimeout is not range-checked. The
        /// machines are copied to an array, so the command keeps the entries present at
        /// construction time.
        /// </summary>
        public PatchRescanCommand(IEnumerable<RescanMachine> rescanMachines, PatchGeneralOptions generalOptions, int maxEngineOperationCount, TimeSpan connectionTimeout)
        {
            Argument.NotNullOrEmpty<IEnumerable<RescanMachine>>(rescanMachines, "rescanMachines");
            Argument.NotNull(generalOptions, "generalOptions");
            Argument.Positive((long)maxEngineOperationCount, "maxEngineOperationCount");
            this._rescanMachines = rescanMachines.ToArray<RescanMachine>();
            this._generalOptions = generalOptions;
            this._maxEngineOperationCount = maxEngineOperationCount;
            this._connectionTimeout = connectionTimeout;
        }

        public TimeSpan ConnectionTimeout
        {
            get
            {
                return this._connectionTimeout;
            }
        }

        public PatchGeneralOptions GeneralOptions
        {
            get
            {
                return this._generalOptions;
            }
        }

        public int MaxEngineOperationCount
        {
            get
            {
                return this._maxEngineOperationCount;
            }
        }

        public IReadOnlyList<RescanMachine> RescanMachines
        {
            get
            {
                return this._rescanMachines;
            }
        }

        [DataMember]
        private readonly TimeSpan _connectionTimeout;

        [DataMember]
        private readonly PatchGeneralOptions _generalOptions;

        [DataMember]
        private readonly int _maxEngineOperationCount;

        [DataMember]
        private readonly RescanMachine[] _rescanMachines;
    }
}
