/*
 * Shows the editor for QWORD registry values. It lets the user enter a number and pick whether it
 * is displayed in hexadecimal or decimal. The controller shares a RegistryValueConfiguration with
 * the parent page. The number is bound to DwordQwordValue and the base radio group is bound to
 * Type. Configuration change events then switch the input mask to match the chosen base. A base
 * change is refused while the configuration reports its value as invalid. Dispose unhooks both
 * subscriptions and disposes the view's control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using EMConditions.Registry.Helpers;
using EMConditions.Registry.Helpers.DecoratorPattern;
using EMConditions.Registry.Interfaces;
using EMConditions.Registry.Views;

namespace EMConditions.Registry.Controllers
{
    public class RegQwordViewController : ViewEnabledStateController, IRegValueType
    {
        #region fields

        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegQwordView _View;

        #endregion
        #region Constructors and destructors
        public RegQwordViewController(RegistryValueConfiguration registryConfiguration)
        {
            _View = new RegQwordView();
            // Radio group items are added before the group is bound to Type, so the bound value
            // has an item to select.
            _View.AddRadioGroupItems();
            _RegistryConfiguration = registryConfiguration;
            HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            _RegistryConfiguration.PropertyChanged += QwordValuesPropertyChanged;
            // The changing event is hooked before the bindings and before the forced Type change
            // below, so every later base switch goes through the validity check.
            _View.BaseRadioGroupEditValueChanging += OnBaseRadioGroupEditValueChanging;
            
            _View.QwordEntryDataBindings.Add(new QwordBinding("EditValue", _RegistryConfiguration, "DwordQwordValue", true, DataSourceUpdateMode.OnPropertyChanged));
            _View.BaseRadioGroupDataBindings.Add("EditValue", _RegistryConfiguration, "Type", false, DataSourceUpdateMode.OnPropertyChanged);
            // The configuration itself is handed to the view's error provider, so validation
            // errors it reports can be shown next to the editor.
            _View.ErrorProviderDataBinding = _RegistryConfiguration;

            // force base type change event.
            _RegistryConfiguration.Type = BaseTypes.None;
            // The switch in QwordValuesPropertyChanged has no case for None. Only this second
            // assignment sets a mask, and it leaves the editor in hexadecimal even if Type was
            // Hexadecimal already.
            _RegistryConfiguration.Type = BaseTypes.Hexadecimal;
        }

        ~RegQwordViewController()
        {
            Dispose(false);
        }
        #endregion

        #region IRegValueType Members

        public Control View { get{ return _View.View; } }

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
                _RegistryConfiguration.PropertyChanged -= QwordValuesPropertyChanged;
                _View.BaseRadioGroupEditValueChanging -= OnBaseRadioGroupEditValueChanging;
                _View.View.Dispose();
            }
        }

        /// <summary>
        /// Cancelling keeps the base from changing while the entry is invalid. An entry that does
        /// not parse is therefore never read under a different mask.
        /// </summary>
        private void OnBaseRadioGroupEditValueChanging(object sender, ChangingEventArgs e) 
        {
            if (! _RegistryConfiguration.ValueValid) 
                e.Cancel = true;
        }

        /// <summary>
        /// Operator is matched exactly, while Type is matched ignoring case. A Type of None leaves
        /// the current mask unchanged.
        /// </summary>
        private void QwordValuesPropertyChanged(object sender, PropertyChangedEventArgs e) 
        {
            if (e.PropertyName.Equals("Operator")) 
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            else if (e.PropertyName.Equals("Type", StringComparison.CurrentCultureIgnoreCase)) 
                switch (_RegistryConfiguration.Type)
                {
                    case BaseTypes.Hexadecimal: 
                        _View.Mask = QwordEditorProperties.HexadecimalMaskProperties();
                        break;
                    case BaseTypes.Decimal: 
                        _View.Mask = QwordEditorProperties.DecimalMaskProperties();
                        break;
                }
        }
    }
}
