using System;
using System.Windows.Forms;
using UEM;
using PlugInActions;
using PlugInActions.Interfaces;
using EMConditions.CommonController;
using EMConditions.User.Views;
using CommonClasses;
using Action = UEM.Action;

namespace EMConditions.Computer.Controllers
{
    /// <summary>
    /// Page for the laptop condition, reusing the administrator view with its check button
    /// captioned for laptops.
    /// </summary>
    class IsLaptopController : IPlugInActionPage
    {
        private readonly ParentConsole m_ParentConsole;
        private object _properties = null;
        private IsAdministratorView _view = null;
        IsCachedController m_IsCachedController = null;

        public IsLaptopController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        /// <summary>
        /// Create UI view
        /// </summary>
        public void CreateView()
        {
            // No view is built until properties have been set.
            if (_properties != null)
            {
                _view = new IsAdministratorView();
                BindControls();
                HideControls();
                _view.AdminButton.Text = Computer.IsLaptopCaption;
                _view.TypeLabel.Text = Computer.IsLaptopCaption;
                _view.DescriptionLabel.Text = Computer.IsLaptopActionDescription;
            }
        }
        /// <summary>
        /// Destroy the view
        /// </summary>
        public void DestroyView()
        {
            // Throws if no view was created.
            _view.Dispose();
            _view = null;
        }
        /// <summary>
        /// PlugInActionPages property returns the name of the page to show in the PlugInAction pane
        /// </summary>
        public string PageName
        {
            get {
                return Computer.IsLaptopCaption;
            }
        }
        /// <summary>
        /// sets properties for the action
        /// </summary>
        public object Properties
        {
            set {
                _properties = value;
            }
        }
        /// <summary>
        /// PlugInActionPages property returns the view to show
        /// as a PlugInAction in the pane
        /// </summary>
        public UserControl View
        {
            get {
                return _view;
            }
        }

        #region Private Methods

        /// <summary>
        /// Database binding for controls
        /// </summary>
        private void BindControls()
        {
            Action action = PropertyHelper.GetActionFromProperties(_properties, true);

            // Bind the is cached controls
            m_IsCachedController = new IsCachedController(_view.IsCached, action);
            // Defaults to "False", so a new condition means "is not a laptop" until checked.
            ActionProperty equalProperty = action.ActionProperties.CreateProperty("Equal", "False", "Boolean");
            // Bind Properties in the view.
            Binding adminBinding = _view.AdminButton.DataBindings.Add("Checked", equalProperty, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            // Format and Parse translate between the stored text and the check button's bool.
            adminBinding.Format += new ConvertEventHandler(equalBindings_Format);
            adminBinding.Parse += new ConvertEventHandler(equalBindings_Parse);
        }

        /// <summary>
        /// Convert from a string value into a bool for display in control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void equalBindings_Format(object sender, ConvertEventArgs e)
        {
            try
            {
                // For example, "True" becomes true; text that cannot be parsed falls to the
                // handler below.
                e.Value = Convert.ChangeType(e.Value, e.DesiredType);
            }
            catch (FormatException)
            {
                if (e.DesiredType == typeof(Boolean))
                {
                    // Unreadable text shows as unchecked rather than failing the binding.
                    e.Value = false;
                }
                else
                {
                    e.Value = null;
                }
            }
        }

        /// <summary>
        /// Convert from a bool to a string to store to the db and UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void equalBindings_Parse(object sender, ConvertEventArgs e)
        {
            // Stores the bool as "True" or "False", the form the node caption compares against.
            e.Value = e.Value.ToString();
        }

        /// <summary>
        /// Hides the controls depending on the condition of which console is powering this condition.
        /// </summary>
        private void HideControls()
        {
            // Unlike the name pages, the cached box is shown only under ManageHipMs.
            _view.IsCached.Visible = m_ParentConsole == ParentConsole.ManageHipMs;
        }
        #endregion
    }
}
