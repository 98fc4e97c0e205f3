using System;
using System.Windows.Forms;
using CommonClasses;
using DevExpress.XtraEditors;
using EMConditions.Helpers;
using PlugInActions;
using UEM;

namespace EMConditions.CommonController
{
    /// <summary>
    /// Binds a page's "match case" box to the condition's "MatchCase" property ("True" or
    /// "False", default "False") and enables it only for operators that compare text: a
    /// directory query is never case sensitive.
    /// </summary>
    public class MatchCaseController
    {
        public const string MatchCaseProperty = "MatchCase";

        private readonly CheckEdit _MatchCase;
        private readonly BaseEdit _Operator;
        private readonly ParentConsole _ParentConsole;

        public MatchCaseController(CheckEdit matchCase, BaseEdit operatorEdit, ParentConsole parentConsole)
        {
            _MatchCase = matchCase;
            _Operator = operatorEdit;
            _ParentConsole = parentConsole;
        }

        public void InitMatchCaseController(UEM.Action action)
        {
            ActionProperty matchCaseProperty = action.ActionProperties.CreateProperty(MatchCaseProperty, bool.FalseString);

            Binding binding = new Binding("Checked", matchCaseProperty, "Value", true, DataSourceUpdateMode.OnPropertyChanged);
            binding.Format += MatchCaseBinding_Format;
            binding.Parse += MatchCaseBinding_Parse;
            _MatchCase.DataBindings.Add(binding);

            if (_Operator != null)
            {
                _Operator.EditValueChanged += Operator_EditValueChanged;
            }

            UpdateEnabledState();
        }

        private void Operator_EditValueChanged(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            if (_Operator == null || _Operator.EditValue == null)
            {
                return;
            }

            // The operator edit shows the operator text; a stored member name reads the same way.
            ConditionChoices choice = ConfigurationChoicesStrings.ChoiceFromDescription(_Operator.EditValue.ToString());
            _MatchCase.Enabled = choice != ConditionChoices.Query;
        }

        private static void MatchCaseBinding_Format(object sender, ConvertEventArgs e)
        {
            bool value;
            e.Value = e.Value is string && bool.TryParse((string)e.Value, out value) && value;
        }

        private static void MatchCaseBinding_Parse(object sender, ConvertEventArgs e)
        {
            e.Value = (e.Value is bool && (bool)e.Value) ? bool.TrueString : bool.FalseString;
        }
    }
}
