/*
 * Holds one deployment target: the machine id that names its per-machine package and batch files,
 * the TargetMachine, and the scheduler port.
 */
namespace MELRERO.Deployment.Workflow
{
    using MELRERO.Core;

    public class WorkflowTarget
    {
        /// <summary>
        /// Uses 5120 as the scheduler port when none is given.
        /// </summary>
        public WorkflowTarget(
            int machineId,
            TargetMachine targetMachine)
            : this(machineId, targetMachine, 5120)
        {
        }

        public WorkflowTarget(
            int machineId,
            TargetMachine targetMachine,
            int schedulerPort)
        {
            Argument.NotNull(targetMachine, "targetMachine");
            // A port of zero is accepted; machineId is not checked.
            Argument.Nonnegative(schedulerPort, "schedulerPort");

            _machineId = machineId;
            _targetMachine = targetMachine;
            _schedulerPort = schedulerPort;
        }

        public int MachineId
        {
            get { return _machineId; }
        }

        public TargetMachine TargetMachine
        {
            get { return _targetMachine; }
        }

        public int SchedulerPort
        {
            get { return _schedulerPort; }
        }

        readonly int _machineId;
        readonly TargetMachine _targetMachine;
        readonly int _schedulerPort;
    }
}
