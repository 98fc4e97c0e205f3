/*
 * Configures and names a client condition that tests the computer's organisational unit.
 * GetDlgPages hands the host one controller page, Properties receives the action or collection of
 * actions being edited, and ActionComplete renames each of them once the dialog closes with OK.
 * The generated name is built from the stored OUName, Operator and Query properties. Cleanup drops
 * the properties and disposes the page controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UEM;
using PlugInActions;
using UIFramework.Help;
using PlugInActions.Interfaces;
using System.Drawing;
using EMConditions.DirectoryServices.Controllers;

namespace EMConditions.DirectoryServices.Controllers
{
    /// <summary>
    /// Represents the plug in action for the client ou membership
    /// </summary>
    [PlugInAction("UEM.Condition.ClientComputerOUMembership", UEM.Helpers.ActionTypeFlags.ConditionalClient, 9, false, false)]
    [HelpLink("\\EMClassic\\Condition\\OUMembership")]
    public class ClientComputerOUMembershipCondition : PlugInAction
    {
        /// <summary>
        /// Replaced on every GetDlgPages call, so Cleanup disposes only the most recent controller.
        /// </summary>
        private ClientComputerOUMembershipController m_ComputerOUMembershipController;
        /// <summary>
        /// Either an ActionBaseCollection or a single UEM.Action; any other value makes
        /// ActionComplete do nothing.
        /// </summary>
        private object m_Properties;

        public override string ActionCaption { get { return DirectoryServices.ClientComputerOUMembershipActionCaption; } }
        public override string ActionDescription { get { return DirectoryServices.ClientComputerOUMembershipActionDescription; } }
        public override Image ActionImage { get { return DirectoryServices.organisational_unit_16; } }
        public override string ActionName { get { return DirectoryServices.ClientComputerOUMembershipActionName; } }
        public override Image DisabledActionImage { get { return DirectoryServices.organisational_unit_16_inactive; } }
        /// <summary>
        /// Sets the properties of the action, this is the configuration XML, passed to the plugin
        /// </summary>
        public override object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// Called when all the dialog pages are closed, handles setting plug-in action text.
        /// </summary>
        /// <param name="result">Contains the result of the dialog close action.</param>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
            // Any result other than OK leaves action names untouched.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    // Every action in the collection is renamed from its own properties, so a
                    // multi-selection edit names each one separately.
                    foreach (UEM.Action a in (ActionBaseCollection)m_Properties)
                    {
                        SetText(a);
                    }
                }
                else if (m_Properties is UEM.Action)
                {
                    SetText(m_Properties as UEM.Action);
                }
            }
        }

        /// <summary>
        /// Gets a list of controllers for the plug-in action property pages.
        /// </summary>
        /// <returns>List of controller.</returns>
        public override System.Collections.Generic.IList<IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<IPlugInActionPage>();

            // Each call builds a fresh page controller bound to the current parent console and
            // keeps it for Cleanup.
            m_ComputerOUMembershipController = new ClientComputerOUMembershipController(this.ParentConsole);
            pages.Add(m_ComputerOUMembershipController);

            return pages;
        }

        /// <summary>
        /// Cleans up resources.
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_ComputerOUMembershipController != null)
            {
                if (m_ComputerOUMembershipController is IDisposable)
                {
                    ((IDisposable)m_ComputerOUMembershipController).Dispose();
                }

                m_ComputerOUMembershipController = null;
            }
        }

        /// <summary>
        /// Builds the action's display name. The OU short name is the text between the first '='
        /// and the next ',' or '&gt;'. For OUName "OU=Sales,DC=corp" the '=' is at 2, so i becomes
        /// 3, the comma is at 8, and Substring(3, 5) gives "Sales". If there is no '=' after index
        /// 0, or no terminator after it, theOU stays empty.
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            string ou = theAction.ActionProperties["OUName"].Value;
            string theOU = string.Empty;
            string query = theAction.ActionProperties["Query"].Value;
            int i = ou.IndexOf('=');
            if (i > 0)
            {
                i++;
                int end = ou.IndexOfAny(new char[] { ',', '>' }, i);
                if (end > 0)
                {
                    theOU = ou.Substring(i, end - i);
                }
            }
            string oper = theAction.ActionProperties["Operator"].Value;

            // The Query operator names the action by its query text with a fixed "Root" argument;
            // every other operator uses the extracted OU name.
            if (oper == "Query")
            {
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextBoundTo4, ActionName, Helpers.ConfigurationChoicesStrings.Description(oper), query, "Root");
            }
            else
            {
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, Helpers.ConfigurationChoicesStrings.Description(oper), theOU);
            }
        }
    }
}
