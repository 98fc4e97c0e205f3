/*
 * Registers an "is administrator" user condition with the plug-in host. Captions and images come
 * from the User resources, and GetDlgPages supplies one IsAdministratorController page. Once the
 * dialog closes with OK, ActionComplete renames every edited action from its "Equal" property. The
 * host-provided properties object may be a single Action or an ActionBaseCollection, and both
 * shapes are handled. Cleanup drops the properties and releases the page controller that
 * GetDlgPages created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using Action = UEM.Action;

namespace EMConditions.User.Controllers
{
    [UIFramework.Help.HelpLink(@"\EMClassic\Condition\IsAdministrator")]
	[PlugInActions.PlugInAction("UEM.Condition.IsAdministrator", UEM.Helpers.ActionTypeFlags.ConditionalUser, 25)]
    public class IsAdministratorCondition : PlugInActions.PlugInAction
    {
        /// <summary>
        /// Holds whatever the host assigned through Properties: an Action, an ActionBaseCollection,
        /// or any other object, which ActionComplete ignores.
        /// </summary>
        private object m_Properties;
        private IsAdministratorController m_IsAdministratorController = null;

        #region Overrides of PlugInAction

        public override string ActionCaption
        {
            get { return User.IsAdministratorActionCaption; }
        }

        public override string ActionDescription
        {
            get { return User.IsAdministratorActionDescription; }
        }

        public override System.Drawing.Image ActionImage
        {
            get { return User.administrator_16; }
        }

        public override string ActionName
        {
            get { return User.IsAdministratorActionName; }
        }

		public override System.Drawing.Image DisabledActionImage
		{
			get
            {
                return User.administrator_16_inactive;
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
            // Cancel or any other non-OK result leaves the action names unchanged.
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

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            IList<IPlugInActionPage> itemList = new List<IPlugInActionPage>();
            // A new controller is built on every call and kept so that Cleanup can dispose of the
            // latest one.
            m_IsAdministratorController = new IsAdministratorController(ParentConsole);
            itemList.Add(m_IsAdministratorController);
            return itemList;
        }

        #endregion

        private void SetText(Action theAction)
        {
            // Equal holds the check box state as text, so a checked box gives a name formatted
            // from ActionName and "True".
            string include = theAction.ActionProperties["Equal"].Value;

            theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs2, ActionName, include);
        }

        protected override void Cleanup()
        {
            m_Properties = null;

            if (m_IsAdministratorController != null)
            {
                // Dispose is called only when the controller type implements IDisposable, but the
                // field is cleared either way.
                if (m_IsAdministratorController is IDisposable)
                {
                    ((IDisposable)m_IsAdministratorController).Dispose();
                }
                m_IsAdministratorController = null;
            }
        }
    }
}
