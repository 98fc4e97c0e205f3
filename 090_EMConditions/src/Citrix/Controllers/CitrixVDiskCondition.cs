using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

using PlugInActions;
using PlugInActions.Interfaces;

using EMConditions.Helpers;

using UEM.Helpers;

using UIFramework.Help;

namespace EMConditions.Citrix.Controllers
{
    [HelpLink(@"\EMClassic\Condition\CitrixConditions")]
    [PlugInAction("UEM.Condition.IsvDisk", ActionTypeFlags.Citrix, 120)]
    public class CitrixVDiskCondition : PlugInAction
    {
        private Object _Properties;
        private CitrixVDiskConditionController _vDiskController;

        public override String ActionCaption
        {
            get { return Citrix.CitrixVDiskConditionCaption; }
        }

        /// <summary>
        /// Gets the action description.
        /// </summary>
        public override String ActionDescription
        {
            get { return Citrix.CitrixVDiskConditionsDescription; }
        }

        /// <summary>
        /// Gets the action image. 
        /// </summary>
        public override Image ActionImage
        {
            get { return Citrix.citrix_16; }
        }

        /// <summary>
        /// Gets the action name.
        /// </summary>
        public override String ActionName
        {
            get { return Citrix.CitrixVDiskConditionsName; }
        }

        /// <summary>
        /// Gets the disabled action image, 
        /// which is shown when the action has been disabled.
        /// </summary>
        public override Image DisabledActionImage
        {
            get { return Citrix.citrix_16_inactive; }
        }

        /// <summary>
        /// Sets the action properties of this object.
        /// </summary>
        public override Object Properties
        {
            set
            {
                this._Properties = value;
            }
        }

        /// <summary>
        /// Called when the action is complete, i.e after the wizard/modal dialog.
        /// </summary>
        /// <param name="result">The result from the wizard/modal dialog.</param>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (this._Properties is UEM.ActionBaseCollection)
                {
                    UEM.ActionBaseCollection actionBase = this._Properties as UEM.ActionBaseCollection;
                    foreach (UEM.Action action in actionBase)
                    {
                        this.SetText(action);
                    }
                }
                else if (this._Properties is UEM.Action)
                {
                    this.SetText(this._Properties as UEM.Action);
                }
            }
        }

        /// <summary>
        /// Gets the dialog pages for the wizard.
        /// </summary>
        /// <returns>
        /// The list of dialog pages.
        /// </returns>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> controllers = new List<IPlugInActionPage>();
            _vDiskController = new CitrixVDiskConditionController(this.ParentConsole);
            controllers.Add(_vDiskController);
            return controllers;
        }

        /// <summary>
        /// When overridden in a derived class, this Cleans up the action - i.e. set anything that may reference a 
        /// parent object or any form objects, i.e the wizard, is disposed of - to empty,
        /// or null as necessary.
        /// </summary>
        protected override void Cleanup()
        {
            this._Properties = null;

            if (_vDiskController != null)
            {
                if (_vDiskController is IDisposable)
                {
                    ((IDisposable)_vDiskController).Dispose();
                }

                _vDiskController = null;
            }
        }

        /// <summary>
        /// Expects a property named name + "Operator" holding a ConditionChoices name. An unknown
        /// name makes Enum.Parse throw.
        /// </summary>
        private String GetVariableText(String name, UEM.Action action)
        {
            string operatorStr = action.ActionProperties.Item(name + "Operator").Value;
            ConditionChoices condition = (ConditionChoices)(Enum.Parse(typeof(ConditionChoices), operatorStr));

            // The regex puts a space before each capital not followed by another capital. Example:
            // "ClientVersion" becomes " Client Version", with a leading space.
            return String.Format("{0} {1} \"{2}\"", 
                         Regex.Replace(name, "([A-Z])(?![A-Z])", " $1"), 
                         ConfigurationChoicesStrings.Description(condition), 
                         action.ActionProperties.Item(name).Value);
        }

        /// <summary>Set the action name</summary>
        /// <param name="action">The action to be updated</param>
        private void SetText(UEM.Action action)
        {
            // The mode value is appended as-is. Example: "standard" gives "vDisk is active and in
            // standard mode".
            action.Name = "vDisk is active and in ";

            foreach (UEM.ActionProperty prop in action.ActionProperties)
            {
                // "vDiskIsActive" equal to "False" overrides the text whatever the property order.
                // The check below then stops the mode from being appended.
                if (prop.Name == "vDiskIsActive" && prop.Value == "False")
                {
                    action.Name = "vDisk is not active";
                }

                // If no vDiskMode property exists, the name stays ending in "in ".
                if (prop.Name == "vDiskMode" && action.Name != "vDisk is not active")
                {
                    action.Name = action.Name + prop.Value;
                    action.Name = action.Name + " mode";
                }
            }
        }
    }
}
