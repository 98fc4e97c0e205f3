using PlugInActions;
using PlugInActions.Interfaces;
using System;
using System.Collections.Generic;
using UEM;
using Action = UEM.Action;

namespace EMConditions.Client.Controllers
{
    /// <summary>
    /// This class is used to create and invoke the Established Connection Condition create wizard.
    /// </summary>
    [UIFramework.Help.HelpLink("\\AM\\Condition\\EstablishedConnections")]
    public class EstablishedConnectionCondition : PlugInAction
    {
        #region Private Fields

        private EstablishedConnectionController _establishedConnectionController;
        private object _properties = null;

        #endregion Private Fields

        #region Public Properties   

        /// <summary>
        /// Gets the action caption.
        /// </summary>
        /// <value>The action caption.</value>
        public override string ActionCaption
        {
            get { return Client.EstablishedConnectionsActionName; }
        }

        /// <summary>
        /// Gets the action description.
        /// </summary>
        /// <value>The action description.</value>
        public override string ActionDescription
        {
            get { return Client.EstablishedConnectionsDescription; }
        }

        /// <summary>
        /// Gets the action image.
        /// </summary>
        /// <value>The action image.</value>
        public override System.Drawing.Image ActionImage
        {
            get { return Client.EstablishedConnectionsImage; }
        }

        /// <summary>
        /// Gets the name of the action.
        /// </summary>
        /// <value>The name of the action.</value>
        public override string ActionName
        {
            get { return Client.EstablishedConnectionsActionName; }
        }

        /// <summary>
        /// Gets the disabled action image.
        /// </summary>
        /// <value>The disabled action image.</value>
        public override System.Drawing.Image DisabledActionImage
        {
            get { return Client.DisabledEstablishedConnectionsImage; }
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
        /// Renaming happens only on OK. Both a single Action and a collection of actions are
        /// handled, and other values are ignored.
        /// </summary>
        public override void ActionComplete(System.Windows.Forms.DialogResult result)
        {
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
            // Replaces any earlier controller. Only the last one created is disposed in Cleanup.
            _establishedConnectionController = new EstablishedConnectionController();
            lstDlgPages.Add(_establishedConnectionController);
            return lstDlgPages;
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void Cleanup()
        {
            if (_establishedConnectionController != null)
            {
                if (_establishedConnectionController is IDisposable)
                {
                    ((IDisposable)_establishedConnectionController).Dispose();
                }
                _establishedConnectionController = null;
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
            // The "address" and "port" keys must match the ones created in
            // EstablishedConnectionController.BindControls.
            string ip = theAction.ActionProperties.Item("address").Value;
            string port = theAction.ActionProperties.Item("port").Value;
            theAction.Name = ActionName + ":  " + ip;
            if (!string.IsNullOrEmpty(port))
            {
                theAction.Name = theAction.Name + ", Port: " + port;
            }
        }

        #endregion Private Methods
    }
}
