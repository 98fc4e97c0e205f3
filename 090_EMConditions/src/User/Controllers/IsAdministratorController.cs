/*
 * Builds and binds the single settings page for the is-administrator condition. The host sets
 * Properties, and CreateView then builds an IsAdministratorView only when properties exist. It
 * binds the view's administrator check box to the action's "Equal" property and fills the labels,
 * and DestroyView disposes the view. The cached-data check box is wired through IsCachedController
 * and hidden on the server and client consoles; on the server it is also forced to checked. Format
 * and Parse handlers convert between the property's text and the box's bool.
 */
using System;
using System.Windows.Forms;
using PlugInActions.Interfaces;

namespace EMConditions.User.Controllers
{
    internal class IsAdministratorController : IPlugInActionPage
    {
        private readonly PlugInActions.ParentConsole m_ParentConsole;
        private EMConditions.CommonController.IsCachedController m_IsCachedController = null;
        private object m_Properties;
        private EMConditions.User.Views.IsAdministratorView m_View = null;

        public IsAdministratorController(PlugInActions.ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        #region Implementation of IPlugInActionPage

        #region Implementation of IPageBase

        public void CreateView()
        {
            // Without properties no view is created, and View returns null.
            if (m_Properties != null)
            {
                m_View = new EMConditions.User.Views.IsAdministratorView();
                
                BindControls();
                HideControls();

                m_View.TypeLabel.Text = User.IsAdministratorTitle;
                m_View.DescriptionLabel.Text = User.IsAdministratorDescription;
            }
        }

        public void DestroyView()
        {
            m_View.Dispose();
            m_View = null;
        }

        #endregion

        #region Implementation of ITabbedDialog

        public string PageName
        {
            get { return User.IsAdministratorPageName; }
        }

        public object Properties
        {
            set { m_Properties = value; }
        }

        public UserControl View
        {
            get { return m_View; }
        }

        #endregion

        #endregion

        private void BindControls()
        {
            // When no action can be resolved nothing is bound, so the check boxes keep their
            // designer defaults.
            UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(m_Properties, true);
            if (action != null)
            {
                m_IsCachedController = new EMConditions.CommonController.IsCachedController(m_View.IsCached,action);
                if(m_ParentConsole == PlugInActions.ParentConsole.ServerConsole)//on sever there is no UseCachedData and default value is true
                {
                    m_View.IsCached.Visible = false;
                    m_View.IsCached.Checked = true;
                }
                // A missing Equal property is created as "False" with the bool type name, so a new
                // condition starts unchecked.
                UEM.ActionProperty actionProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, "Equal", false.ToString(), typeof(bool).Name);
                // Formatting is not enabled, so conversion is left to the Format and Parse
                // handlers below; OnPropertyChanged pushes each click straight into the property.
                var equalBindings = m_View.AdminButton.DataBindings.Add("Checked", actionProperty, "Value", false,
                                                                        DataSourceUpdateMode.OnPropertyChanged);
                equalBindings.Format += equalBindings_Format;
                equalBindings.Parse += equalBindings_Parse;
            }
        }

        private void equalBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                // Turns the stored text into the bool that Checked expects; for example, "True"
                // becomes true.
                e.Value = Convert.ChangeType(e.Value, e.DesiredType);
            }
            catch(FormatException)
            {
               // Unparseable text such as "yes" is shown as unchecked instead of failing the
               // binding.
               if (e.DesiredType == typeof(bool))
               {
                   e.Value = false;
               }
               else
               {
                   e.Value = null;
               }
            }
        }

        private void equalBindings_Parse(object sender, ConvertEventArgs e)
        {
            // Stores the check state back as "True" or "False", which is the form Format reads.
            e.Value = e.Value.ToString();
        }

        private void HideControls()
        {
            if (m_ParentConsole == PlugInActions.ParentConsole.ClientConsole)//hide UseCachedData checkBox
            {
                m_View.IsCached.Visible = false;
            }
            
        }
    }
}
