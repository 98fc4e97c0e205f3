/*
 * Registers the user-group membership condition with the plug-in host and names each edited action
 * from its settings. GetDlgPages creates one UserGroupController page, and FormClosing consults
 * that page's LookUpSID when the user confirms. After an OK result, ActionComplete renames every
 * action from its Operator, GroupName, Query and GroupSID properties. Cleanup releases the
 * properties and the page controller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using Action = UEM.Action;
using CloseReason = PlugInActions.Controllers.CloseReason;

namespace EMConditions.User.Controllers
{
	[UIFramework.Help.HelpLink(@"\EMClassic\Condition\UserGroup")]
	[PlugInActions.PlugInAction("UEM.Condition.UserGroupMembership", UEM.Helpers.ActionTypeFlags.ConditionalUser, 20)]
    public class UserGroupCondition : PlugInActions.PlugInAction
    {
        private object m_Properties;
        private UserGroupController m_UserGroupController = null;

        #region Overrides of PlugInAction

        public override string ActionCaption
        {
            get { return User.UserGroupActionCaption; }
        }

        public override string ActionDescription
        {
            get { return User.UserGroupActionDescription; }
        }

        public override System.Drawing.Image ActionImage
        {
			get { return User.user_group_16; }
        }

        public override string ActionName
        {
            get { return User.UserGroupActionName; }
        }

		public override System.Drawing.Image DisabledActionImage
		{
			get
			{
                return User.user_group_16_inactive;
			}
		}

        public override object Properties
        {
            set
            {
                m_Properties = value;
            }
        }

        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                // A single Action and an ActionBaseCollection are both renamed; any other
                // properties object is left alone.
                if (m_Properties is ActionBaseCollection)
                {
                    foreach (Action theAction in (m_Properties as ActionBaseCollection))
                    {
                        SetText(theAction);
                    }
                }
                else if (m_Properties is Action)
                {
                    SetText(m_Properties as Action);
                }
            }
        }

        public override bool FormClosing(CloseReason closeReason)
        {
            // Returns true only for an OK close whose LookUpSID call returns true; for any other
            // close reason, LookUpSID is not called at all. The controller must already exist from
            // GetDlgPages.
            return closeReason == CloseReason.UserOK && m_UserGroupController.LookUpSID();
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            IList<IPlugInActionPage> itemList = new List<IPlugInActionPage>();
            // Kept so that FormClosing and Cleanup act on the page the host shows; each call
            // replaces it.
            m_UserGroupController = new UserGroupController(ParentConsole);
            itemList.Add(m_UserGroupController);
            return itemList;
		}

        #endregion

        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_UserGroupController != null)
            {
                if (m_UserGroupController is IDisposable)
                {
                    ((IDisposable)m_UserGroupController).Dispose();
                }
                m_UserGroupController = null;
            }
        }

        private void SetText(Action theAction)
        {
            string groupName = theAction.ActionProperties["GroupName"].Value;
			string query = theAction.ActionProperties["Query"].Value;
			// Any non-empty GroupSID adds the ". LSA Supported" suffix to either name format.
			string lsa = global::CommonClasses.PropertyHelper.ReadProperty(theAction.ActionProperties, "GroupSID").Length > 0 ? ". LSA Supported" : string.Empty;

            //if the name is in DN form we only use the cn= part of the name
            int index = groupName.IndexOf("cn=", System.StringComparison.CurrentCultureIgnoreCase);
            // For example, "cn=Admins" has no ',' or '>', so last becomes the length 9 and
            // Substring(3, 6) yields "Admins". The "cn=" search ignores case.
            if (index > -1)
            {
                index = index + 3; // 3 is the length of "cn="
                int last = groupName.IndexOfAny(new char[] { ',', '>' }, index);
                if (last == -1)
                {
                    last = groupName.Length;
                }
                groupName = groupName.Substring(index, last - index);
            }

           string operateWith = theAction.ActionProperties["Operator"].Value;
		   // Query conditions are named from the query text; every other operator falls through to
		   // the group-name format.
		   if (operateWith == EMConditions.Helpers.ConditionChoices.Query.ToString())
		   {
               theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, query) + lsa;
			   return;
		   }

           // The stored enum name is turned back into its description for display, shown next to
           // the trimmed group name.
           theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(operateWith), groupName) + lsa;
        }
    }
}
