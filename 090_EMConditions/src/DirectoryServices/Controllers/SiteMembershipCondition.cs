/*
 * Implements the site membership condition as a dialog plug-in action under the Active Directory
 * condition type. It exposes resource-backed caption, description, name and site images, and
 * builds one SiteMembershipController page, passing it the console and whether regular-expression
 * conditions are supported. After an OK close, ActionComplete names each action from its SiteName
 * and Operator. Cleanup clears the properties and disposes the page controller.
 */
using PlugInActions;
using UIFramework.Help;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DirectoryServicesControllers = EMConditions.DirectoryServices.Controllers;

namespace EMConditions.DirectoryServices.Controllers
{
    /// <summary>
    /// Provides a control of the Site Membership condition
    /// </summary>
    [HelpLink(@"\EMClassic\Condition\SiteMembership")]
    [PlugInAction("UEM.Condition.SiteMembership", UEM.Helpers.ActionTypeFlags.ConditionActiveDirectory, 10)]
    public class SiteMembershipCondition : PlugInAction
    {
        #region Private Fields

        /// <summary>
        /// Holds one Action or an ActionBaseCollection, set by the host through Properties.
        /// </summary>
        private object m_Properties;
        /// <summary>
        /// The page built in GetDlgPages, disposed and cleared in Cleanup.
        /// </summary>
        private SiteMembershipController m_SiteMembershipController;

        #endregion Private Fields
        #region Public Properties

        public override string ActionCaption
        {
            get { return DirectoryServices.SiteMembershipActionCaption; }
        }

        public override string ActionDescription
        {
            get { return DirectoryServices.SiteMembershipActionDescription; }
        }

        public override Image ActionImage
        {
            get { return DirectoryServices.sites_16; }
        }

        public override string ActionName
        {
            get { return DirectoryServices.SiteMembershipActionName; }
        }

        public override Image DisabledActionImage
        {
            get { return DirectoryServices.sites_16_inactive; }
        }

        public override object Properties
        {
            set { m_Properties = value; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Renaming happens only on OK; every action in a collection is renamed.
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
            // ConditionRegExSupport decides whether the page offers the regular-expression
            // operator.
            m_SiteMembershipController = new DirectoryServicesControllers.SiteMembershipController(ParentConsole, ConditionRegExSupport);
            pages.Add(m_SiteMembershipController);

            return pages;
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// The controller is disposed only when it implements IDisposable, then its reference is
        /// dropped.
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_SiteMembershipController != null)
            {
                if (m_SiteMembershipController is System.IDisposable)
                {
                    (m_SiteMembershipController as System.IDisposable).Dispose();
                }
                m_SiteMembershipController = null;
            }
        }

        /// <summary>
        /// Expects SiteName and Operator properties on the action, read by key.
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            string theSite = theAction.ActionProperties["SiteName"].Value;
            string theOperator = theAction.ActionProperties["Operator"].Value;

            // The operator is compared with the RegExp enum name, which is how the page stores it.
            if (theOperator == EMConditions.Helpers.ConditionChoices.RegExp.ToString())
            {
                // A regular-expression condition uses the two-argument "matches" template, so no
                // operator description appears in the name.
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, theSite);
            }
            else
            {
                // Equal and NotEqual include the operator's description and the site name.
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(theOperator), theSite);
            }
        }
        
        #endregion Protected Methods
    }
}
