/*
 * Drives the plug-in page that defines a "registry value exists" condition. It edits hive, subkey,
 * value name, value type, comparison operator and value, then turns them into string properties on
 * an action. Properties must be set before CreateView, which binds the view to a fresh
 * RegistryValueConfiguration and fills it from an existing action or from defaults. Changes to
 * that configuration drive the page: a new value type refilters the operator list and swaps in a
 * matching value-type controller that shares the same configuration, and toggling the default
 * value locks the name and type. GenerateConfiguration writes everything back in the shape that
 * InitialiseControlsFromConfiguration reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CommonClasses;
using CommonDialogs;
using EMConditions.Registry.Helpers;
using EMConditions.Registry.Helpers.DecoratorPattern;
using EMConditions.Registry.Interfaces;
using EMConditions.Registry.Views;
using PlugInActions;
using PlugInActions.Interfaces;
using UEM;
using Action = UEM.Action;

namespace EMConditions.Registry.Controllers
{
    public class RegistryValueViewController : ViewEnabledStateController, IPlugInActionPage, IValidPage
    {
        #region fields
        private readonly ParentConsole m_ParentConsole;
        /// <summary>
        /// Created in CreateView and shared with every value-type controller, so edits on any panel
        /// land in this one object.
        /// </summary>
        private RegistryValueConfiguration _CurrentConfiguration;
        /// <summary>
        /// Holds the controller whose panel is currently shown. It is replaced by whatever
        /// AddValuePanelView returns.
        /// </summary>
        private IRegValueType _CurrentValueTypeView;
        /// <summary>
        /// Either an Action being edited or some other object. InitialiseControls falls back to
        /// defaults when it is not an Action.
        /// </summary>
        private object _Properties;
        private IRegistryValueView _View;

        private EMConditions.CommonController.IsCachedController m_IsCachedController;
        #endregion
        #region Constructors

        public RegistryValueViewController(ParentConsole parentConsole) { m_ParentConsole = parentConsole; }
        #endregion
        #region Properties

        #region IPlugInActionPage Members
        public string PageName { get { return Resources.RegistryValueExists; } }

        /// <summary>
        /// Returns null until CreateView has run and again after DestroyView.
        /// </summary>
        public UserControl View { get { return _View == null ? null : _View.View; } }

        public object Properties { set { _Properties = value; } }
        #endregion

        protected override bool ValueEnabled { set { _View.ValueEnabled = value; } }

        protected override bool ValueTypeEnabled
        {
            get
            {
                return base.ValueTypeEnabled;
            }
            set
            {
                // While the default value is in use, the value type stays locked whatever the base
                // controller asks for, because the default value is always treated as REG_SZ.
                _View.ValueTypeEnabled = _CurrentConfiguration.UseDefaultValue ? false : value;
            }
        }
        #endregion

        #region IPlugInActionPage Members

        /// <summary>
        /// The event is hooked before BindControls and InitialiseControls, so the values loaded
        /// there raise the same operator, value type and default-value handling as user edits.
        /// </summary>
        public void CreateView()
        {
            _View = new RegistryValueView();
            _CurrentConfiguration = new RegistryValueConfiguration();
            _CurrentConfiguration.PropertyChanged += CurrentConfigurationPropertyChanged;
            _View.BrowseRegistryButtonClickEvent += BrowseRegistryButtonClickEvent;
            BindControls();
            InitialiseControls();
            AddMainKeys();
            AddValueTypesItems();
        }

        public void DestroyView()
        {
            _CurrentConfiguration.PropertyChanged -= CurrentConfigurationPropertyChanged;
            _View.BrowseRegistryButtonClickEvent -= BrowseRegistryButtonClickEvent;
            _View = null;
        }

        #endregion

        #region IValidPage Members
        /// <summary>
        /// Validity is decided entirely by the configuration object, and this page adds no checks
        /// of its own.
        /// </summary>
        public bool Valid() { return _CurrentConfiguration.Valid; }

        public void CleanUpValidation() { }
        #endregion

        /// <summary>
        /// Needs a live view because it reads the cached checkbox, so it must run before
        /// DestroyView. Every property is written as a string.
        /// </summary>
        public void GenerateConfiguration(Action action)
        {
            action.Name = GenerateActionDisplayName(_CurrentConfiguration);
            action.ActionProperties.Add(CreateStringActionProperty("HiveName", _CurrentConfiguration.MainKey.ToString()));
            action.ActionProperties.Add(CreateStringActionProperty("KeyName", _CurrentConfiguration.SubKey));
            // The default value is stored as an empty name. InitialiseControlsFromConfiguration
            // turns an empty name back into UseDefaultValue.
            action.ActionProperties.Add(CreateStringActionProperty("ValueName", _CurrentConfiguration.ValueName.Equals(Resources.DefaultValueName, StringComparison.CurrentCultureIgnoreCase) ? string.Empty : _CurrentConfiguration.ValueName));
            action.ActionProperties.Add(CreateStringActionProperty("ValueType", _CurrentConfiguration.ValueType.ToString()));
            action.ActionProperties.Add(CreateStringActionProperty("Operator", _CurrentConfiguration.Operator.ToString()));
            switch (_CurrentConfiguration.ValueType)
            {
                case RegValueType.REG_BINARY:
                    action.ActionProperties.Add(CreateStringActionProperty("Value", _CurrentConfiguration.BinaryValue));
                    break;
                case RegValueType.REG_DWORD: 
                case RegValueType.REG_QWORD: 
                    action.ActionProperties.Add(CreateStringActionProperty("Value", _CurrentConfiguration.DwordQwordValue));
                    // DisplayBaseType is written only for DWORD and QWORD values, which is why the
                    // reader checks for it before parsing.
                    action.ActionProperties.Add(CreateStringActionProperty("DisplayBaseType", _CurrentConfiguration.Type.ToString()));
                    break;
                default:
                    action.ActionProperties.Add(CreateStringActionProperty("Value", _CurrentConfiguration.Value));
                    break;
            }


            // The checkbox is hidden outside the endpoint management console but is still read
            // here.
            action.IsCached = _View.IsCached.Checked ? IsCachedMode.On : IsCachedMode.Off;
        }
        #region private methods

        /// <summary>
        /// Lists every KeyType except None, in enum declaration order.
        /// </summary>
        private void AddMainKeys()
        {
            var dropDownData = new List<MainKeyDropDownData>();
            foreach (KeyType key in Enum.GetValues(typeof (KeyType)))
            {
                if (! key.Equals(KeyType.None))
                    dropDownData.Add(new MainKeyDropDownData(key));
            }
            _View.AddMainKeyItems(dropDownData.ToArray());
        }

        /// <summary>
        /// Replaces the comparison list and then makes sure the current operator is still one of
        /// its entries.
        /// </summary>
        private void AddOperatorItems(IEnumerable<ValueComparisonOperator> operators)
        {
            var dropDownData = new List<ValueComparisonDropDownData>();
            foreach (var comparisonOperator in operators)
            {
                dropDownData.Add(new ValueComparisonDropDownData(comparisonOperator));
            }
            _View.AddComparisonItems(dropDownData.ToArray());
            IsCurrentComparisonOperatorAllowed(dropDownData, _CurrentConfiguration);
        }

        private void AddValueTypesItems()
        {
            var dropDownData = new List<ValueTypeDropDownData>();
            foreach (RegValueType type in Enum.GetValues(typeof (RegValueType)))
            {
                if (!type.Equals(RegValueType.None))
                {
                     dropDownData.Add(new ValueTypeDropDownData(type));
                }
            }
            _View.AddValueTypeItems(dropDownData.ToArray());
        }

        private void BindControls()
        {
            _View.SubKeyDataBindings.Add("EditValue", _CurrentConfiguration, "SubKey", false, DataSourceUpdateMode.OnPropertyChanged);
            _View.ValueNameDataBindings.Add("EditValue", _CurrentConfiguration, "ValueName", false, DataSourceUpdateMode.OnPropertyChanged);
            _View.DefaultValueDataBinding.Add("EditValue", _CurrentConfiguration, "UseDefaultValue", false, DataSourceUpdateMode.OnPropertyChanged);
            _View.MainKeyDataBindings.Add(new MainKeyBinding("EditValue", _CurrentConfiguration, "MainKey", true, DataSourceUpdateMode.OnPropertyChanged));
            // The three custom binding classes are created with formatting enabled, so they can
            // translate between the enum values in the configuration and what the editors show.
            _View.ValueTypeDataBindings.Add(new ValueTypeBinding("EditValue", _CurrentConfiguration, "ValueType", true, DataSourceUpdateMode.OnPropertyChanged));
            _View.ComparisonDataBinding.Add(new ValueComparisonBinding("EditValue", _CurrentConfiguration, "Operator", true, DataSourceUpdateMode.OnPropertyChanged));
            // The cast succeeds only if the helper returns an Action or null. This is read from
            // _Properties, so Properties must already be set.
            var action = (Action)PropertyHelper.GetActionFromProperties(_Properties,true);
            if(m_ParentConsole == ParentConsole.EndpointManagement)
            {
                m_IsCachedController = new EMConditions.CommonController.IsCachedController(_View.IsCached, action);
            }
            else
            {
                _View.IsCached.Visible = false;
            }
            _View.ErrorProviderDataBinding = _CurrentConfiguration;
        }

        /// <summary>
        /// When several values are selected, each one is written into the same configuration in
        /// turn, so the last selection wins.
        /// </summary>
        private void BrowseRegistryButtonClickEvent(object sender, EventArgs e)
        {
            
                using( var controller = new RegistryBrowser.BrowseRegistryController())
            {
                // The browser is limited to the key set returned by
                // RegistryKeyTypes.UserTriggerKeys.
                controller.SetKeysToBrowse(RegistryKeyTypes.UserTriggerKeys());
                if( DialogResult.OK == controller.ShowDialog(_View.View))
                {
                    foreach (RegistryBrowser.RegistryKeyValue keyValue in controller.SelectedKeyValues)
                    {
                        SetKey(keyValue.Key, _CurrentConfiguration);
                        _CurrentConfiguration.ValueName = keyValue.ValueName;
                        // The value type is set before the value is converted, because
                        // ConvertRegistryBrowserValue chooses its conversion from
                        // configuration.ValueType.
                        _CurrentConfiguration.StringValueType = keyValue.ValueType;
                        _CurrentConfiguration.UseDefaultValue = keyValue.IsDefaultValue;
                        ConvertRegistryBrowserValue(keyValue.Value, _CurrentConfiguration);
                        // Chosen last, after the value fields are filled, because it looks at them
                        // to pick between Equal and Exist.
                        SetComparisonState(_CurrentConfiguration);
                    }
                }
            }
        }

        /// <summary>
        /// Converts a value as the registry browser supplies it into the form the configuration
        /// stores. DWORD and QWORD values arrive as hex and are stored as decimal strings. Binary
        /// data is stored as Base64.
        /// </summary>
        private static void ConvertRegistryBrowserValue(string value, RegistryValueConfiguration configuration)
        {
            switch (configuration.ValueType)
            {
                case RegValueType.REG_DWORD:
                case RegValueType.REG_QWORD:
                    configuration.DwordQwordValue = StringConversionFunctions.ConvertHexToDecimal(value, configuration.ValueType);
                    break;
                case RegValueType.REG_BINARY:
                    configuration.BinaryValue = StringConversionFunctions.ConvertStringToStringBase64(value);
                    break;
                case RegValueType.REG_MULTI_SZ:
                    // Trailing line breaks are removed and each Environment.NewLine becomes a bare
                    // newline, so "a\r\nb\r\n" is stored as "a\nb".
                    configuration.Value = value.TrimEnd('\r',  '\n').Replace(System.Environment.NewLine, "\n");
                    break;
                default:
                    configuration.Value = value;
                    break;
            }
        }

        private ActionProperty CreateStringActionProperty(string name, string value)
        {
            ActionProperty actionProperty = ActionProperty.ManufactureInstance();
            actionProperty.Name = name;
            actionProperty.PropertyType = "String";
            actionProperty.Value = value;
            return actionProperty;
        }

        /// <summary>
        /// Returns null for any other type, and HandleValueTypeOptionChange then keeps whatever
        /// panel is already shown.
        /// </summary>
        private IRegValueType CreateValueTypeView(RegValueType type)
        {
            switch (type)
            {
                case RegValueType.REG_SZ:
                    return new RegSzViewController(_CurrentConfiguration);
                case RegValueType.REG_EXPAND_SZ: 
                    return new RegExpandSzViewController(_CurrentConfiguration);
                case RegValueType.REG_MULTI_SZ: 
                    return new RegMultiSzViewController(_CurrentConfiguration);
                case RegValueType.REG_BINARY:
                    return new RegBinaryViewController(_CurrentConfiguration);
                case RegValueType.REG_DWORD:
                    return new RegDwordViewController(_CurrentConfiguration);
                case RegValueType.REG_QWORD:
                    return new RegQwordViewController(_CurrentConfiguration);
                default: return null;
            }
        }

        private void CurrentConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Operator")) 
                HandleOperatorOptionChange(_CurrentConfiguration.Operator);
            else if (e.PropertyName.Equals("ValueType")) 
                HandleValueTypeOptionChange(_CurrentConfiguration.ValueType);
            else if (e.PropertyName.Equals("UseDefaultValue")) 
                HandleUseDefaultOptionChange(_CurrentConfiguration.UseDefaultValue);

        }

        /// <summary>
        /// Any operator not listed here gives an empty action name.
        /// </summary>
        private string GenerateActionDisplayName(RegistryValueConfiguration configuration)
        {
            switch (configuration.Operator)
            {
                case ValueComparisonOperator.Exist:
                case ValueComparisonOperator.NotExist:
                    return GenerateActionDisplayNameWithOutValueField(configuration);
                case ValueComparisonOperator.ValueTypeExist:
                    return GenerateActionDisplayNameWithValueType(configuration);
                case ValueComparisonOperator.Equal:
                case ValueComparisonOperator.NotEqual:
                case ValueComparisonOperator.LessThan:
                case ValueComparisonOperator.LessThanOrEqual:
                case ValueComparisonOperator.GreaterThan:
                case ValueComparisonOperator.GreaterThanOrEqual:
                case ValueComparisonOperator.Contains:
                case ValueComparisonOperator.NotContains:
                    return GenerateActionDisplayNameWithValueField(configuration);
                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// Format C is used when there is no subkey and format D when there is one. Only D receives
        /// the subkey as a fourth argument.
        /// </summary>
        private string GenerateActionDisplayNameWithOutValueField(RegistryValueConfiguration configuration)
        {
            return string.IsNullOrEmpty(configuration.SubKey)
                ? string.Format(Resources.RegistryValueNameFormatC, configuration.ValueName,
                    ValueComparisonType.Description(configuration.Operator),
                    RegistryKeyTypes.Description(configuration.MainKey))
                : string.Format(Resources.RegistryValueNameFormatD, configuration.ValueName,
                    ValueComparisonType.Description(configuration.Operator),
                    RegistryKeyTypes.Description(configuration.MainKey), configuration.SubKey);
        }

        /// <summary>
        /// Formats A and B differ only in whether the subkey is passed. The value shown comes from
        /// GetDisplayValue, not the stored form.
        /// </summary>
        private string GenerateActionDisplayNameWithValueField(RegistryValueConfiguration configuration)
        {
            return string.IsNullOrEmpty(configuration.SubKey)
                ? string.Format(Resources.RegistryValueNameFormatA, configuration.ValueName,
                    ValueComparisonType.Description(configuration.Operator), GetDisplayValue(configuration),
                    RegistryKeyTypes.Description(configuration.MainKey))
                : string.Format(Resources.RegistryValueNameFormatB, configuration.ValueName,
                    ValueComparisonType.Description(configuration.Operator), GetDisplayValue(configuration),
                    RegistryKeyTypes.Description(configuration.MainKey), configuration.SubKey);
        }

        private string GenerateActionDisplayNameWithValueType(RegistryValueConfiguration configuration)
        {
            return string.IsNullOrEmpty(configuration.SubKey)
                ? string.Format(Resources.RegistryValueNameFormatE, configuration.ValueName, Resources.ValueType,
                    RegistryValueTypes.Description(configuration.ValueType), Resources.MustExist,
                    RegistryKeyTypes.Description(configuration.MainKey))
                : string.Format(Resources.RegistryValueNameFormatF, configuration.ValueName, Resources.ValueType,
                    RegistryValueTypes.Description(configuration.ValueType), Resources.MustExist,
                    RegistryKeyTypes.Description(configuration.MainKey), configuration.SubKey);
        }

        /// <summary>
        /// DWORD and QWORD values are stored in decimal and converted to hex only for display when
        /// the chosen base is Hexadecimal. A multi-string "a\nb" is shown as "a b".
        /// </summary>
        private string GetDisplayValue(RegistryValueConfiguration configuration)
        {
            switch (configuration.ValueType)
            {
                case RegValueType.REG_BINARY:
                    return configuration.BinaryValue;
                case RegValueType.REG_DWORD:
                case RegValueType.REG_QWORD:
                    return configuration.Type == BaseTypes.Hexadecimal
                               ? StringConversionFunctions.ConvertDecimalToHex(configuration.DwordQwordValue,
                                                                               configuration.ValueType)
                               : configuration.DwordQwordValue;
                case RegValueType.REG_MULTI_SZ:
                    return configuration.Value.Replace("\n", " ");
                default:
                    return configuration.Value;
            }
        }

        private void HandleUseDefaultOptionChange(bool option)
        {
            // Setting ValueType to REG_SZ raises a value type change, which refilters the
            // operators and shows the string panel.
            if (option)
            {
                _View.ValueNameEnabled = false;
                _View.ValueTypeEnabled = false;
                _CurrentConfiguration.ValueName = Resources.DefaultValueName;
                _CurrentConfiguration.ValueType = RegValueType.REG_SZ;
            }

            else
            {
                _View.ValueNameEnabled = true;
                // Reruns the operator handling so the base controller can reapply its enabled
                // states, now that the default-value lock no longer applies.
                HandleOperatorOptionChange(_CurrentConfiguration.Operator);
                // Clears the name only if it is still the default-value label, so a name the user
                // typed is kept.
                if (_CurrentConfiguration.ValueName.Equals(Resources.DefaultValueName, StringComparison.CurrentCultureIgnoreCase))
                    _CurrentConfiguration.ValueName = string.Empty;
            }
        }

        /// <summary>
        /// The operator list is rebuilt before the panel is swapped, so an operator the new type
        /// does not allow is already reset to Equal when the new controller reads it.
        /// </summary>
        private void HandleValueTypeOptionChange(RegValueType valueType)
        {
            switch (valueType)
            {
                case RegValueType.REG_SZ:
                case RegValueType.REG_EXPAND_SZ:
                    AddOperatorItems(ValueComparisonType.SzOperators);
                    break;
                case RegValueType.REG_MULTI_SZ:
                    AddOperatorItems(ValueComparisonType.MultiSzOperators);
                    break;
                case RegValueType.REG_BINARY:
                    AddOperatorItems(ValueComparisonType.BinaryOperators);
                    break;
                case RegValueType.REG_DWORD:
                case RegValueType.REG_QWORD:
                    AddOperatorItems(ValueComparisonType.DwordQwordOperators);
                    break;
                default:
                    AddOperatorItems(ValueComparisonType.AllOperators);
                    break;
            }

            var valueView = CreateValueTypeView(_CurrentConfiguration.ValueType);
            if (valueView != null)
                _CurrentValueTypeView = _View.AddValuePanelView(valueView, _CurrentValueTypeView);
        }

        /// <summary>
        /// Setting ValueType to REG_DWORD raises the value type change that shows the first value
        /// panel. Operator is set afterwards, so it is applied to the already filtered operator
        /// list.
        /// </summary>
        private void InitialiseControlFromDefaults(RegistryValueConfiguration configuration)
        {
            configuration.MainKey = KeyType.HKEY_LOCAL_MACHINE;
            configuration.SubKey = string.Empty;
            configuration.ValueName = string.Empty;
            configuration.ValueType = RegValueType.REG_DWORD;
            configuration.Value = string.Empty;
            configuration.DwordQwordValue = "0";
            configuration.BinaryValue = string.Empty;
            configuration.Operator = ValueComparisonOperator.Equal;
            //check box should be unchecked
            configuration.UseDefaultValue = false;
        }

        private void InitialiseControls()
        {
            if (_Properties as Action != null) 
                InitialiseControlsFromConfiguration(_Properties as Action, _CurrentConfiguration);
            else 
                InitialiseControlFromDefaults(_CurrentConfiguration);
        }

        /// <summary>
        /// Reads the action properties by the names GenerateConfiguration writes. A lookup that
        /// returns null for any of them except DisplayBaseType would fail here.
        /// </summary>
        private void InitialiseControlsFromConfiguration(Action action, RegistryValueConfiguration configuration)
        {
            configuration.StringMainKey = action.ActionProperties["HiveName"].Value;
            configuration.SubKey = action.ActionProperties["KeyName"].Value;
            configuration.ValueName = action.ActionProperties["ValueName"].Value;
            configuration.StringValueType = action.ActionProperties["ValueType"].Value;
            configuration.StringOperator = action.ActionProperties["Operator"].Value;
            if (action.ActionProperties["DisplayBaseType"] != null)
                configuration.Type = (BaseTypes) Enum.Parse(typeof (BaseTypes), action.ActionProperties["DisplayBaseType"].Value);

            // An empty stored value name means the default value, which mirrors how
            // GenerateConfiguration saves it.
            configuration.UseDefaultValue = String.IsNullOrEmpty(configuration.ValueName) ? true : false;

            switch (configuration.ValueType)
            {
                case RegValueType.REG_BINARY:
                    configuration.BinaryValue = action.ActionProperties["Value"].Value;
                    break;
                case RegValueType.REG_DWORD:
                case RegValueType.REG_QWORD:
                    configuration.DwordQwordValue = action.ActionProperties["Value"].Value;
                    break;
                default:
                    configuration.Value = action.ActionProperties["Value"].Value;
                    break;
            }
        }

        private void IsCurrentComparisonOperatorAllowed(IList<ValueComparisonDropDownData> items,
                                                        RegistryValueConfiguration configuration)
        {
            // Contains is given a fresh instance, so whether a match is found depends on how
            // ValueComparisonDropDownData defines equality.
            if (! items.Contains(new ValueComparisonDropDownData(configuration.Operator)))
                configuration.Operator = ValueComparisonOperator.Equal;
        }

        private void SetComparisonState(RegistryValueConfiguration configuration)
        {
            // All three value fields are checked, whatever the value type, so a value left in
            // another field can also lead to Equal.
            if (!string.IsNullOrEmpty(configuration.Value) || !string.IsNullOrEmpty(configuration.DwordQwordValue) || !String.IsNullOrEmpty(configuration.BinaryValue))
            {
                _CurrentConfiguration.Operator = ValueComparisonOperator.Equal;
            }
            else
            {
                _CurrentConfiguration.Operator = ValueComparisonOperator.Exist;
            }

        }

        /// <summary>
        /// "HKEY_CURRENT_USER\Software\X" gives main key "HKEY_CURRENT_USER" and subkey
        /// "Software\X". A key with no backslash leaves SubKey as it was.
        /// </summary>
        private void SetKey(string key, RegistryConditionConfiguration configuration)
        {
            String[] keys = key.Split('\\');
            configuration.StringMainKey = keys[0];
            if (keys.Length > 1)
                configuration.SubKey = key.Replace(string.Format("{0}\\", keys[0]), string.Empty);
        }

        #endregion
    }
}
