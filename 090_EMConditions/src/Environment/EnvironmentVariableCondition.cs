/*
 * Defines a plug-in condition that tests an environment variable, supplying its caption, images
 * and a single settings page built by EnvironmentVariableController. GetDlgPages creates the page,
 * and both validation and closing defer to that controller. When the dialog ends with OK, each
 * affected action is renamed from its stored operator, variable name and value. Cleanup drops the
 * properties and disposes the controller when it can be disposed.
 */
namespace EMConditions.Environment
{
    using PlugInActions;
    using PlugInActions.Controllers;
    using PlugInActions.Interfaces;
    using EMConditions.Environment.Controllers;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using UEM;
    using UEM.Helpers;

    [PlugInAction("UEM.Condition.EnvironmentVariable",
       ActionTypeFlags.EnvironmentCondition,
       81, false, false)]

    [UIFramework.Help.HelpLink(@"\EMClassic\Condition\MatchValue")]
    public class EnvironmentVariableCondition : PlugInAction
    {
        #region Fields
        /// <summary>
        /// Created afresh on each GetDlgPages call. ValidateForm and FormClosing use it, so
        /// GetDlgPages must have run first.
        /// </summary>
        private EnvironmentVariableController m_emValueController = null;
        /// <summary>
        /// Holds either one action or a collection of actions. ActionComplete handles both shapes
        /// and ignores anything else.
        /// </summary>
        private object m_Properties = null;
        #endregion Fields

        #region Properties
        public override string ActionCaption => Values.EnvironmentVariableConditionCaption;

        public override String ActionDescription => Values.EMVariableDescription;

        public override Image ActionImage => Values.set_environment_variable_value_16;

        public override string ActionName => Values.EMVariableActionName;

        public override Image DisabledActionImage => Values.set_environment_variable_value_16_inactive;

        public override object Properties
        {
            set
            {
                this.m_Properties = value;
            }
        }
        #endregion Properties

        #region Methods
        public override void ActionComplete(DialogResult result)
        {
            // Only an OK result renames; any other result leaves action names unchanged.
            if (result == DialogResult.OK)
            {
                if (this.m_Properties is ActionBaseCollection)
                {
                    foreach (UEM.Action thisAction in this.m_Properties as UEM.ActionBaseCollection)
                    {
                        this.SetText(thisAction);
                    }
                }
                else if (this.m_Properties is UEM.Action)
                {
                    this.SetText(this.m_Properties as UEM.Action);
                }
            }
        }

        public override bool FormClosing(PlugInActions.Controllers.CloseReason closeReason)
        {
            // Closing is allowed only for UserOK with a form that passes validation. ValidateForm
            // does not use its page argument, so null is passed.
            return closeReason == PlugInActions.Controllers.CloseReason.UserOK && ValidateForm(null);
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            IList<IPlugInActionPage> retPages = new List<IPlugInActionPage>();

            m_emValueController = new EnvironmentVariableController(this.ParentConsole);

            retPages.Add(m_emValueController);

            return retPages;
        }

        protected override void Cleanup()
        {
            m_Properties = null;

            // Disposes the controller only if it implements IDisposable, then clears the field.
            if (m_emValueController != null)
            {
                if (m_emValueController is IDisposable) // Fix for CQ50266
                {
                    (m_emValueController as IDisposable).Dispose();
                }
                m_emValueController = null;
            }
        }

        protected override string GetHelpLink()
        {
            return @"\EMClassic\Condition\EnvironmentVariable";
        }

        protected override bool ValidateForm(IPlugInActionPage page)
        {
            return m_emValueController.ValidateForm();
        }

        /// <summary>
        /// Builds the action name from the Operator, VariableName and VariableValue properties, so
        /// each must exist because its Value is read directly. Operators other than the five listed
        /// cases leave the name as it was.
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            string operatorType = theAction.ActionProperties["Operator"].Value;
            string variable = theAction.ActionProperties["VariableName"].Value;
            string theValue = theAction.ActionProperties["VariableValue"].Value;

            Helpers.ConditionChoices conditionType = Helpers.Utilities.ConvertConditionChoicesStringToId(operatorType);
            switch (conditionType)
            {
                case Helpers.ConditionChoices.Exist:
                    {
                        theAction.Name = String.Format(Values.EnVarExists, variable);
                        break;
                    }
                case Helpers.ConditionChoices.NotExist:
                    {
                        theAction.Name = String.Format(Values.EnVarNotExists, variable);
                        break;
                    }
                case Helpers.ConditionChoices.Equal:
                case Helpers.ConditionChoices.NotEqual:
                    {
                        // Equal and NotEqual share one format, with the operator's description as
                        // the middle argument between the variable name and the value.
                        theAction.Name = String.Format(Values.EnVarOperator, variable, Helpers.ConfigurationChoicesStrings.Description(conditionType), theValue);
                        break;
                    }
                case Helpers.ConditionChoices.Contains:
                    {
                        theAction.Name = String.Format(Values.EnVarContains, variable, theValue);
                        break;
                    }
            }
        }
        #endregion Methods
    }
}
