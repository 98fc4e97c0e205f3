/*
 * A WinForms user control where the user picks when a task runs: now, once at a date and time, at
 * boot, every N hours, or recurring on chosen weekdays or on a monthly day or ordinal weekday.
 * Loading goes through the two SetSchedule overloads. Each one first calls SetDefaultsIfNecessary,
 * then SetScheduleType and the recurrence setters check radio buttons and enable or disable
 * groups. Saving runs the other way: SelectCurrentScheduleType and SelectCurrentRecurrenceType
 * read the checked buttons, and SaveSchedule and the CreateProtectSchedule, CreateCalvavexSchedule
 * and CreateSTSchedule methods each map that state to their own output type. Besides the controls,
 * the shared state is _defaultsSet, _lastSetScheduleType and _allowPlusX. The run-type handler
 * detaches itself while it flips the sibling radios.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.BusinessObjects.TaskScheduler;
using MELRERO.Console.Client.Scheduler;
using MELRERO.Core;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.Deployment.Scheduling;
using MELRERO.Services.Interfaces.Console.Scheduler;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using ComboBoxItem=MELRERO.UI.UserControls.ComboBoxItem<MELRERO.Services.Interfaces.Console.Scheduler.DaysOfWeekDto>;
using TypeConverter=MELRERO.UI.Controllers.Scheduling.TypeConverter;

namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Makes RunOptionChanged the event that a designer wires by default for this control.
    /// </summary>
    [DefaultEvent("RunOptionChanged")]
    public sealed class SchedulePicker : STUserControl
    {
        /// <summary>
        /// Raised by RbRunTimeCheckedChanged each time it handles a run-type radio change, and by
        /// DtpRunOnceEditValueChanged when the run-once picker's value changes, so subscribers can
        /// re-read the picker's state.
        /// </summary>
        public event EventHandler RunOptionChanged;
        /// <summary>
        /// Starts true. AllowPlusX, AllowScheduling, SetRecurring and the monthly and recurring
        /// handlers all AND this flag into numPlusDays.Enabled, so false keeps the plus-days box
        /// disabled on those paths.
        /// </summary>
        bool _allowPlusX = true;

        /// <summary>
        /// The setter enables numPlusDays only while the ordinal monthly radio is checked and the
        /// new value is true, and it shows or hides the box's layout row to match; setting false
        /// both disables and hides it.
        /// </summary>
        public bool AllowPlusX
        {
            get { return _allowPlusX; }
            set 
            { 
                _allowPlusX = value;
                numPlusDays.Enabled = (rbMonthlyOrdinal.Checked && value);
                lcNumPlusDays.SetVisibility(value);
            }
        }

        /// <summary>
        /// Reads the value behind the weekday combo's selected item. It does no check on the index,
        /// so it relies on SetDefaultsIfNecessary having filled the combo with Sunday to Saturday
        /// and selected an entry.
        /// </summary>
        DaysOfWeekDto DayOfTheWeek
        {
            get
            {
                int selectedIndex = cmbMonthlyDays.SelectedIndex;
                ComboBoxItem value = (ComboBoxItem)cmbMonthlyDays.Items[selectedIndex];

                return value.Value;
            }
        }

        /// <summary>
        /// Each of these reads one radio button only. IsMonthly and IsMonthlyOrdinal say nothing
        /// about whether monthly recurrence is selected, so the callers here test
        /// SelectCurrentRecurrenceType or the recurring radios first.
        /// </summary>
        internal bool IsMonthly { get { return rbMonthlyDay.Checked; } }
        internal bool IsMonthlyOrdinal { get { return rbMonthlyOrdinal.Checked; } }
        internal bool IsRunNow { get { return rbRunNow.Checked; } }

        /// <summary>
        /// Same pattern as DayOfTheWeek, over the week-of-month combo that SetDefaultsIfNecessary
        /// fills with First, Second, Third, Fourth and Last.
        /// </summary>
        WeeksOfMonthDto MonthlyDayOrdinal
        {
            get
            {
                int selectedIndex = cmbMonthlyDayOrdinal.SelectedIndex;
                ComboBoxItem<WeeksOfMonthDto> value =
                    (ComboBoxItem<WeeksOfMonthDto>)cmbMonthlyDayOrdinal.Items[selectedIndex];
                return value.Value;
            }
        }

        /// <summary>
        /// Converts the spinner's decimal to int. The spinner is set to a range of 1 to 28 in
        /// InitializeComponent, so the result stays in that range.
        /// </summary>
        internal int MonthlyDayValue { get { return (int)numMonthlyDay.Value; } }

        /// <summary>
        /// ORs one flag per ticked weekday box; for example, Monday, Wednesday and Friday give
        /// Monday|Wednesday|Friday. With no box ticked the result is 0, which IsValidRecurringTime
        /// rejects before a save when daily recurrence is selected.
        /// </summary>
        DaysOfWeekDto RecurringWeeklyDaysOfTheWeek
        {
            get
            {
                DaysOfWeekDto result = 0;
                if (chkMonday.Checked)
                    result |= DaysOfWeekDto.Monday;
                if (chkTuesday.Checked)
                    result |= DaysOfWeekDto.Tuesday;
                if (chkWednesday.Checked)
                    result |= DaysOfWeekDto.Wednesday;
                if (chkThursday.Checked)
                    result |= DaysOfWeekDto.Thursday;
                if (chkFriday.Checked)
                    result |= DaysOfWeekDto.Friday;
                if (chkSaturday.Checked)
                    result |= DaysOfWeekDto.Saturday;
                if (chkSunday.Checked)
                    result |= DaysOfWeekDto.Sunday;

                return result;
            }
        }

        /// <summary>
        /// Set once in SetDefaultsIfNecessary to the current local time cut to the minute, and used
        /// as the run-once picker's MinDate; until then it holds default(DateTime).
        /// </summary>
        DateTime _runOnceMinValue;
        internal DateTime RunOnceMinValue
        {
            get { return _runOnceMinValue; }
        }

        /// <summary>
        /// The RadioGroupIndex values split the radios into three independent groups: run type (1),
        /// daily versus monthly (2), and monthly by date versus by ordinal weekday (3). Checking
        /// one radio therefore only affects the others in its own group.
        /// </summary>
        public SchedulePicker()
        {
            InitializeComponent();

            rbRunNow.Properties.RadioGroupIndex = 1;
            rbRunAtReboot.Properties.RadioGroupIndex = 1;
            rbRunOnce.Properties.RadioGroupIndex = 1;
            rbRunHourly.Properties.RadioGroupIndex = 1;
            rbRunRecurring.Properties.RadioGroupIndex = 1;

            rbRecurringDaily.Properties.RadioGroupIndex = 2;
            rbRecurringMonthly.Properties.RadioGroupIndex = 2;

            rbMonthlyDay.Properties.RadioGroupIndex = 3;
            rbMonthlyOrdinal.Properties.RadioGroupIndex = 3;
        }

        /// <summary>
        /// Defaults and the run-once handler apply only at run time, so the designer does not fill
        /// combos or wire events. The handler is attached after SetDefaultsIfNecessary has reset
        /// the picker's value, so that reset does not raise RunOptionChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!this.IsActuallyDesignMode())
            {
                SetDefaultsIfNecessary();
                dtpRunOnce.EditValueChanged += DtpRunOnceEditValueChanged;
            }
        }

        /// <summary>
        /// Attaches the same handler to all five run-type radios. It is called once from
        /// SetDefaultsIfNecessary and again at the end of each handler run, after
        /// UnbindRunCheckChanged; calls must stay paired, because each extra += makes the handler
        /// run once more per change.
        /// </summary>
        void BindRunCheckChanged()
        {
            rbRunNow.CheckedChanged += RbRunTimeCheckedChanged;
            rbRunOnce.CheckedChanged += RbRunTimeCheckedChanged;
            rbRunRecurring.CheckedChanged += RbRunTimeCheckedChanged;
            rbRunAtReboot.CheckedChanged += RbRunTimeCheckedChanged;
            rbRunHourly.CheckedChanged += RbRunTimeCheckedChanged;
        }

        /// <summary>
        /// Removes the handler from all five run-type radios so that RbRunTimeCheckedChanged can
        /// set sibling radios without re-entering itself.
        /// </summary>
        void UnbindRunCheckChanged()
        {
            rbRunNow.CheckedChanged -= RbRunTimeCheckedChanged;
            rbRunOnce.CheckedChanged -= RbRunTimeCheckedChanged;
            rbRunRecurring.CheckedChanged -= RbRunTimeCheckedChanged;
            rbRunAtReboot.CheckedChanged -= RbRunTimeCheckedChanged;
            rbRunHourly.CheckedChanged -= RbRunTimeCheckedChanged;
        }

        /// <summary>
        /// allowImmediate enables and shows or hides the run-now row. schedulingEnabled only
        /// enables the run-once and recurring choices; their rows are always made visible.
        /// SetRecurring enables the recurring detail controls only if the recurring time editor is
        /// already enabled and recurring is checked. The four monthly lines that follow then set
        /// those editors from their own radios. SuspendLayout and ResumeLayout batch the changes
        /// into one layout pass.
        /// </summary>
        internal void AllowScheduling(bool allowImmediate, bool schedulingEnabled)
        {
            this.SuspendLayout();
            rbRunNow.Enabled = allowImmediate;
            lcRbRunNow.SetVisibility(allowImmediate);

            rbRunOnce.Enabled = schedulingEnabled;
            lcRbRunOnce.SetVisibility(true);

            rbRunRecurring.Enabled = schedulingEnabled;
            lcRbRunRecurring.SetVisibility(true);

            lcDtpRunOnce.SetVisibility(true);
            lcDtpRunRecurringTime.SetVisibility(true);

            rbRecurringDaily.Enabled = schedulingEnabled;
            rbRecurringMonthly.Enabled = schedulingEnabled;

            SetRecurring(dtpRunRecurringTime.Enabled && rbRunRecurring.Checked);

            numMonthlyDay.Enabled = rbMonthlyDay.Checked;
            cmbMonthlyDayOrdinal.Enabled = rbMonthlyOrdinal.Checked;
            cmbMonthlyDays.Enabled = rbMonthlyOrdinal.Checked;
            numPlusDays.Enabled = _allowPlusX && cmbMonthlyDays.Enabled;
            this.ResumeLayout();
        }

        /// <summary>
        /// Combines today's local date with the hour and minute from the recurring time editor and
        /// sets seconds to zero; for example, an editor value of 14:30:45 gives today at 14:30:00
        /// with Local kind. Callers use the full value or only its TimeOfDay.
        /// </summary>
        internal DateTime BuildRecurringDateTime()
        {
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day, dtpRunRecurringTime.Time.Hour,
                dtpRunRecurringTime.Time.Minute, 0, DateTimeKind.Local);
        }

        /// <summary>
        /// Same construction from the hourly time editor; SaveSchedule uses only the TimeOfDay of
        /// the result.
        /// </summary>
        DateTime BuildRunHourlyDateTime()
        {
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day, dtpRunHourly.Time.Hour,
                dtpRunHourly.Time.Minute, 0, DateTimeKind.Local);
        }

        /// <summary>
        /// Treats DateTime.MinValue as no date chosen and returns null for it. Otherwise it drops
        /// seconds and stamps Local kind, so 09:15:59 becomes 09:15:00. Callers take .Value, which
        /// throws InvalidOperationException if no date was picked.
        /// </summary>
        public DateTime? BuildRunOnceDateTime()
        {
            if (dtpRunOnce.DateTime == DateTime.MinValue)
                return null;

            DateTime value = dtpRunOnce.DateTime;

            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, DateTimeKind.Local);
        }

        /// <summary>
        /// Hour and minute of the recurring time editor as a TimeSpan, for example 07:05:00. This
        /// equals BuildRecurringDateTime().TimeOfDay.
        /// </summary>
        internal TimeSpan BuildRecurringTimeSpan()
        {
            return new TimeSpan(dtpRunRecurringTime.Time.Hour, dtpRunRecurringTime.Time.Minute, 0);
        }

        /// <summary>
        /// Maps the control state to a ProtectSchedule. Only RunOnce, Recurring and AtBoot produce
        /// a result. Now, EveryXHours and the (ScheduleType)(-1) no-selection value reach the final
        /// throw.
        /// </summary>
        public ProtectSchedule CreateProtectSchedule()
        {
            ScheduleType scheduleType = SelectCurrentScheduleType();

            switch (scheduleType)
            {
                case ScheduleType.RunOnce:
                    // Debug.Assert is checked only in debug builds; in other builds a missing date
                    // surfaces as an exception from .Value on the next line.
                    Debug.Assert(BuildRunOnceDateTime() != null);
                    return new ProtectSchedule(BuildRunOnceDateTime().Value);
                case ScheduleType.Recurring:
                    switch (SelectCurrentRecurrenceType())
                    {
                        case RecurrencePattern.Daily:
                            // Despite the Daily name, this passes the ticked weekday flags. If no
                            // box is ticked the flags are 0, unless IsValidRecurringTime stopped
                            // the caller earlier.
                            return new ProtectSchedule(RecurringWeeklyDaysOfTheWeek, BuildRecurringTimeSpan());
                        case RecurrencePattern.Monthly:
                            if (IsMonthly)
                            {
                                // The day number is turned into a one-bit mask and cast to
                                // DaysOfMonth; day 5 gives 2^4 = 16. The time comes from
                                // BuildRecurringDateTime().TimeOfDay, which has the same hour and
                                // minute as BuildRecurringTimeSpan.
                                return new ProtectSchedule((DaysOfMonth)GetMonthlyDaysParameter(), BuildRecurringDateTime().TimeOfDay);
                            }
                            if (IsMonthlyOrdinal)
                            {
                                // Zero plus-days selects the overload without an offset; any value
                                // of 1 or more, up to the spinner maximum of 31, is passed as
                                // whole days, so 3 becomes TimeSpan.FromDays(3).
                                if (numPlusDays.Value < 1)
                                {
                                    return new ProtectSchedule(MonthlyDayOrdinal, DayOfTheWeek, BuildRecurringTimeSpan());
                                }
                                return new ProtectSchedule(MonthlyDayOrdinal, DayOfTheWeek, BuildRecurringTimeSpan(), TimeSpan.FromDays(numPlusDays.Value));
                            }
                            // Reached when monthly recurrence is selected but neither the by-date
                            // radio nor the ordinal radio is checked.
                            throw new InvalidOperationException(FormResources.InvalidRecurringMonthlySchedule);
                    }
                    break;
                case ScheduleType.AtBoot:
                    return new ProtectSchedule(TriggerType.Boot);
            }
            // Now, EveryXHours and the no-selection value all end here with InvalidScheduleType.
            throw new InvalidOperationException(FormResources.InvalidScheduleType);
        }

        /// <summary>
        /// Builds a CalvavexSchedule for run-once and recurring choices only. Any other schedule
        /// type, including AtBoot, falls through to the throw. SaveScheduleAsync calls this, so
        /// those types cannot be saved along that path.
        /// </summary>
        public CalvavexSchedule CreateCalvavexSchedule()
        {
            ScheduleType scheduleType = SelectCurrentScheduleType();

            switch (scheduleType)
            {
                case ScheduleType.RunOnce:
                    Debug.Assert(BuildRunOnceDateTime() != null);

                    // The run-once date is local with seconds cleared, matching the local-time
                    // factory it is passed to.
                    return CalvavexSchedule.CreateRunOnceAtLocal(BuildRunOnceDateTime().Value);

                case ScheduleType.Recurring:
                    switch (SelectCurrentRecurrenceType())
                    {
                        case RecurrencePattern.Daily:
                            return CreateRecurringDaily();
                        case RecurrencePattern.Monthly:
                            return CreateRecurringMonthly();
                    }
                    break;
            }

            throw new InvalidOperationException(FormResources.InvalidScheduleType);
        }
        /// <summary>
        /// Tests the radios directly, in a fixed order, instead of using SelectCurrentScheduleType.
        /// The recurring branches need both the run-recurring radio and the matching sub-radios. If
        /// no branch matches, for example when hourly is selected, the method returns null.
        /// </summary>
        public STSchedule CreateSTSchedule()
        {
            if (rbRunNow.Checked)
            {
                return CalvavexScheduleBuilder.CreateRunNow();
            }
            else if (rbRunAtReboot.Checked)
            {
                return CalvavexScheduleBuilder.CreateAtBoot();
            }

            else if (rbRunOnce.Checked)
            {
                Debug.Assert(BuildRunOnceDateTime() != null);
                return CalvavexScheduleBuilder.CreateRunOnceLocalTime(BuildRunOnceDateTime().Value);
            }
            else if (rbRunRecurring.Checked && rbRecurringDaily.Checked)
            {
                DaysOfWeekDto days = RecurringWeeklyDaysOfTheWeek;
                // Receives the full today-plus-time value from BuildRecurringDateTime, not only a
                // TimeSpan, together with the weekday flags.
                return CalvavexScheduleBuilder.CreateRunWeekly(BuildRecurringDateTime(), days);
            }
            else if (rbRunRecurring.Checked && rbRecurringMonthly.Checked && rbMonthlyDay.Checked)
            {
                return CalvavexScheduleBuilder.CreateRunDayOfMonth(BuildRecurringDateTime(), (int)numMonthlyDay.Value);
            }
            else if (rbRunRecurring.Checked && rbRecurringMonthly.Checked && rbMonthlyOrdinal.Checked)
            {
                // Converts the ordinal to the week-of-month type that the builder expects.
                var weekOfMonth = TypeConverter.ToSTScheduleWeekOfMonth(MonthlyDayOrdinal);
                DaysOfWeekDto days = DayOfTheWeek;
                // The weekday is a single flag taken from the combo, passed as its int value.
                return CalvavexScheduleBuilder.CreateRunWeekAndDayOfMonth(BuildRecurringDateTime(), (int)days, weekOfMonth);
            }
            return null;
        }

        /// <summary>
        /// Only daily recurrence is validated: with no weekday ticked, the method shows an
        /// information box and returns false. It looks only at rbRecurringDaily, not at the
        /// run-type radios, so the check applies whenever daily is the selected recurrence. Monthly
        /// or any other state returns true.
        /// </summary>
        public bool IsValidRecurringTime()
        {
            if (rbRecurringDaily.Checked)
            {
                if (!(chkSunday.Checked || chkMonday.Checked || chkTuesday.Checked || chkWednesday.Checked ||
                      chkThursday.Checked || chkFriday.Checked || chkSaturday.Checked))
                {
                    STMessageBox.ShowInformation(this, FormResources.Schedule,
                        FormResources.NoDaysSelectedForWeeklyScan);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the first checked radio in the order Now, RunOnce, Recurring, AtBoot, hourly. If
        /// none is checked it returns (ScheduleType)(-1), which matches no case in SaveSchedule
        /// (the task is left unchanged) and makes both Create methods throw.
        /// </summary>
        public ScheduleType SelectCurrentScheduleType()
        {
            if (rbRunNow.Checked)
                return ScheduleType.Now;
            if (rbRunOnce.Checked)
                return ScheduleType.RunOnce;
            if (rbRunRecurring.Checked)
                return ScheduleType.Recurring;
            if (rbRunAtReboot.Checked)
                return ScheduleType.AtBoot;
            if (rbRunHourly.Checked)
                return ScheduleType.EveryXHours;

            return (ScheduleType)(-1);
        }

        /// <summary>
        /// Loads a TaskItem. Defaults come first, so the combos hold values before they are
        /// searched. Run types missing from the switch leave the controls as they were. The
        /// power-state and patch-deployment blocks run after the switch, and patch deployment runs
        /// last, so it wins if both flags are set.
        /// </summary>
        public void SetSchedule(TaskItem item)
        {
            Argument.NotNull(item, "item");
            SetDefaultsIfNecessary();

            switch (item.ScheduleTypeValue)
            {
                case STScheduleRunType.RunNow:
                    SetScheduleType(ScheduleType.Now);
                    break;
                case STScheduleRunType.AtBoot:
                    SetScheduleType(ScheduleType.AtBoot);
                    break;
                case STScheduleRunType.RunOnce:
                    SetScheduleType(ScheduleType.RunOnce);
                    SetRunOnceTime(item.NextRun);
                    break;
                case STScheduleRunType.RunOnOsStartup:
                    // OS-startup items are shown as a run-once at their next run time.
                    SetScheduleType(ScheduleType.RunOnce);
                    SetRunOnceTime(item.NextRun);
                    break;
                // All three daily and weekly run types load as the weekday boxes with Monday to
                // Friday ticked.
                case STScheduleRunType.RunDaily:
                case STScheduleRunType.RunWithPowerStateWhenDaily:
                    SetScheduleType(ScheduleType.Recurring);
                    SetRecurringTime(item.NextRun);
                    rbRecurringDaily.Checked = true;
                    CheckOnlyWeekdays();
                    grpDaily.Enabled = true;
                    grpMonthly.Enabled = false;
                    break;
                case STScheduleRunType.RunWeekly:
                    SetScheduleType(ScheduleType.Recurring);
                    SetRecurringTime(item.NextRun);
                    rbRecurringDaily.Checked = true;
                    CheckOnlyWeekdays();
                    grpDaily.Enabled = true;
                    grpMonthly.Enabled = false;
                    break;
                // Unlike the daily cases, this restores the item's exact weekday flags through
                // CheckDays, which also clears unticked days.
                case STScheduleRunType.RunOnSpecificDaysInWeek:
                    SetScheduleType(ScheduleType.Recurring);
                    SetRecurringTime(item.NextRun);
                    rbRecurringDaily.Checked = true;
                    CheckDays(item.DaysOfWeek);
                    grpDaily.Enabled = true;
                    grpMonthly.Enabled = false;
                    break;
                case STScheduleRunType.RunOnSpecificDaysInMonth:
                    SetScheduleType(ScheduleType.Recurring);
                    SetRecurringTime(item.NextRun);
                    rbRecurringMonthly.Checked = true;
                    rbMonthlyDay.Checked = true;
                    // Branded sources carry a plain day number. Other sources carry a DaysOfMonth
                    // value, which goes through ScheduleStringFormatter.GetOrdinalDayOfMonth
                    // before it reaches the spinner.
                    numMonthlyDay.UpgradeValue(item.IsSchedulerSourceBranded
                        ? item.DayOfMonth
                        : ScheduleStringFormatter.GetOrdinalDayOfMonth((DaysOfMonth)item.DayOfMonth));
                    grpDaily.Enabled = false;
                    grpMonthly.Enabled = true;
                    break;
                case STScheduleRunType.RunOnSpecificWeekAndDayOfMonth:
                    SetScheduleType(ScheduleType.Recurring);
                    SetRecurringTime(item.NextRun);
                    rbRecurringMonthly.Checked = true;
                    rbMonthlyOrdinal.Checked = true;
                    // TaskItem sources have no plus-days value here, so the offset is reset to
                    // zero.
                    SetMonthlyRelativeDay(item.WeekOfMonth, (DaysOfWeekDto)item.DayOfWeek, 0);
                    grpDaily.Enabled = false;
                    grpMonthly.Enabled = true;
                    break;
            }

            // Power-state tasks hide the reboot choice, disable hourly and keep recurring
            // available.
            if (item.IsPowerState)
            {
                ShowRunAtReboot(false);
                rbRunHourly.Enabled = false;
                rbRunRecurring.Enabled = true;
            }
            // Patch-deployment tasks show the reboot choice and disable both hourly and recurring.
            if (item.IsPatchDeployment)
            {
                ShowRunAtReboot(true);
                rbRunHourly.Enabled = false;
                rbRunRecurring.Enabled = false;
            }
        }

        /// <summary>
        /// Sets every weekday box, ticking and clearing alike; for example, Monday|Friday leaves
        /// only those two ticked.
        /// </summary>
        void CheckDays(DaysOfWeekDto daysOfWeek)
        {
            chkSunday.Checked = (daysOfWeek & DaysOfWeekDto.Sunday) == DaysOfWeekDto.Sunday;
            chkMonday.Checked = (daysOfWeek & DaysOfWeekDto.Monday) == DaysOfWeekDto.Monday;
            chkTuesday.Checked = (daysOfWeek & DaysOfWeekDto.Tuesday) == DaysOfWeekDto.Tuesday;
            chkWednesday.Checked = (daysOfWeek & DaysOfWeekDto.Wednesday) == DaysOfWeekDto.Wednesday;
            chkThursday.Checked = (daysOfWeek & DaysOfWeekDto.Thursday) == DaysOfWeekDto.Thursday;
            chkFriday.Checked = (daysOfWeek & DaysOfWeekDto.Friday) == DaysOfWeekDto.Friday;
            chkSaturday.Checked = (daysOfWeek & DaysOfWeekDto.Saturday) == DaysOfWeekDto.Saturday;
        }

        /// <summary>
        /// The chained assignment sets all five weekday boxes to true. Saturday and Sunday keep
        /// whatever state they had.
        /// </summary>
        void CheckOnlyWeekdays()
        {
            chkMonday.Checked = chkTuesday.Checked = chkWednesday.Checked = chkThursday.Checked = chkFriday.Checked = true;
        }

        CalvavexSchedule CreateRecurringDaily()
        {
            // Sends a seven-day period, the time of day, and the ticked weekdays converted by
            // TypeConverter.ToDayOfWeek.
            return CalvavexSchedule.CreateRecurringNotMonthly(TimeSpan.FromDays(7), BuildRecurringTimeSpan(), TypeConverter.ToDayOfWeek(RecurringWeeklyDaysOfTheWeek));
        }

        CalvavexSchedule CreateRecurringMonthly()
        {
            if (IsMonthly)
            {
                // The day of month is packed into the Days part of the TimeSpan; day 15 at 09:30
                // gives TimeSpan(15, 9, 30, 0), that is 15.09:30:00.
                return CalvavexSchedule.CreateRecurringMonthlyByDate(new TimeSpan(MonthlyDayValue, dtpRunRecurringTime.Time.Hour, dtpRunRecurringTime.Time.Minute, 0));
            }
            if (IsMonthlyOrdinal)
            {
                // Sends the time, the weekday and the week of month, each converted to the
                // schedule's own types.
                return CalvavexSchedule.CreateRecurringMonthlyByDayWeek(BuildRecurringTimeSpan(), TypeConverter.ToDayOfWeek(DayOfTheWeek), TypeConverter.ToScheduleWeekOfMonth(MonthlyDayOrdinal));
            }
            throw new InvalidOperationException(FormResources.InvalidRecurringMonthlySchedule);
        }

        /// <summary>
        /// Worked values: day 1 gives 1, day 3 gives 4 and day 28 gives 2^27 = 134217728. The
        /// spinner stops at 28, so the double from Math.Pow is an exact power of two well inside
        /// int.
        /// </summary>
        static int DayOfMonthValue(int dayOfMonth)
        {
            // This needs to be the exact same UInt32 value that we would
            // get for a 1-31 bitmap-based TASK_DAY_OF_MONTH
            return (int)Math.Pow(2, dayOfMonth - 1);
        }

        /// <summary>
        /// Shared by SaveRecurringMonthly and CreateProtectSchedule, so both store the same bitmask
        /// for a given day.
        /// </summary>
        int GetMonthlyDaysParameter()
        {
            return DayOfMonthValue((int)numMonthlyDay.Value);
        }

        /// <summary>
        /// Forwards run-once date edits as a run-option change; it is attached in OnLoad.
        /// </summary>
        void DtpRunOnceEditValueChanged(object sender, EventArgs e)
        {
            OnRunOptionChanged();
        }

        /// <summary>
        /// Checks recurring before hiding the run-now row, so a hidden run-now choice does not stay
        /// selected. Once the handlers are bound, that check goes through RbRunTimeCheckedChanged,
        /// which clears the other run radios.
        /// </summary>
        internal void HideRunNow()
        {
            rbRunRecurring.Checked = true;
            lcRbRunNow.SetVisibility(false);
        }

        /// <summary>
        /// Selects hourly. When a time of day exists, the time is placed on today's date and the
        /// interval is read in hours, with 1 when none is set. Convert.ToInt32 rounds to the
        /// nearest even integer, so 6 h gives 6 (index 4), and an interval not in the list, such as
        /// 5, gives IndexOf -1.
        /// </summary>
        void LoadFromTimeOfDay(ScheduledTaskDto scheduledTask)
        {
            SetScheduleType(ScheduleType.EveryXHours);
            if (scheduledTask.TimeOfDay.HasValue)
            {
                dtpRunHourly.Time = DateTime.Now.Date + scheduledTask.TimeOfDay.Value;
                int interval = Convert.ToInt32((scheduledTask.Interval ?? TimeSpan.FromHours(1)).TotalHours, System.Globalization.CultureInfo.InvariantCulture);
                cmbEveryHours.SelectedIndex = cmbEveryHours.Items.IndexOf(interval);
            }
        }

        /// <summary>
        /// Loads an ordinal-weekday monthly task with no day offset, then switches the daily group
        /// off and the monthly group on.
        /// </summary>
        void LoadMonthlyOnRelativeDaysOfMonth(ScheduledTaskDto scheduledTask)
        {
            SetScheduleType(ScheduleType.Recurring);
            SetRecurrenceType(RecurrencePattern.Monthly);
            SetRecurringTime(scheduledTask.TimeOfDay.FromLocalTimeOfDay());
            rbRecurringMonthly.Checked = true;
            rbMonthlyOrdinal.Checked = true;
            SetMonthlyRelativeDay(scheduledTask.WeeksOfMonth, scheduledTask.DaysOfWeek, 0);
            grpDaily.Enabled = false;
            grpMonthly.Enabled = true;
        }

        /// <summary>
        /// Same as the relative-day load, but the offset comes from Interval, which must have a
        /// value. Only whole days are kept, so 2.5 days becomes 2.
        /// </summary>
        void LoadMonthlyOnRelativeDaysOfMonthPlusX(ScheduledTaskDto scheduledTask)
        {
            SetScheduleType(ScheduleType.Recurring);
            SetRecurrenceType(RecurrencePattern.Monthly);
            SetRecurringTime(scheduledTask.TimeOfDay.FromLocalTimeOfDay());
            rbRecurringMonthly.Checked = true;
            rbMonthlyOrdinal.Checked = true;
            SetMonthlyRelativeDay(scheduledTask.WeeksOfMonth, scheduledTask.DaysOfWeek, scheduledTask.Interval.Value.Days);
            grpDaily.Enabled = false;
            grpMonthly.Enabled = true;
        }

        /// <summary>
        /// The day number comes from NextRuntime's Day, not from a days-of-month mask, so
        /// NextRuntime must have a value. This method does not touch rbMonthlyDay.
        /// </summary>
        void LoadMonthlyOnSpecificDaysOfMonth(ScheduledTaskDto scheduledTask)
        {
            SetScheduleType(ScheduleType.Recurring);
            SetRecurrenceType(RecurrencePattern.Monthly);
            SetRecurringTime(scheduledTask.TimeOfDay.FromLocalTimeOfDay());
            numMonthlyDay.UpgradeValue(scheduledTask.NextRuntime.Value.Day);
        }

        /// <summary>
        /// Only a task that RepresentsRunOnce accepts becomes a run-once at its start time
        /// converted to local time. Otherwise the run type is left alone and only the daily
        /// recurrence radio is selected.
        /// </summary>
        void LoadNoRecurrence(ScheduledTaskDto scheduledTask)
        {
            if (RepresentsRunOnce(scheduledTask))
            {
                SetScheduleType(ScheduleType.RunOnce);
                SetRunOnceTime(scheduledTask.StartBoundary.Value.ToLocalTime());
            }
            else
            {
                SetRecurrenceType(RecurrencePattern.Weekly);
            }
        }

        /// <summary>
        /// The time comes from the task's time of day, and CheckDays ticks exactly the stored
        /// weekdays.
        /// </summary>
        void LoadRecurringDaily(ScheduledTaskDto scheduledTask)
        {
            SetScheduleType(ScheduleType.Recurring);
            SetRecurrenceType(RecurrencePattern.Daily);
            SetRecurringTime(scheduledTask.TimeOfDay.FromLocalTimeOfDay());
            CheckDays(scheduledTask.DaysOfWeek);
        }

        /// <summary>
        /// The null-conditional invoke makes a raise with no subscribers a no-op.
        /// </summary>
        void OnRunOptionChanged()
        {
            RunOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Wired to both monthly radios, so it runs for the button turned off as well as the one
        /// turned on. Each editor is enabled only while its radio is checked and the run type is
        /// recurring.
        /// </summary>
        void RbMonthlyCheckedChanged(object sender, EventArgs e)
        {
            numMonthlyDay.Enabled = rbMonthlyDay.Checked && rbRunRecurring.Checked;
            cmbMonthlyDayOrdinal.Enabled = rbMonthlyOrdinal.Checked && rbRunRecurring.Checked;
            cmbMonthlyDays.Enabled = rbMonthlyOrdinal.Checked && rbRunRecurring.Checked;
            numPlusDays.Enabled = _allowPlusX && cmbMonthlyDays.Enabled;
        }

        /// <summary>
        /// Only the button that became checked switches the recurrence type. The event for the
        /// button being unchecked just recomputes which monthly editors are enabled.
        /// </summary>
        void RbRecurringCheckedChanged(object sender, EventArgs e)
        {
            var changedButton = (STRadioButton)sender;

            if (changedButton.Checked)
            {
                if (changedButton == rbRecurringDaily)
                {
                    SetRecurrenceType(RecurrencePattern.Daily);
                }
                else if (changedButton == rbRecurringMonthly)
                {
                    SetRecurrenceType(RecurrencePattern.Monthly);
                }
            }

            numMonthlyDay.Enabled = rbMonthlyDay.Checked && rbRunRecurring.Checked;
            cmbMonthlyDayOrdinal.Enabled = rbMonthlyOrdinal.Checked && rbRunRecurring.Checked;
            // The weekday combo and the ordinal combo always share one enabled state.
            cmbMonthlyDays.Enabled = cmbMonthlyDayOrdinal.Enabled;
            numPlusDays.Enabled = _allowPlusX && cmbMonthlyDays.Enabled;
        }

        void RbRunTimeCheckedChanged(object sender, EventArgs e)
        {
            // Need to temporarily unbind to avoid infinite recursion from setting
            // the other checkbuttons while each one is checking to see if some other
            // one has been checked. Assumes that the current control has been checked
            // already before this control is activated.
            UnbindRunCheckChanged();

            // Some other radio button has been checked:
            STRadioButton rb = sender as STRadioButton;
            // The event also fires for the button being unchecked; that call skips the block and
            // only re-derives the enabled states below.
            if (rb != null && rb.Checked)
            {
                if (rb == rbRunNow)
                {
                    rbRunOnce.Checked = false;
                    rbRunRecurring.Checked = false;
                    rbRunAtReboot.Checked = false;
                    rbRunHourly.Checked = false;
                    // SetScheduleType checks this same radio again. Because the handler is
                    // detached at this point, that does not call back in here, and
                    // _lastSetScheduleType now records the user's choice.
                    SetScheduleType(ScheduleType.Now);
                }
                else if (rb == rbRunOnce)
                {
                    rbRunNow.Checked = false;
                    rbRunRecurring.Checked = false;
                    rbRunAtReboot.Checked = false;
                    rbRunHourly.Checked = false;
                    SetScheduleType(ScheduleType.RunOnce);
                }
                else if (rb == rbRunRecurring)
                {
                    rbRunNow.Checked = false;
                    rbRunOnce.Checked = false;
                    rbRunAtReboot.Checked = false;
                    rbRunHourly.Checked = false;
                    SetScheduleType(ScheduleType.Recurring);
                }
                else if (rb == rbRunAtReboot)
                {
                    rbRunNow.Checked = false;
                    rbRunOnce.Checked = false;
                    rbRunRecurring.Checked = false;
                    rbRunHourly.Checked = false;
                    SetScheduleType(ScheduleType.AtBoot);
                }
                else if (rb == rbRunHourly)
                {
                    rbRunNow.Checked = false;
                    rbRunOnce.Checked = false;
                    rbRunRecurring.Checked = false;
                    rbRunAtReboot.Checked = false;
                    SetScheduleType(ScheduleType.EveryXHours);
                }
            }
            
            // From here, the daily and monthly choices follow the final run-type state: their
            // radios are usable only under recurring, and each group is enabled only when its
            // recurrence is selected as well.
            rbRecurringDaily.Enabled = rbRunRecurring.Checked;
            rbRecurringMonthly.Enabled = rbRunRecurring.Checked;

            grpMonthly.Enabled = rbRunRecurring.Checked && rbRecurringMonthly.Checked;
            grpDaily.Enabled = rbRunRecurring.Checked && rbRecurringDaily.Checked;

            numMonthlyDay.Enabled = rbMonthlyDay.Checked;
            // The chained assignment runs right to left and gives the ordinal combo, the plus-days
            // box and the weekday combo the ordinal radio's checked state.
            cmbMonthlyDays.Enabled = numPlusDays.Enabled = cmbMonthlyDayOrdinal.Enabled = rbMonthlyOrdinal.Checked;

            OnRunOptionChanged();
            // Re-attaching at the end restores a single subscription per radio for the next
            // change.
            BindRunCheckChanged();
        }

        /// <summary>
        /// Seeds the recurring editors from a given moment. The day of month is capped at the
        /// spinner maximum, so the 30th gives 28, and Monday to Friday are ticked.
        /// </summary>
        internal void PopulateScheduling(DateTime now)
        {
            dtpRunRecurringTime.Time = now;
            SetRecurrenceType(RecurrencePattern.Daily);
            numMonthlyDay.Value = now.Day > numMonthlyDay.Maximum ? numMonthlyDay.Maximum : now.Day;
            CheckOnlyWeekdays();
        }

        /// <summary>
        /// A run-once needs all three conditions: no recurrence, no time of day, and a start
        /// boundary. A NoRecurrence task that fails any of them is loaded by LoadNoRecurrence as a
        /// daily selection instead.
        /// </summary>
        static bool RepresentsRunOnce(ScheduledTaskDto scheduledTask)
        {
            return scheduledTask.IntervalType == IntervalTypeDto.NoRecurrence &&
                   !scheduledTask.TimeOfDay.HasValue &&
                   scheduledTask.StartBoundary.HasValue;
        }

        /// <summary>
        /// Does nothing unless the daily radio is checked. It rebuilds the weekday flags, clears
        /// StartBoundary so the task is not read back as a run-once, and stores the hour and minute
        /// as TimeOfDay.
        /// </summary>
        void SaveRecurringDaily(ScheduledTaskDto task)
        {
            if (rbRecurringDaily.Checked)
            {
                DaysOfWeekDto days = 0;
                if (chkMonday.Checked)
                    days |= DaysOfWeekDto.Monday;
                if (chkTuesday.Checked)
                    days |= DaysOfWeekDto.Tuesday;
                if (chkWednesday.Checked)
                    days |= DaysOfWeekDto.Wednesday;
                if (chkThursday.Checked)
                    days |= DaysOfWeekDto.Thursday;
                if (chkFriday.Checked)
                    days |= DaysOfWeekDto.Friday;
                if (chkSaturday.Checked)
                    days |= DaysOfWeekDto.Saturday;
                if (chkSunday.Checked)
                    days |= DaysOfWeekDto.Sunday;

                task.IntervalType = IntervalTypeDto.Daily;
                task.StartBoundary = null;
                task.DaysOfWeek = days;
                task.TimeOfDay = BuildRecurringDateTime().TimeOfDay;
            }
        }

        /// <summary>
        /// The by-date branch stores the one-bit day mask (day 10 gives 512) for all twelve months.
        /// The ordinal branch stores the week, weekday and months, and the plus-days value chooses
        /// between the plain and plus-X interval types. If neither radio is checked, the task is
        /// left unchanged.
        /// </summary>
        void SaveRecurringMonthly(ScheduledTaskDto task)
        {
            if (IsMonthly)
            {
                task.IntervalType = IntervalTypeDto.Monthly;
                task.DaysOfMonth = GetMonthlyDaysParameter();
                task.Months = MonthsDto.January | MonthsDto.February | MonthsDto.March | MonthsDto.April | MonthsDto.May |
                              MonthsDto.June | MonthsDto.July | MonthsDto.August | MonthsDto.September | MonthsDto.October |
                              MonthsDto.November | MonthsDto.December;
                task.TimeOfDay = BuildRecurringDateTime().TimeOfDay;
            }
            else if (IsMonthlyOrdinal)
            {
                task.WeeksOfMonth = MonthlyDayOrdinal;
                task.DaysOfWeek = DayOfTheWeek;
                task.Months = MonthsDto.January | MonthsDto.February | MonthsDto.March | MonthsDto.April | MonthsDto.May |
                              MonthsDto.June | MonthsDto.July | MonthsDto.August | MonthsDto.September | MonthsDto.October |
                              MonthsDto.November | MonthsDto.December;
                task.TimeOfDay = BuildRecurringDateTime().TimeOfDay;
                // With zero plus-days no Interval is written. With 1 or more, for example 2,
                // IntervalType becomes the plus-X type and Interval becomes two days, which
                // LoadMonthlyOnRelativeDaysOfMonthPlusX reads back.
                if (numPlusDays.Value < 1)
                {
                    task.IntervalType = IntervalTypeDto.ScheduleWeekOfMonth;
                }
                else
                {
                    task.IntervalType = IntervalTypeDto.ScheduleWeekOfMonthPlusXDays;
                    task.Interval = TimeSpan.FromDays(numPlusDays.Value);
                }
            }
        }

        /// <summary>
        /// One-time run-time setup guarded by _defaultsSet. It is called from OnLoad and from both
        /// SetSchedule overloads, so a schedule loaded before the control is shown still finds
        /// filled combos. It fills the three combos, sets the run-once minimum, wires the handlers,
        /// disables both recurrence groups and hides the hourly rows.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        void SetDefaultsIfNecessary()
        {
            if (!this.IsActuallyDesignMode() && !_defaultsSet)
            {
                {
                    // Monthly ordinal weeks:
                    cmbMonthlyDayOrdinal.BeginUpdate();
                    // Cleared before filling so that the item order is exactly the five entries
                    // added below.
                    cmbMonthlyDayOrdinal.ClearItems();
                    cmbMonthlyDayOrdinal.Add(new ComboBoxItem<WeeksOfMonthDto>(FormResources.First, WeeksOfMonthDto.First));
                    cmbMonthlyDayOrdinal.Add(new ComboBoxItem<WeeksOfMonthDto>(FormResources.Second,
                        WeeksOfMonthDto.Second));
                    cmbMonthlyDayOrdinal.Add(new ComboBoxItem<WeeksOfMonthDto>(FormResources.Third, WeeksOfMonthDto.Third));
                    cmbMonthlyDayOrdinal.Add(new ComboBoxItem<WeeksOfMonthDto>(FormResources.Fourth,
                        WeeksOfMonthDto.Fourth));
                    cmbMonthlyDayOrdinal.Add(new ComboBoxItem<WeeksOfMonthDto>(FormResources.Last, WeeksOfMonthDto.Last));
                    // Selecting the first entry gives MonthlyDayOrdinal a valid index before the
                    // user touches the combo.
                    cmbMonthlyDayOrdinal.SelectedIndex = 0;
                    cmbMonthlyDayOrdinal.EndUpdate();
                }

                {
                    // Monthly ordinal days:

                    cmbMonthlyDays.BeginUpdate();
                    cmbMonthlyDays.ClearItems();
                    // Sunday comes first, so a fresh picker's weekday defaults to Sunday;
                    // SetMonthlyRelativeDay later selects by value, not by position.
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Sunday, DaysOfWeekDto.Sunday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Monday, DaysOfWeekDto.Monday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Tuesday, DaysOfWeekDto.Tuesday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Wednesday, DaysOfWeekDto.Wednesday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Thursday, DaysOfWeekDto.Thursday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Friday, DaysOfWeekDto.Friday));
                    cmbMonthlyDays.Add(new ComboBoxItem<DaysOfWeekDto>(FormResources.Saturday, DaysOfWeekDto.Saturday));
                    cmbMonthlyDays.SelectedIndex = 0;
                    cmbMonthlyDays.EndUpdate();
                }

                {
                    // Hourly run:
                    var values = new[] {1, 2, 3, 4, 6, 8, 12};
                    cmbEveryHours.BeginUpdate();
                    cmbEveryHours.ClearItems();
                    // The items are boxed ints. LoadFromTimeOfDay finds them with IndexOf on an
                    // int, and SaveSchedule converts SelectedItem back with Convert.ToInt32.
                    foreach (int value in values)
                    {
                        cmbEveryHours.Add(value);
                    }

                    cmbEveryHours.SelectedIndex = 0;
                    cmbEveryHours.EndUpdate();
                }

                {
                    // run once
                    DateTime now = DateTime.Now;
                    // Cutting to the minute keeps the current minute selectable: at 10:42:37 the
                    // minimum becomes 10:42:00, so 10:42 is not rejected as earlier than MinDate.
                    _runOnceMinValue = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0,
                        DateTimeKind.Local);
                    dtpRunOnce.MinDate = _runOnceMinValue;
                    dtpRunOnce.EditValue = null; // reset the default value
                }

                // These handlers are wired only now, after the combos are filled, so their enable
                // logic never runs against empty combos.
                rbMonthlyDay.CheckedChanged += RbMonthlyCheckedChanged;
                rbMonthlyOrdinal.CheckedChanged += RbMonthlyCheckedChanged;

                rbRecurringDaily.CheckedChanged += RbRecurringCheckedChanged;
                rbRecurringMonthly.CheckedChanged += RbRecurringCheckedChanged;

                // The run-type handlers are attached here. UnbindRunCheckChanged and
                // BindRunCheckChanged then keep a single subscription per radio.
                BindRunCheckChanged();

                // exclusions:
                grpDaily.Enabled = false;
                grpMonthly.Enabled = false;
                // The hourly rows start hidden; SetScheduleType shows them when hourly is chosen.
                ToggleHourly(false);

                // Set last, so every later call skips the whole setup.
                _defaultsSet = true;
            }
        }

        /// <summary>
        /// Selects the week and the weekday by value and sets the offset; the load methods pass 0
        /// when the source has no offset.
        /// </summary>
        void SetMonthlyRelativeDay(WeeksOfMonthDto scheduleWeekOfMonth, DaysOfWeekDto day, int plusDays)
        {
            cmbMonthlyDayOrdinal.SelectIndexWithValue(scheduleWeekOfMonth);
            cmbMonthlyDays.SelectIndexWithValue(day);
            numPlusDays.UpgradeValue(plusDays);
        }

        /// <summary>
        /// The chained assignment enables or disables every recurring detail control and both
        /// groups together. The plus-days box also needs _allowPlusX; &amp; on two bools gives the
        /// same result as &amp;&amp;.
        /// </summary>
        void SetRecurring(bool recurringEnabled)
        {
            rbRecurringMonthly.Enabled = cmbMonthlyDayOrdinal.Enabled = rbMonthlyOrdinal.Enabled = rbRecurringDaily.Enabled = cmbMonthlyDays.Enabled = numMonthlyDay.Enabled = rbMonthlyDay.Enabled = grpMonthly.Enabled = grpDaily.Enabled = recurringEnabled;
            numPlusDays.Enabled = _allowPlusX & recurringEnabled;
        }

        /// <summary>
        /// Takes the time of day from nextRun as it is.
        /// </summary>
        void SetRecurringTime(DateTime nextRun)
        {
            dtpRunRecurringTime.Time = nextRun;
        }

        /// <summary>
        /// Without a value, the editor keeps its current time. Otherwise the offset is converted to
        /// the machine's local clock; for example, 12:00 +00:00 on a UTC+2 machine shows 14:00.
        /// </summary>
        void SetRecurringTime(DateTimeOffset? nextRun)
        {
            if (nextRun.HasValue)
            {
                dtpRunRecurringTime.Time = nextRun.Value.ToLocalTime().DateTime;
            }
        }

        /// <summary>
        /// True once SetDefaultsIfNecessary has completed its setup.
        /// </summary>
        private bool _defaultsSet;
        /// <summary>
        /// Null until the first SetScheduleType call, so that first call always applies. After
        /// that, it stays equal to the last type applied.
        /// </summary>
        ScheduleType? _lastSetScheduleType;

        void SetRunOnceTime(DateTime nextRun)
        {
            dtpRunOnce.DateTime = nextRun;
        }

        /// <summary>
        /// Without a value, the picker keeps its date; otherwise the offset is shown in local time.
        /// </summary>
        void SetRunOnceTime(DateTimeOffset? nextRun)
        {
            if (nextRun.HasValue)
            {
                dtpRunOnce.DateTime = nextRun.Value.ToLocalTime().DateTime;
            }
        }

        /// <summary>
        /// Writes the control state into the DTO. Now and AtBoot leave it unchanged. RunOnce needs
        /// a chosen date, because .Value throws on null, and it clears Interval and TimeOfDay.
        /// Hourly stores the chosen hour count and time, and recurring hands off by pattern. The
        /// no-selection value matches no case and changes nothing.
        /// </summary>
        internal void SaveSchedule(ScheduledTaskDto task)
        {
            ScheduleType selectedSchedule = SelectCurrentScheduleType();

            switch (selectedSchedule)
            {
                case ScheduleType.Now:
                    break;
                case ScheduleType.RunOnce:
                    task.IntervalType = IntervalTypeDto.NoRecurrence;
                    task.StartBoundary = BuildRunOnceDateTime().Value;
                    task.Interval = null;
                    task.TimeOfDay = null;
                    break;
                case ScheduleType.EveryXHours:
                    task.IntervalType = IntervalTypeDto.FromTimeOfDay;
                    task.StartBoundary = null;
                    // The combo holds boxed ints, so the culture does not affect the result;
                    // choosing 8 gives an eight-hour interval.
                    task.Interval = TimeSpan.FromHours(Convert.ToInt32(cmbEveryHours.SelectedItem, System.Globalization.CultureInfo.CurrentCulture));
                    task.TimeOfDay = BuildRunHourlyDateTime().TimeOfDay;
                    break;
                case ScheduleType.Recurring:
                    switch (SelectCurrentRecurrenceType())
                    {
                        case RecurrencePattern.Daily:
                            SaveRecurringDaily(task);
                            break;
                        case RecurrencePattern.Monthly:
                            SaveRecurringMonthly(task);
                            break;
                    }
                    break;
                case ScheduleType.AtBoot:
                    break;
            }
        }

        /// <summary>
        /// Daily is also the answer when neither recurrence radio is checked.
        /// </summary>
        internal RecurrencePattern SelectCurrentRecurrenceType()
        {
            if (rbRecurringDaily.Checked)
                return RecurrencePattern.Daily;
            if (rbRecurringMonthly.Checked)
                return RecurrencePattern.Monthly;
            return RecurrencePattern.Daily;
        }

        /// <summary>
        /// Recognises only Now, RunOnce and Recurring; at-boot, hourly or no selection give
        /// (ScheduleType)(-1).
        /// </summary>
        internal ScheduleType SelectCurrentScanScheduleType()
        {
            if (rbRunNow.Checked)
                return ScheduleType.Now;
            if (rbRunOnce.Checked)
                return ScheduleType.RunOnce;
            if (rbRunRecurring.Checked)
                return ScheduleType.Recurring;
            return (ScheduleType)(-1);
        }

        /// <summary>
        /// Weekly is shown the same way as Daily, through the weekday boxes. Once
        /// SetDefaultsIfNecessary has wired RbRecurringCheckedChanged, checking a radio here
        /// re-enters this method through that handler with the matching pattern.
        /// </summary>
        internal void SetRecurrenceType(RecurrencePattern value)
        {
            switch (value)
            {
                case RecurrencePattern.Daily:
                case RecurrencePattern.Weekly:
                    rbRecurringDaily.Checked = true;
                    break;
                case RecurrencePattern.Monthly:
                    rbRecurringMonthly.Checked = true;
                    break;
            }

            // A separate switch sets the group enabling: the daily boxes for Daily and Weekly, and
            // the monthly editors for Monthly. Any other value leaves both groups as they were.
            switch (value)
            {
                case RecurrencePattern.Daily:
                case RecurrencePattern.Weekly:
                    grpDaily.Enabled = true;
                    grpMonthly.Enabled = false;
                    break;
                case RecurrencePattern.Monthly:
                    grpDaily.Enabled = false;
                    grpMonthly.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Applies defaults, then dispatches on IntervalType to one load method. Any other interval
        /// type throws ArgumentException with the type in its message.
        /// </summary>
        internal void SetSchedule(ScheduledTaskDto scheduledTask)
        {
            SetDefaultsIfNecessary();

            switch (scheduledTask.IntervalType)
            {
                case IntervalTypeDto.NoRecurrence:
                    LoadNoRecurrence(scheduledTask);
                    break;
                case IntervalTypeDto.Daily:
                    LoadRecurringDaily(scheduledTask);
                    break;
                case IntervalTypeDto.Monthly:
                    LoadMonthlyOnSpecificDaysOfMonth(scheduledTask);
                    break;
                case IntervalTypeDto.ScheduleWeekOfMonth:
                    LoadMonthlyOnRelativeDaysOfMonth(scheduledTask);
                    break;
                case IntervalTypeDto.ScheduleWeekOfMonthPlusXDays:
                    LoadMonthlyOnRelativeDaysOfMonthPlusX(scheduledTask);
                    break;
                case IntervalTypeDto.FromTimeOfDay:
                    LoadFromTimeOfDay(scheduledTask);
                    break;
                default:
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, FormResources.IsNotImplemented_1, scheduledTask.IntervalType), "scheduledTask");
            }
        }

        /// <summary>
        /// A call repeating the last applied type returns without touching the controls. Otherwise
        /// both date editors are disabled, the chosen radio is checked, and only run-once
        /// re-enables its picker. The hourly editors and the recurring time then follow their
        /// radios, and SetRecurring enables the recurring details only for Recurring.
        /// </summary>
        internal void SetScheduleType(ScheduleType value)
        {
            if (_lastSetScheduleType == value)
            {
                return;
            }
            _lastSetScheduleType = value;
            dtpRunOnce.Enabled = false;
            dtpRunRecurringTime.Enabled = false;
            switch (value)
            {
                case ScheduleType.Now:
                    rbRunNow.Checked = true;
                    break;
                case ScheduleType.RunOnce:
                    rbRunOnce.Checked = true;
                    dtpRunOnce.Enabled = true;
                    break;
                case ScheduleType.Recurring:
                    rbRunRecurring.Checked = true;
                    break;
                case ScheduleType.AtBoot:
                    rbRunAtReboot.Checked = true;
                    break;
                case ScheduleType.EveryXHours:
                    // The hourly rows are shown before the radio is checked, so the choice is
                    // visible when it becomes selected. No branch here hides them again.
                    ToggleHourly(true);
                    rbRunHourly.Checked = true;
                    break;
            }
            dtpRunHourly.Enabled = cmbEveryHours.Enabled = rbRunHourly.Checked;
            dtpRunRecurringTime.Enabled = rbRunRecurring.Checked;
            SetRecurring(dtpRunRecurringTime.Enabled && rbRunRecurring.Checked);
        }

        /// <summary>
        /// The reboot row starts hidden, because InitializeComponent sets its Visibility to Never.
        /// </summary>
        internal void ShowRunAtReboot(bool visible)
        {
            lcRbRunAtReboot.SetVisibility(visible);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate batch the three visibility changes into one layout pass.
        /// </summary>
        internal void ToggleHourly(bool visible)
        {
            pnlSchedulePicker.BeginUpdate();
            lcRbRunHourly.SetVisibility(visible);
            lcDtpRunHourly.SetVisibility(visible);
            lcCmbEveryHours.SetVisibility(visible);
            pnlSchedulePicker.EndUpdate();
        }

        /// <summary>
        /// Only RunOnce and Recurring get past CreateCalvavexSchedule; at-boot, hourly and no
        /// selection throw InvalidOperationException before any task is created. When the operation
        /// has no console task, a new one starts as NoRecurrence with the default author and the
        /// current credential owner's user id, and SaveSchedule then overwrites its schedule
        /// fields.
        /// </summary>
        internal async Task SaveScheduleAsync(IScheduledAction operation)
        {
            operation.ScheduleType = SelectCurrentScheduleType();
            if (operation.ScheduleType == ScheduleType.Now)
            {
                return;
            }
            // The remote schedule is built before the console task is touched, so a choice that
            // cannot be mapped stops the save before anything is stored.
            CalvavexSchedule remoteSchedule = CreateCalvavexSchedule();
            if (operation.ScheduleConsole == null)
            {
                string userEntityId = CredentialOwnerContext.GetCurrent().User.Value;
                var newTask = new Services.Interfaces.Console.Scheduler.ScheduledTaskDto()
                {
                    IntervalType = IntervalTypeDto.NoRecurrence,
                    Author = SchedulingUser.FindDefaultUserName(false),
                    CredentialEntityId = userEntityId
                };
                // ConfigureAwait(true) keeps the continuation on the UI thread, which is needed
                // because SaveSchedule reads controls.
                operation.ScheduleConsole = await ScheduledTaskItem.CreateAsync(newTask, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(true);
            }
            // Fills the console task from the controls and saves it through the overload below.
            await SaveScheduleAsync(operation.ScheduleConsole).ConfigureAwait(true);
            // Both the console task and the remote schedule come from the same control state.
            operation.SetRemoteSchedule(remoteSchedule);
        }

        /// <summary>
        /// SaveSchedule fills the DTO read from the item, and that DTO is then passed to
        /// UpdateScheduleAsync. The returned task is handed back unawaited, so the caller's await
        /// covers the update.
        /// </summary>
        internal Task SaveScheduleAsync(ScheduledTaskItem item)
        {
            var itemDto = item.ScheduledTaskDto;
            SaveSchedule(itemDto);
            return item.UpdateScheduleAsync(itemDto, StateEventAggregator.Default, CancellationToken.None);
        }

        private STCheckBox chkSunday;
        private STCheckBox chkMonday;
        private STCheckBox chkTuesday;
        private STCheckBox chkWednesday;
        private STCheckBox chkThursday;
        private STCheckBox chkFriday;
        private STCheckBox chkSaturday;
        /// <summary>
        /// Range 1 to 28, starting at 1, as set in InitializeComponent.
        /// </summary>
        private STNumericUpDown numMonthlyDay;
        private STRadioButton rbMonthlyDay;
        private STRadioButton rbMonthlyOrdinal;
        private STRadioButton rbRunNow;
        private STRadioButton rbRunOnce;
        private STRadioButton rbRunRecurring;
        private STTimeEdit dtpRunRecurringTime;
        private STRadioButton rbRecurringDaily;
        private STRadioButton rbRecurringMonthly;
        private STRadioButton rbRunAtReboot;
        private STRadioButton rbRunHourly;
        private STTimeEdit dtpRunHourly;
        /// <summary>
        /// Its empty value reads back as DateTime.MinValue, which BuildRunOnceDateTime treats as no
        /// date chosen.
        /// </summary>
        private STDateTimePicker dtpRunOnce;
        private STComboBox cmbMonthlyDayOrdinal;
        private STComboBox cmbMonthlyDays;
        /// <summary>
        /// Filled with 1, 2, 3, 4, 6, 8 and 12 by SetDefaultsIfNecessary.
        /// </summary>
        private STComboBox cmbEveryHours;
        /// <summary>
        /// Maximum 31, starting at 0, and null input is not allowed; 0 means no offset.
        /// </summary>
        private STNumericUpDown numPlusDays;
        /// <summary>
        /// Holds every editor and serves as their StyleController; ToggleHourly batches its row
        /// changes through it.
        /// </summary>
        private STLayoutControl pnlSchedulePicker;
        private STLayoutControlGroup root;
        private LayoutControlItem lcRbRunNow;
        private LayoutControlItem lcRbRunAtReboot;
        private LayoutControlItem lcRbRunOnce;
        private LayoutControlItem lcDtpRunOnce;
        private LayoutControlItem lcRbRunHourly;
        private LayoutControlItem lcDtpRunHourly;
        private LayoutControlItem lcCmbEveryHours;
        private LayoutControlItem lcRbRunRecurring;
        private LayoutControlItem lcDtpRunRecurringTime;
        private STLayoutControlGroup pnlRunOnce;
        private LayoutControlItem lcRbRecurringDaily;
        private LayoutControlItem lcRbRecurringMonthly;
        private STLayoutControlGroup grpDailyOrMonthly;
        private LayoutControlItem lcChkSaturday;
        private LayoutControlItem lcChkFriday;
        private LayoutControlItem lcChkThursday;
        private LayoutControlItem lcChkWednesday;
        private LayoutControlItem lcChkTuesday;
        private LayoutControlItem lcChkMonday;
        private LayoutControlItem lcChkSunday;
        /// <summary>
        /// grpDaily and grpMonthly are enabled and disabled as a pair by the load, save-mode and
        /// handler code, so that only one recurrence group is usable at a time.
        /// </summary>
        private STLayoutControlGroup grpDaily;
        private STLayoutControlGroup grpRecurringOpt;
        private LayoutControlItem lcRbMonthlyDay;
        private STLayoutControlGroup grpMonthly;
        private LayoutControlItem lcNumMonthlyDay;
        private LayoutControlItem lcRbMonthlyOrdinal;
        private LayoutControlItem lcCmbMonthlyDayOrdinal;
        private LayoutControlItem lcCmbMonthlyDays;
        private LayoutControlItem lcNumPlusDays;

        /// <summary>
        /// Creates every editor and layout item, calls BeginInit on each, and applies resources. It
        /// then builds the layout tree: root holds the run-type rows, pnlRunOnce holds the run-once
        /// radio and picker, and grpDailyOrMonthly holds grpRecurringOpt with the two recurrence
        /// radios, the seven weekday boxes in grpDaily and the monthly editors in grpMonthly.
        /// EndInit follows in the same order, then layout resumes.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SchedulePicker));
            this.rbRecurringDaily = new STRadioButton();
            this.pnlSchedulePicker = new STLayoutControl();
            this.numPlusDays = new STNumericUpDown();
            this.cmbMonthlyDayOrdinal = new STComboBox();
            this.cmbMonthlyDays = new STComboBox();
            this.rbMonthlyOrdinal = new STRadioButton();
            this.chkSunday = new STCheckBox();
            this.numMonthlyDay = new STNumericUpDown();
            this.chkMonday = new STCheckBox();
            this.rbMonthlyDay = new STRadioButton();
            this.chkTuesday = new STCheckBox();
            this.chkSaturday = new STCheckBox();
            this.chkWednesday = new STCheckBox();
            this.chkFriday = new STCheckBox();
            this.chkThursday = new STCheckBox();
            this.rbRecurringMonthly = new STRadioButton();
            this.dtpRunRecurringTime = new STTimeEdit();
            this.rbRunRecurring = new STRadioButton();
            this.cmbEveryHours = new STComboBox();
            this.dtpRunHourly = new STTimeEdit();
            this.rbRunHourly = new STRadioButton();
            this.dtpRunOnce = new STDateTimePicker();
            this.rbRunOnce = new STRadioButton();
            this.rbRunAtReboot = new STRadioButton();
            this.rbRunNow = new STRadioButton();
            this.root = new STLayoutControlGroup();
            this.lcRbRunNow = new LayoutControlItem();
            this.lcRbRunAtReboot = new LayoutControlItem();
            this.lcRbRunHourly = new LayoutControlItem();
            this.lcDtpRunHourly = new LayoutControlItem();
            this.lcCmbEveryHours = new LayoutControlItem();
            this.lcRbRunRecurring = new LayoutControlItem();
            this.lcDtpRunRecurringTime = new LayoutControlItem();
            this.pnlRunOnce = new STLayoutControlGroup();
            this.lcRbRunOnce = new LayoutControlItem();
            this.lcDtpRunOnce = new LayoutControlItem();
            this.grpDailyOrMonthly = new STLayoutControlGroup();
            this.grpRecurringOpt = new STLayoutControlGroup();
            this.lcRbRecurringDaily = new LayoutControlItem();
            this.lcRbRecurringMonthly = new LayoutControlItem();
            this.grpDaily = new STLayoutControlGroup();
            this.lcChkSunday = new LayoutControlItem();
            this.lcChkMonday = new LayoutControlItem();
            this.lcChkTuesday = new LayoutControlItem();
            this.lcChkWednesday = new LayoutControlItem();
            this.lcChkThursday = new LayoutControlItem();
            this.lcChkFriday = new LayoutControlItem();
            this.lcChkSaturday = new LayoutControlItem();
            this.grpMonthly = new STLayoutControlGroup();
            this.lcRbMonthlyDay = new LayoutControlItem();
            this.lcNumMonthlyDay = new LayoutControlItem();
            this.lcRbMonthlyOrdinal = new LayoutControlItem();
            this.lcCmbMonthlyDayOrdinal = new LayoutControlItem();
            this.lcCmbMonthlyDays = new LayoutControlItem();
            this.lcNumPlusDays = new LayoutControlItem();
            ((ISupportInitialize)(this.rbRecurringDaily.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlSchedulePicker)).BeginInit();
            this.pnlSchedulePicker.SuspendLayout();
            ((ISupportInitialize)(this.numPlusDays.Properties)).BeginInit();
            ((ISupportInitialize)(this.cmbMonthlyDayOrdinal.Properties)).BeginInit();
            ((ISupportInitialize)(this.cmbMonthlyDays.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbMonthlyOrdinal.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkSunday.Properties)).BeginInit();
            ((ISupportInitialize)(this.numMonthlyDay.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkMonday.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbMonthlyDay.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkTuesday.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkSaturday.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkWednesday.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkFriday.Properties)).BeginInit();
            ((ISupportInitialize)(this.chkThursday.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRecurringMonthly.Properties)).BeginInit();
            ((ISupportInitialize)(this.dtpRunRecurringTime.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRunRecurring.Properties)).BeginInit();
            ((ISupportInitialize)(this.cmbEveryHours.Properties)).BeginInit();
            ((ISupportInitialize)(this.dtpRunHourly.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRunHourly.Properties)).BeginInit();
            ((ISupportInitialize)(this.dtpRunOnce.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.dtpRunOnce.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRunOnce.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRunAtReboot.Properties)).BeginInit();
            ((ISupportInitialize)(this.rbRunNow.Properties)).BeginInit();
            ((ISupportInitialize)(this.root)).BeginInit();
            ((ISupportInitialize)(this.lcRbRunNow)).BeginInit();
            ((ISupportInitialize)(this.lcRbRunAtReboot)).BeginInit();
            ((ISupportInitialize)(this.lcRbRunHourly)).BeginInit();
            ((ISupportInitialize)(this.lcDtpRunHourly)).BeginInit();
            ((ISupportInitialize)(this.lcCmbEveryHours)).BeginInit();
            ((ISupportInitialize)(this.lcRbRunRecurring)).BeginInit();
            ((ISupportInitialize)(this.lcDtpRunRecurringTime)).BeginInit();
            ((ISupportInitialize)(this.pnlRunOnce)).BeginInit();
            ((ISupportInitialize)(this.lcRbRunOnce)).BeginInit();
            ((ISupportInitialize)(this.lcDtpRunOnce)).BeginInit();
            ((ISupportInitialize)(this.grpDailyOrMonthly)).BeginInit();
            ((ISupportInitialize)(this.grpRecurringOpt)).BeginInit();
            ((ISupportInitialize)(this.lcRbRecurringDaily)).BeginInit();
            ((ISupportInitialize)(this.lcRbRecurringMonthly)).BeginInit();
            ((ISupportInitialize)(this.grpDaily)).BeginInit();
            ((ISupportInitialize)(this.lcChkSunday)).BeginInit();
            ((ISupportInitialize)(this.lcChkMonday)).BeginInit();
            ((ISupportInitialize)(this.lcChkTuesday)).BeginInit();
            ((ISupportInitialize)(this.lcChkWednesday)).BeginInit();
            ((ISupportInitialize)(this.lcChkThursday)).BeginInit();
            ((ISupportInitialize)(this.lcChkFriday)).BeginInit();
            ((ISupportInitialize)(this.lcChkSaturday)).BeginInit();
            ((ISupportInitialize)(this.grpMonthly)).BeginInit();
            ((ISupportInitialize)(this.lcRbMonthlyDay)).BeginInit();
            ((ISupportInitialize)(this.lcNumMonthlyDay)).BeginInit();
            ((ISupportInitialize)(this.lcRbMonthlyOrdinal)).BeginInit();
            ((ISupportInitialize)(this.lcCmbMonthlyDayOrdinal)).BeginInit();
            ((ISupportInitialize)(this.lcCmbMonthlyDays)).BeginInit();
            ((ISupportInitialize)(this.lcNumPlusDays)).BeginInit();
            this.SuspendLayout();
            // 
            // rbRecurringDaily
            // 
            this.rbRecurringDaily.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRecurringDaily, "rbRecurringDaily");
            this.rbRecurringDaily.Name = "rbRecurringDaily";
            this.rbRecurringDaily.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRecurringDaily.Properties.AutoWidth = true;
            this.rbRecurringDaily.Properties.Caption = resources.GetString("rbRecurringDaily.Properties.Caption");
            this.rbRecurringDaily.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRecurringDaily.StyleController = this.pnlSchedulePicker;
            // 
            // pnlSchedulePicker
            // 
            this.pnlSchedulePicker.AllowCustomization = false;
            resources.ApplyResources(this.pnlSchedulePicker, "pnlSchedulePicker");
            this.pnlSchedulePicker.Controls.Add(this.numPlusDays);
            this.pnlSchedulePicker.Controls.Add(this.cmbMonthlyDayOrdinal);
            this.pnlSchedulePicker.Controls.Add(this.cmbMonthlyDays);
            this.pnlSchedulePicker.Controls.Add(this.rbMonthlyOrdinal);
            this.pnlSchedulePicker.Controls.Add(this.chkSunday);
            this.pnlSchedulePicker.Controls.Add(this.numMonthlyDay);
            this.pnlSchedulePicker.Controls.Add(this.chkMonday);
            this.pnlSchedulePicker.Controls.Add(this.rbMonthlyDay);
            this.pnlSchedulePicker.Controls.Add(this.chkTuesday);
            this.pnlSchedulePicker.Controls.Add(this.chkSaturday);
            this.pnlSchedulePicker.Controls.Add(this.chkWednesday);
            this.pnlSchedulePicker.Controls.Add(this.chkFriday);
            this.pnlSchedulePicker.Controls.Add(this.chkThursday);
            this.pnlSchedulePicker.Controls.Add(this.rbRecurringMonthly);
            this.pnlSchedulePicker.Controls.Add(this.rbRecurringDaily);
            this.pnlSchedulePicker.Controls.Add(this.dtpRunRecurringTime);
            this.pnlSchedulePicker.Controls.Add(this.rbRunRecurring);
            this.pnlSchedulePicker.Controls.Add(this.cmbEveryHours);
            this.pnlSchedulePicker.Controls.Add(this.dtpRunHourly);
            this.pnlSchedulePicker.Controls.Add(this.rbRunHourly);
            this.pnlSchedulePicker.Controls.Add(this.dtpRunOnce);
            this.pnlSchedulePicker.Controls.Add(this.rbRunOnce);
            this.pnlSchedulePicker.Controls.Add(this.rbRunAtReboot);
            this.pnlSchedulePicker.Controls.Add(this.rbRunNow);
            this.pnlSchedulePicker.Name = "pnlSchedulePicker";
            this.pnlSchedulePicker.Root = this.root;
            // 
            // numPlusDays
            // 
            resources.ApplyResources(this.numPlusDays, "numPlusDays");
            this.numPlusDays.Name = "numPlusDays";
            this.numPlusDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numPlusDays.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("numPlusDays.Properties.Buttons"))});
            this.numPlusDays.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numPlusDays.Properties.IsFloatValue = false;
            this.numPlusDays.Properties.Mask.EditMask = resources.GetString("numPlusDays.Properties.Mask.EditMask");
            this.numPlusDays.Properties.MaxValue = new decimal(new int[] { 31, 0, 0, 0 });
            this.numPlusDays.StyleController = this.pnlSchedulePicker;
            this.numPlusDays.Value = 0D;
            // 
            // cmbMonthlyDayOrdinal
            // 
            resources.ApplyResources(this.cmbMonthlyDayOrdinal, "cmbMonthlyDayOrdinal");
            this.cmbMonthlyDayOrdinal.Name = "cmbMonthlyDayOrdinal";
            this.cmbMonthlyDayOrdinal.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbMonthlyDayOrdinal.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("cmbMonthlyDayOrdinal.Properties.Buttons"))});
            this.cmbMonthlyDayOrdinal.Properties.PopupFormMinSize = new System.Drawing.Size(110, 40);
            this.cmbMonthlyDayOrdinal.Properties.PopupSizeable = true;
            this.cmbMonthlyDayOrdinal.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbMonthlyDayOrdinal.StyleController = this.pnlSchedulePicker;
            // 
            // cmbMonthlyDays
            // 
            resources.ApplyResources(this.cmbMonthlyDays, "cmbMonthlyDays");
            this.cmbMonthlyDays.Name = "cmbMonthlyDays";
            this.cmbMonthlyDays.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbMonthlyDays.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("cmbMonthlyDays.Properties.Buttons"))});
            this.cmbMonthlyDays.Properties.PopupFormMinSize = new System.Drawing.Size(123, 40);
            this.cmbMonthlyDays.Properties.PopupSizeable = true;
            this.cmbMonthlyDays.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbMonthlyDays.StyleController = this.pnlSchedulePicker;
            // 
            // rbMonthlyOrdinal
            // 
            resources.ApplyResources(this.rbMonthlyOrdinal, "rbMonthlyOrdinal");
            this.rbMonthlyOrdinal.AutoSizeInLayoutControl = true;
            this.rbMonthlyOrdinal.Name = "rbMonthlyOrdinal";
            this.rbMonthlyOrdinal.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMonthlyOrdinal.Properties.Caption = resources.GetString("rbMonthlyOrdinal.Properties.Caption");
            this.rbMonthlyOrdinal.Properties.CheckStyle = CheckStyles.Radio;
            this.rbMonthlyOrdinal.StyleController = this.pnlSchedulePicker;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkSunday, "chkSunday");
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSunday.Properties.AutoWidth = true;
            this.chkSunday.Properties.Caption = resources.GetString("chkSunday.Properties.Caption");
            this.chkSunday.StyleController = this.pnlSchedulePicker;
            // 
            // numMonthlyDay
            // 
            resources.ApplyResources(this.numMonthlyDay, "numMonthlyDay");
            this.numMonthlyDay.Name = "numMonthlyDay";
            this.numMonthlyDay.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.numMonthlyDay.Properties.IsFloatValue = false;
            this.numMonthlyDay.Properties.Mask.EditMask = resources.GetString("numMonthlyDay.Properties.Mask.EditMask");
            this.numMonthlyDay.Properties.MaxValue = new decimal(new int[] { 28, 0, 0, 0 });
            this.numMonthlyDay.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.numMonthlyDay.StyleController = this.pnlSchedulePicker;
            this.numMonthlyDay.Value = 1D;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkMonday, "chkMonday");
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkMonday.Properties.AutoWidth = true;
            this.chkMonday.Properties.Caption = resources.GetString("chkMonday.Properties.Caption");
            this.chkMonday.StyleController = this.pnlSchedulePicker;
            // 
            // rbMonthlyDay
            // 
            resources.ApplyResources(this.rbMonthlyDay, "rbMonthlyDay");
            this.rbMonthlyDay.AutoSizeInLayoutControl = true;
            this.rbMonthlyDay.Name = "rbMonthlyDay";
            this.rbMonthlyDay.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbMonthlyDay.Properties.Caption = resources.GetString("rbMonthlyDay.Properties.Caption");
            this.rbMonthlyDay.Properties.CheckStyle = CheckStyles.Radio;
            this.rbMonthlyDay.StyleController = this.pnlSchedulePicker;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkTuesday, "chkTuesday");
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkTuesday.Properties.AutoWidth = true;
            this.chkTuesday.Properties.Caption = resources.GetString("chkTuesday.Properties.Caption");
            this.chkTuesday.StyleController = this.pnlSchedulePicker;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkSaturday, "chkSaturday");
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkSaturday.Properties.AutoWidth = true;
            this.chkSaturday.Properties.Caption = resources.GetString("chkSaturday.Properties.Caption");
            this.chkSaturday.StyleController = this.pnlSchedulePicker;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkWednesday, "chkWednesday");
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkWednesday.Properties.AutoWidth = true;
            this.chkWednesday.Properties.Caption = resources.GetString("chkWednesday.Properties.Caption");
            this.chkWednesday.StyleController = this.pnlSchedulePicker;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkFriday, "chkFriday");
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkFriday.Properties.AutoWidth = true;
            this.chkFriday.Properties.Caption = resources.GetString("chkFriday.Properties.Caption");
            this.chkFriday.StyleController = this.pnlSchedulePicker;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.chkThursday, "chkThursday");
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkThursday.Properties.AutoWidth = true;
            this.chkThursday.Properties.Caption = resources.GetString("chkThursday.Properties.Caption");
            this.chkThursday.StyleController = this.pnlSchedulePicker;
            // 
            // rbRecurringMonthly
            // 
            this.rbRecurringMonthly.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.rbRecurringMonthly, "rbRecurringMonthly");
            this.rbRecurringMonthly.Name = "rbRecurringMonthly";
            this.rbRecurringMonthly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRecurringMonthly.Properties.AutoWidth = true;
            this.rbRecurringMonthly.Properties.Caption = resources.GetString("rbRecurringMonthly.Properties.Caption");
            this.rbRecurringMonthly.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRecurringMonthly.StyleController = this.pnlSchedulePicker;
            // 
            // dtpRunRecurringTime
            // 
            resources.ApplyResources(this.dtpRunRecurringTime, "dtpRunRecurringTime");
            this.dtpRunRecurringTime.Name = "dtpRunRecurringTime";
            this.dtpRunRecurringTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.dtpRunRecurringTime.Properties.Mask.EditMask = resources.GetString("dtpRunRecurringTime.Properties.Mask.EditMask");
            this.dtpRunRecurringTime.Properties.Name = "properties";
            this.dtpRunRecurringTime.StyleController = this.pnlSchedulePicker;
            // 
            // rbRunRecurring
            // 
            resources.ApplyResources(this.rbRunRecurring, "rbRunRecurring");
            this.rbRunRecurring.AutoSizeInLayoutControl = true;
            this.rbRunRecurring.Name = "rbRunRecurring";
            this.rbRunRecurring.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunRecurring.Properties.AutoWidth = true;
            this.rbRunRecurring.Properties.Caption = resources.GetString("rbRunRecurring.Properties.Caption");
            this.rbRunRecurring.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRunRecurring.StyleController = this.pnlSchedulePicker;
            // 
            // cmbEveryHours
            // 
            resources.ApplyResources(this.cmbEveryHours, "cmbEveryHours");
            this.cmbEveryHours.Name = "cmbEveryHours";
            this.cmbEveryHours.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.cmbEveryHours.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("cmbEveryHours.Properties.Buttons"))});
            this.cmbEveryHours.Properties.PopupFormMinSize = new System.Drawing.Size(100, 40);
            this.cmbEveryHours.Properties.PopupSizeable = true;
            this.cmbEveryHours.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbEveryHours.StyleController = this.pnlSchedulePicker;
            // 
            // dtpRunHourly
            // 
            resources.ApplyResources(this.dtpRunHourly, "dtpRunHourly");
            this.dtpRunHourly.Name = "dtpRunHourly";
            this.dtpRunHourly.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.dtpRunHourly.Properties.Mask.EditMask = resources.GetString("dtpRunHourly.Properties.Mask.EditMask");
            this.dtpRunHourly.Properties.Name = "properties";
            this.dtpRunHourly.StyleController = this.pnlSchedulePicker;
            // 
            // rbRunHourly
            // 
            resources.ApplyResources(this.rbRunHourly, "rbRunHourly");
            this.rbRunHourly.AutoSizeInLayoutControl = true;
            this.rbRunHourly.Name = "rbRunHourly";
            this.rbRunHourly.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunHourly.Properties.AutoWidth = true;
            this.rbRunHourly.Properties.Caption = resources.GetString("rbRunHourly.Properties.Caption");
            this.rbRunHourly.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRunHourly.StyleController = this.pnlSchedulePicker;
            // 
            // dtpRunOnce
            // 
            resources.ApplyResources(this.dtpRunOnce, "dtpRunOnce");
            this.dtpRunOnce.Name = "dtpRunOnce";
            this.dtpRunOnce.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton((ButtonPredefines)resources.GetObject("dtpRunOnce.Properties.Buttons"))});
            this.dtpRunOnce.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.dtpRunOnce.Properties.Mask.EditMask = resources.GetString("dtpRunOnce.Properties.Mask.EditMask");
            this.dtpRunOnce.Properties.Mask.UseMaskAsDisplayFormat = (bool)resources.GetObject("dtpRunOnce.Properties.Mask.UseMaskAsDisplayFormat");
            this.dtpRunOnce.StyleController = this.pnlSchedulePicker;
            // 
            // rbRunOnce
            // 
            resources.ApplyResources(this.rbRunOnce, "rbRunOnce");
            this.rbRunOnce.AutoSizeInLayoutControl = true;
            this.rbRunOnce.Name = "rbRunOnce";
            this.rbRunOnce.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunOnce.Properties.AutoWidth = true;
            this.rbRunOnce.Properties.Caption = resources.GetString("rbRunOnce.Properties.Caption");
            this.rbRunOnce.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRunOnce.StyleController = this.pnlSchedulePicker;
            // 
            // rbRunAtReboot
            // 
            resources.ApplyResources(this.rbRunAtReboot, "rbRunAtReboot");
            this.rbRunAtReboot.AutoSizeInLayoutControl = true;
            this.rbRunAtReboot.Name = "rbRunAtReboot";
            this.rbRunAtReboot.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunAtReboot.Properties.AutoWidth = true;
            this.rbRunAtReboot.Properties.Caption = resources.GetString("rbRunAtReboot.Properties.Caption");
            this.rbRunAtReboot.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRunAtReboot.StyleController = this.pnlSchedulePicker;
            // 
            // rbRunNow
            // 
            resources.ApplyResources(this.rbRunNow, "rbRunNow");
            this.rbRunNow.AutoSizeInLayoutControl = true;
            this.rbRunNow.Name = "rbRunNow";
            this.rbRunNow.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.rbRunNow.Properties.AutoWidth = true;
            this.rbRunNow.Properties.Caption = resources.GetString("rbRunNow.Properties.Caption");
            this.rbRunNow.Properties.CheckStyle = CheckStyles.Radio;
            this.rbRunNow.StyleController = this.pnlSchedulePicker;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new BaseLayoutItem[] {
                this.lcRbRunNow,
                this.lcRbRunAtReboot,
                this.lcRbRunHourly,
                this.lcDtpRunHourly,
                this.lcCmbEveryHours,
                this.lcRbRunRecurring,
                this.lcDtpRunRecurringTime,
                this.pnlRunOnce,
                this.grpDailyOrMonthly});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(338, 266);
            this.root.TextVisible = false;
            // 
            // lcRbRunNow
            // 
            this.lcRbRunNow.Control = this.rbRunNow;
            this.lcRbRunNow.Location = new System.Drawing.Point(0, 0);
            this.lcRbRunNow.Name = "lcRbRunNow";
            this.lcRbRunNow.Size = new System.Drawing.Size(338, 24);
            this.lcRbRunNow.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunNow.TextVisible = false;
            // 
            // lcRbRunAtReboot
            // 
            this.lcRbRunAtReboot.Control = this.rbRunAtReboot;
            this.lcRbRunAtReboot.Location = new System.Drawing.Point(0, 24);
            this.lcRbRunAtReboot.Name = "lcRbRunAtReboot";
            this.lcRbRunAtReboot.Size = new System.Drawing.Size(338, 24);
            this.lcRbRunAtReboot.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunAtReboot.TextVisible = false;
            this.lcRbRunAtReboot.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // lcRbRunHourly
            // 
            this.lcRbRunHourly.Control = this.rbRunHourly;
            resources.ApplyResources(this.lcRbRunHourly, "lcRbRunHourly");
            this.lcRbRunHourly.Location = new System.Drawing.Point(0, 72);
            this.lcRbRunHourly.Name = "lcRbRunHourly";
            this.lcRbRunHourly.Size = new System.Drawing.Size(62, 26);
            this.lcRbRunHourly.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunHourly.TextVisible = false;
            // 
            // lcDtpRunHourly
            // 
            this.lcDtpRunHourly.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDtpRunHourly.Control = this.dtpRunHourly;
            resources.ApplyResources(this.lcDtpRunHourly, "lcDtpRunHourly");
            this.lcDtpRunHourly.Location = new System.Drawing.Point(62, 72);
            this.lcDtpRunHourly.Name = "lcDtpRunHourly";
            this.lcDtpRunHourly.Size = new System.Drawing.Size(94, 26);
            this.lcDtpRunHourly.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpRunHourly.TextVisible = false;
            // 
            // lcCmbEveryHours
            // 
            this.lcCmbEveryHours.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcCmbEveryHours.Control = this.cmbEveryHours;
            resources.ApplyResources(this.lcCmbEveryHours, "lcCmbEveryHours");
            this.lcCmbEveryHours.Location = new System.Drawing.Point(156, 72);
            this.lcCmbEveryHours.Name = "lcCmbEveryHours";
            this.lcCmbEveryHours.Size = new System.Drawing.Size(182, 26);
            this.lcCmbEveryHours.TextSize = new System.Drawing.Size(95, 13);
            // 
            // lcRbRunRecurring
            // 
            this.lcRbRunRecurring.Control = this.rbRunRecurring;
            resources.ApplyResources(this.lcRbRunRecurring, "lcRbRunRecurring");
            this.lcRbRunRecurring.Location = new System.Drawing.Point(0, 98);
            this.lcRbRunRecurring.Name = "lcRbRunRecurring";
            this.lcRbRunRecurring.Size = new System.Drawing.Size(77, 24);
            this.lcRbRunRecurring.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunRecurring.TextVisible = false;
            // 
            // lcDtpRunRecurringTime
            // 
            this.lcDtpRunRecurringTime.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDtpRunRecurringTime.Control = this.dtpRunRecurringTime;
            resources.ApplyResources(this.lcDtpRunRecurringTime, "lcDtpRunRecurringTime");
            this.lcDtpRunRecurringTime.Location = new System.Drawing.Point(77, 98);
            this.lcDtpRunRecurringTime.Name = "lcDtpRunRecurringTime";
            this.lcDtpRunRecurringTime.Size = new System.Drawing.Size(261, 24);
            this.lcDtpRunRecurringTime.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpRunRecurringTime.TextVisible = false;
            // 
            // pnlRunOnce
            // 
            resources.ApplyResources(this.pnlRunOnce, "pnlRunOnce");
            this.pnlRunOnce.GroupBordersVisible = false;
            this.pnlRunOnce.Items.AddRange(new BaseLayoutItem[] {
                this.lcRbRunOnce,
                this.lcDtpRunOnce});
            this.pnlRunOnce.Location = new System.Drawing.Point(0, 48);
            this.pnlRunOnce.Name = "pnlRunOnce";
            this.pnlRunOnce.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.pnlRunOnce.Size = new System.Drawing.Size(338, 24);
            this.pnlRunOnce.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.pnlRunOnce.TextVisible = false;
            // 
            // lcRbRunOnce
            // 
            this.lcRbRunOnce.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbRunOnce.Control = this.rbRunOnce;
            resources.ApplyResources(this.lcRbRunOnce, "lcRbRunOnce");
            this.lcRbRunOnce.Location = new System.Drawing.Point(0, 0);
            this.lcRbRunOnce.Name = "lcRbRunOnce";
            this.lcRbRunOnce.Size = new System.Drawing.Size(56, 24);
            this.lcRbRunOnce.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRunOnce.TextVisible = false;
            // 
            // lcDtpRunOnce
            // 
            this.lcDtpRunOnce.Control = this.dtpRunOnce;
            resources.ApplyResources(this.lcDtpRunOnce, "lcDtpRunOnce");
            this.lcDtpRunOnce.Location = new System.Drawing.Point(56, 0);
            this.lcDtpRunOnce.Name = "lcDtpRunOnce";
            this.lcDtpRunOnce.Size = new System.Drawing.Size(282, 24);
            this.lcDtpRunOnce.TextSize = new System.Drawing.Size(0, 0);
            this.lcDtpRunOnce.TextVisible = false;
            // 
            // grpDailyOrMonthly
            // 
            resources.ApplyResources(this.grpDailyOrMonthly, "grpDailyOrMonthly");
            this.grpDailyOrMonthly.GroupBordersVisible = false;
            this.grpDailyOrMonthly.Items.AddRange(new BaseLayoutItem[] {
                this.grpRecurringOpt});
            this.grpDailyOrMonthly.Location = new System.Drawing.Point(0, 122);
            this.grpDailyOrMonthly.Name = "grpDailyOrMonthly";
            this.grpDailyOrMonthly.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpDailyOrMonthly.Size = new System.Drawing.Size(338, 144);
            this.grpDailyOrMonthly.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpDailyOrMonthly.TextVisible = false;
            // 
            // grpRecurringOpt
            // 
            resources.ApplyResources(this.grpRecurringOpt, "grpRecurringOpt");
            this.grpRecurringOpt.GroupBordersVisible = false;
            this.grpRecurringOpt.Items.AddRange(new BaseLayoutItem[] {
                this.lcRbRecurringDaily,
                this.lcRbRecurringMonthly,
                this.grpDaily,
                this.grpMonthly});
            this.grpRecurringOpt.Location = new System.Drawing.Point(0, 0);
            this.grpRecurringOpt.Name = "grpRecurringOpt";
            this.grpRecurringOpt.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpRecurringOpt.Size = new System.Drawing.Size(338, 144);
            this.grpRecurringOpt.TextVisible = false;
            // 
            // lcRbRecurringDaily
            // 
            this.lcRbRecurringDaily.Control = this.rbRecurringDaily;
            this.lcRbRecurringDaily.Location = new System.Drawing.Point(0, 0);
            this.lcRbRecurringDaily.Name = "lcRbRecurringDaily";
            this.lcRbRecurringDaily.Size = new System.Drawing.Size(61, 72);
            this.lcRbRecurringDaily.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbRecurringDaily.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRecurringDaily.TextVisible = false;
            // 
            // lcRbRecurringMonthly
            // 
            this.lcRbRecurringMonthly.Control = this.rbRecurringMonthly;
            this.lcRbRecurringMonthly.Location = new System.Drawing.Point(0, 72);
            this.lcRbRecurringMonthly.Name = "lcRbRecurringMonthly";
            this.lcRbRecurringMonthly.Size = new System.Drawing.Size(76, 72);
            this.lcRbRecurringMonthly.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcRbRecurringMonthly.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbRecurringMonthly.TextVisible = false;
            // 
            // grpDaily
            // 
            resources.ApplyResources(this.grpDaily, "grpDaily");
            this.grpDaily.GroupBordersVisible = false;
            this.grpDaily.Items.AddRange(new BaseLayoutItem[] {
                this.lcChkSunday,
                this.lcChkMonday,
                this.lcChkTuesday,
                this.lcChkWednesday,
                this.lcChkThursday,
                this.lcChkFriday,
                this.lcChkSaturday});
            this.grpDaily.Location = new System.Drawing.Point(61, 0);
            this.grpDaily.Name = "grpDaily";
            this.grpDaily.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpDaily.Size = new System.Drawing.Size(277, 72);
            this.grpDaily.TextVisible = false;
            // 
            // lcChkSunday
            // 
            this.lcChkSunday.Control = this.chkSunday;
            this.lcChkSunday.Location = new System.Drawing.Point(0, 0);
            this.lcChkSunday.Name = "lcChkSunday";
            this.lcChkSunday.Size = new System.Drawing.Size(63, 24);
            this.lcChkSunday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSunday.TextVisible = false;
            // 
            // lcChkMonday
            // 
            this.lcChkMonday.Control = this.chkMonday;
            this.lcChkMonday.Location = new System.Drawing.Point(63, 0);
            this.lcChkMonday.Name = "lcChkMonday";
            this.lcChkMonday.Size = new System.Drawing.Size(65, 24);
            this.lcChkMonday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkMonday.TextVisible = false;
            // 
            // lcChkTuesday
            // 
            this.lcChkTuesday.Control = this.chkTuesday;
            this.lcChkTuesday.Location = new System.Drawing.Point(128, 0);
            this.lcChkTuesday.Name = "lcChkTuesday";
            this.lcChkTuesday.Size = new System.Drawing.Size(149, 24);
            this.lcChkTuesday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkTuesday.TextVisible = false;
            // 
            // lcChkWednesday
            // 
            this.lcChkWednesday.Control = this.chkWednesday;
            this.lcChkWednesday.Location = new System.Drawing.Point(0, 24);
            this.lcChkWednesday.Name = "lcChkWednesday";
            this.lcChkWednesday.Size = new System.Drawing.Size(84, 24);
            this.lcChkWednesday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkWednesday.TextVisible = false;
            // 
            // lcChkThursday
            // 
            this.lcChkThursday.Control = this.chkThursday;
            this.lcChkThursday.Location = new System.Drawing.Point(84, 24);
            this.lcChkThursday.Name = "lcChkThursday";
            this.lcChkThursday.Size = new System.Drawing.Size(72, 24);
            this.lcChkThursday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkThursday.TextVisible = false;
            // 
            // lcChkFriday
            // 
            this.lcChkFriday.Control = this.chkFriday;
            this.lcChkFriday.Location = new System.Drawing.Point(156, 24);
            this.lcChkFriday.Name = "lcChkFriday";
            this.lcChkFriday.Size = new System.Drawing.Size(121, 24);
            this.lcChkFriday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkFriday.TextVisible = false;
            // 
            // lcChkSaturday
            // 
            this.lcChkSaturday.Control = this.chkSaturday;
            this.lcChkSaturday.Location = new System.Drawing.Point(0, 48);
            this.lcChkSaturday.Name = "lcChkSaturday";
            this.lcChkSaturday.Size = new System.Drawing.Size(277, 24);
            this.lcChkSaturday.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkSaturday.TextVisible = false;
            // 
            // grpMonthly
            // 
            resources.ApplyResources(this.grpMonthly, "grpMonthly");
            this.grpMonthly.GroupBordersVisible = false;
            this.grpMonthly.Items.AddRange(new BaseLayoutItem[] {
                this.lcRbMonthlyDay,
                this.lcNumMonthlyDay,
                this.lcRbMonthlyOrdinal,
                this.lcCmbMonthlyDayOrdinal,
                this.lcCmbMonthlyDays,
                this.lcNumPlusDays});
            this.grpMonthly.Location = new System.Drawing.Point(76, 72);
            this.grpMonthly.Name = "grpMonthly";
            this.grpMonthly.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.grpMonthly.Size = new System.Drawing.Size(262, 72);
            this.grpMonthly.TextVisible = false;
            // 
            // lcRbMonthlyDay
            // 
            this.lcRbMonthlyDay.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcRbMonthlyDay.Control = this.rbMonthlyDay;
            this.lcRbMonthlyDay.Location = new System.Drawing.Point(0, 0);
            this.lcRbMonthlyDay.Name = "lcRbMonthlyDay";
            this.lcRbMonthlyDay.Size = new System.Drawing.Size(50, 24);
            this.lcRbMonthlyDay.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMonthlyDay.TextVisible = false;
            // 
            // lcNumMonthlyDay
            // 
            this.lcNumMonthlyDay.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcNumMonthlyDay.Control = this.numMonthlyDay;
            this.lcNumMonthlyDay.Location = new System.Drawing.Point(50, 0);
            this.lcNumMonthlyDay.Name = "lcNumMonthlyDay";
            this.lcNumMonthlyDay.Size = new System.Drawing.Size(212, 24);
            this.lcNumMonthlyDay.TextSize = new System.Drawing.Size(0, 0);
            this.lcNumMonthlyDay.TextVisible = false;
            // 
            // lcRbMonthlyOrdinal
            // 
            this.lcRbMonthlyOrdinal.Control = this.rbMonthlyOrdinal;
            this.lcRbMonthlyOrdinal.Location = new System.Drawing.Point(0, 24);
            this.lcRbMonthlyOrdinal.Name = "lcRbMonthlyOrdinal";
            this.lcRbMonthlyOrdinal.Size = new System.Drawing.Size(45, 48);
            this.lcRbMonthlyOrdinal.TextSize = new System.Drawing.Size(0, 0);
            this.lcRbMonthlyOrdinal.TextVisible = false;
            // 
            // lcCmbMonthlyDayOrdinal
            // 
            this.lcCmbMonthlyDayOrdinal.Control = this.cmbMonthlyDayOrdinal;
            this.lcCmbMonthlyDayOrdinal.Location = new System.Drawing.Point(45, 24);
            this.lcCmbMonthlyDayOrdinal.Name = "lcCmbMonthlyDayOrdinal";
            this.lcCmbMonthlyDayOrdinal.Size = new System.Drawing.Size(104, 24);
            this.lcCmbMonthlyDayOrdinal.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbMonthlyDayOrdinal.TextVisible = false;
            // 
            // lcCmbMonthlyDays
            // 
            this.lcCmbMonthlyDays.Control = this.cmbMonthlyDays;
            this.lcCmbMonthlyDays.Location = new System.Drawing.Point(149, 24);
            this.lcCmbMonthlyDays.Name = "lcCmbMonthlyDays";
            this.lcCmbMonthlyDays.Size = new System.Drawing.Size(113, 24);
            this.lcCmbMonthlyDays.TextSize = new System.Drawing.Size(0, 0);
            this.lcCmbMonthlyDays.TextVisible = false;
            // 
            // lcNumPlusDays
            // 
            this.lcNumPlusDays.Control = this.numPlusDays;
            this.lcNumPlusDays.Location = new System.Drawing.Point(45, 48);
            this.lcNumPlusDays.Name = "lcNumPlusDays";
            this.lcNumPlusDays.Size = new System.Drawing.Size(217, 24);
            resources.ApplyResources(this.lcNumPlusDays, "lcNumPlusDays");
            this.lcNumPlusDays.TextSize = new System.Drawing.Size(95, 13);
            // 
            // SchedulePicker
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSchedulePicker);
            this.Name = "SchedulePicker";
            ((ISupportInitialize)(this.rbRecurringDaily.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlSchedulePicker)).EndInit();
            this.pnlSchedulePicker.ResumeLayout(false);
            ((ISupportInitialize)(this.numPlusDays.Properties)).EndInit();
            ((ISupportInitialize)(this.cmbMonthlyDayOrdinal.Properties)).EndInit();
            ((ISupportInitialize)(this.cmbMonthlyDays.Properties)).EndInit();
            ((ISupportInitialize)(this.rbMonthlyOrdinal.Properties)).EndInit();
            ((ISupportInitialize)(this.chkSunday.Properties)).EndInit();
            ((ISupportInitialize)(this.numMonthlyDay.Properties)).EndInit();
            ((ISupportInitialize)(this.chkMonday.Properties)).EndInit();
            ((ISupportInitialize)(this.rbMonthlyDay.Properties)).EndInit();
            ((ISupportInitialize)(this.chkTuesday.Properties)).EndInit();
            ((ISupportInitialize)(this.chkSaturday.Properties)).EndInit();
            ((ISupportInitialize)(this.chkWednesday.Properties)).EndInit();
            ((ISupportInitialize)(this.chkFriday.Properties)).EndInit();
            ((ISupportInitialize)(this.chkThursday.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRecurringMonthly.Properties)).EndInit();
            ((ISupportInitialize)(this.dtpRunRecurringTime.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRunRecurring.Properties)).EndInit();
            ((ISupportInitialize)(this.cmbEveryHours.Properties)).EndInit();
            ((ISupportInitialize)(this.dtpRunHourly.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRunHourly.Properties)).EndInit();
            ((ISupportInitialize)(this.dtpRunOnce.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.dtpRunOnce.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRunOnce.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRunAtReboot.Properties)).EndInit();
            ((ISupportInitialize)(this.rbRunNow.Properties)).EndInit();
            ((ISupportInitialize)(this.root)).EndInit();
            ((ISupportInitialize)(this.lcRbRunNow)).EndInit();
            ((ISupportInitialize)(this.lcRbRunAtReboot)).EndInit();
            ((ISupportInitialize)(this.lcRbRunHourly)).EndInit();
            ((ISupportInitialize)(this.lcDtpRunHourly)).EndInit();
            ((ISupportInitialize)(this.lcCmbEveryHours)).EndInit();
            ((ISupportInitialize)(this.lcRbRunRecurring)).EndInit();
            ((ISupportInitialize)(this.lcDtpRunRecurringTime)).EndInit();
            ((ISupportInitialize)(this.pnlRunOnce)).EndInit();
            ((ISupportInitialize)(this.lcRbRunOnce)).EndInit();
            ((ISupportInitialize)(this.lcDtpRunOnce)).EndInit();
            ((ISupportInitialize)(this.grpDailyOrMonthly)).EndInit();
            ((ISupportInitialize)(this.grpRecurringOpt)).EndInit();
            ((ISupportInitialize)(this.lcRbRecurringDaily)).EndInit();
            ((ISupportInitialize)(this.lcRbRecurringMonthly)).EndInit();
            ((ISupportInitialize)(this.grpDaily)).EndInit();
            ((ISupportInitialize)(this.lcChkSunday)).EndInit();
            ((ISupportInitialize)(this.lcChkMonday)).EndInit();
            ((ISupportInitialize)(this.lcChkTuesday)).EndInit();
            ((ISupportInitialize)(this.lcChkWednesday)).EndInit();
            ((ISupportInitialize)(this.lcChkThursday)).EndInit();
            ((ISupportInitialize)(this.lcChkFriday)).EndInit();
            ((ISupportInitialize)(this.lcChkSaturday)).EndInit();
            ((ISupportInitialize)(this.grpMonthly)).EndInit();
            ((ISupportInitialize)(this.lcRbMonthlyDay)).EndInit();
            ((ISupportInitialize)(this.lcNumMonthlyDay)).EndInit();
            ((ISupportInitialize)(this.lcRbMonthlyOrdinal)).EndInit();
            ((ISupportInitialize)(this.lcCmbMonthlyDayOrdinal)).EndInit();
            ((ISupportInitialize)(this.lcCmbMonthlyDays)).EndInit();
            ((ISupportInitialize)(this.lcNumPlusDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
