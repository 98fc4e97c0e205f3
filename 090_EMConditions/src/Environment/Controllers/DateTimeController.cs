/*
 * Drives a settings page for a condition built from up to three parts: chosen days of the week, a
 * date comparison and a time comparison. CreateView builds the view, fills both operator lists
 * from one shared list, resets every field, hooks the control events and then reloads any saved
 * values from the action found in the properties object. While the page is open, check boxes and
 * operator choices enable, disable and reset the matching controls and clear error text.
 * ValidateSelection checks the choices, and CreateCondition writes them back as named action
 * properties plus a ConditionsSet value that records which parts are in use.
 */
namespace EMConditions.Environment.Controllers
{
    using PlugInActions.Controllers;
    using PlugInActions.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using UEM;

    /// <summary>
    /// The same instance keeps the view, the loaded action and the property object from CreateView
    /// through validation and CreateCondition, so these calls must reach the same object.
    /// </summary>
    class DateTimeController : ValidPage, IPlugInActionPage
    {
        #region Fields
        /// <summary>
        /// Operator descriptions in a fixed order. Both combo boxes are filled from this list, so a
        /// combo's SelectedIndex is also an index into it, and index 0, which the reset methods
        /// pick, is Equal.
        /// </summary>
        private readonly List<string> operators = new List<string>()
        {
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Equal),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.NotEqual),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.LessThan),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.LessThanOrEqual),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.GreaterThan),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.GreaterThanOrEqual),
            Helpers.ConfigurationChoicesStrings.Description(Helpers.ConditionChoices.Between)
        };
        /// <summary>
        /// Names of the action properties this page reads and writes. ConditionsSet holds which of
        /// the day, date and time parts are active, and the others hold each part's operator and
        /// values.
        /// </summary>
        public const string ConditionsSetProperty = "ConditionsSet";
        public const string DateBetweenProperty = "DateBetweenValue";
        public const string DateEqualProperty = "DateValue";
        public const string DateOperatorProperty = "DateOperator";
        public const string DaysSetProperty = "DaysSet";
        /// <summary>
        /// Dates are both written and parsed with this exact pattern: day, then month, then a
        /// four-digit year. A stored value in any other shape fails ParseDate.
        /// </summary>
        public const string ExpectedDateFormat = "dd/MM/yyyy";
        public const string TimeBetweenProperty = "TimeBetweenValue";
        public const string TimeEqualProperty = "TimeValue";
        public const string TimeOperatorProperty = "TimeOperator";
        /// <summary>
        /// Action found by BindControls. The reload methods read its properties, so it must be set
        /// before any of them runs.
        /// </summary>
        private UEM.Action m_action;
        /// <summary>
        /// Raw object handed in through Properties. BindControls turns it into an action, so it
        /// must be set before CreateView.
        /// </summary>
        private object m_Properties;
        private Views.DateTimeConditionView m_View;
        #endregion Fields

        #region Properties
        public string PageName => Values.DateTimeConditionPageName;

        public UserControl View => m_View;

        public object Properties
        {
            set
            {
                m_Properties = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Order matters here. Operators must be loaded before the resets select index 0, and
        /// handlers are hooked after the resets so those defaults do not fire them. BindControls
        /// runs last, so setting the saved check boxes raises the handlers that enable the matching
        /// controls.
        /// </summary>
        public void CreateView()
        {
            m_View = new Views.DateTimeConditionView();
            m_View.InstructionLabel = Values.DateTimeInstructionText;
            m_View.TitleLabel = Values.DateTimeTitle;

            LoadOperators();
            ResetDays();
            ResetDate();
            ResetTime();

            RegisterHandlers();
            BindControls();
        }

        /// <summary>
        /// Disposes the view and drops the reference, so CreateView must run again before any other
        /// member touches m_View.
        /// </summary>
        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        /// <summary>
        /// All seven day boxes share one handler. Only the two date text fields clear errors on
        /// edit; the time fields get no text handler.
        /// </summary>
        private void RegisterHandlers()
        {
            m_View.DateWhen.SelectedIndexChanged += DateWhen_SelectedIndexChanged;
            m_View.TimeWhen.SelectedIndexChanged += TimeWhen_SelectedIndexChanged;
            m_View.DateCondition.CheckedChanged += DateCondition_CheckedChanged;
            m_View.TimeCondition.CheckedChanged += TimeCondition_CheckedChanged;
            m_View.Weekdays.CheckedChanged += Weekdays_CheckedChanged;
            m_View.Monday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Tuesday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Wednesday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Thursday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Friday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Saturday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.Sunday.CheckedChanged += AnyWeekday_CheckedChanged;
            m_View.DateEqual.TextChanged += DateTime_TextChanged;
            m_View.DateBetween.TextChanged += DateTime_TextChanged;
        }

        private void BindControls()
        {
			// The action built from the properties object is kept in m_action so the reload
			// methods can read its properties later.
			UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(m_Properties, true);
            ActionProperty prop = null;

            m_action = action;
		    // Gets the ConditionsSet property through CreateProperty. An empty value means there
		    // is nothing to restore, so the reset defaults stay on screen.
		    prop = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, DateTimeController.ConditionsSetProperty);

            if (!String.IsNullOrEmpty(prop.Value))
            {
                ReloadValues(prop.Value);
            }
        }

        /// <summary>
        /// Parses the stored string back into the enum and reloads each part whose bit is present.
        /// For example, a value holding Days and Time reloads days and time and leaves the date
        /// section at its defaults. Enum.Parse throws on a string that names no member.
        /// </summary>
        private void ReloadValues(string conditionsSet)
        {
            var cSet = (ConditionsSet)Enum.Parse(typeof(ConditionsSet), conditionsSet);

            if ((cSet & ConditionsSet.Days) == ConditionsSet.Days)
            {
                ReloadForDays(); 
            }

            if ((cSet & ConditionsSet.Date) == ConditionsSet.Date)
            {
                ReloadForDate();
            }

            if ((cSet & ConditionsSet.Time) == ConditionsSet.Time)
            {
                ReloadForTime(); 
            }
        }

        /// <summary>
        /// Checking TimeCondition first raises its handler, which enables the time controls before
        /// the saved operator and values are put in.
        /// </summary>
        private void ReloadForTime()
        {
            m_View.TimeCondition.Checked = true;

            var when = global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, TimeOperatorProperty);
            var equal = global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, TimeEqualProperty);
            // The stored operator string is turned into a choice and then into its description, so
            // its position in operators can be found. IndexOf gives -1 when that description is
            // not in the list.
            Helpers.ConditionChoices choiceOperator = Helpers.Utilities.ConvertConditionChoicesStringToId(when);

            m_View.TimeWhen.SelectedIndex = operators.IndexOf(Helpers.ConfigurationChoicesStrings.Description(choiceOperator));

            DateTime dt;
            // Times are written with the default ToString and read with TryParse, both using the
            // current culture. A value that does not parse leaves the reset time of now in place.
            if (DateTime.TryParse(equal, out dt))
            {
                m_View.TimeEqual.Time = dt;
            }

            DateTime dtBetween;
            // The second bound is read back only for a Between operator, matched
            // case-insensitively on the stored operator text.
            if (when.ToLowerInvariant().Contains("between"))
            {
                if (DateTime.TryParse(global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, TimeBetweenProperty), out dtBetween))
                {
                    m_View.TimeBetween.Time = dtBetween;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as ReloadForTime, but dates go through ParseDate with the fixed
        /// pattern.
        /// </summary>
        private void ReloadForDate()
        {
            m_View.DateCondition.Checked = true;

            var when = global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, DateOperatorProperty);
            var equal = global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, DateEqualProperty);
            Helpers.ConditionChoices choiceOperator = Helpers.Utilities.ConvertConditionChoicesStringToId(when);

            m_View.DateWhen.SelectedIndex = operators.IndexOf(Helpers.ConfigurationChoicesStrings.Description(choiceOperator));

            // A failed parse gives default(DateTime), the minimum date, rather than keeping the
            // reset value.
            m_View.DateEqual.DateTime = ParseDate(equal);

            if (when.ToLowerInvariant().Contains("between"))
            {
                m_View.DateBetween.DateTime = ParseDate(global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, DateBetweenProperty));
            }
        }

        /// <summary>
        /// Accepts only the exact dd/MM/yyyy shape, with the current culture as the provider
        /// because null is passed. Null, empty or wrongly shaped input returns default(DateTime)
        /// instead of throwing.
        /// </summary>
        private DateTime ParseDate(string dateValue)
        {
            DateTime ret;

            if (!DateTime.TryParseExact(dateValue, ExpectedDateFormat, null, System.Globalization.DateTimeStyles.None, out ret))
            {
                return default(DateTime);
            }

            return ret;
        }

        /// <summary>
        /// Checking Weekdays enables the day boxes through its handler before the saved DaysSet
        /// flags tick them. Enum.Parse throws when the stored value names no DaysSet member.
        /// </summary>
        private void ReloadForDays()
        {
            m_View.Weekdays.Checked = true;
            var val = global::CommonClasses.PropertyHelper.ReadProperty(m_action.ActionProperties, DaysSetProperty);
            var value = (DaysSet)Enum.Parse(typeof(DaysSet), val);

            SetSelectedDay(value);
        }

        /// <summary>
        /// Turning the day section off unticks every day first, so nothing selected there survives
        /// a later re-enable.
        /// </summary>
        private void ChangeDaysControlState(bool enabled)
        {
            if(!enabled)
            {
                ResetDays();
            }
            m_View.Monday.Enabled = enabled;
            m_View.Tuesday.Enabled = enabled;
            m_View.Wednesday.Enabled = enabled;
            m_View.Thursday.Enabled = enabled;
            m_View.Friday.Enabled = enabled;
            m_View.Saturday.Enabled = enabled;
            m_View.Sunday.Enabled = enabled;
        }

        /// <summary>
        /// Disabling resets the operator and both dates to defaults. Enabling turns every date
        /// control on and then lets DateCompareBetweenStateCheck switch the second date back off
        /// unless the operator is Between.
        /// </summary>
        private void ChangeDateControlsState(bool enabled)
        {
            if(!enabled)
            {
                ResetDate();
            }
            m_View.DateWhen.Enabled = enabled;
            m_View.DateEqual.Enabled = enabled;
            m_View.DateBetween.Enabled = enabled;

            DateCompareBetweenStateCheck(enabled);
        }

        private void ChangeTimeControlsState(bool enabled)
        {
            if (!enabled)
            {
                ResetTime();
            }
            m_View.TimeWhen.Enabled = enabled;
            m_View.TimeEqual.Enabled = enabled;
            m_View.TimeBetween.Enabled = enabled;

            TimeCompareBetweenStateCheck(enabled);
        }

        /// <summary>
        /// The second date is usable only when the date section is on and the selected operator
        /// text contains "Between" (case-sensitive). With nothing selected, it stays disabled.
        /// </summary>
        private void DateCompareBetweenStateCheck(bool enabled)
        {
            if (m_View.DateWhen.SelectedItem != null && m_View.DateWhen.SelectedItem.ToString().Contains("Between"))
            {
                m_View.DateBetween.Enabled = enabled;
            }
            else
            {
                m_View.DateBetween.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the same rule as DateCompareBetweenStateCheck, but to the second time field.
        /// </summary>
        private void TimeCompareBetweenStateCheck(bool enabled)
        {
            if (m_View.TimeWhen.SelectedItem != null && m_View.TimeWhen.SelectedItem.ToString().Contains("Between"))
            {
                m_View.TimeBetween.Enabled = enabled;
            }
            else
            {
                m_View.TimeBetween.Enabled = false;
            }
        }

        /// <summary>
        /// Both combos get the same entries in the same order, which keeps their indices aligned
        /// with operators for CreateCondition.
        /// </summary>
        private void LoadOperators()
        {
            m_View.DateWhen.Properties.Items.AddRange(operators.ToArray());
            m_View.TimeWhen.Properties.Items.AddRange(operators.ToArray());
        }

        /// <summary>
        /// Restores index 0 (Equal) and the current clock time in both time fields. It runs at
        /// creation and whenever the time section is turned off.
        /// </summary>
        private void ResetTime()
        {
            m_View.TimeWhen.SelectedIndex = 0;
            m_View.TimeEqual.Time = DateTime.Now;
            m_View.TimeBetween.Time = DateTime.Now;
        }

        private void ResetDate()
        {
            m_View.DateWhen.SelectedIndex = 0;
            m_View.DateEqual.DateTime = DateTime.Now;
            m_View.DateBetween.DateTime = DateTime.Now;
        }

        private void ResetDays()
        {
            m_View.Monday.Checked = false;
            m_View.Tuesday.Checked = false;
            m_View.Wednesday.Checked = false;
            m_View.Thursday.Checked = false;
            m_View.Friday.Checked = false;
            m_View.Saturday.Checked = false;
            m_View.Sunday.Checked = false;
        }

        /// <summary>
        /// Removes every property this page writes, where present, so CreateCondition starts from
        /// nothing. Without this, a second bound from an earlier Between choice, or days from a
        /// section now unchecked, would stay on the action.
        /// </summary>
        private void ClearConditionProperties(UEM.Action action)
        {
            if(action.ActionProperties[DateTimeController.ConditionsSetProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.ConditionsSetProperty]);
            }
            if(action.ActionProperties[DateTimeController.DateOperatorProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.DateOperatorProperty]);
            }
            if(action.ActionProperties[DateTimeController.DateEqualProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.DateEqualProperty]);
            }
            if (action.ActionProperties[DateTimeController.DateBetweenProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.DateBetweenProperty]);
            }
            if (action.ActionProperties[DateTimeController.TimeOperatorProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.TimeOperatorProperty]);
            }
            if (action.ActionProperties[DateTimeController.TimeEqualProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.TimeEqualProperty]);
            }
            if (action.ActionProperties[DateTimeController.TimeBetweenProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.TimeBetweenProperty]);
            }
            if (action.ActionProperties[DateTimeController.DaysSetProperty] != null)
            {
                action.ActionProperties.Remove(action.ActionProperties[DateTimeController.DaysSetProperty]);
            }
        }

		/// <summary>
		/// Writes only the parts whose check box is on, then records which parts were written.
		/// </summary>
		public void CreateCondition(UEM.Action action)
		{
            ClearConditionProperties(action);
            ConditionsSet cSets = ConditionsSet.None;

            if (m_View.Weekdays.Checked)
            {
                // Days is the first part tested, so a plain assignment starts the set, and date
                // and time are OR-ed in after it.
                cSets = ConditionsSet.Days;

                // The enum's string form is stored, and ReloadForDays parses it back and ticks the
                // same boxes. For example, Monday and Friday ticked come back as Monday and
                // Friday.
                var selectedDays = GetSelectedDays();
                /* Days */
                global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, DaysSetProperty, selectedDays.ToString());
            }

            if (m_View.DateCondition.Checked)
            {
                cSets |= ConditionsSet.Date;
                /* Date */
                Helpers.ConditionChoices choice = Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(operators[m_View.DateWhen.SelectedIndex]);
                // The operator is stored by its enum name rather than the shown description, and
                // it is reloaded through ConvertConditionChoicesStringToId.
                global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, DateOperatorProperty, choice.ToString());
                // The first date is written whenever the date part is on, but the second only for
                // Between, which matches what ReloadForDate reads.
                global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, DateEqualProperty, m_View.DateEqual.DateTime.ToString(ExpectedDateFormat));

                if (choice == Helpers.ConditionChoices.Between)
                {
                    global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, DateBetweenProperty, m_View.DateBetween.DateTime.ToString(ExpectedDateFormat));
                }
            }

            if (m_View.TimeCondition.Checked)
            {
                cSets |= ConditionsSet.Time;
                /* Time */
                Helpers.ConditionChoices choice = Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(operators[m_View.TimeWhen.SelectedIndex]);
                global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, TimeOperatorProperty, choice.ToString());
                // Unlike dates, times use the default culture-dependent ToString.
                global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, TimeEqualProperty, m_View.TimeEqual.Time.ToString());
                if (choice == Helpers.ConditionChoices.Between)
                {
                    global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, TimeBetweenProperty, m_View.TimeBetween.Time.ToString());
                }
            }

            // Set the combination of ConditionsSet
            global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, ConditionsSetProperty, cSets.ToString());
		}

        /// <summary>
        /// Returns true when a rule fails, after putting the message on the offending control, and
        /// false when every check passes. Rules are tested in order and only the first failure is
        /// reported. For example, days on with no day ticked stops at the first rule even if other
        /// fields are also wrong.
        /// </summary>
        public bool ValidateSelection()
        {
            if(m_View.Weekdays.Checked && 
                !m_View.Monday.Checked && 
                !m_View.Tuesday.Checked && 
                !m_View.Wednesday.Checked && 
                !m_View.Thursday.Checked && 
                !m_View.Friday.Checked && 
                !m_View.Saturday.Checked && 
                !m_View.Sunday.Checked)
            {
                m_View.Weekdays.ErrorText = Values.NoDaySelectedError;
                return true;
            }

            if(!m_View.Weekdays.Checked && !m_View.DateCondition.Checked && !m_View.TimeCondition.Checked)
            {
                m_View.Weekdays.ErrorText = Values.NoConditionSetError;
                return true;
            }

            // With days chosen, a date Equal operator is refused. The operator is found from the
            // combo's text, not its index.
            if(m_View.Weekdays.Checked && m_View.DateCondition.Checked && Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.DateWhen.Text) == Helpers.ConditionChoices.Equal)
            {
                m_View.DateWhen.ErrorText = Values.EqualToOperatorNotAllowed;
                return true;
            }

            if(m_View.DateCondition.Checked)
            {
                // Only the date section's text fields are checked here; the time section has no
                // value checks.
                if(String.IsNullOrEmpty(m_View.DateEqual.Text))
                {
                    m_View.DateEqual.ErrorText = Values.DateValueCanNotBeEmpty;
                    return true;
                }
                if(m_View.DateWhen.SelectedItem != null)
                {
                    if(m_View.DateWhen.SelectedItem.ToString().Contains("Between"))
                    {
                        if (String.IsNullOrEmpty(m_View.DateBetween.Text))
                        {
                            m_View.DateBetween.ErrorText = Values.DateValueCanNotBeEmpty;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Clears the messages on the four controls that ValidateSelection can mark.
        /// </summary>
        private void ClearErrors()
        {
            m_View.DateWhen.ErrorText = String.Empty;
            m_View.Weekdays.ErrorText = String.Empty;
            m_View.DateEqual.ErrorText = String.Empty;
            m_View.DateBetween.ErrorText = String.Empty;
        }

        private void DateTime_TextChanged(object sender, EventArgs e)
        {
            ClearErrors();
        }

        private void AnyWeekday_CheckedChanged(object sender, EventArgs e)
        {
            ClearErrors();
        }

        /// <summary>
        /// Errors are cleared before the day boxes change state, so an old message does not outlive
        /// the choice it described.
        /// </summary>
        private void Weekdays_CheckedChanged(object sender, EventArgs e)
        {
            ClearErrors();
            ChangeDaysControlState(m_View.Weekdays.Checked);
        }
        private void TimeCondition_CheckedChanged(object sender, EventArgs e)
        {
            ClearErrors();
            ChangeTimeControlsState(m_View.TimeCondition.Checked);
        }

        private void DateCondition_CheckedChanged(object sender, EventArgs e)
        {
            ClearErrors();
            ChangeDateControlsState(m_View.DateCondition.Checked);
        }

        private void TimeWhen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only for a real selection, since -1 means nothing is chosen.
            if(m_View.TimeWhen.SelectedIndex > -1)
            {
                TimeCompareBetweenStateCheck(true);
            }
        }

        /// <summary>
        /// Unlike the time handler, this one also clears errors, because the Equal-with-days rule
        /// sets its message on DateWhen.
        /// </summary>
        private void DateWhen_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClearErrors();
            if(m_View.DateWhen.SelectedIndex > -1)
            {
                DateCompareBetweenStateCheck(true);
            }
        }

        /// <summary>
        /// Builds the flag value by OR-ing in one bit per ticked box. With none ticked, the result
        /// stays DaysSet.None.
        /// </summary>
        private DaysSet GetSelectedDays()
        {
            var days = DaysSet.None;
            
            if (m_View.Monday.Checked)
                days |= DaysSet.Monday;
            if (m_View.Tuesday.Checked)
                days |= DaysSet.Tuesday;
            if (m_View.Wednesday.Checked)
                days |= DaysSet.Wednesday;
            if (m_View.Thursday.Checked)
                days |= DaysSet.Thursday;
            if (m_View.Friday.Checked)
                days |= DaysSet.Friday;
            if (m_View.Saturday.Checked)
                days |= DaysSet.Saturday;
            if (m_View.Sunday.Checked)
                days |= DaysSet.Sunday;

            return days;
        }

        /// <summary>
        /// Reverses GetSelectedDays: each box is ticked exactly when its bit is present in the
        /// value.
        /// </summary>
        private void SetSelectedDay(DaysSet days)
        {
            m_View.Monday.Checked = ((days & DaysSet.Monday) == DaysSet.Monday);
            m_View.Tuesday.Checked = ((days & DaysSet.Tuesday) == DaysSet.Tuesday);
            m_View.Wednesday.Checked = ((days & DaysSet.Wednesday) == DaysSet.Wednesday);
            m_View.Thursday.Checked = ((days & DaysSet.Thursday) == DaysSet.Thursday);
            m_View.Friday.Checked = ((days & DaysSet.Friday) == DaysSet.Friday);
            m_View.Saturday.Checked = ((days & DaysSet.Saturday) == DaysSet.Saturday);
            m_View.Sunday.Checked = ((days & DaysSet.Sunday) == DaysSet.Sunday);
        }

        #endregion Methods
    }
}
