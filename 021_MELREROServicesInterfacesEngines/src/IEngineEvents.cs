/*
 * Declares notifications about a run and its machines, each keyed by the run's Guid. The run-level
 * calls report start, status text and completion with a canceled flag. The machine-level calls
 * report start, a message and a success flag per machine name.
 */
using System;
using System.ServiceModel;

using MELRERO.Services.Interfaces.Engines.PowerShell;

namespace MELRERO.Services.Interfaces.Engines
{
    [ServiceContract(
        Namespace = "http://schemas.calvavex.com/Services/Engines")]
    public interface IEngineEvents
    {
        /// <summary>
        /// One-way operations return as soon as the message is sent, so the sender gets no reply
        /// and no fault back from the receiver.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RunStart(Guid runUid);

        [OperationContract(IsOneWay = true)]
        void RunStatus(Guid runUid, string status);

        [OperationContract(IsOneWay = true)]
        void RunComplete(Guid runUid, bool canceled);

        [OperationContract(IsOneWay = true)]
        void MachineStart(Guid runUid, string machineName);

        [OperationContract(IsOneWay = true)]
        void MachineStatus(Guid runUid, string machineName, string message);

        [OperationContract(IsOneWay = true)]
        void MachineComplete(Guid runUid, string machineName, bool success);
    }
}
