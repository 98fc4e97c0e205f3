/*
 * Plug-in condition that tests a computer's NETBIOS name. GetDlgPages supplies one
 * ComputerNETBIOSNameController page, built with the current ParentConsole, and the host assigns
 * Properties as either one Action or an ActionBaseCollection. When the dialog closes with OK,
 * ActionComplete renames each edited action from its BIOSName, Query and Operator properties.
 * Cleanup drops the stored properties and releases the page, disposing it when it implements
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Interfaces;
using EMConditions.Helpers;
using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;

namespace EMConditions.Computer.Controllers
{
    [UIFramework.Help.HelpLink(@"\EMClassic\Condition\ComputerNETBIOSName")]
    [PlugInAction("UEM.Condition.ComputerNETBiosName", UEM.Helpers.ActionTypeFlags.ConditionalComputer, 50, false, false)]
    public class ComputerNETBIOSNameCondition : PlugInAction
    {
        /// <summary>
        /// Created in GetDlgPages and kept so that Cleanup can dispose and release it.
        /// </summary>
        private ComputerNETBIOSNameController m_ComputerNETBIOSNameController = null;
        /// <summary>
        /// Holds whatever the host assigns. ActionComplete handles an ActionBaseCollection or a
        /// single Action and ignores any other type.
        /// </summary>
        private object m_Properties = null;

        public override string ActionCaption
        {
            get
            {
                return Computer.ComputerNETBIOSNameActionCaption;
            }
        }

        public override string ActionDescription
        {
            get
            {
                return Computer.ComputerNETBIOSNameActionDescription;
            }
        }

        public override System.Drawing.Image ActionImage
        {
            get
            {
                return Computer.computer_netbios_name_16;
            }
        }

        public override string ActionName
        {
            get
            {
                return Computer.ComputerNETBIOSNameActionName;
            }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get
            {
                return Computer.computer_netbios_name_16_inactive;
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
            // Any result other than OK leaves the action names as they were.
            if (result == DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    // When several actions are edited together, each one is renamed from its own
                    // properties.
                    foreach (Action theAction in m_Properties as ActionBaseCollection)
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
            List<IPlugInActionPage> pageArray = new List<IPlugInActionPage>();
            // A new page is built on every call, and only the latest one is remembered for
            // Cleanup.
            m_ComputerNETBIOSNameController = new ComputerNETBIOSNameController(ParentConsole);
            pageArray.Add(m_ComputerNETBIOSNameController);
            return pageArray;
        }
        protected override void Cleanup()
        {
            m_Properties = null;
            if (m_ComputerNETBIOSNameController != null)
            {
                // The cast is checked because the page is disposed only if it implements
                // IDisposable.
                var disposable = m_ComputerNETBIOSNameController as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_ComputerNETBIOSNameController = null;
            }
        }

        #region Private methods

        /// <summary>
        /// Set the text of the node.
        /// </summary>
        private void SetText(Action theAction)
        {
            var bios = theAction.ActionProperties["BIOSName"].Value;
            var query = theAction.ActionProperties["Query"].Value;
            var opChoice = theAction.ActionProperties["Operator"].Value;
            // Operator stores a ConditionChoices enum name, written by the page's operator
            // handler, so it is compared with ToString values. For Query or RegExp the caption
            // shows the query text: Operator "Query" with Query "PC*" formats SetTextMatches2 with
            // ActionName and "PC*".
            if (opChoice == ConditionChoices.Query.ToString() || opChoice == ConditionChoices.RegExp.ToString())
            {
                theAction.Name = String.Format(Resources.SetTextMatches2, ActionName, query);
            }
            else
            {
                // Equal and NotEqual show the operator's description followed by the BIOSName
                // value. For example, "Equal" with "PC01" formats SetTextIs3 from ActionName, the
                // Equal description and "PC01".
                theAction.Name = String.Format(Resources.SetTextIs3,
                    ActionName,
                    ConfigurationChoicesStrings.Description(opChoice),
                    bios);
            }
        }

        #endregion
    }
}
