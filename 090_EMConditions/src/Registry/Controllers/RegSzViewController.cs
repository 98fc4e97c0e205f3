/*
 * Shows the editor for plain string registry values and keeps it in step with a shared
 * RegistryValueConfiguration. The constructor builds the view, applies the current operator
 * through the inherited HandleOperatorOptionChange, binds the text entry directly to Value, and
 * subscribes to configuration changes so later operator changes are applied. Dispose unhooks the
 * subscription and disposes the view's control. The finalizer path does no cleanup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EMConditions.Registry.Helpers;
using EMConditions.Registry.Helpers.DecoratorPattern;
using EMConditions.Registry.Interfaces;
using EMConditions.Registry.Views;

namespace EMConditions.Registry.Controllers
{
    public class RegSzViewController : ViewEnabledStateController, IRegValueType
    {
        #region fields

        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegSzView _View;

        #endregion
        #region Constructors and destructorss

        public RegSzViewController(RegistryValueConfiguration registryConfiguration)
        {
            _View = new RegSzView();
            _RegistryConfiguration = registryConfiguration;
            HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            // Formatting is off, so the entry text and Value are exchanged as plain strings. The
            // binding pushes each edit as soon as the property changes.
            _View.StringEntryDataBindings.Add("EditValue", registryConfiguration, "Value",false, DataSourceUpdateMode.OnPropertyChanged);
            _RegistryConfiguration.PropertyChanged += RegistryConfigurationPropertyChanged;
        }

        ~RegSzViewController()
        {
            Dispose(false);
        }
        #endregion

        #region IRegValueType Members

        public Control View { get{ return _View.View; } }

        /// <summary>
        /// Passes an enabled state set through the base controller straight to the view.
        /// </summary>
        protected override bool ValueEnabled { set { _View.EnabledState = value; } }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Only the explicit Dispose call reaches the disposing branch. The finalizer's
        /// Dispose(false) does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing) 
            {
                _RegistryConfiguration.PropertyChanged -= RegistryConfigurationPropertyChanged;
                _View.View.Dispose();
            }
        }

        /// <summary>
        /// Only Operator changes need handling here, because the value itself flows through data
        /// binding.
        /// </summary>
        private void RegistryConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName.Equals("Operator"))
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
        }
    }
}
