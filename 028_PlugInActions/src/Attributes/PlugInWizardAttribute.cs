using System;
using UEM.Helpers;

namespace PlugInActions.Attributes
{
    /// <summary>
    /// Sets a class to be displayed in the wizard menu.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class PlugInWizardAttribute : Attribute
    {
        /// <summary>
        /// Unset values keep their defaults: ActionId empty, MenuOrder 0 and SupportsOverride
        /// false. AllowMultiple lets one class carry several of these attributes.
        /// </summary>
        private string m_ActionId = string.Empty;
        private ActionTypeFlags m_ActionType;
        private int m_MenuOrder;
        private bool m_SupportsOverride;

        /// <summary>
        /// Sets a class to be displayed in the wizard menu.
        /// </summary>
        /// <param name="actionType"></param>
        public PlugInWizardAttribute(ActionTypeFlags actionType)
        {
            m_ActionType = actionType;
        }

        /// <summary>
        /// Sets a class to be displayed in the wizard menu.
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="actionType"></param>
        public PlugInWizardAttribute(string actionId, ActionTypeFlags actionType)
        {
            // A null actionId is stored as given, so ActionId can end up null rather than empty.
            m_ActionId = actionId;
            m_ActionType = actionType;
        }

        /// <summary>
        /// Sets a class to be displayed in the wizard menu.
        /// </summary>
        /// <param name="actionType"></param>
        /// <param name="supportsOverride">Only for ValroTro use.</param>
        public PlugInWizardAttribute(string actionId, ActionTypeFlags actionType, bool supportsOverride)
        {
            m_ActionType = actionType;
            m_ActionId = actionId;
            m_SupportsOverride = supportsOverride;
        }

        /// <summary>
        /// Sets a class to be displayed in the wizard menu.
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="actionType"></param>
        /// <param name="menuOrder"></param>
        public PlugInWizardAttribute(string actionId, ActionTypeFlags actionType, int menuOrder)
        {
            m_ActionId = actionId;
            m_ActionType = actionType;
            m_MenuOrder = menuOrder;
        }

      
        /// <summary>
        /// Sets a class to be displayed in the wizard menu.
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="actionType"></param>
        /// <param name="menuOrder"></param>
        /// <param name="supportsOverride">Only for ValroTro use.</param>
        public PlugInWizardAttribute(string actionId, ActionTypeFlags actionType, int menuOrder,bool supportsOverride)
        {
            m_ActionType = actionType;
            m_ActionId = actionId;
            m_MenuOrder = menuOrder;
            m_SupportsOverride = supportsOverride;
        }


        /// <summary>
        /// If this is not set it will computed based on the class name.
        /// </summary>
        public string ActionId
        {
            get { return m_ActionId; }
            set { m_ActionId = value; }
        }

        /// <summary>
        /// Every constructor takes this value; the other settings may be left at their defaults.
        /// </summary>
        public ActionTypeFlags ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }

        /// <summary>
        /// Used to order action with like groups.
        /// </summary>
        public int MenuOrder
        {
            // Stays 0 unless a constructor with menuOrder is used or the property is set.
            get { return m_MenuOrder; }
            set { m_MenuOrder = value; }
        }

        /// <summary>
        /// Only for ValroTro use.  If true create override menu otherwise create environment menu.
        /// </summary>
        public bool SupportsOverride
        {
            get { return m_SupportsOverride; }
            set { m_SupportsOverride = value; }
        }
    }
}
