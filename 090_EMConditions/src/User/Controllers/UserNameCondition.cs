using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using DevExpress.XtraEditors;
using UEM;
using System.Collections;

namespace EMConditions.User.Controllers
{
    /// <summary>
    /// The serialization name below is stored with saved policies and must stay the same for
    /// existing rules to load.
    /// </summary>
    [
    UIFramework.Help.HelpLink(@"\EMClassic\Condition\UserName"),
    PlugInActions.PlugInAction(
        //Name used for serialization - never change
        "UEM.Condition.UserName",
        //Which policies are supported
        UEM.Helpers.ActionTypeFlags.ConditionalUser,
        //Refresh image flags
        0,
        false, false)
    ]
    public class UserNameCondition : PlugInAction
    {
        /// <summary>
        /// The form 'OK' has been clicked, write the form back to the management console
        /// either a single actions of a group of actions
        /// </summary>
        /// <param name="result">Whether OK was pressed or not</param>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
            //DialogResult.OK indicates the change has been accepted
            if (result == DialogResult.OK)
            {
                // When several actions are edited at once, each one gets its own display name.
                if (m_Properties is UEM.ActionBaseCollection)
                {
                    UEM.ActionBaseCollection collection = m_Properties as UEM.ActionBaseCollection;
                    foreach (UEM.Action item in collection)
                    {
                        SetText(item);
                    }
                }
                else if (m_Properties is UEM.Action)
                {
                    SetText(m_Properties as UEM.Action);
                }
            }
        }

        /// <summary>
        /// Pages used for GUI
        /// </summary>
        /// <returns></returns>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> pages = new List<IPlugInActionPage>();
            // A new controller is made on each call, replacing the one Cleanup would dispose.
            m_UserNameController = new UserNameController(ParentConsole, ConditionRegExSupport);
            pages.Add(m_UserNameController);
            return pages;
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_UserNameController != null)
            {
                if (m_UserNameController is IDisposable)
                    ((IDisposable)m_UserNameController).Dispose();
                m_UserNameController = null;
            }
        }

        /// <summary>
        /// Set the text 
        /// </summary>
        /// <param name="theAction"></param>
        private void SetText(UEM.Action theAction)
        {
            string conditionName = theAction.ActionProperties["UserName"].Value;
            string userNameToShow = conditionName;
            string conditionQuery = theAction.ActionProperties["Query"].Value;

            // For a directory style name the shown text is cut to the part after the first '=' up
            // to the next ',' or '>'; for example "CN=jsmith,OU=Staff" shows "jsmith". A name
            // without '=', or with nothing after it, is shown whole.
            int indexOfEqualsSign = conditionName.IndexOf('=');
            if (indexOfEqualsSign > 0)
            {
                indexOfEqualsSign++;
                int indexOfFirstWhiteSpace = conditionName.IndexOfAny(new char[] { ',', '>' }, indexOfEqualsSign);
                if (indexOfFirstWhiteSpace > 0)
                {
                    userNameToShow = conditionName.Substring(indexOfEqualsSign, (indexOfFirstWhiteSpace - indexOfEqualsSign));
                }
            }

            string conditionOperator = theAction.ActionProperties["Operator"].Value;
            // Query and RegExp rules are named after the query text; others after the operator and
            // the user name.
            if (conditionOperator == EMConditions.Helpers.ConditionChoices.Query.ToString() ||
                conditionOperator == EMConditions.Helpers.ConditionChoices.RegExp.ToString())
            {
                theAction.Name = String.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, conditionQuery);
            }
            else
            {
                theAction.Name = String.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(conditionOperator), userNameToShow);
            }
        }
        #region Properties (Generally implemented by the controller)

        //The name of the condition
        public override string ActionName
        {
            get
            {
                return User.UserNameActionName;
            }
        }

        //The title of the condition, dispalyed within the Wizard
        public override string ActionCaption
        {
            get
            {
                return User.UserNameActionCaption;
            }
        }

        //The description of the condition,dispalyed within the Wizard
        public override string ActionDescription
        {
            get 
            {
                return User.UserNameActionDescription;
            }
        }

        //The image for this action when it is enabled i.e. available
        public override Image ActionImage
        {
            get
            {
                return User.user_name_16;
            }
        }

        //The image for this action when it is disabled i.e. not available
        public override Image DisabledActionImage
        {
            get 
            {
                return User.user_name_16_inactive;
            }
        }

        //The properties we will be editing are passed as an object. You need to bind to this object
        public override object Properties
        {
            set 
            {
                m_Properties = value;
            }
        }
        #endregion

        #region Members
        private object m_Properties = null;
        private UserNameController m_UserNameController = null;
        #endregion
    }
}
