/*
 * Provides the plug-in condition that runs a custom script, with its caption, description, name
 * and images all taken from resources. GetDlgPages builds a single CustomController page for
 * editing the action. When the dialog closes with OK, ActionComplete renames every edited action
 * from its Host, MaxRunTime and RunAs properties. The Properties setter must be called before
 * ActionComplete for any action to be renamed. Cleanup drops the properties reference and disposes
 * the page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EMConsole;
using PlugInActions;
using PlugInActions.Interfaces;
using UEM;
using UEM.Helpers;
using UIFramework.Help;
using EMConsole.Helpers;

namespace EMConditions.Custom.Controllers
{
    
    [HelpLink(@"\EMClassic\Condition\Custom")]
    [PlugInAction("UEM.Condition.CustomScripts", ActionTypeFlags.ConditionalCustomRule, 100, false, false)]
    public class CustomCondition : PlugInActions.PlugInAction
    {
        private readonly Configuration m_mainConfiguration;
        private CustomController m_CustomController;
        private object m_Properties;

        public override string ActionCaption
        {
            get
            {
                return Custom.CustomConditionActionCaption;
            }
        }

        public override string ActionDescription
        {
            get
            {
                return Custom.CustomConditionActionDescription;
            }
        }

        public override System.Drawing.Image ActionImage
        {
            get
            {
                return Custom.custom_rule_16;
            }
        }

        public override string ActionName
        {
            get
            {
                return Custom.CustomConditionActionName;
            }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get
            {
                return Custom.custom_rule_16_inactive;
            }
        }

        public override object Properties
        {
            set
            {
                m_Properties = value;
            }
        }

        /// <summary>
        /// Only an OK result renames anything. The stored properties may be an
        /// ActionBaseCollection, in which case each action in it is renamed, or a single
        /// UEM.Action. Any other value is ignored.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    foreach (UEM.Action action in (ActionBaseCollection)m_Properties)
                    {
                        SetText(action);
                    }
                }
                else
                {
                    if (m_Properties is UEM.Action)
                    {
                        SetText(m_Properties as UEM.Action);
                    }
                }
            }
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<IPlugInActionPage>();
            // A fresh controller is built on each call. It is kept in the field so that Cleanup
            // can dispose it later.
            m_CustomController = new CustomController(ConfigurationContext.GeneralEventType, m_mainConfiguration, ParentConsole);
            pages.Add(m_CustomController);
            return pages;
        }

        /// <summary>
        /// The controller is disposed only when it implements IDisposable, but the field is cleared
        /// in either case.
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;
            if (m_CustomController != null)
            {
                var disposable = m_CustomController as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_CustomController = null;
            }
        }

        /// <summary>
        /// Example: Host "PowerShell", MaxRunTime "10" and RunAs "CurrentUser" fill SetTextCustom
        /// with ActionName, "PowerShell Script", the SetTextRunFor text for 10, and "User". A
        /// MaxRunTime of "0" gives an empty run-for part, and any RunAs value other than
        /// "CurrentUser" shows as "System".
        /// </summary>
        private void SetText(UEM.Action theAction)
        {
            var host = theAction.ActionProperties.Item("Host").Value;

            var runFor = theAction.ActionProperties.Item("MaxRunTime").Value;

            var runAs = theAction.ActionProperties.Item("RunAs").Value;
            theAction.Name = 
                    string.Format(EMConditions.Properties.Resources.SetTextCustom, ActionName, host == "PowerShell" ? "PowerShell Script" : host,
                                        runFor == "0" ? "" : string.Format(EMConditions.Properties.Resources.SetTextRunFor, runFor),
                                        runAs == "CurrentUser" ? "User" : "System"); ;
        }

     
    }
}
