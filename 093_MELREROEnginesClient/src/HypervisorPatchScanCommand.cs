/*
 * Wraps a single HypervisorPatchServiceDto as a data contract command: the constructor rejects a
 * null input, and the only [DataMember] field keeps that input, so EngineInput returns the same
 * instance.
 */
using System.Runtime.Serialization;
using MELRERO.Core;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;

namespace MELRERO.Engines.Client
{
    [DataContract]
    public sealed class HypervisorPatchScanCommand
    {
        public HypervisorPatchScanCommand(HypervisorPatchServiceDto engineInput)
        {
            Argument.NotNull(engineInput, "engineInput");
            this._engineInput = engineInput;
        }

        public HypervisorPatchServiceDto EngineInput
        {
            get
            {
                return this._engineInput;
            }
        }

        [DataMember]
        private readonly HypervisorPatchServiceDto _engineInput;
    }
}
