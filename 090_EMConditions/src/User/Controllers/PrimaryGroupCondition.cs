/*
 * Registers the primary-group user condition with the plug-in host and keeps each edited action's
 * display name in step with its settings. GetDlgPages creates one PrimaryGroupController page.
 * When the dialog closes with OK, FormClosing has that page look up and store the group SID.
 * ActionComplete then renames each action from its Operator, GroupName, Query and GroupSID
 * properties. Cleanup releases the properties and the page controller.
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
	[UIFramework.Help.HelpLink(@"\EMClassic\Condition\PrimaryGroup")]
	[PlugInActions.PlugInAction("UEM.Condition.PrimaryGroupMembership", UEM.Helpers.ActionTypeFlags.ConditionalUser, 30)]
    public class PrimaryGroupCondition : PlugInActions.PlugInAction
    {
        private object m_Properties;
        private PrimaryGroupController m_PrimaryGroupController = null;

        #region Overrides of PlugInAction

        public override string ActionCaption
        {
            get { return User.PrimaryGroupActionCaption; }
        }

        public override string ActionDescription
        {
            get { return User.PrimaryGroupActionDescription; }
        }

        public override System.Drawing.Image ActionImage
        {
            get { return User.primary_group_16; }
        }

        public override string ActionName
        {
            get { return User.PrimaryGroupActionName; }
        }

		public override System.Drawing.Image DisabledActionImage
		{
			get
			{
                return User.primary_group_16_inactive;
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
            // The method returns false in every case; an OK close only adds the SID lookup.
            bool cancel = false;

            if (closeReason == CloseReason.UserOK)
            {
                // This relies on GetDlgPages having run first, because the controller field is
                // assigned only there.
                m_PrimaryGroupController.LookUpSID();
            }

            return cancel;
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            IList<IPlugInActionPage> itemList = new List<IPlugInActionPage>();
            // Kept in a field so that FormClosing and Cleanup reach the same page the host
            // displays.
            m_PrimaryGroupController = new PrimaryGroupController(ParentConsole);
            itemList.Add(m_PrimaryGroupController);
            return itemList;

        }

        #endregion

        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_PrimaryGroupController != null)
            {
                if (m_PrimaryGroupController is IDisposable)
                {
                    ((IDisposable)m_PrimaryGroupController).Dispose();
                }
                m_PrimaryGroupController = null;
            }
        }

        private void SetText(Action theAction)
        {
            string groupName = theAction.ActionProperties["GroupName"].Value;
			string query = theAction.ActionProperties["Query"].Value;
			// A stored GroupSID of any length adds the ". LSA Supported" suffix, which is appended
			// to both name formats below.
			string lsa = global::CommonClasses.PropertyHelper.ReadProperty(theAction.ActionProperties, "GroupSID").Length > 0 ? ". LSA Supported" : string.Empty;


            //if the name is in DN form we only use the cn= part of the name
            int index = groupName.IndexOf("cn=", System.StringComparison.CurrentCultureIgnoreCase);
            // The "cn=" search ignores case. For example, "CN=Sales,OU=Groups" gives index 0, so
            // the name starts at 3; the first comma is at 8, and Substring(3, 5) yields "Sales".
            // If there is no ',' or '>', the rest of the string is taken, and a name without "cn="
            // stays unchanged.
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
		   // Operator holds the enum name, so a Query condition is named from the query text and
		   // leaves out the group name.
		   if (operateWith == EMConditions.Helpers.ConditionChoices.Query.ToString())
		   {
               theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName,query) + lsa;
			   return;
		   }

           // Equal and NotEqual appear through their descriptions, giving a name built from
           // ActionName, the operator description and the trimmed group name.
           theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(operateWith), groupName) + lsa;
        }
    }
}
