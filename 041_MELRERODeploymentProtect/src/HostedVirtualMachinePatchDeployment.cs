/*
 * Carries a deployment id, its scheduled task and a display name for a scheduled deployment on
 * hosted virtual machines; all three can be changed after construction.
 */
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.Core;

namespace MELRERO.Deployment.Protect
{
  public sealed class HostedVirtualMachinePatchDeployment
  {
    private int _id;
    private ScheduledTaskDto _scheduledTask;
    private string _userDefinedName;

    public HostedVirtualMachinePatchDeployment(int deploymentId, ScheduledTaskDto scheduledTask)
    {
      this._id = deploymentId;
      this._scheduledTask = scheduledTask;
      // The name is a fixed resource string until a caller sets Name.
      this._userDefinedName = Properties.Resources.HostedVMScheduledDeployment;
    }

    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }

    public string Name
    {
      get
      {
        return this._userDefinedName;
      }
      set
      {
        this._userDefinedName = value;
      }
    }

    public ScheduledTaskDto ScheduleConsole
    {
      get
      {
        return this._scheduledTask;
      }
      set
      {
        this._scheduledTask = value;
      }
    }
  }
}
