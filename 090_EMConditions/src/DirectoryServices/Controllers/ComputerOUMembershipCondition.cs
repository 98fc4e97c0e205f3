/*
 * Implements the computer OU membership condition as a dialog plug-in action: it supplies the
 * caption, description, name and images, and builds one editing page that is a
 * ComputerOUMembershipController. The host sets Properties to either one UEM.Action or an
 * ActionBaseCollection. When the dialog closes with OK, ActionComplete gives each action a
 * readable Name built from its OUName, Query and Operator properties. Cleanup drops that reference
 * and disposes the page controller.
 */
using PlugInActions;
using UIFramework.Help;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DirectoryServicesControllers = EMConditions.DirectoryServices.Controllers;

namespace EMConditions.DirectoryServices.Controllers
{
    [HelpLink(@"\EMClassic\Condition\OUMembership")]
    [PlugInAction("UEM.Condition.ComputerOUMembership", UEM.Helpers.ActionTypeFlags.ConditionActiveDirectory, 7)]
    public class ComputerOUMembershipCondition : PlugInAction
    {
        #region Private Fields

        /// <summary>
        /// Created afresh by GetDlgPages and released by Cleanup; nothing else in this class reads
        /// it.
        /// </summary>
        private ComputerOUMembershipController m_ComputerOUMembershipController;
        /// <summary>
        /// Write-only through Properties; ActionComplete acts only when it holds an
        /// ActionBaseCollection or a UEM.Action, and any other value is ignored.
        /// </summary>
        private object m_Properties;

        #endregion Private Fields
        #region Public Properties

        public override string ActionCaption
        {
            get { return DirectoryServices.ComputerOUMembershipActionCaption; }
        }

        public override string ActionDescription
        {
            get { return DirectoryServices.ComputerOUMembershipActionDescription; }
        }

        public override Image ActionImage
        {
            get { return DirectoryServices.organisational_unit_16; }
        }

        public override string ActionName
        {
            get { return DirectoryServices.ComputerOUMembershipActionName; }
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
        /// Any result other than OK leaves action names as they were; for a collection every action
        /// in it is renamed, not just the first.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (m_Properties is UEM.ActionBaseCollection)
                {
                    foreach (UEM.Action ourAction in (m_Properties as UEM.ActionBaseCollection))
                    {
                        SetText(ourAction);
                    }
                }
                else if (m_Properties is UEM.Action)
                {
                    SetText(m_Properties as UEM.Action);
                }
            }
        }

        public override IList<PlugInActions.Interfaces.IPlugInActionPage> GetDlgPages()
        {
            List<PlugInActions.Interfaces.IPlugInActionPage> pages = new List<PlugInActions.Interfaces.IPlugInActionPage>();
            // Each call replaces the stored reference, so Cleanup only sees the controller from
            // the latest call.
            m_ComputerOUMembershipController = new DirectoryServicesControllers.ComputerOUMembershipController(ParentConsole);
            pages.Add(m_ComputerOUMembershipController);

            return pages;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Properties is cleared first, and the controller is disposed only when it implements
        /// IDisposable, then forgotten so a later Cleanup does nothing to it.
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_ComputerOUMembershipController != null)
            {
                if (m_ComputerOUMembershipController is System.IDisposable)
                {
                    (m_ComputerOUMembershipController as System.IDisposable).Dispose();
                }
                m_ComputerOUMembershipController = null;
            }
        }

        /// <summary>
        /// Reads OUName, Query and Operator by key, so the action must already carry all three
        /// properties.
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            string ouName = theAction.ActionProperties["OUName"].Value;
            string ouParentName = "";
            string queryText = theAction.ActionProperties["Query"].Value;
            // Takes the text between the first '=' and the next ',' or '>': for "OU=Sales,DC=corp"
            // '=' is at 2, index becomes 3, ',' is at 8, giving "Sales"; with no '=' after
            // position 0 or no ending separator the name stays empty.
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

            // A Query operator is described with the four-argument template using the query text
            // and the fixed "Root"; every other operator uses the three-argument template with the
            // extracted OU name.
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
