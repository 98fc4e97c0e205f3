/*
 * Registers a computer-group condition plug-in that supplies one dialog page and, after the dialog
 * closes with OK, renames each edited action from its stored properties. The host sets Properties,
 * calls GetDlgPages to get a new ComputerGroupController page, and then calls ActionComplete.
 * Cleanup drops the properties and disposes the page when it implements IDisposable. Each name is
 * built from the Operator, GroupName and Query action properties. A Query operator names the
 * action after the query, and any other operator names it after the group, shortened when the
 * group is in distinguished-name form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PlugInActions;
using ValroTro.Aom.Generic;
using UEM;
using UEM.Helpers;
using UIFramework;
using PlugInActions.Interfaces;
using Action = UEM.Action;

namespace EMConditions.Computer.Controllers
{
    // This is the root level controller (the 'action controller') for the computer group condition.
    [PlugInActionAttribute("UEM.Condition.ComputerGroup", ActionTypeFlags.ConditionalComputer, 55, false, false), UIFramework.Help.HelpLink(@"\EMClassic\Condition\ComputerGroup")]
    public class ComputerGroupCondition : PlugInAction
    {
        /// <summary>
        /// Set by GetDlgPages and released in Cleanup.
        /// </summary>
        private ComputerGroupController m_ComputerGroupController;
        /// <summary>
        /// Holds either an ActionBaseCollection or a single Action. ActionComplete ignores any
        /// other type.
        /// </summary>
        private object m_Properties;

        public override string ActionCaption
        {
            get
            {
                return Computer.ComputerGroupActionCaption;
            }
        }

        public override string ActionDescription
        {
            get
            {
                return Computer.ComputerGroupActionDescription;
            }
        }

        public override Image ActionImage
        {
            get
            {
                return Computer.computer_group_16;
            }
        }

        public override string ActionName
        {
            get
            {
                return Computer.ComputerGroupActionName;
            }
        }

        public override Image DisabledActionImage
        {
            get
            {
                return Computer.computer_group_16_inactive;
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
        /// Method called once a selection is made on the ActionDef page.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            // Only OK renames actions, so a cancelled dialog leaves every name unchanged.
            if (result == DialogResult.OK)
            {
                // The foreach casts each element to Action, so an element of any other type throws
                // InvalidCastException.
                if (m_Properties is ActionBaseCollection)
                {
                    // This is a set of actions
                    foreach (Action curAction in (ActionBaseCollection)m_Properties)
                    {
                        SetText(curAction);
                    }
                }
                else if (m_Properties is Action)
                {
                    // This is a single action
                    SetText(m_Properties as Action);
                }
            }
        }

        /// <summary>
        /// Generate the DLG pages needed for the corresponding action
        /// This will be from one to many
        /// </summary>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> thePages = new List<IPlugInActionPage>();
            // Each call builds a fresh page for the current console and keeps only the latest one
            // for Cleanup.
            m_ComputerGroupController = new ComputerGroupController(ParentConsole);
            thePages.Add(m_ComputerGroupController);
             
            return thePages;
        }

        /// <summary>
        /// Clean up all retained objects
        /// </summary>
        protected override void Cleanup()
        {
            m_Properties = null;

            // The page may not implement IDisposable, so it is disposed only when it does. The
            // reference is cleared either way.
            if (m_ComputerGroupController != null)
            {
                if (m_ComputerGroupController is IDisposable)
                {
                    ((IDisposable)m_ComputerGroupController).Dispose();
                }

                m_ComputerGroupController = null;
            }
        }

        /// <summary>
        /// Set the action name from its properties
        /// </summary>
        /// <param name="theAction"></param>
        private void SetText(Action theAction)
        {
            string value = theAction.ActionProperties.Item("GroupName").Value;
            string pointer = value;
            string query = theAction.ActionProperties.Item("Query").Value;

            // For Domain format
            int pos = value.IndexOf('=');
            // The '=' must come after at least one character. For "CN=Sales,OU=Staff", pos is 2
            // here and moves to 3 for the text after '='.
            if (pos > 0)
            {
                // Skip the '='
                pos++;

                // Check each delim
                int delim = value.IndexOfAny(new char[] { ',', '>' }, pos);
                // When neither ',' nor '>' follows, IndexOfAny returns -1 and pointer keeps the
                // whole value. In the example, delim is 8, so Substring(3, 5) gives "Sales".
                if (delim > 0)
                {
                    pointer = value.Substring(pos, delim - pos);
                }
            }

            string theOperator = theAction.ActionProperties.Item("Operator").Value;
            // The stored operator is compared with the enum's ToString text, not with its display
            // description.
            if (theOperator == EMConditions.Helpers.ConditionChoices.Query.ToString())
            {
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextMatches2, ActionName, query);
            }
            else
            {
                // Combines the action caption, the operator's display description and the possibly
                // shortened group name.
                theAction.Name = string.Format(EMConditions.Properties.Resources.SetTextIs3, ActionName, EMConditions.Helpers.ConfigurationChoicesStrings.Description(theOperator), pointer);
            }
        }
    }
}
