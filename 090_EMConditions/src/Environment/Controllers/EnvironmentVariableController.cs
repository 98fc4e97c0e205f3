/*
 * Drives a page that edits an environment variable condition: a variable name, a comparison
 * operator, a value and an expand flag, all kept as action properties. Properties must be set
 * before CreateView, which does nothing otherwise. CreateView fills the operator list, resets the
 * view, wires events and then binds the stored properties. Because events are wired first, loading
 * the operator index runs the handler that enables or disables the value fields. Name and value
 * text sync through data binding, while the operator and expand flag are written back by event
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CommonClasses;

using EMConditions.CommonController;
using EMConditions.Environment.Views;
using EMConditions.Helpers;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;

namespace EMConditions.Environment.Controllers
{
    public class EnvironmentVariableController : ValidPage, IPlugInActionPage
    {
        public const string ExpandProperty = "ExpandVariable";
        public const string NameProperty = "VariableName";
        public const string OperatorProperty = "Operator";
        public const string ValueProperty = "VariableValue";

        private readonly ParentConsole m_ParentConsole;
        private UEM.Action m_action;
        private IsCachedController m_IsCachedController;
        private object m_Properties;

        private EnvironmentVariableView m_View;

        /// <summary>
        /// The order of this list fixes the combo indexes; both BindControls and the operator
        /// handler find indexes by looking up descriptions here.
        /// </summary>
        private readonly List<string> operators = new List<string>
        {
            Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.Exist),
            Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.NotExist),
            Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.Equal),
            Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual),
            Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.Contains)
        };

        public EnvironmentVariableController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        public void CreateView()
        {
            // Without Properties no view is made and View stays null.
            if (m_Properties != null)
            {
                m_View = new EnvironmentVariableView();
                m_View.InstrunctionLabel = Values.EnvironmentVariableDescription;

                LoadOperators();

                m_View.ResetUI();
                // Handlers are wired before BindControls, so setting SelectedIndex there runs
                // Operator_SelectedIndexChanged and sets the enabled state of the value fields to
                // match the loaded operator.
                RegisterEventHandlers();
                BindControls();
                ShowControls();
            }
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        public string PageName => Values.EnvironmentVariablePageName;

        #region IPlugInActionPage Members

        public object Properties { set => m_Properties = value; }

        public UserControl View => m_View;

        #endregion IPlugInActionPage Members

        private void ShowControls()
        {
            // The cached option is shown only when the page runs in the Policy console.
            if (m_ParentConsole == ParentConsole.Policy)
            {
                m_View.IsCached.Visible = true;
            }
        }

        private void RegisterEventHandlers()
        {
            m_View.Operator.SelectedIndexChanged += Operator_SelectedIndexChanged;
            m_View.ExpandValue.CheckedChanged += ExpandValue_CheckedChanged;
            m_View.Value.TextChanged += Value_TextChanged;
            m_View.VariableName.TextChanged += VariableName_TextChanged;
        }

        private void LoadOperators()
        {
            m_View.Operator.Properties.Items.AddRange(operators);
        }

        private void BindControls()
        {
            m_action = PropertyHelper.GetActionFromProperties(m_Properties, true);
            m_IsCachedController = new IsCachedController(m_View.IsCached, m_action);

            var variableName = PropertyHelper.CreateProperty(m_action.ActionProperties, NameProperty);
            // Exist and "False" are the defaults passed for the operator and the expand flag.
            var oper = PropertyHelper.CreateProperty(m_action.ActionProperties, OperatorProperty, ConditionChoices.Exist.ToString());
            var variableValue = PropertyHelper.CreateProperty(m_action.ActionProperties, ValueProperty);
            var expandValue = PropertyHelper.CreateProperty(m_action.ActionProperties, ExpandProperty, false.ToString());

            m_View.VariableName.DataBindings.Add("Text", variableName, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            m_View.Value.DataBindings.Add("Text", variableValue, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // The stored choice name is turned into its description and located in the list; for
            // example a stored Equal gives index 2, and an unlisted description gives -1.
            m_View.Operator.SelectedIndex = operators.IndexOf(Helpers.ConfigurationChoicesStrings.Description(Helpers.Utilities.ConvertConditionChoicesStringToId(oper.Value)));

            // The comparison is case-sensitive against "True", the same form
            // ExpandValue_CheckedChanged writes.
            m_View.ExpandValue.Checked = expandValue.Value == true.ToString();
        }

        /// <summary>
        /// Returns true when an error was found, not when the form is valid; both checks always
        /// run, so both fields can show errors at once.
        /// </summary>
        public bool ValidateForm()
        {
            var hasErrors = false;

            if (string.IsNullOrEmpty(m_View.VariableName.Text))
            {
                m_View.VariableName.ErrorText = Values.VariableError;
                hasErrors = true;
            }

            // A value is required only while its field is enabled, which is when the operator is
            // not Exist or NotExist.
            if (m_View.Value.Enabled && string.IsNullOrEmpty(m_View.Value.Text))
            {
                m_View.Value.ErrorText = Values.ValueError;
                hasErrors = true;
            }

            return hasErrors;
        }

        /// <summary>
        /// Clears the error as soon as the user edits the field, so a stale message does not remain
        /// after a correction.
        /// </summary>
        private void VariableName_TextChanged(object sender, EventArgs e)
        {
            m_View.VariableName.ErrorText = string.Empty;
        }

        private void Value_TextChanged(object sender, EventArgs e)
        {
            m_View.Value.ErrorText = string.Empty;
        }

        private void ExpandValue_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the write while m_action is unset.
            if (m_action != null)
            {
                m_action.ActionProperties[ExpandProperty].Value = m_View.ExpandValue.Checked ? true.ToString() : false.ToString();
            }
        }

        private void Operator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exist and NotExist compare nothing, so the view is reset and the value and expand
            // controls are disabled.
            if (m_View.Operator.SelectedIndex == operators.IndexOf(Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.NotExist)) ||
                m_View.Operator.SelectedIndex == operators.IndexOf(Helpers.ConfigurationChoicesStrings.Description(ConditionChoices.Exist)))
            {
                m_View.ResetUI();
                m_View.ExpandValue.Enabled = false;
                m_View.Value.Enabled = false;
            }
            else
            {
                m_View.ExpandValue.Enabled = true;
                m_View.Value.Enabled = true;
            }

            if (m_action != null)
            {
                // Stores the choice mapped back from the displayed text, converted with ToString,
                // rather than the localized text itself.
                m_action.ActionProperties[OperatorProperty].Value = Helpers.ConfigurationChoicesStrings.ChoiceFromDescription(m_View.Operator.Text).ToString();
            }
        }
    }
}
