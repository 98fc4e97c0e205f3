using PlugInActions;
using PlugInActions.Interfaces;
using System;
using System.Collections.Generic;
using UEM;
using Action = UEM.Action;


namespace EMConditions.Client.Controllers
{
    /// <summary>
    /// This class is used to create and invoke the Connecting Device Condition create wizard.
    /// </summary>
    [UIFramework.Help.HelpLink("\\AM\\Condition\\ConnectingDevice")]
    public class ConnectingDeviceCondition : PlugInAction
    {
        #region Private Fields

        private ConnectingDeviceController _connectingDeviceController;
        private object _properties = null;

        #endregion Private Fields

        #region Public Properties   


        /// <summary>
        /// Gets the action caption.
        /// </summary>
        /// <value>The action caption.</value>
        public override string ActionCaption
        {
            get { return Client.ConnectingDeviceActionName; }
        }

        /// <summary>
        /// Gets the action description.
        /// </summary>
        /// <value>The action description.</value>
        public override string ActionDescription
        {
            get { return Client.ConnectingDeviceActionDescription; }
        }

        /// <summary>
        /// Gets the action image.
        /// </summary>
        /// <value>The action image.</value>
        public override System.Drawing.Image ActionImage
        {
            get { return Client.ConnectingDeviceImage; }
        }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>The name of the action.</value>
        public override string ActionName
        {
            get { return Client.ConnectingDeviceActionName; }
        }

        /// <summary>
        /// Gets the disabled action image.
        /// </summary>
        /// <value>The disabled action image.</value>
        public override System.Drawing.Image DisabledActionImage
        {
            get { return Client.DisabledConnectingDeviceImage; }
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <value></value>
        public override object Properties
        {
            set
            {
                _properties = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Runs only when the wizard closes with OK. Any other result leaves the action names as
        /// they were.
        /// </summary>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
            // Properties may hold one Action or a collection of them. Every action in a collection
            // is renamed the same way. Any other type, including null, is ignored.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                if (_properties is ActionBaseCollection)
                {
                    foreach (Action theActionBase in (ActionBaseCollection)_properties)
                    {
                        SetText(theActionBase);
                    }
                }
                else if (_properties is Action)
                {
                    SetText((Action)_properties);
                }
            }
        }

        /// <summary>
        /// Gets the dialog pages.
        /// </summary>
        /// <returns></returns>
        public override IList<IPlugInActionPage> GetDlgPages()
        {
            List<IPlugInActionPage> lstDlgPages = new List<IPlugInActionPage>();
            // Each call replaces the stored controller with a new one. Cleanup only ever disposes
            // the most recent controller.
            _connectingDeviceController = new ConnectingDeviceController();
            lstDlgPages.Add(_connectingDeviceController);
            return lstDlgPages;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void Cleanup()
        {
            // Cleanup can run more than once. Clearing the field after disposal makes a second
            // call do nothing.
            if (_connectingDeviceController != null)
            {
                if (_connectingDeviceController is IDisposable)
                {
                    ((IDisposable)_connectingDeviceController).Dispose();
                }
                _connectingDeviceController = null;
            }
        }
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Sets the properties for the Condition.
        /// </summary>
        /// <param name="theAction">The action.</param>
        private void SetText(Action theAction)
        {
            // The "ip" property is created by ConnectingDeviceController.BindControls. It then
            // holds whatever the bound text box contains.
            string ip = theAction.ActionProperties.Item("ip").Value;
            theAction.Name = ActionName + ":  " + ip;
        }

        #endregion Private Methods
    }
}
