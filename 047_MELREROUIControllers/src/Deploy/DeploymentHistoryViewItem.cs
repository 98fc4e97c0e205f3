/*
 * Read-only display wrapper over a DeploymentHistoryItem. Most properties pass the record's values
 * through, but DeployTime, StatusTime and the install start and finish times are converted to
 * local time. The operation state is computed once in the constructor, while the status text is
 * computed on first read and then cached. ToAutomationFormat joins the displayed fields into one
 * comma-separated line, and UniqueId is the record's Id.
 */
using System;
using System.Threading;

using JetBrains.Annotations;

using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using static MELRERO.UI.UserControls.ControlExtensions;

namespace MELRERO.UI.Controllers.Deploy
{
    public sealed class DeploymentHistoryViewItem : IKeyedType<Int64>
    {
        #region Fields
        private String _deployStatus;
        private readonly DeploymentHistoryItem _item;
        private readonly DeploymentState _operationState;
        #endregion

        #region Ctors
        internal DeploymentHistoryViewItem(DeploymentHistoryItem item)
        {
            Argument.NotNull(item, nameof(item));

            _item = item;
            // Computed once here, so OperationState does not recompute on later reads.
            _operationState = ToDeploymentState(item);
        }
        #endregion

        #region Public Properties
        public String DeployStatus
        {
            // The text is built on the first read and the same string is returned afterwards. If
            // two threads race on that first read, LazyInitializer keeps a single value.
            get { return LazyInitializer.EnsureInitialized(ref _deployStatus, () => _item.DeployStatus.GetDeploymentStatus(false)); }
        }

        public DateTime DeployTime
        {
            get { return _item.DeployTime.ToLocalTime(); }
        }

        public String KB
        {
            get { return _item.KB; }
        }

        public String MachineName
        {
            get { return _item.MachineName; }
        }

        public Int32? NativeCode
        {
            get { return _item.NativeCode; }
        }

        public DeploymentState OperationState
        {
            get { return _operationState; }
        }

        public String PatchBulletinId
        {
            get { return _item.PatchBulletinId; }
        }

        public Guid? PatchUid
        {
            get { return _item.PatchUid; }
        }

        public String ProductName
        {
            get { return _item.ProductName; }
        }

        public DateTime? ScheduledTime
        {
            // Unlike the other time properties, this one is returned without conversion to local
            // time.
            get { return _item.ScheduledTime; }
        }

        public DateTime? StatusTime
        {
            get { return _item.StatusTime?.ToLocalTime(); }
        }

        public String TargetPath
        {
            get { return _item.TargetPath; }
        }

        public DateTime? TimeFinish
        {
            get { return _item.InstallEnd?.ToLocalTime(); }
        }

        public DateTime? TimeStart
        {
            get { return _item.InstallStart?.ToLocalTime(); }
        }
        #endregion

        #region Public Methods
        [CanBeNull]
        public String ToAutomationFormat()
        {
            // Eleven slots in a fixed order. Nullable values that are absent, such as a missing
            // NativeCode or install times, stay null.
            var items = new String[11];

            items[0] = MachineName;
            items[1] = TargetPath;
            items[2] = PatchBulletinId;
            items[3] = KB;
            items[4] = ProductName;
            items[5] = DeployStatus;
            // Formatted with the current culture, so the digits follow the user's locale.
            items[6] = NativeCode?.ToString(System.Globalization.CultureInfo.CurrentCulture);
            items[7] = TimeStart?.ToGeneralDateString();
            items[8] = TimeFinish?.ToGeneralDateString();
            items[9] = DeployTime.ToGeneralDateString();
            items[10] = ScheduledTime?.ToGeneralDateString();

            // Fields are joined with a comma followed by four spaces.
            return items.JoinNotNullOrWhiteSpace(",    ");
        }
        #endregion

        #region IKeyedType Members
        public Int64 UniqueId
        {
            get { return _item.Id; }
        }
        #endregion

        #region Factory Methods
        private static DeploymentState ToDeploymentState(DeploymentHistoryItem item)
        {
            // A null item maps to -1 cast to DeploymentState.
            if(item == null)
                return (DeploymentState) (-1);

            // A record whose DeployStatus is Reboot is shown as Mixed whatever its OverallState.
            // Any other result uses OverallState as stored.
            return item.DeployStatus != DeploymentResult.Reboot ? item.OverallState : DeploymentState.Mixed;
        }
        #endregion
    }
}
