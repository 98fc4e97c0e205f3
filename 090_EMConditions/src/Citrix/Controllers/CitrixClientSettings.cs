using System;
using System.Drawing;
using System.Collections.Generic;

using PlugInActions;

using UEM.Helpers;

using UIFramework.Help;

namespace EMConditions.Citrix.Controllers
{
    /// <summary>
    /// The condition is named "UEM.Condition.CitrixClientSettings". Stored conditions are matched
    /// by this name, so renaming it orphans them.
    /// </summary>
    [HelpLink(@"\EMClassic\Condition\CitrixConditions")]
    [PlugInAction("UEM.Condition.CitrixClientSettings", ActionTypeFlags.Citrix, 120)]
    public class CitrixClientSettings : PlugInAction
    {
        private CitrixClientSettingsController _clientConditionsController; 
        private Object _Properties;

        public override String ActionCaption
        {
            get { return Citrix.CitrixClientSettingsConditionCaption; }
        }
  
        /// <summary>
        /// Gets the action description.
        /// </summary>
        public override String ActionDescription
        {
            get { return Citrix.CitrixClientSettingsDescription; }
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
            get { return Citrix.CitrixClientSettingsName; }  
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
                // Properties can be a collection when several conditions are edited at once. Each
                // action is renamed separately.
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
        public override IList<PlugInActions.Interfaces.IPlugInActionPage> GetDlgPages()
        {
            List<PlugInActions.Interfaces.IPlugInActionPage> controllers = new List<PlugInActions.Interfaces.IPlugInActionPage>();
            // A new controller is created for each dialog. Cleanup disposes the last one created.
            _clientConditionsController = new CitrixClientSettingsController(this.ParentConsole);
            controllers.Add(_clientConditionsController);
            return controllers;
        }

        /// <summary>
        /// When overridden in a derived class, this Cleans up the action - i.e. set anything that may reference a 
        /// parent object or any form objects, i.e the wizard, is disposed of - to empty,
        /// or null as necessary.
        /// </summary>
        protected override void Cleanup()
        {
            // Dropping these references lets the edited actions and the wizard be collected after
            // the dialog closes.
            this._Properties = null;

            if (this._clientConditionsController != null)
            {
                if (this._clientConditionsController is IDisposable)
                {
                    ((IDisposable)this._clientConditionsController).Dispose();
                }

                this._clientConditionsController = null;
            }
        }

        /// <summary>Set the action name</summary>
        /// <param name="action">The action to be updated</param>
        private void SetText(UEM.Action action)
        {
            // Item is called without a guard, so these names must already exist. The controller
            // creates all of them when it binds its controls.
            string citrixOS = action.ActionProperties.Item("ClientOS").Value;
            string citrixType = action.ActionProperties.Item("ClientType").Value;
            string citrixVerOperator = action.ActionProperties.Item(CitrixClientSettingsController.ClientVersionOperator).Value;
            string citrixVersion = action.ActionProperties.Item(CitrixClientSettingsController.ClientVersion).Value;
            string citrixEncryptionOperator = action.ActionProperties.Item(CitrixClientSettingsController.ClientEncryptionOperator).Value;
            string citrixEncryption = action.ActionProperties.Item(CitrixClientSettingsController.ClientEncryption).Value;
            string citrixHostname = action.ActionProperties.Item(CitrixClientSettingsController.NetScalerHostName).Value;
            string citrixPolicies = action.ActionProperties.Item(CitrixClientSettingsController.NetScalerPolicies).Value;

            // The name lists only the settings that narrow the match, joined by ", ". Example: OS
            // "iOS" plus version ">=" "12" gives: Client OS is "iOS", Client version is >= "12".
            string name = "";
            if (citrixOS != "Any")
            {
                name = "Client OS is \"" + citrixOS + "\"";
            }
            if (citrixType != "Any")
            {
                name += (name != "") ? ", " : "";
                name = name + "Client type is \"" + citrixType + "\"";
            }
            // After the dialog closes, an unused operator is stored as "None", not "Any", so this
            // test skips both values.
            if (citrixVerOperator != "Any" && citrixVerOperator != "None")
            {
                name += (name != "") ? ", " : "";
                name += String.Format("Client version is {0} \"{1}\"", citrixVerOperator, citrixVersion);
            }
            if (citrixEncryptionOperator != "Any" && citrixEncryptionOperator != "None")
            {
                name += (name != "") ? ", " : "";
                name += String.Format("Client encryption level is {0} \"{1}\"", citrixEncryptionOperator, citrixEncryption);
            }
            if (!String.IsNullOrEmpty(citrixHostname))
            {
                name += (name != "") ? ", " : "";
                name = name + "NetScaler hostname is \"" + citrixHostname + "\"";
            }
            if (!String.IsNullOrEmpty(citrixPolicies))
            {
                name += (name != "") ? ", " : "";
                // The wording switches to plural on any comma. Example: "p1,p2" gives: NetScaler
                // policies are "p1,p2".
                name += String.Format("NetScaler {0} \"{1}\"", (citrixPolicies.IndexOf(',') == -1) ? "policy is" : "policies are", citrixPolicies);
            }
            if (name == "")
            {
                name = "No conditions set";
            }
            // Example: with nothing set, the name is the condition name followed by ": No
            // conditions set".
            action.Name = ActionName + ": " + name;
        }
    }
}
