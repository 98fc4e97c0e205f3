using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Interfaces;
using Action = UEM.Action;
using Resources = EMConditions.Properties.Resources;

namespace EMConditions.Computer.Controllers
{
    /// <summary>
    /// Condition that captions a node as laptop or not laptop from the boolean stored under
    /// "Equal".
    /// </summary>
    [UIFramework.Help.HelpLink(@"\EMClassic\Condition\IsLaptop")]
    [PlugInAction("UEM.Condition.IsLaptop", UEM.Helpers.ActionTypeFlags.ConditionalComputer, 25, false, false, false)]
    public class IsLaptopCondition : PlugInAction
    {
        IsLaptopController _laptopController;
        private object _properties;

        public override string ActionCaption
        {
            get {
                return Computer.IsLaptopCaption;
            }
        }

        public override string ActionDescription
        {
            get {
                return Computer.IsLaptopActionDescription;
            }
        }

        public override System.Drawing.Image ActionImage
        {
            get {
                return Computer.islaptop_16;
            }
        }

        public override string ActionName
        {
            get {
                return Computer.IsLaptopActionName;
            }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get {
                return Computer.islaptop_16_inactive;
            }
        }

        public override object Properties
        {
            set {
                _properties = value;
            }
        }

        /// <summary>
        /// Called after the Wizard has been terminated -- determines if we change our
        /// set of conditions on the Wizard's OK button or discard changes on Cancel.
        /// </summary>
        /// <param name="result">DialogResult from the Wizard</param>
        public override void ActionComplete(DialogResult result)
        {
            // Captions change only when the wizard ends with OK.
            if (result == DialogResult.OK)
            {
                if (_properties is ActionBaseCollection)
                {
                    foreach (Action theAction in _properties as ActionBaseCollection)
                    {
                        SetText(theAction);
                    }
                }
                else if (_properties is Action)
                {
                    SetText(_properties as Action);
                }
            }
        }

        /// <summary>
        /// Populates the plug-in action pages to be used in the Wizard.
        /// </summary>
        /// <returns>order sensitive enumerable collection of wizard pages</returns>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> pageArray
                = new List<IPlugInActionPage>();

            // A fresh page is made on each call and the previous one is dropped.
            _laptopController = new IsLaptopController(ParentConsole);
            pageArray.Add(_laptopController);

            return pageArray;
        }

        /// <summary>
        /// Called in a Dispose pattern to clear appropriate class variables.
        /// </summary>
        protected override void Cleanup()
        {
            // The page is not disposed here, only released.
            _properties = null;
            _laptopController = null;
        }

        #region Private Methods

        /// <summary>
        /// Save the text string to the node
        /// </summary>
        private void SetText(Action theAction)
        {
            // The value is stored as text; any value other than "True", in any case, captions the
            // node as not a laptop.
            string eq = theAction.ActionProperties["Equal"].Value;

            theAction.Name = (eq.Equals("True", StringComparison.InvariantCultureIgnoreCase)) ? Resources.DeviceIsLaptop : Resources.DeviceIsNotLaptop;
        }

        #endregion
    }
}
