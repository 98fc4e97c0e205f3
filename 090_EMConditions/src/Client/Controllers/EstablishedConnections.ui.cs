using CommonClasses;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using System;
using System.Globalization;
using System.Windows.Forms;
using UEM;
using EMConditions.Client.Views;
using EMConditions.Properties;

namespace EMConditions.Client.Controllers
{
    /// <summary>
    /// Our plug-in pages controller class for our view.
    /// </summary>
    /// <seealso cref="ValidPage"/>
    /// <seealso cref="PlugInActions.Interfaces.IPlugInActionPage"/>
    class EstablishedConnectionController : ValidPage, IPlugInActionPage
    {

        private object m_Properties;
        private EstablishedConnectionView m_View;

        /// <summary>
        /// Creates the view.
        /// </summary>
        public void CreateView()
        {
            // No view is created until Properties is set, so callers must set it before
            // CreateView.
            if (m_Properties != null)
            {
                m_View = new EstablishedConnectionView();
                BindControls();
                m_View.TitleLabel.Text = Client.EstablishedConnectionsTitle;
                m_View.InstructionLabelControl.Text = Client.EstablishedConnectionsDescription;
                m_View.ConnectionNameLabelControl.Text = Client.EstablishedConnectionsIPAddressPrompt;
                m_View.PortLabelControl.Text = Client.EstablishedConnectionsPortPrompt;
                m_View.HelpText = EMConditions.Properties.Resources.EstablishedConnectionHelp;
                // Validation is registered after binding, so each editor is checked against its
                // bound value.
                AddCustomValidation();
            }
        }

        /// <summary>
        /// Destroys the view.
        /// </summary>
        public void DestroyView()
        {
            if (m_View != null)
            {
                m_View.Dispose();
                m_View = null;
            }
        }

        /// <summary>
        /// Gets the name of the page.
        /// </summary>
        /// <value>The name of the page.</value>
        public string PageName
        {
            get { return Client.EstablishedConnectionsPageName; }
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public object Properties
        {
            set { m_Properties = value; }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>The view.</value>
        public UserControl View
        {
            get { return m_View; }
        }

        private void AddCustomValidation()
        {
            // PortValueControl holds the "port" value. It may be left empty; otherwise
            // ValidatePort checks it, and the message shows the allowed range 0 to 65535.
            AddEditor(this.m_View.PortValueControl, ValidationType.Number, string.Format(CultureInfo.InvariantCulture, Resources.CommonAllowedRangeMessage, 0, 65535), ValidationOptions.AllowNull, CommonClasses.ADHelper.ValidatePort);
            // ConnectionNameControl holds the "address" value. It is required and is checked with
            // ADHelper.ValidateIP.
            AddEditor(this.m_View.ConnectionNameControl, ValidationType.Regular, Resources.CommonErrorMessage, ValidationOptions.None, CommonClasses.ADHelper.ValidateIP);
        }

        /// <summary>
        /// Binds the controls on our page.
        /// </summary>
        private void BindControls()
        {
            //Create Port property
            var portProperty = PropertyHelper.CreateProperty(PropertyHelper.GetActionFromProperties(this.m_Properties, true).ActionProperties, "port");

            //Bind text property to the Port property
            m_View.PortValueControl.DataBindings.Add("Text", portProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            //Create IP Address Property
            var addressProperty = PropertyHelper.CreateProperty(PropertyHelper.GetActionFromProperties(this.m_Properties, true).ActionProperties, "address");

            //Bind text property to the IP Address property
            m_View.ConnectionNameControl.DataBindings.Add("Text", addressProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Each editor is validated when it loses focus, using the rules registered for it in
            // AddCustomValidation.
            m_View.PortValueControl.LostFocus += Port_LostFocus;
            m_View.ConnectionNameControl.LostFocus += IPAddress_LostFocus;
        }

        private void IPAddress_LostFocus(object sender, EventArgs e)
        {
            ValidateEditor((DevExpress.XtraEditors.BaseEdit)sender);
        }

        private void Port_LostFocus(object sender, EventArgs e)
        {
            ValidateEditor((DevExpress.XtraEditors.BaseEdit)sender);
        }
    }
}
