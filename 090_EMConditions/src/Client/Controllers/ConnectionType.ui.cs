using CommonClasses;
using DevExpress.XtraEditors;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using System;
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
    class ConnectionTypeController : ValidPage, IPlugInActionPage
    {

        private object m_Properties;
        private ConnectionTypeView m_View;

        /// <summary>
        /// Creates the view.
        /// </summary>
        public void CreateView()
        {
            // Properties must be set first. Without them no view is created and View returns null.
            if (m_Properties != null)
            {
                m_View = new ConnectionTypeView();
                BindControls();
                m_View.TitleLabel.Text = Client.ConnectionTypeTitle;
                m_View.InstructionLabelControl.Text = Client.ConnectionTypeDescription;
                m_View.ConnectionNameLabelControl.Text = Client.ConnectionTypePrompt;
                m_View.HelpText = EMConditions.Properties.Resources.ConnectionTypeExamples;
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
            // The connection type may hold any text, but it must not be empty.
            AddEditor(this.m_View.ConnectionNameControl, ValidationType.NotBlank);
        }

        /// <summary>
        /// Binds the controls on our page.
        /// </summary>
        private void BindControls()
        {
            //Create Connection Type Property
            var daysProperty = PropertyHelper.CreateProperty(PropertyHelper.GetActionFromProperties(this.m_Properties, true).ActionProperties, "connection-type");

            //Bind text property to the Connection Type property
            m_View.ConnectionNameControl.DataBindings.Add("Text", daysProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // The field is validated each time it loses focus, so an empty value is flagged at
            // once.
            m_View.ConnectionNameControl.LostFocus += ConnectionType_LostFocus;
        }

        private void ConnectionType_LostFocus(object sender, EventArgs e)
        {
            ValidateEditor((DevExpress.XtraEditors.BaseEdit)sender);
        }
    }
}
