/*
 * Provides the editor controllers for registry-key and registry-value conditions. The three
 * value-type controllers (binary, dword, expandable string) each create a view and keep it in step
 * with one shared RegistryValueConfiguration, through event handlers or WinForms data bindings.
 * Each re-runs the base-class HandleOperatorOptionChange whenever Operator changes.
 * RegistryKeyCondition and RegistryValueCondition are plug-in actions: GetDlgPages creates their
 * single page controller, and ActionComplete, which depends on that controller, writes its
 * settings into a new or existing Action when the dialog ends with OK. RegistryKeyViewController
 * is the key page; it builds its view, fills the drop-downs, binds them, loads an existing action
 * or defaults, and serialises the result as three string properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BinEdit;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using EMConditions.CommonController;
using EMConditions.Registry.Helpers;
using EMConditions.Registry.Helpers.DecoratorPattern;
using EMConditions.Registry.Interfaces;
using EMConditions.Registry.Views;
using PlugInActions;
using PlugInActions.Interfaces;
using RegistryBrowser;
using UIFramework;
using UIFramework.Help;
using UEM;
using UEM.Helpers;
using CommonClasses;
using Action = UEM.Action;

namespace EMConditions.Registry.Controllers
{
    public class RegBinaryViewController : ViewEnabledStateController, IRegValueType
    {
        /// <summary>
        /// Byte buffer edited by the hex view; it mirrors the Base64 text kept in BinaryValue in
        /// both directions.
        /// </summary>
        private readonly DynamicByteProvider _dynamicByteProvider;
        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegBinaryView _View;

        public RegBinaryViewController(RegistryValueConfiguration registryConfiguration)
        {
            _View = new binaryView();
            _RegistryConfiguration = registryConfiguration;

            // Runs once for the starting operator, because the PropertyChanged hook below only
            // reacts to later changes; _View must already exist since the ValueEnabled setter
            // writes to it.
            HandleOperatorOptionChange(_RegistryConfiguration.Operator);

            // BinaryValue is stored as text, and ConvertStringToBase64 turns it into the bytes
            // shown; DynamicByteProviderChanged performs the reverse step.
            _dynamicByteProvider = new DynamicByteProvider(StringConversionFunctions.ConvertStringToBase64(_RegistryConfiguration.BinaryValue));

            _View.BinEditByteProvider = _dynamicByteProvider;

            // These two hooks form the two-way sync: configuration changes refill the provider,
            // and provider edits rewrite the configuration.
            _RegistryConfiguration.PropertyChanged += RegistryConfigurationPropertyChanged;
            _dynamicByteProvider.Changed += DynamicByteProviderChanged;
        }

        /// <summary>
        /// The finalizer path does no work, because Dispose(bool) acts only when disposing is true.
        /// </summary>
        ~RegBinaryViewController()
        {
            Dispose(false);
        }

        protected override bool ValueEnabled
        {
            set { _View.EnabledState = value; }
        }

        public Control View
        {
            get { return _View.View; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unhooks from the shared configuration and the provider so that they stop calling into
        /// this controller, then disposes the hosted control.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _RegistryConfiguration.PropertyChanged -= RegistryConfigurationPropertyChanged;
                _dynamicByteProvider.Changed -= DynamicByteProviderChanged;
                _View.View.Dispose();
            }
        }

        /// <summary>
        /// Re-encodes the whole buffer on every edit; for example, bytes 01 02 become "AQI=".
        /// </summary>
        private void DynamicByteProviderChanged(object sender, EventArgs e)
        {
            _RegistryConfiguration.BinaryValue = Convert.ToBase64String(_dynamicByteProvider.Bytes.ToArray());
        }

        private void RegistryConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Operator"))
            {
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            }
            else if (e.PropertyName.Equals("BinaryValue"))
            {
                // The provider is refilled in place rather than replaced, because the view keeps a
                // reference to this same instance; Refresh then redraws it.
                _dynamicByteProvider.Bytes.Clear();
                _dynamicByteProvider.Bytes.AddRange(StringConversionFunctions.ConvertStringToBase64(_RegistryConfiguration.BinaryValue));
                _View.Refresh();
            }
        }
    }

    public class RegDwordViewController : ViewEnabledStateController, IRegValueType
    {
        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegDwordView _View;

        public RegDwordViewController(RegistryValueConfiguration registryConfiguration)
        {
            _View = new RegDwordView();
            // The base choices are added before the bindings below, so the bound Type value has
            // matching items.
            _View.AddRadioGroupItems();

            _RegistryConfiguration = registryConfiguration;

            HandleOperatorOptionChange(_RegistryConfiguration.Operator);

            _RegistryConfiguration.PropertyChanged += DwordValuesPropertyChanged;
            _View.BaseRadioGroupEditValueChanging += OnBaseRadioGroupEditValueChanging;

            // The stored value passes through ConvertQwordToDword before the editor binding first
            // reads it.
            _RegistryConfiguration.DwordQwordValue = StringConversionFunctions.ConvertQwordToDword(_RegistryConfiguration.DwordQwordValue);

            // DwordBinding formats between the editor and DwordQwordValue; OnPropertyChanged
            // writes each edit back immediately.
            _View.DwordEntryDataBindings.Add(new DwordBinding("EditValue", _RegistryConfiguration, "DwordQwordValue", true, DataSourceUpdateMode.OnPropertyChanged));
            _View.BaseRadioGroupDataBindings.Add("EditValue", _RegistryConfiguration, "Type", false, DataSourceUpdateMode.OnPropertyChanged);
            _View.ErrorProviderDataBinding = _RegistryConfiguration;

            // Setting None first makes the next assignment a real change, so the Type branch of
            // DwordValuesPropertyChanged applies the hexadecimal mask even when Type already held
            // Hexadecimal.
            _RegistryConfiguration.Type = BaseTypes.None;
            _RegistryConfiguration.Type = BaseTypes.Hexadecimal;
        }

        ~RegDwordViewController()
        {
            Dispose(false);
        }

        protected override bool ValueEnabled
        {
            set { _View.EnabledState = value; }
        }

        public Control View
        {
            get { return _View.View; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _RegistryConfiguration.PropertyChanged -= DwordValuesPropertyChanged;
                _View.BaseRadioGroupEditValueChanging -= OnBaseRadioGroupEditValueChanging;
                _View.View.Dispose();
            }
        }

        private void DwordValuesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Operator"))
            {
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            }
            else if (e.PropertyName.Equals("Type", StringComparison.CurrentCultureIgnoreCase))
            {
                switch (_RegistryConfiguration.Type)
                {
                    case BaseTypes.Hexadecimal:
                        _View.Mask = DwordEditorProperties.HexadecimalMaskProperties();
                        break;

                    case BaseTypes.Decimal:
                        _View.Mask = DwordEditorProperties.DecimalMaskProperties();
                        break;
                }
            }
        }

        /// <summary>
        /// While the configuration reports an invalid value, a switch of base is cancelled and the
        /// radio group keeps its current choice.
        /// </summary>
        private void OnBaseRadioGroupEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!_RegistryConfiguration.ValueValid)
            {
                e.Cancel = true;
            }
        }
    }

    public class RegExpandSzViewController : ViewEnabledStateController, IRegValueType
    {
        private readonly RegistryValueConfiguration _RegistryConfiguration;
        private readonly IRegExpandSzView _View;

        public RegExpandSzViewController(RegistryValueConfiguration registryConfiguration)
        {
            _View = new RegExpandView();
            _RegistryConfiguration = registryConfiguration;

            HandleOperatorOptionChange(_RegistryConfiguration.Operator);

            // Value is bound without formatting, and every edit is pushed to the configuration as
            // it happens.
            _View.ExpandStringEntryDataBindings.Add("EditValue", registryConfiguration, "Value", false, DataSourceUpdateMode.OnPropertyChanged);
            _RegistryConfiguration.PropertyChanged += RegistryConfigurationPropertyChanged;
        }

        ~RegExpandSzViewController()
        {
            Dispose(false);
        }

        protected override bool ValueEnabled
        {
            set { _View.EnabledState = value; }
        }

        public Control View
        {
            get { return _View.View; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                _RegistryConfiguration.PropertyChanged -= RegistryConfigurationPropertyChanged;
                _View.View.Dispose();
            }
        }

        /// <summary>
        /// Only Operator needs handling here, because the binding keeps Value in step.
        /// </summary>
        private void RegistryConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Operator"))
            {
                HandleOperatorOptionChange(_RegistryConfiguration.Operator);
            }
        }
    }

    /// <summary>
    /// Plug-in action for a registry-key condition; GetDlgPages must run before ActionComplete,
    /// since ActionComplete uses the controller it creates.
    /// </summary>
    [HelpLink(@"\EMClassic\Condition\RegistryKeyCondition")]
    [PlugInActionAttribute("UEM.Condition.RegistryKey", ActionTypeFlags.RegistryKeyCondition, 0, false, false)]
    public class RegistryKeyCondition : PlugInAction
    {
        /// <summary>
        /// Either an ActionBaseCollection when a new condition is added or an Action when one is
        /// edited; ActionComplete ignores any other type.
        /// </summary>
        private object _Properties;
        private RegistryKeyViewController _RegistryKeyViewController;

        public override string ActionCaption
        {
            get { return Resources.RegistryKeyExistsCaption; }
        }

        public override string ActionDescription
        {
            get { return Resources.RegistryKeyExistsDescription; }
        }

        public override System.Drawing.Image ActionImage
        {
            get { return Resources.Registry_Condition_16_n_p; }
        }

        public override string ActionName
        {
            get { return Resources.RegistryKeyExistsName; }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get { return Resources.Registry_Condition_16_n_p_inactive; }
        }

        public override object Properties
        {
            set { _Properties = value; }
        }

        /// <summary>
        /// When the result is not OK, nothing changes. In the collection case the collection is
        /// emptied, so it ends up holding just the new condition. In the Action case the old
        /// properties are cleared first, because GenerateConfiguration only adds entries.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                Action action = null;
                if (_Properties is ActionBaseCollection)
                {
                    var trigger = _Properties as ActionBaseCollection;
                    trigger.Clear();
                    action = Action.ManufactureInstance();
                    // The identifier matches the name given in PlugInActionAttribute.
                    action.Identifier = "UEM.Condition.RegistryKey";
                    _RegistryKeyViewController.GenerateConfiguration(action);
                    trigger.Add(action);
                }
                else if (_Properties is Action)
                {
                    action = _Properties as Action;
                    action.ActionProperties.Clear();
                    _RegistryKeyViewController.GenerateConfiguration(action);
                }
            }
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<IPlugInActionPage>();
            // A new controller is created on each call and replaces the earlier one; ParentConsole
            // decides whether the IsCached checkbox is used.
            _RegistryKeyViewController = new RegistryKeyViewController(ParentConsole);
            pages.Add(_RegistryKeyViewController);

            return pages;
        }

        protected override void Cleanup()
        {
        }

        protected override string GetHelpLink()
        {
            return @"\EMClassic\Action\SetRegistryKeyCondition";
        }
    }

    /// <summary>
    /// Dialog page for a registry-key condition. Properties should be set before CreateView,
    /// because BindControls and InitialiseControls read _Properties; CreateView must run before
    /// View returns a control or GenerateConfiguration can read the checkbox.
    /// </summary>
    public class RegistryKeyViewController : IPlugInActionPage
    {
        private readonly ParentConsole m_ParentConsole;
        private RegistryKeyConfiguration _CurrentConfiguration;
        private object _Properties;
        private IRegistryKeyView _View;
        /// <summary>
        /// Created only for the Endpoint console; otherwise it stays null.
        /// </summary>
        private IsCachedController m_IsCachedController; 

        public RegistryKeyViewController(ParentConsole parentConsole)
        {
            m_ParentConsole = parentConsole;
        }

        public string PageName
        {
            get { return Resources.RegistryKeyExists; }
        }

        /// <summary>
        /// Returns null before CreateView and after DestroyView.
        /// </summary>
        public UserControl View
        {
            get
            {
                if (_View == null)
                {
                    return null;
                }
                return _View.View;
            }
        }

        public object Properties
        {
            set { _Properties = value; }
        }

        /// <summary>
        /// The drop-downs are filled before binding so that bound values have matching items.
        /// Initial values are set last so they reach the controls that are already bound.
        /// </summary>
        public void CreateView()
        {
            _View = new RegistryKeyView();
            _CurrentConfiguration = new RegistryKeyConfiguration();

            _View.BrowseRegistryButtonClickEvent += BrowseRegistryButtonClickEvent;

            AddConditionItems();
            AddMainKeys();
            BindControls();
            InitialiseControls();
        }

        /// <summary>
        /// Unhooks the browse button and drops the view, so View returns null afterwards;
        /// _CurrentConfiguration is kept.
        /// </summary>
        public void DestroyView()
        {
            _View.BrowseRegistryButtonClickEvent -= BrowseRegistryButtonClickEvent;
            _View = null;
        }

        /// <summary>
        /// Adds Operator, HiveName and KeyName as String properties, which
        /// InitialiseControlsFromConfiguration reads back. For example, Exist, HKEY_LOCAL_MACHINE
        /// and "Software" are stored as "Exist", "HKEY_LOCAL_MACHINE" and "Software". The caller
        /// clears old properties first.
        /// </summary>
        public void GenerateConfiguration(Action action)
        {
            action.Name = GenerateActionDisplayName(_CurrentConfiguration);
            action.ActionProperties.Add(CreateStringActionProperty("Operator", _CurrentConfiguration.Condition.ToString()));
            action.ActionProperties.Add(CreateStringActionProperty("HiveName", _CurrentConfiguration.MainKey.ToString()));
            action.ActionProperties.Add(CreateStringActionProperty("KeyName", _CurrentConfiguration.SubKey));

            // The checkbox is read directly, also when BindControls has hidden it for a console
            // other than Endpoint.
            action.IsCached = _View.IsCached.Checked ? IsCachedMode.On : IsCachedMode.Off; 
        }

        /// <summary>
        /// Lists every KeyComparisonOperator except None, in enum order.
        /// </summary>
        private void AddConditionItems()
        {
            var dropDownData = new List<KeyComparisonDropDownData>();

            foreach (KeyComparisonOperator item in Enum.GetValues(typeof(KeyComparisonOperator)))
            {
                if (!item.Equals(KeyComparisonOperator.None))
                {
                    dropDownData.Add(new KeyComparisonDropDownData(item));
                }
            }

            _View.AddConditionItems(dropDownData.ToArray());
        }

        /// <summary>
        /// Lists every KeyType except None, in enum order.
        /// </summary>
        private void AddMainKeys()
        {
            var dropDownData = new List<MainKeyDropDownData>();

            foreach (KeyType item in Enum.GetValues(typeof(KeyType)))
            {
                if (!item.Equals(KeyType.None))
                {
                    dropDownData.Add(new MainKeyDropDownData(item));
                }
            }

            _View.AddMainKeyItems(dropDownData.ToArray());
        }

        private void BindControls()
        {
            _View.ConditionDataBindings.Add(new KeyComparisonBinding("EditValue", _CurrentConfiguration, "Condition", true, DataSourceUpdateMode.OnPropertyChanged));
            _View.MainKeyDataBindings.Add(new MainKeyBinding("EditValue", _CurrentConfiguration, "MainKey", true, DataSourceUpdateMode.OnPropertyChanged));
            _View.SubKeyDataBindings.Add("EditValue", _CurrentConfiguration, "SubKey", false, DataSourceUpdateMode.OnPropertyChanged);
                  
            // The action resolved from _Properties is used only by IsCachedController on the
            // Endpoint console.
            Action action = PropertyHelper.GetActionFromProperties(_Properties, true);

            if (m_ParentConsole == ParentConsole.Endpoint)
            {
                m_IsCachedController = new IsCachedController(_View.IsCached, action);
            }
            else
            {
                _View.IsCached.Visible = false; 
            }          
        }

        /// <summary>
        /// The browser is limited to UserTriggerKeys. Each selected key is applied in turn to the
        /// same configuration, so with several selections the last one wins.
        /// </summary>
        private void BrowseRegistryButtonClickEvent(object sender, EventArgs e)
        {
            using (var screen = new BrowseRegistryController())
            {
                screen.SetKeysToBrowse(RegistryKeyTypes.UserTriggerKeys());
                if (DialogResult.OK == screen.ShowDialog(_View.View))
                {
                    foreach (string item in screen.SelectedKeys)
                    {
                        SetKey(item, _CurrentConfiguration);
                    }
                }
            }
        }

        private ActionProperty CreateStringActionProperty(string name, string value)
        {
            var actionProperty = ActionProperty.ManufactureInstance();
            actionProperty.Name = name;
            actionProperty.PropertyType = "String";
            actionProperty.Value = value;

            return actionProperty;
        }

        /// <summary>
        /// Without a subkey, format A uses the hive and the lowercased condition text; otherwise
        /// format B inserts the subkey as well. GenerateConfiguration passes _CurrentConfiguration,
        /// so the check and the values come from the same object.
        /// </summary>
        private string GenerateActionDisplayName(RegistryKeyConfiguration configuration)
        {
            if (string.IsNullOrEmpty(_CurrentConfiguration.SubKey))
            {
                return string.Format(Resources.RegistryKeyNameFormatA, configuration.MainKey, KeyComparisonType.Description(configuration.Condition).ToLower());
            }

            return string.Format(Resources.RegistryKeyNameFormatB, configuration.MainKey, configuration.SubKey, KeyComparisonType.Description(configuration.Condition).ToLower());
        }

        /// <summary>
        /// Defaults for a new condition; the empty subkey means its display name uses format A.
        /// </summary>
        private void InitialiseControlFromDefaults()
        {
            _CurrentConfiguration.Condition = KeyComparisonOperator.Exist;
            _CurrentConfiguration.MainKey = KeyType.HKEY_LOCAL_MACHINE;
            _CurrentConfiguration.SubKey = string.Empty;
        }

        private void InitialiseControls()
        {
            if (_Properties is Action)
            {
                InitialiseControlsFromConfiguration(_Properties as Action);
            }
            else
            {
                InitialiseControlFromDefaults();
            }
        }

        /// <summary>
        /// Fills the configuration from the three properties written by GenerateConfiguration,
        /// through the string forms of condition and hive.
        /// </summary>
        private void InitialiseControlsFromConfiguration(Action action)
        {
            _CurrentConfiguration.StringCondition = action.ActionProperties["Operator"].Value;
            _CurrentConfiguration.StringMainKey = action.ActionProperties["HiveName"].Value;
            _CurrentConfiguration.SubKey = action.ActionProperties["KeyName"].Value;
        }

        /// <summary>
        /// For example, "HKEY_CURRENT_USER\Software\X" gives hive "HKEY_CURRENT_USER" and subkey
        /// "Software\X". A bare hive such as "HKEY_LOCAL_MACHINE" sets only the hive and leaves the
        /// previous subkey unchanged.
        /// </summary>
        private void SetKey(string key, RegistryConditionConfiguration configuration)
        {
            var split = key.Split('\\');
            configuration.StringMainKey = split[0];
            if (split.Length > 1)
            {
                configuration.SubKey = key.Replace(string.Format(@"{0}\", split[0]), string.Empty);
            }
        }
    }

    /// <summary>
    /// Plug-in action for a registry-value condition; it follows the same page and OK flow as
    /// RegistryKeyCondition but uses RegistryValueViewController.
    /// </summary>
    [HelpLink(@"\EMClassic\Condition\RegistryValueCondition")]
    [PlugInActionAttribute("UEM.Condition.RegistryValue", ActionTypeFlags.RegistryValueCondition, 1, false, false)]
    public class RegistryValueCondition : PlugInAction
    {
        private object _Properties;
        private RegistryValueViewController _RegistryValueViewController;

        public override string ActionCaption
        {
            get { return Resources.RegistryValueExistsCaption; }
        }

        public override string ActionDescription
        {
            get { return Resources.RegistryValueExistsDescription; }
        }

        public override System.Drawing.Image ActionImage
        {
            get { return Resources.Registry_Condition_16_n_p; }
        }

        public override string ActionName
        {
            get { return Resources.RegistryValueExistsName; }
        }

        public override System.Drawing.Image DisabledActionImage
        {
            get { return Resources.Registry_Condition_16_n_p_inactive; }
        }

        public override object Properties
        {
            set { _Properties = value; }
        }

        /// <summary>
        /// On OK, it either replaces the collection content with one new action or clears and
        /// regenerates the properties of the edited action; other results change nothing.
        /// </summary>
        public override void ActionComplete(DialogResult result)
        {
            if (result == DialogResult.OK)
            {
                if (_Properties is ActionBaseCollection)
                {
                    var trigger = _Properties as ActionBaseCollection;
                    trigger.Clear();
                    var action = Action.ManufactureInstance();
                    action.Identifier = "UEM.Condition.RegistryValue";
                    _RegistryValueViewController.GenerateConfiguration(action);
                    trigger.Add(action);
                }
                else if (_Properties is Action)
                {
                    var action = _Properties as Action;
                    action.ActionProperties.Clear();
                    _RegistryValueViewController.GenerateConfiguration(action);
                }
            }
        }

        public override IList<IPlugInActionPage> GetDlgPages()
        {
            var pages = new List<IPlugInActionPage>();

            // Must run before ActionComplete, which uses this field.
            _RegistryValueViewController = new RegistryValueViewController(ParentConsole);

            pages.Add(_RegistryValueViewController);

            return pages;
        }

        protected override void Cleanup()
        {
        }

        protected override string GetHelpLink()
        {
            return @"\EMClassic\Action\SetRegistryValueCondition";
        }
    }
}
