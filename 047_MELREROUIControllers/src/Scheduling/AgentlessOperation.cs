/*
 * Holds the shared state of a scheduled operation on a set of target machines: the targets or a
 * saved favorite, the name, credential, schedule kind, remote schedule and console task item. A
 * subclass turns that state into a console job through ScheduleConsoleTaskAsync and picks a
 * starting template id through InitialTemplateId. Built from a favorite, the operation takes the
 * favorite's name and is restricted to its current type. Built from explicit targets, it takes the
 * caller's name. CopySchedulingProperties moves scheduling choices between operations, and
 * DeleteTemporaryItemsAsync removes a temporary favorite together with any temporary machine
 * groups linked to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Favorites;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Scans;
using MELRERO.Deployment.Scheduling;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Machines;
using Machine = MELRERO.UI.Controllers.Machines.Machine;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling
{
    public abstract class AgentlessOperation : IScheduledAction
    {
        /// <summary>
        /// Starts as an empty set, so the favorite constructor, which never assigns it, still
        /// leaves Machines, UnscannedMachines and IsOnlyManagedMachines readable.
        /// </summary>
        private readonly TargetMachines _targetMachines = new();
        private bool _allowMachineChanges;
        private bool _allowOperationChange;
        /// <summary>
        /// Run-now defaults to allowed, while both machine and operation changes default to off.
        /// </summary>
        private bool _allowRunNow = true;
        private Credential _credential;
        private FavoriteDetails _favorite;
        private int _id;
        private IScannerInput _operation;
        private bool _restrictOperationToCurrentType;
        private ScheduledTaskItem _scheduledTaskItem;
        private CalvavexSchedule _scheduleRemote;
        private ScheduleType _scheduleType;
        private string _userDefinedScanName;

        /// <summary>
        /// The name comes from the favorite, and the operation is restricted to its current type.
        /// The target set stays empty.
        /// </summary>
        protected AgentlessOperation(FavoriteDetails favorite)
        {
            Argument.NotNull(favorite, nameof(favorite));

            _favorite = favorite;
            _allowMachineChanges = false;
            _userDefinedScanName = _favorite.Name;
            _restrictOperationToCurrentType = true;
        }

        /// <summary>
        /// The name is stored without the blank and 100-character checks that the Name setter
        /// applies.
        /// </summary>
        protected AgentlessOperation(TargetMachines targetMachines, string userDefinedScanName)
        {
            Argument.NotNull(targetMachines, nameof(targetMachines));

            _allowMachineChanges = false;
            _targetMachines = targetMachines;
            _userDefinedScanName = userDefinedScanName;
        }

        public bool AllowMachineChanges
        {
            get => _allowMachineChanges;
            set => _allowMachineChanges = value;
        }

        public bool AllowOperationChange
        {
            get => _allowOperationChange;
            set => _allowOperationChange = value;
        }

        public bool AllowRunNow { get => _allowRunNow; set => _allowRunNow = value; }

        public Credential Credential { get => _credential; set => _credential = value; }

        internal FavoriteDetails Favorite => _favorite;

        /// <summary>
        /// For example, three managed ids and no group ids give true. Any group id, or no managed
        /// ids, gives false.
        /// </summary>
        public bool IsOnlyManagedMachines =>
            _targetMachines is { ManagedMachineIds.Length: > 0, MachineGroupIds.Length: 0 };

        public IReadOnlyList<Machine> Machines => _targetMachines.Machines;

        public IScannerInput Operation { get => _operation; set => _operation = value; }

        public bool RestrictOperationToCurrentType
        {
            get => _restrictOperationToCurrentType;
            set => _restrictOperationToCurrentType = value;
        }

        public CalvavexSchedule ScheduleRemote => _scheduleRemote;

        public TargetMachines TargetMachines => _targetMachines;

        public IReadOnlyList<UnscannedMachine> UnscannedMachines => _targetMachines.UnscannedMachines;

        /// <summary>
        /// Only the credential, schedule type, remote schedule and console task item are copied.
        /// Targets, name and operation stay as they are, and PatchScan extends this to its
        /// deployment settings.
        /// </summary>
        public virtual void CopySchedulingProperties(AgentlessOperation sourceOperation)
        {
            Argument.NotNull(sourceOperation, nameof(sourceOperation));

            Credential = sourceOperation.Credential;
            ScheduleType = sourceOperation.ScheduleType;
            SetRemoteSchedule(sourceOperation.ScheduleRemote);
            ScheduleConsole = sourceOperation.ScheduleConsole;
        }

        /// <summary>
        /// Does nothing unless the favorite exists and is temporary. A DbAccessLayerException is
        /// logged and swallowed, so a failure partway can leave later temporary groups in place
        /// after the favorite is already gone.
        /// </summary>
        public async Task DeleteTemporaryItemsAsync()
        {
            if (_favorite is not { IsTemporary: true })
            {
                return;
            }

            try
            {
                // The group links are snapshotted before the favorite is deleted and dropped, so
                // the loop no longer needs the favorite.
                List<LinkFavoriteGroups> associatedGroupList = _favorite.FavoriteGroupList.ToList();

                _favorite.Delete();
                // Clearing the field makes a second call return at the guard above.
                _favorite = null;

                foreach (LinkFavoriteGroups groupLink in associatedGroupList)
                {
                    ManagedGroupDetails group = await
                        MachineGroupController.FindDetailsByIdAsync(groupLink.MachineGroupKey, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    // Groups that are no longer found, or that are not temporary, are left
                    // untouched.
                    if (group != null && group.Temp)
                    {
                        await MachineGroupController.RemoveAsync(group).ConfigureAwait(false);
                    }
                }
            }
            catch (DbAccessLayerException exc)
            {
                Trace.Error(exc);
            }
        }

        public bool IsEmpty()
        {
            return _targetMachines == null && _favorite == null;
        }

        /// <summary>
        /// Union removes duplicates. Target groups [1,2] and favorite groups [2,5] give [1,2,5].
        /// Without a favorite, the target set's own array is returned.
        /// </summary>
        public IReadOnlyList<int> SelectMachineGroupIds()
        {
            int[] targetMachineMachineGroupIds = TargetMachines.MachineGroupIds;
            return Favorite is not null
                ? targetMachineMachineGroupIds
                    .Union(from mg in Favorite.FavoriteGroupList
                           select mg.MachineGroupKey)
                    .ToArray()
                : targetMachineMachineGroupIds;
        }

        public int Id { get => _id; set => _id = value; }

        public string Name
        {
            get => _userDefinedScanName;
            // Rejects blank names and names over 100 characters. An accepted name is also written
            // to the console task's description so the scheduled item keeps matching it.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentOutOfRangeException(Resources.Name, Resources.NameMustNotBeEmpty);
                }

                if (value.Length > 100)
                {
                    throw new ArgumentOutOfRangeException(Resources.Name, Resources.NameMustBeLessThan100);
                }

                _userDefinedScanName = value;

                if (ScheduleConsole is not null)
                {
                    ScheduleConsole.Description = value;
                }
            }
        }

        public ScheduledTaskItem ScheduleConsole { get => _scheduledTaskItem; set => _scheduledTaskItem = value; }

        public ScheduleType ScheduleType { get => _scheduleType; set => _scheduleType = value; }

        public void SetRemoteSchedule(CalvavexSchedule value)
        {
            _scheduleRemote = value;
        }

        /// <summary>
        /// Subclasses derive this from the operation, favorite or template, each with its own
        /// fallback when none is set.
        /// </summary>
        public abstract int InitialTemplateId { get; }

        /// <summary>
        /// Subclasses that schedule a job write into ScheduleConsole, so it must be set before this
        /// call. True means the scheduler returned no error items.
        /// </summary>
        public abstract Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator,
            CancellationToken cancellationToken);
    }
}
