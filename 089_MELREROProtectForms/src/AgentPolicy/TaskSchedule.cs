/*
 * Edits the schedule of one PolicyTask through a user control of radio buttons, checkboxes, time
 * editors and number boxes. SetSchedule stores the task and, through Send, runs LoadControls,
 * which maps the task's interval type, times, weekday flags and monthly settings onto the controls
 * and then replays the change handlers so enabled and visible states match. The change handlers
 * keep dependent controls consistent while the user edits, including the upper limit of the
 * randomize minutes. Save validates the choices and writes them back into the same task object.
 * The _policyTask field is shared by every step, so SetSchedule has to run before Save.
 */
namespace MELRERO.Protect.Forms.AgentPolicy
{
    using System;
    using System.Text;
    using MELRERO.Data.Protect.Policies;
    using MELRERO.UI.Controllers.Configuration;
    using MELRERO.UI.UserControls;

    internal sealed partial class TaskSchedule : STUserControl
    {
        /// <summary>
        /// Task being edited; set by SetSchedule, read by the load methods and
        /// RbRunHourlyCheckedChanged, and written in place by Save and its helpers.
        /// </summary>
        private PolicyTask _policyTask;

        /// <summary>
        /// Control fields created, placed and captioned by InitializeComponent; the handlers below
        /// read their values and toggle their enabled or visible state.
        /// </summary>
        STRadioButton rbRunHourly;
        STLayoutControl pnlTaskSchedule;
        STNumericUpDown numStartupDelayMinutes;
        STCheckBox chkStartupDelay;
        STCheckBox chkRunOnStartupIfMissed;
        STCheckBox chkRandomizeStartTimes;
        STNumericUpDown numRandomizeMinutes;
        STComboBox cmbMonthlyDays;
        STNumericUpDown numPlusDays;
        STComboBox cmbMonthlyDayOrdinal;
        STRadioButton rbMonthlyOrdinal;
        STRadioButton rbSpecificDayOfMonth;
        STComboBox cmbDayOfMonth;
        STCheckBox chkSaturday;
        STRadioButton rbOnThisDayOfMonth;
        STTimeEdit dtRunTime;
        STCheckBox chkFriday;
        STRadioButton rbOnTheseWeekdays;
        STCheckBox chkThursday;
        STCheckBox chkMonday;
        STCheckBox chkWednesday;
        STCheckBox chkTuesday;
        STCheckBox chkSunday;
        STRadioButton rbRunDaily;
        STTimeEdit dtFromThisTime;
        STNumericUpDown numRunEveryNHours;
        STCheckBox chkUseSchedule;
        STLayoutControlGroup root;
        DevExpress.XtraLayout.LayoutControlItem lcChkUseSchedule;
        STLayoutControlGroup pnlType;
        DevExpress.XtraLayout.LayoutControlItem lcRbRunHourly;
        DevExpress.XtraLayout.LayoutControlItem lcRbRunDaily;
        STLayoutControlGroup pnlHourly;
        DevExpress.XtraLayout.LayoutControlItem lcDtFromThisTime;
        DevExpress.XtraLayout.LayoutControlItem lcNumRunEveryNHours;
        STLayoutControlGroup pnlTime;
        DevExpress.XtraLayout.LayoutControlItem lcDtRunTime;
        STLayoutControlGroup pnlRunTime;
        DevExpress.XtraLayout.LayoutControlItem lcRbOnTheseWeekdays;
        STLayoutControlGroup pnlDays;
        DevExpress.XtraLayout.LayoutControlItem lcChkMonday;
        DevExpress.XtraLayout.LayoutControlItem lcChkSunday;
        DevExpress.XtraLayout.LayoutControlItem lcChkTuesday;
        DevExpress.XtraLayout.LayoutControlItem lcChkWednesday;
        DevExpress.XtraLayout.LayoutControlItem lcChkThursday;
        DevExpress.XtraLayout.LayoutControlItem lcChkFriday;
        DevExpress.XtraLayout.LayoutControlItem lcChkSaturday;
        DevExpress.XtraLayout.LayoutControlItem lcRbOnThisDayOfMonth;
        STLayoutControlGroup pnlMonth;
        DevExpress.XtraLayout.LayoutControlItem lcRbSpecificDayOfMonth;
        DevExpress.XtraLayout.LayoutControlItem lcCmbDayOfMonth;
        DevExpress.XtraLayout.LayoutControlItem lcRbMonthlyOrdinal;
        DevExpress.XtraLayout.LayoutControlItem lcCmbMonthlyDayOrdinal;
        DevExpress.XtraLayout.LayoutControlItem lcCmbMonthlyDays;
        DevExpress.XtraLayout.LayoutControlItem lcNumPlusDays;
        STLayoutControlGroup pnlStartOptions;
        DevExpress.XtraLayout.LayoutControlItem lcChkRandomizeStartTimes;
        DevExpress.XtraLayout.LayoutControlItem lcNumRandomizeMinutes;
        DevExpress.XtraLayout.LayoutControlItem lcChkRunOnStartupIfMissed;
        DevExpress.XtraLayout.LayoutControlItem lcChkStartupDelay;
        DevExpress.XtraLayout.LayoutControlItem lcNumStartupDelayMinutes;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TaskSchedule()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the limits and defaults it sets replace the
            // designer's for the properties it assigns.
            SetDefaultControlLimitsAndValues();

            // Three independent radio groups: hourly versus daily, weekdays versus day of month,
            // and specific day versus ordinal weekday. Checking one button clears only the other
            // button with the same index.
            rbRunDaily.Properties.RadioGroupIndex = 0;
            rbRunHourly.Properties.RadioGroupIndex = 0;
            rbOnTheseWeekdays.Properties.RadioGroupIndex = 1;
            rbOnThisDayOfMonth.Properties.RadioGroupIndex = 1;
            rbSpecificDayOfMonth.Properties.RadioGroupIndex = 2;
            rbMonthlyOrdinal.Properties.RadioGroupIndex = 2;

            // Both buttons of each radio group get the same handler, because checking one button
            // changes the checked state of its partner too.
            chkRandomizeStartTimes.CheckedChanged += ChkRandomizeStartTimesCheckedChanged;
            chkRunOnStartupIfMissed.CheckedChanged += ChkRunOnStartupIfMissedCheckedChanged;
            chkStartupDelay.CheckedChanged += ChkStartupDelayCheckedChanged;
            rbOnTheseWeekdays.CheckedChanged += OncePerMonthSubtypeCheckChanged;
            rbOnThisDayOfMonth.CheckedChanged += OncePerMonthSubtypeCheckChanged;
            rbRunHourly.CheckedChanged += RbRunHourlyCheckedChanged;
            rbRunDaily.CheckedChanged += RbRunHourlyCheckedChanged;
            rbSpecificDayOfMonth.CheckedChanged += RbSpecificDayOfMonthCheckedChanged;
            rbMonthlyOrdinal.CheckedChanged += RbSpecificDayOfMonthCheckedChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Outside design mode this sets the first upper limit for the randomize minutes from
            // the starting hour count, e.g. the default 4 hours gives 239.
            if (!IsActuallyDesignMode())
            {
                NumRunEveryNHoursValueChanged(this, EventArgs.Empty);
            }
        }

        internal void Save()
        {
            // When scheduling is off, only the interval type and interval are cleared; every other
            // field of the task keeps its old value.
            if (!chkUseSchedule.Checked)
            {
                _policyTask.IntervalType = ScheduleIntervalType.None;
                _policyTask.Interval = null;
                return;
            }

            // ValidateSchedule has already shown its own error box by the time this throws, so
            // callers get both the message and the exception.
            if (!ValidateSchedule())
            {
                throw new ControlValidationException(FormResources.InvalidScheduleOptions, this);
            }

            // SaveTime sets the interval type and the time fields; the startup and randomize
            // options below apply to every interval type.
            SaveTime();
            _policyTask.AtStartup = chkRunOnStartupIfMissed.Checked;
            // A startup delay is stored only when both startup checkboxes are ticked, e.g. run on
            // startup plus a 5 minute delay gives a 5 minute offset; otherwise it is null.
            _policyTask.StartupOffset = chkRunOnStartupIfMissed.Checked && chkStartupDelay.Checked
                ? TimeSpan.FromMinutes(numStartupDelayMinutes.Value)
                : (TimeSpan?)null;
            _policyTask.RandomizedOffset = chkRandomizeStartTimes.Checked
                ? TimeSpan.FromMinutes(numRandomizeMinutes.Value)
                : (TimeSpan?)null;
        }

        internal void SetSchedule(PolicyTask policyTask)
        {
            _policyTask = policyTask;
            // LoadControls is passed to Send rather than called directly; the task is stored first
            // so LoadControls can read it.
            Send(new Action(LoadControls));
        }

        internal bool ValidateSchedule()
        {
            // Collects every failed rule, one line each, so all problems appear in a single
            // message box.
            StringBuilder errors = new StringBuilder();
            if (rbRunHourly.Checked && numRunEveryNHours.Value < 1d)
            {
                errors.AppendLine(FormResources.TaskScheduleErrorEveryN);
            }

            // The weekday rule applies only to daily runs on chosen weekdays; the monthly modes
            // ignore the day checkboxes.
            if (rbRunDaily.Checked && rbOnTheseWeekdays.Checked
                && !chkSunday.Checked && !chkMonday.Checked && !chkTuesday.Checked && !chkWednesday.Checked
                && !chkThursday.Checked && !chkFriday.Checked && !chkSaturday.Checked)
            {
                errors.AppendLine(FormResources.TaskScheduleErrorDays);
            }

            if (errors.Length > 0)
            {
                STMessageBox.ShowError(this, errors.ToString(), PropertiesController.GetApplicationName());
                return false;
            }

            return true;
        }

        private void ChkRandomizeStartTimesCheckedChanged(object sender, EventArgs e)
        {
            numRandomizeMinutes.Enabled = chkRandomizeStartTimes.Checked;
        }

        private void ChkRunOnStartupIfMissedCheckedChanged(object sender, EventArgs e)
        {
            chkStartupDelay.Enabled = chkRunOnStartupIfMissed.Checked;
            // The delay minutes stay editable only when run on startup and the delay are both
            // ticked; unticking run on startup disables both.
            numStartupDelayMinutes.Enabled = chkStartupDelay.Enabled && chkStartupDelay.Checked;
        }

        private void ChkStartupDelayCheckedChanged(object sender, EventArgs e)
        {
            numStartupDelayMinutes.Enabled = chkStartupDelay.Checked;
        }

        private void ChkUseScheduleCheckedChanged(object sender, EventArgs e)
        {
            SuspendLayout();
            bool enabled = chkUseSchedule.Checked;
            // pnlTime itself is not disabled here; its time editor is disabled through lcDtRunTime
            // instead.
            pnlType.Enabled = enabled;
            pnlHourly.Enabled = enabled;
            pnlStartOptions.Enabled = enabled;
            pnlRunTime.Enabled = enabled;
            lcDtRunTime.Enabled = enabled;
            ResumeLayout();
        }

        /// <summary>
        /// Keeps the random offset shorter than one scheduling period so a run cannot drift into
        /// the next one.
        /// </summary>
        private void ComputeAndSetRandomIntervalMax()
        {
            if (rbRunDaily.Checked)
            {
                // A day has 1440 minutes, so daily runs allow at most 1439; Math.Max keeps the
                // limit from falling below the current minimum.
                numRandomizeMinutes.Maximum = Math.Max(numRandomizeMinutes.Minimum, 1439d);
                return;
            }

            if (rbRunHourly.Checked)
            {
                // For hourly runs the limit is one period in minutes less one, e.g. every 2 hours
                // gives 2 * 60 - 1 = 119.
                numRandomizeMinutes.Maximum = Math.Max(numRandomizeMinutes.Minimum, numRunEveryNHours.Value * 60d - 1d);
            }
        }

        private void LoadControls()
        {
            // Fills the three combos first so the SelectedIndex values set below point at existing
            // items.
            SetScheduleDays();
            DateTime today = DateTime.Today;
            // Sets the radio buttons before LoadDaily and LoadDays, which both read
            // rbMonthlyOrdinal to decide how to read the weekday flags.
            LoadIntervalType();

            if (_policyTask.Interval.HasValue)
            {
                numRunEveryNHours.UpgradeValue(_policyTask.Interval.Value.TotalHours);
            }

            if (_policyTask.InitialStartTime.HasValue)
            {
                TimeSpan startTime = _policyTask.InitialStartTime.Value;
                // Only hours, minutes and seconds matter; today's date and the UTC kind just carry
                // the time into the editor, and SaveTime reads back only the time parts.
                dtFromThisTime.Time = new DateTime(today.Year, today.Month, today.Day, startTime.Hours, startTime.Minutes, startTime.Seconds, DateTimeKind.Utc);
            }

            if (_policyTask.TimeOfDay.HasValue)
            {
                TimeSpan timeOfDay = _policyTask.TimeOfDay.Value;
                dtRunTime.Time = new DateTime(today.Year, today.Month, today.Day, timeOfDay.Hours, timeOfDay.Minutes, timeOfDay.Seconds, DateTimeKind.Utc);
            }

            LoadDaily();
            // MonthDay is 1-based and the combo is 0-based, e.g. day 15 selects index 14; a null
            // MonthDay stays null after subtracting, and GetValueOrDefault then gives index 0, day
            // 1.
            cmbDayOfMonth.SelectedIndex = (_policyTask.MonthDay - 1).GetValueOrDefault();
            // The offset maps to the ordinal list added in SetScheduleDays: 0 is first through 3
            // is fourth, and 4 is last.
            cmbMonthlyDayOrdinal.SelectedIndex = _policyTask.RelativeDayOffset.GetValueOrDefault();
            numPlusDays.UpgradeValue(_policyTask.RelativeDayAdditionalDays.GetValueOrDefault(0));
            LoadDays();

            chkRunOnStartupIfMissed.Checked = _policyTask.AtStartup;
            chkStartupDelay.Checked = _policyTask.StartupOffset.HasValue;
            if (_policyTask.StartupOffset.HasValue)
            {
                numStartupDelayMinutes.UpgradeValue(_policyTask.StartupOffset.Value.TotalMinutes);
            }

            chkRandomizeStartTimes.Checked = _policyTask.RandomizedOffset.HasValue;
            if (_policyTask.RandomizedOffset.HasValue)
            {
                // The limit is raised for the current interval type before the stored minutes are
                // loaded into the box.
                ComputeAndSetRandomIntervalMax();
                numRandomizeMinutes.UpgradeValue(_policyTask.RandomizedOffset.Value.TotalMinutes);
            }

            // Replays each handler so enabled and visible states follow the loaded values even
            // when setting Checked raised no change event.
            OncePerMonthSubtypeCheckChanged(this, EventArgs.Empty);
            RbRunHourlyCheckedChanged(this, EventArgs.Empty);
            RbSpecificDayOfMonthCheckedChanged(this, EventArgs.Empty);
            ChkRandomizeStartTimesCheckedChanged(this, EventArgs.Empty);
            ChkRunOnStartupIfMissedCheckedChanged(this, EventArgs.Empty);
            ChkStartupDelayCheckedChanged(this, EventArgs.Empty);
        }

        private void LoadDaily()
        {
            // In ordinal mode the weekday flags hold the single day for the monthly combo, so the
            // day checkboxes are left alone.
            if (_policyTask.Weekdays.HasValue && !rbMonthlyOrdinal.Checked)
            {
                SelectedWeekdays weekdays = _policyTask.Weekdays.Value;
                chkSunday.Checked = (weekdays & SelectedWeekdays.Sunday) != 0;
                chkMonday.Checked = (weekdays & SelectedWeekdays.Monday) != 0;
                chkTuesday.Checked = (weekdays & SelectedWeekdays.Tuesday) != 0;
                chkWednesday.Checked = (weekdays & SelectedWeekdays.Wednesday) != 0;
                chkThursday.Checked = (weekdays & SelectedWeekdays.Thursday) != 0;
                chkFriday.Checked = (weekdays & SelectedWeekdays.Friday) != 0;
                chkSaturday.Checked = (weekdays & SelectedWeekdays.Saturday) != 0;
            }
        }

        private void LoadDays()
        {
            // Picks the first set flag in Sunday-to-Saturday order, e.g. Monday plus Friday
            // selects index 1. When no flag is set, the selection is left unchanged.
            if (rbMonthlyOrdinal.Checked && _policyTask.Weekdays.HasValue)
            {
                SelectedWeekdays weekdays = _policyTask.Weekdays.Value;
                if ((weekdays & SelectedWeekdays.Sunday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 0;
                }
                else if ((weekdays & SelectedWeekdays.Monday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 1;
                }
                else if ((weekdays & SelectedWeekdays.Tuesday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 2;
                }
                else if ((weekdays & SelectedWeekdays.Wednesday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 3;
                }
                else if ((weekdays & SelectedWeekdays.Thursday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 4;
                }
                else if ((weekdays & SelectedWeekdays.Friday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 5;
                }
                else if ((weekdays & SelectedWeekdays.Saturday) != 0)
                {
                    cmbMonthlyDays.SelectedIndex = 6;
                }

                return;
            }

            // Every other case shows Sunday, the first item, so the combo always has a selection.
            cmbMonthlyDays.SelectedIndex = 0;
        }

        private void LoadIntervalType()
        {
            switch (_policyTask.IntervalType)
            {
                // Minute-based intervals are shown in the hourly mode as well; the interval is
                // loaded as a count of hours.
                case ScheduleIntervalType.Minutes:
                    rbRunHourly.Checked = true;
                    return;
                case ScheduleIntervalType.Hours:
                    rbRunHourly.Checked = true;
                    return;
                case ScheduleIntervalType.Weekly:
                    rbRunDaily.Checked = true;
                    rbOnTheseWeekdays.Checked = true;
                    return;
                case ScheduleIntervalType.MonthlyDay:
                    rbRunDaily.Checked = true;
                    rbOnThisDayOfMonth.Checked = true;
                    rbSpecificDayOfMonth.Checked = true;
                    return;
                case ScheduleIntervalType.MonthlyRelative:
                    rbRunDaily.Checked = true;
                    rbOnThisDayOfMonth.Checked = true;
                    rbMonthlyOrdinal.Checked = true;
                    return;
                default:
                    // Any other type, including None, unticks scheduling, which disables the
                    // schedule panels through ChkUseScheduleCheckedChanged.
                    chkUseSchedule.Checked = false;
                    return;
            }
        }

        private void NumRunEveryNHoursValueChanged(object sender, EventArgs e)
        {
            ComputeAndSetRandomIntervalMax();
        }

        private void OncePerMonthSubtypeCheckChanged(object sender, EventArgs e)
        {
            // The weekday panel and the monthly panel are mutually exclusive: exactly one of them
            // is enabled.
            pnlDays.Enabled = rbOnTheseWeekdays.Checked;
            pnlMonth.Enabled = !rbOnTheseWeekdays.Checked;
            // Picking day of month with neither monthly sub-option checked defaults to a specific
            // day, so SaveTime always finds a complete branch.
            if (rbOnThisDayOfMonth.Checked && !rbSpecificDayOfMonth.Checked && !rbMonthlyOrdinal.Checked)
            {
                rbSpecificDayOfMonth.Checked = true;
            }

            // Called directly so the monthly combos are refreshed even when the sub-option did not
            // change.
            RbSpecificDayOfMonthCheckedChanged(this, EventArgs.Empty);
        }

        private void RbRunHourlyCheckedChanged(object sender, EventArgs e)
        {
            // BeginUpdate and EndUpdate batch the visibility changes below into one layout pass.
            pnlTaskSchedule.BeginUpdate();
            pnlHourly.SetVisibility(rbRunHourly.Checked);
            // Hourly mode shows the interval and start time; daily mode shows the run time and the
            // day options instead.
            lcDtRunTime.SetVisibility(!rbRunHourly.Checked);
            pnlRunTime.SetVisibility(!rbRunHourly.Checked);
            if (rbRunDaily.Checked)
            {
                // Daily mode with no sub-mode chosen defaults to a specific day of the month.
                if (!rbOnTheseWeekdays.Checked && !rbOnThisDayOfMonth.Checked)
                {
                    rbOnThisDayOfMonth.Checked = true;
                    rbSpecificDayOfMonth.Checked = true;
                }

                // This reads and writes _policyTask, so SetSchedule must have run before daily
                // mode is checked. A task with no weekdays gets all seven days and the checkboxes
                // are ticked to match, which changes the task before Save.
                if (!_policyTask.Weekdays.HasValue)
                {
                    _policyTask.Weekdays = SelectedWeekdays.Sunday | SelectedWeekdays.Monday | SelectedWeekdays.Tuesday
                        | SelectedWeekdays.Wednesday | SelectedWeekdays.Thursday | SelectedWeekdays.Friday
                        | SelectedWeekdays.Saturday;
                    LoadDaily();
                }
            }

            // Switching between hourly and daily changes the period, so the randomize limit is
            // recalculated.
            ComputeAndSetRandomIntervalMax();
            pnlTaskSchedule.EndUpdate();
        }

        private void RbSpecificDayOfMonthCheckedChanged(object sender, EventArgs e)
        {
            cmbDayOfMonth.Enabled = rbSpecificDayOfMonth.Checked;
            cmbMonthlyDays.Enabled = !rbSpecificDayOfMonth.Checked;
            cmbMonthlyDayOrdinal.Enabled = !rbSpecificDayOfMonth.Checked;
            // The plus-days box follows the ordinal combos and is disabled whenever a specific day
            // is chosen.
            numPlusDays.Enabled = cmbMonthlyDays.Enabled;
        }

        private void SaveDays()
        {
            _policyTask.IntervalType = ScheduleIntervalType.Weekly;
            _policyTask.Interval = null;
            _policyTask.InitialStartTime = null;
            _policyTask.TimeOfDay = new TimeSpan(dtRunTime.Time.Hour, dtRunTime.Time.Minute, dtRunTime.Time.Second);
            // The flags are rebuilt from None so that days unticked since loading are removed.
            _policyTask.Weekdays = SelectedWeekdays.None;
            if (chkSunday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Sunday;
            }

            if (chkMonday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Monday;
            }

            if (chkTuesday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Tuesday;
            }

            if (chkWednesday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Wednesday;
            }

            if (chkThursday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Thursday;
            }

            if (chkFriday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Friday;
            }

            if (chkSaturday.Checked)
            {
                _policyTask.Weekdays |= SelectedWeekdays.Saturday;
            }

            // Weekly schedules clear the monthly day and the relative offset.
            _policyTask.MonthDay = null;
            _policyTask.RelativeDayOffset = null;
        }

        private void SaveTime()
        {
            if (rbRunHourly.Checked)
            {
                _policyTask.IntervalType = ScheduleIntervalType.Hours;
                _policyTask.Interval = TimeSpan.FromHours(numRunEveryNHours.Value);
                // Only the time of day from the editor is stored as the first start; the editor's
                // date part is dropped.
                _policyTask.InitialStartTime = new TimeSpan(dtFromThisTime.Time.Hour, dtFromThisTime.Time.Minute, dtFromThisTime.Time.Second);
                _policyTask.TimeOfDay = null;
                _policyTask.Weekdays = null;
                _policyTask.MonthDay = null;
                _policyTask.RelativeDayOffset = null;
                return;
            }

            if (rbRunDaily.Checked && rbOnTheseWeekdays.Checked)
            {
                SaveDays();
                return;
            }

            if (rbRunDaily.Checked && rbOnThisDayOfMonth.Checked && rbSpecificDayOfMonth.Checked)
            {
                _policyTask.IntervalType = ScheduleIntervalType.MonthlyDay;
                _policyTask.Interval = null;
                _policyTask.InitialStartTime = null;
                _policyTask.TimeOfDay = new TimeSpan(dtRunTime.Time.Hour, dtRunTime.Time.Minute, dtRunTime.Time.Second);
                _policyTask.Weekdays = null;
                // Converts the 0-based combo index back to a 1-based day, e.g. index 0 stores day
                // 1.
                _policyTask.MonthDay = Convert.ToInt16(cmbDayOfMonth.SelectedIndex + 1);
                _policyTask.RelativeDayOffset = null;
                return;
            }

            if (rbRunDaily.Checked && rbOnThisDayOfMonth.Checked && rbMonthlyOrdinal.Checked)
            {
                _policyTask.IntervalType = ScheduleIntervalType.MonthlyRelative;
                _policyTask.Interval = null;
                _policyTask.InitialStartTime = null;
                _policyTask.TimeOfDay = new TimeSpan(dtRunTime.Time.Hour, dtRunTime.Time.Minute, dtRunTime.Time.Second);
                // Turns the weekday index into a single bit, e.g. Sunday at index 0 gives 1 and
                // Wednesday at index 3 gives 8. This order matches the items added in
                // SetScheduleDays and the indices read in LoadDays.
                short weekdaySelection = (short)Math.Round(Math.Pow(2d, cmbMonthlyDays.SelectedIndex));
                _policyTask.Weekdays = PolicyTask.MapWeekdaySelection(weekdaySelection);
                _policyTask.MonthDay = null;
                // The ordinal index is stored unchanged, so 4 means the last one, matching
                // cmbMonthlyDayOrdinal.
                _policyTask.RelativeDayOffset = Convert.ToInt16(cmbMonthlyDayOrdinal.SelectedIndex);
                // The value is cast to an integer; the number box accepts whole numbers only.
                _policyTask.RelativeDayAdditionalDays = (int)numPlusDays.Value;
            }
        }

        private void SetDefaultControlLimitsAndValues()
        {
            numPlusDays.Minimum = 0d;
            numPlusDays.Maximum = 100d;
            numPlusDays.Value = 0d;
            // These limits replace the designer values, e.g. the startup delay range becomes 0 to
            // 100 instead of 1 to 120.
            numStartupDelayMinutes.Minimum = 0d;
            numStartupDelayMinutes.Maximum = 100d;
            numStartupDelayMinutes.Value = 1d;
            // The randomize maximum of 100 is only a starting value;
            // ComputeAndSetRandomIntervalMax replaces it once the interval type is known.
            numRandomizeMinutes.Minimum = 1d;
            numRandomizeMinutes.Maximum = 100d;
            numRandomizeMinutes.Value = 1d;
            numRunEveryNHours.Minimum = 1d;
            numRunEveryNHours.Maximum = 100d;
            numRunEveryNHours.Value = 4d;
        }

        /// <summary>
        /// The order of the items matters: RelativeDayOffset, the weekday bit position and the
        /// day-of-month value are all derived from these indices.
        /// </summary>
        private void SetScheduleDays()
        {
            cmbMonthlyDayOrdinal.BeginUpdate();
            cmbMonthlyDayOrdinal.ClearItems();
            cmbMonthlyDayOrdinal.Add(FormResources.First);
            cmbMonthlyDayOrdinal.Add(FormResources.Second);
            cmbMonthlyDayOrdinal.Add(FormResources.Third);
            cmbMonthlyDayOrdinal.Add(FormResources.Fourth);
            cmbMonthlyDayOrdinal.Add(FormResources.Last);
            cmbMonthlyDayOrdinal.EndUpdate();

            cmbMonthlyDays.BeginUpdate();
            cmbMonthlyDays.ClearItems();
            cmbMonthlyDays.Add(FormResources.Sunday);
            cmbMonthlyDays.Add(FormResources.Monday);
            cmbMonthlyDays.Add(FormResources.Tuesday);
            cmbMonthlyDays.Add(FormResources.Wednesday);
            cmbMonthlyDays.Add(FormResources.Thursday);
            cmbMonthlyDays.Add(FormResources.Friday);
            cmbMonthlyDays.Add(FormResources.Saturday);
            cmbMonthlyDays.EndUpdate();

            cmbDayOfMonth.BeginUpdate();
            cmbDayOfMonth.ClearItems();
            // Adds days 1 to 31, so for every month day the index is the day minus one.
            for (short day = 1; day <= 31; day++)
            {
                cmbDayOfMonth.Add(day);
            }

            // Selects day 1 so the combo has a valid selection even if LoadControls sets no other
            // value.
            cmbDayOfMonth.SelectedIndex = 0;
            cmbDayOfMonth.EndUpdate();
        }
    }
}
