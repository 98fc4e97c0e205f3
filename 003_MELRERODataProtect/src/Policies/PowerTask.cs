using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies.DbAccess;

namespace MELRERO.Data.Protect.Policies
{
  /// <summary>
  /// This class represents a client power management task in a policy
  /// </summary>
  public sealed class PowerTask : PolicyTask
  {
    #region Fields
    private RebootOptionsPart _powerOptionsPart;
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets the <see cref="PolicyPart" /> that these options are stored in.
    /// </summary>
    /// <value>The <see cref="PolicyPart" /> that these options are stored in.</value>
    /// <remarks>The reason this is a <see cref="PolicyPart" /> and not a <see cref="RebootOptionsPart" /> is the task
    /// might not have a power management part, in which case the value will be <c>null</c>
    /// </remarks>
    public PolicyPart PowerOptionsPart
    {
      get
      {
        return _powerOptionsPart;
      }

      set
      {               
        // The setter goes through SetPolicyPartMapping so the task's part mapping tracks the
        // change; the result is cast to RebootOptionsPart, so any other part type throws
        // InvalidCastException here.
        _powerOptionsPart = (RebootOptionsPart)SetPolicyPartMapping(_powerOptionsPart, value, StepType.None);
      }
    }
    #endregion

    #region Methods
    public PolicyTask Clone(String newName)
    {
      // Keeps the current PolicyId, so the clone belongs to the same policy under a new name.
      return Copy(newName, PolicyId);
    }

    /// <summary>
    /// Associates the specified policy part with this <see cref="PolicyTask" />.
    /// </summary>
    /// <param name="part">The policy part to associate with this <see cref="PolicyTask" />.</param>
    internal override void AssociatePart(PolicyPart part)
    {
      MELRERO.Core.Argument.NotNull(part, "part");

      if (part.PartType == PolicyPartType.PowerOptionsTemplate)
      {
        PowerOptionsPart = part;
        return;
      }

      // Only a PowerOptionsTemplate part may be attached to a power task; every other part type is
      // rejected.
      throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "Policy part type '{0}' is invalid for a Power Task", part.PartType));
    }

    internal override void BindPart(PolicyPart part, MELRERO.Data.Protect.Policies.DbAccess.TaskPolicyPartAccessor mappingAccessor)
    {
      if (part.PartType == PolicyPartType.PowerOptionsTemplate)
      {
        // Assigns the field directly rather than the property, so binding a loaded part doesn't go
        // through SetPolicyPartMapping; the base call below records the mapping instead.
        _powerOptionsPart = (PowerRebootOptionsPart)part;
      }
      else
      {
        throw new InvalidOperationException(String.Format(CultureInfo.CurrentCulture, "Policy part type '{0}' is invalid for a Power Task",  part.PartType));
      }

      base.BindPart(part, mappingAccessor);
    }

    public override IReadOnlyList<PolicyPart> CloneableParts
    {
      get 
      {
        // A power task has no parts that are copied on clone, so Parts holds at most the power
        // options part.
        return Array.Empty<PolicyPart>();
      }
    }

    public override IReadOnlyList<PolicyPart> Parts
    {
      get
      {
        var parts = new List<PolicyPart>(CloneableParts);

        if (_powerOptionsPart != null)
        {
          parts.Add(_powerOptionsPart);
        }

        return parts;
      }
    }

    internal PowerTask Copy(String newName, Guid newPolicyId)
    {
      // The copy shares the same power options part instance rather than duplicating it, and
      // setting the property registers the mapping on the new task.
      PowerTask newTask = new PowerTask(newName, newPolicyId, this) { PowerOptionsPart = _powerOptionsPart };      

      return newTask;
    }
    #endregion

    #region UI logic
    /// <summary>
    /// Default for tasks made without a schedule: every day of the week at 20:00, not at startup.
    /// </summary>
    private void SetDefaultSchedule()
    {
      AtStartup = false;
      IntervalType = ScheduleIntervalType.DailyOnSpecifiedDays;
      TimeOfDay = TimeSpan.FromHours(20);
      Weekdays = SelectedWeekdays.All;
    }
    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="PowerTask" /> class from an existing instance.
    /// </summary>
    /// <param name="existingInstance">The existing instance.</param>
    internal PowerTask(PowerTask existingInstance) : base(existingInstance)
    {
      _powerOptionsPart = existingInstance._powerOptionsPart;
    }

    internal PowerTask(MELRERO.Data.Protect.Policies.DbAccess.TaskAccessor accessor)
      : base(accessor)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PowerTask" /> class.
    /// </summary>
    /// <param name="name">Task Name</param>
    /// <param name="policyId">Policy Id</param>
    /// <param name="taskSchedule">Task schedule</param>
    public PowerTask(String name, Guid policyId, ITaskSchedule taskSchedule)
      : base(Guid.NewGuid(), name, policyId, taskSchedule, PolicyTaskType.Power)
    {
    }

    /// <summary>
    /// Initializes a new instance of the<see cref="PowerTask" />class.
    /// </summary>
    /// <param name="name">Task name.</param>
    /// <param name="policyId">Policy Id.</param>
    public PowerTask(String name, Guid policyId)
      : base(Guid.NewGuid(), name, policyId, PolicyTaskType.Power)
    {
      // Only this constructor applies the default schedule; the one taking an ITaskSchedule leaves
      // scheduling to the given schedule.
      SetDefaultSchedule();
    }

    #endregion
  }
}
