/*
 * Carries one status report raised through the PowerShellStatus event: its kind, the run's id and
 * name, the target computer, the real or VMware machine, and a result string. Every value is set
 * once in the constructor and exposed only through getters, so no handler can replace what other
 * handlers receive.
 */
using System;

using MELRERO.Engines.MachineResolver.VMware;

namespace MELRERO.Engines.PowerShell.Interfaces
{
    /// <summary>
    /// Serializable lets instances be serialized, which also requires RealMachine and
    /// VMwareHostedMachine to be serializable types.
    /// </summary>
    [Serializable]
    public sealed class PowerShellEventArgs:EventArgs
    {
        private readonly String _computerName;
        private readonly PowerShellEventType _eventType;
        private readonly RealMachine _realMachine;
        private readonly String _result;
        private readonly Int32 _runId;
        private readonly String _runName;
        private readonly VMwareHostedMachine _virtualMachine;

        /// <summary>
        /// The virtualMachine argument comes third, before runId, not beside computerName.
        /// </summary>
        public PowerShellEventArgs(PowerShellEventType eventType,RealMachine realMachine,VMwareHostedMachine virtualMachine,Int32 runId,String runName,String computerName,String result)
        {
            _eventType = eventType;
            _realMachine = realMachine;
            _runId = runId;
            _runName = runName;
            _computerName = computerName;
            _result = result;
            _virtualMachine = virtualMachine;
        }

        public String ComputerName
        {
            get { return _computerName; }
        }

        public PowerShellEventType EventType
        {
            get { return _eventType; }
        }

        public RealMachine RealMachine
        {
            get { return _realMachine; }
        }

        public String Result
        {
            get { return _result; }
        }

        public Int32 RunId
        {
            get { return _runId; }
        }

        public String RunName
        {
            get { return _runName; }
        }

        public VMwareHostedMachine VirtualMachine
        {
            get { return _virtualMachine; }
        }
    }
}
