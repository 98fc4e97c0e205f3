using PlugInActions;
using PlugInActions.Interfaces;
using System;
using System.Collections.Generic;
using UEM;
using Action = UEM.Action;

namespace EMConditions.Client.Controllers
{
    /// <summary>
    /// This class is used to create and invoke the Connection Type Condition create wizard.
    /// </summary>
    [UIFramework.Help.HelpLink("\\AM\\Condition\\ConnectionType")]
    public class ConnectionTypeCondition : PlugInAction
    {
        #region Private Fields

        private ConnectionTypeController m_connectionTypeController;
        private object m_properties = null;

        /// <summary>
        /// Sets the properties for the Condition.
        /// </summary>
        /// <param name="theAction">The action.</param>
        private void SetText(Action theAction)
        {
            // The "connection-type" value is the text entered on ConnectionTypeController's page.
            // Required-field validation keeps it from being empty when the page is valid.
            string day = theAction.ActionProperties.Item("connection-type").Value;
            // For example, a type of Wired gives "<ActionName>:  Wired", with two spaces after the
            // colon.
            theAction.Name = ActionName + ":  " + day;
        }
        #endregion Private Fields

        #region Public Properties   

        /// <summary>
        /// Gets the action caption.
        /// </summary>
        /// <value>The action caption.</value>
        public override string ActionCaption
        {
            get { return Client.ConnectionTypeActionName; }
        }

        /// <summary>
        /// Performs steps if the specified result was returned once the condition has ended.
        /// </summary>
        /// <param name="result">The result.</param>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
            // Actions are renamed only when the wizard ends with OK. They may be a single Action
            // or a collection; any other value, including null, leaves them untouched.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (m_properties is ActionBaseCollection)
                {
                    foreach (Action theActionBase in (ActionBaseCollection)m_properties)
                    {
                        SetText(theActionBase);
                    }
                }
                else if (m_properties is Action)
                {
                    SetText((Action)m_properties);
                }
            }
        }

        /// <summary>
        /// Gets the action description.
        /// </summary>
        /// <value>The action description.</value>
        public override string ActionDescription
        {
            get { return Client.ConnectionTypeActionDescription; }
        }

        /// <summary>
        /// Gets the action image.
        /// </summary>
        /// <value>The action image.</value>
        public override System.Drawing.Image ActionImage
        {
            get { return Client.ConnectionTypeImage; }
        }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>The name of the action.</value>
        public override string ActionName
        {
            get { return Client.ConnectionTypeActionName; }
        }

        /// <summary>
        /// This disposes the controller created by the last GetDlgPages call and clears the field,
        /// so a repeat call does nothing.
        /// </summary>
        protected override void Cleanup()
        {
            if (m_connectionTypeController != null)
            {
                if (m_connectionTypeController is IDisposable)
                {
                    ((IDisposable)m_connectionTypeController).Dispose();
                }
                m_connectionTypeController = null;
            }
        }

        /// <summary>
        /// Gets the disabled action image.
        /// </summary>
        /// <value>The disabled action image.</value>
        public override System.Drawing.Image DisabledActionImage
        {
            get { return Client.DisabledConnectionTypeImage; }
        }

        /// <summary>
        /// Gets the dialog pages.
        /// </summary>
        /// <returns></returns>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> lstDlgPages = new List<IPlugInActionPage>();
            // A fresh controller is created on every call, and the field keeps only the newest one
            // for Cleanup.
            m_connectionTypeController = new ConnectionTypeController();
            lstDlgPages.Add(m_connectionTypeController);
            return lstDlgPages;
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <value></value>
        public override object Properties
        {
            set
            {
                m_properties = value;
            }
        }

        #endregion Public Properties

    }
}
