/*
 * Implements the user OU membership condition as a dialog plug-in action, registered under the
 * user OU membership action type. It exposes resource-backed caption, description, name and
 * images, and supplies one page created as an OUMembershipController for the current console. The
 * host sets Properties to one Action or an ActionBaseCollection; on OK, ActionComplete renames
 * each action from its OUName, Query and Operator values. Cleanup clears the properties and
 * disposes the page controller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UEM;
using UIFramework.Help;
using DirectoryServicesControllers = EMConditions.DirectoryServices.Controllers;

namespace EMConditions.DirectoryServices.Controllers
{
    [HelpLink(@"\EMClassic\Condition\OUMembership")]
    [PlugInActions.PlugInAction("UEM.Condition.UserOUMembership", UEM.Helpers.ActionTypeFlags.UserOUMemberShip, 5)]
    public class OUMembershipCondition : PlugInActions.PlugInAction
    {
        #region Private Fields

        /// <summary>
        /// Set only through the write-only Properties; ActionComplete recognises just an
        /// ActionBaseCollection or an Action here.
        /// </summary>
        private object m_Properties;
        /// <summary>
        /// Built by GetDlgPages and released by Cleanup.
        /// </summary>
        private OUMembershipController m_UserOUMembershipController;
        #endregion Private Fields
        #region Public Properties

        public override string ActionCaption
        {
            get { return DirectoryServices.OUMembershipActionCaption; }
        }

        public override string ActionDescription
        {
            get { return DirectoryServices.OUMembershipActionDescription; }
        }

        public override Image ActionImage
        {
            get { return DirectoryServices.organisational_unit_16; }
        }

        public override string ActionName
        {
            get { return DirectoryServices.OUMembershipActionName; }
        }

        public override Image DisabledActionImage
        {
            get { return DirectoryServices.organisational_unit_16_inactive; }
        }

        public override object Properties
        {
            set { m_Properties = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Only OK triggers renaming, and with a collection each contained action is renamed.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    foreach (Action ourAction in (m_Properties as ActionBaseCollection))
                    {
                        SetText(ourAction);
                    }
                }
                else if (m_Properties is Action)
                {
                    SetText(m_Properties as Action);
                }
            }
        }

        public override IList<PlugInActions.Interfaces.IPlugInActionPage> GetDlgPages()
        {
            List<PlugInActions.Interfaces.IPlugInActionPage> pages = new List<PlugInActions.Interfaces.IPlugInActionPage>();
            // A new page controller per call; the field keeps only the newest one for Cleanup.
            m_UserOUMembershipController = new DirectoryServicesControllers.OUMembershipController(ParentConsole);
            pages.Add(m_UserOUMembershipController);

            return pages;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Disposal happens only if the controller implements IDisposable; the field is nulled
        /// either way, so Cleanup can be repeated.
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_UserOUMembershipController != null)
            {
                if (m_UserOUMembershipController is System.IDisposable)
                {
                    (m_UserOUMembershipController as System.IDisposable).Dispose();
                }
                m_UserOUMembershipController = null;
            }
        }

        /// <summary>
        /// Requires the OUName, Query and Operator properties to exist on the action, since all
        /// three are read by key.
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            string ouName = theAction.ActionProperties["OUName"].Value;
            string ouParentName = "";
            string queryText = theAction.ActionProperties["Query"].Value;
            // Extracts the first RDN value: "OU=Staff>OU=Head" yields "Staff" because '=' at 2
            // moves index to 3 and '>' is found at 8; without a separator after the '=' the name
            // remains empty.
            int index = ouName.IndexOf('=');
            if (index > 0)
            {
                index++;
                int end = ouName.IndexOfAny(new char[] { ',', '>' }, index);
                if (end > 0)
                {
                    ouParentName = ouName.Substring(index, end - index);
                }
            }
            string theOperator = theAction.ActionProperties["Operator"].Value;

            // "Query" produces the four-argument text with the query and the fixed "Root"; other
            // operators produce the three-argument text naming the extracted OU.
            if (theOperator == "Query")
            {
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextBoundTo4, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(theOperator), queryText, "Root");
            }
            else
            {
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(theOperator), ouParentName);
            }
        }
        #endregion Protected Methods
    }
}
