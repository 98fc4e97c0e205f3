/*
 * Represents a power state operation bound to a power state template. Built from a favorite, it
 * renames itself by formatting the favorite's name into a resource string. That rename goes
 * through the Name setter, so its length rules apply. Scheduling schedules no console job and
 * simply reports success.
 */
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.Favorites;
using MELRERO.UI.Controllers.Power;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.UI.Controllers.Scheduling
{
    public sealed class PowerStateTask : AgentlessOperation
    {
        private PowerStateTemplateItem _powerStateTemplate;

        public PowerStateTask(FavoriteDetails favorite, PowerStateTemplateItem template) : base(favorite)
        {
            Argument.NotNull(favorite, nameof(favorite));
            Argument.NotNull(template, nameof(template));

            _powerStateTemplate = template;

            // The formatted name passes through the Name setter, so a result over 100 characters
            // throws here. ScheduleConsole is still unset at this point, so no description is
            // updated.
            RenameByGroup(favorite.Name);
        }

        public PowerStateTask(TargetMachines targetMachines, PowerStateTemplateItem powerStateTemplate,
            string userDefinedScanName) : base(targetMachines, userDefinedScanName)
        {
            _powerStateTemplate = powerStateTemplate;
            AllowMachineChanges = true;
        }

        public PowerStateTemplateItem PowerStateTemplate { get => _powerStateTemplate; set => _powerStateTemplate = value; }

        /// <summary>
        /// The operation's id wins, then the template's id, and -1 when neither is set.
        /// </summary>
        public override int InitialTemplateId
        {
            get
            {
                if (Operation is not null)
                {
                    return Operation.Id;
                }

                return _powerStateTemplate?.Id ?? -1;
            }
        }

        public override Task<bool> ScheduleConsoleTaskAsync(IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // No command is built or submitted, and the result is always true.
            return Task.FromResult(true);
        }

        private void RenameByGroup(string name)
        {
            Name = string.Format(CultureInfo.CurrentCulture, Resources.PowerStateX, name);
        }
    }
}
