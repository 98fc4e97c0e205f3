/*
 * Registers the operating-system condition as a computer-condition plug-in and connects it to its
 * single dialog page. GetDlgPages creates a fresh OperatingSystemController and keeps it. When the
 * user confirms, FormClosing asks that same controller to check the edition choice. Once the
 * dialog ends with OK, ActionComplete renames the affected actions through
 * OperatingSystemConditionNameBuilder, and Cleanup drops both the properties and the controller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using EMConditions.Computer.Controllers;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using UEM;
using UEM.Helpers;

using HelpLink = UIFramework.Help.HelpLinkAttribute;

namespace EMConditions.Computer.Controllers
{
    [HelpLink("\\EMClassic\\Condition\\ComputerOperatingSystem")]
    [PlugInAction("UEM.Condition.OperatingSystem", ActionTypeFlags.ConditionalComputer, 61)]
    public class OperatingSystemCondition : PlugInAction
    {
        #region Fields (2) 

        /// <summary>
        /// Set only by GetDlgPages; FormClosing with UserOK calls into it, so the pages must have
        /// been requested first.
        /// </summary>
        private OperatingSystemController m_osController;
        /// <summary>
        /// Set by the host; holds one UEM.Action or an ActionBaseCollection, and is what
        /// ActionComplete renames.
        /// </summary>
        private object m_Properties;

        #endregion Fields 

        #region Properties (6) 

        public override string ActionCaption
        {
            get { return Computer.OSCaption; }
        }

        public override string ActionDescription
        {
            get { return Computer.OSDescription; }
        }

        public override Image ActionImage
        {
            get { return Computer.OS_Condition_16; }
        }

        public override string ActionName
        {
            get { return Computer.OSActionName; }
        }

        public override Image DisabledActionImage
        {
            get { return Computer.os_condition_16_inactive; }
        }

        public override object Properties
        {
            set { m_Properties = value; }
        }

        #endregion Properties 

        #region Methods (5) 

        // Public Methods (3) 

        public override void ActionComplete(DialogResult result)
        {
            // Any other dialog result leaves the names as they were.
            if (result == DialogResult.OK)
            {
                if (m_Properties is ActionBaseCollection)
                {
                    // Every node is cast to UEM.Action, so each entry must be an action; each is
                    // named from its own properties.
                    foreach (NodeBase nodeBase in (m_Properties as ActionBaseCollection))
                    {
                        OperatingSystemConditionNameBuilder.UpdateName((UEM.Action)nodeBase);
                    }
                }
                else if (m_Properties is UEM.Action)
                {
                    OperatingSystemConditionNameBuilder.UpdateName(m_Properties as UEM.Action);
                }
            }
        }

        public override bool FormClosing(PlugInActions.Controllers.CloseReason closeReason)
        {
            // On UserOK the result is CheckEdition's, which is true when Version is Any while
            // Edition is set to something else; other close reasons defer to the base class.
            return closeReason == PlugInActions.Controllers.CloseReason.UserOK ? m_osController.CheckEdition() : base.FormClosing(closeReason);
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<IPlugInActionPage>();

            // Each request for pages replaces any earlier controller with a new one.
            m_osController = new OperatingSystemController(ParentConsole);

            pages.Add(m_osController);

            return pages;
        }

        // Protected Methods (2) 

        protected override void Cleanup()
        {
            m_Properties = null;

            // Guarded so Cleanup can run even when GetDlgPages never did.
            if (m_osController != null)
            {
                if (m_osController is IDisposable)
                {
                    ((IDisposable)m_osController).Dispose();
                }
                m_osController = null;
            }
        }

        protected override string GetHelpLink()
        {
            return "\\EMClassic\\Condition\\ComputerOSCondition";
        }

        #endregion Methods 
    }
}
