using CommonClasses;
using EMConditions.CommonClasses;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using System;
using System.Windows.Forms;
using UEM;
using EMConditions.Client.Views;
using PlugInActions;
using EMConditions.Properties;


namespace EMConditions.Client.Controllers
{
    /// <summary>
    /// Our plug-in pages controller class for our view.
    /// </summary>
    /// <seealso cref="ValidPage"/>
    /// <seealso cref="PlugInActions.Interfaces.IPlugInActionPage"/>
    class ConnectingDeviceController : ValidPage, IPlugInActionPage
    {

        private object m_Properties;
        private ConnectionView m_View;

        /// <summary>
        /// Creates the view.
        /// </summary>
        public void CreateView()
        {
            // When no properties have been supplied, no view is built and View stays null.
            // Properties must therefore be set before CreateView is called.
            if (m_Properties != null)
            {
                m_View = new ConnectionView();
                // Binding comes before validation is added, so the editor already carries the
                // bound "ip" value when it is registered.
                BindControls();
                // This page uses only the address field of the shared ConnectionView. The port
                // label and editor are disabled and hidden so they are never shown or tabbed into.
                HideControls();
                m_View.TitleLabel.Text = Client.ConnectingDeviceTitle;
                m_View.InstructionLabelControl.Text = Client.ConnectingDeviceDescription;
                m_View.ConnectionNameLabelControl.Text = Client.ConnectingDeviceIPAddressPrompt;
                // The example text is split into at most three lines by ConnectionView.HelpText.
                m_View.HelpText = EMConditions.Properties.Resources.ConnectingDeviceExamples;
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
            get { return Client.ConnectingDevicePageName; }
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
            // The address editor is checked with ADHelper.ValidateIP. An invalid entry reports the
            // common error message.
            AddEditor(this.m_View.ConnectionNameControl, ValidationType.Custom, EMConditions.Properties.Resources.CommonErrorMessage, ValidationOptions.None, ADHelper.ValidateIP);
        }

        /// <summary>
        /// Binds the controls on our page.
        /// </summary>
        private void BindControls()
        {
            //Create IP Address Property
            var addressProperty = PropertyHelper.CreateProperty(PropertyHelper.GetActionFromProperties(this.m_Properties, true).ActionProperties, "ip");

            //Bind text property to the IP Address property
            m_View.ConnectionNameControl.DataBindings.Add("Text", addressProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);

            // Validation runs when the editor loses focus, in addition to any validation done by
            // the page.
            m_View.ConnectionNameControl.LostFocus += IPAddress_LostFocus;
        }

        /// <summary>
        /// Hides the controls.
        /// </summary>
        private void HideControls()
        {
            m_View.PortLabelControl.Enabled = false;
            m_View.PortValueControl.Enabled = false;
            m_View.PortLabelControl.Visible = false;
            m_View.PortValueControl.Visible = false;
        }

        private void IPAddress_LostFocus(object sender, EventArgs e)
        {
            // The sender is always a DevExpress BaseEdit here, because this handler is attached
            // only to the TextEdit.
            ValidateEditor((DevExpress.XtraEditors.BaseEdit)sender);
        }
    }
}
