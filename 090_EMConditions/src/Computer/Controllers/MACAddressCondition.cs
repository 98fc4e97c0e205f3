/*
 * Plug-in condition that tests a computer's MAC address. GetDlgPages supplies one
 * MACAddressController page built with the current ParentConsole. After OK, ActionComplete renames
 * each edited action from its MACAddress and Operator properties. Cleanup releases the page,
 * disposing it when it implements IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Interfaces;
using EMConditions.Helpers;
using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;

namespace EMConditions.Computer.Controllers
{
    [UIFramework.Help.HelpLink(@"\EMClassic\Condition\ComputerMACAddress")]
    [PlugInAction("UEM.Condition.MACAddress", UEM.Helpers.ActionTypeFlags.ConditionalComputer, 58, false, false)]
    public class MACAddressCondition : PlugInAction
    {
        /// <summary>
        /// Created in GetDlgPages and kept so that Cleanup can dispose and release it.
        /// </summary>
        private MACAddressController m_MACAddressController = null;
        /// <summary>
        /// Holds a single Action, an ActionBaseCollection, or any other value, which ActionComplete
        /// ignores.
        /// </summary>
        private object m_Properties = null;

        public override string ActionCaption
        {
            get
            {
                return Computer.MACAddressActionCaption;
            }
        }

        public override string ActionDescription
        {
            get
            {
                return Computer.MACAddressActionDescription;
            }
        }

        public override System.Drawing.Image ActionImage
        {
            get
            {
                return Computer.mac_address_16;
            }
        }

        public override string ActionName
        {
            get
            {
                return Computer.MACAddressActionName;
            }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get
            {
                return Computer.mac_address_16_inactive;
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
            // Cancel or any other non-OK result leaves the names unchanged.
            if (result == DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    // Every action in a multi-selection is renamed from its own properties.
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
            // Each call builds a new page, and only the latest one is kept for Cleanup.
            m_MACAddressController = new MACAddressController(ParentConsole);
            pageArray.Add(m_MACAddressController);
            return pageArray;
        }
        protected override void Cleanup()
        {
            m_Properties = null;
            if (m_MACAddressController != null)
            {
                // The page is disposed only if it implements IDisposable. In either case the
                // reference is cleared.
                var disposable = m_MACAddressController as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_MACAddressController = null;
            }
        }

        #region Private methods

        /// <summary>
        /// Set the text of the node.
        /// </summary>
        private void SetText(Action theAction)
        {
            var bios = theAction.ActionProperties["MACAddress"].Value;
            var opChoice = theAction.ActionProperties["Operator"].Value;
            // Operator holds a ConditionChoices enum name, so Query and RegExp are recognized by
            // comparing with ToString.
            if (opChoice == ConditionChoices.Query.ToString() || opChoice == ConditionChoices.RegExp.ToString())
            {
                // For these operators the caption shows the MACAddress value as the pattern. For
                // example, Operator "RegExp" with MACAddress "AB*" formats SetTextMatches2 with
                // ActionName and "AB*".
                theAction.Name = String.Format(Resources.SetTextMatches2, ActionName, bios);
            }
            else
            {
                // Equal and NotEqual combine ActionName, the operator's description and the
                // address value into SetTextIs3.
                theAction.Name = String.Format(Resources.SetTextIs3,
                    ActionName,
                    ConfigurationChoicesStrings.Description(opChoice),
                    bios);
            }
        }

        #endregion
    }
}
