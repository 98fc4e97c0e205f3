/*
 * Shows the editor for multi-string registry values and keeps it in step with a shared
 * RegistryValueConfiguration. The constructor builds the view, applies the current operator
 * through the inherited HandleOperatorOptionChange, binds the editor to the configuration's Value
 * property, and then subscribes to configuration changes so that later operator changes are
 * applied too. Dispose unhooks that subscription and disposes the view's control. The finalizer
 * path does no cleanup.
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
    public class RegMultiSzViewController : ViewEnabledStateController, IRegValueType
    {
        #region fields
        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegMultiSzView _View;

        #endregion
        #region Constructors and destructors

        /// <summary>
        /// The current operator is applied before the subscription exists, so the view starts in
        /// the right state even though no Operator change has been raised yet.
        /// </summary>
        public RegMultiSzViewController(RegistryValueConfiguration registryConfiguration )
        {
            _View = new RegMultiSzView();
            _RegistryConfiguration = registryConfiguration;
            HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            // Formatting is enabled here, so the custom MultiStringBinding can convert between
            // what the editor shows and the stored Value string.
            _View.MultiStringDataBindings.Add(new MultiStringBinding("EditValue", registryConfiguration, "Value", true, DataSourceUpdateMode.OnPropertyChanged));
            _RegistryConfiguration.PropertyChanged += RegistryConfigurationPropertyChanged;
        }

        ~RegMultiSzViewController()
        {
            Dispose(false);
        }
        #endregion

        #region IRegValueType Members

        public Control View { get { return _View.View; } }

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
        /// Only the explicit Dispose call takes the disposing branch, so calling Dispose(false)
        /// from the finalizer does nothing.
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
        /// Ignores every property except Operator, because the value itself reaches the editor
        /// through data binding.
        /// </summary>
        private void RegistryConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName.Equals("Operator"))
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
        }
    }
}
