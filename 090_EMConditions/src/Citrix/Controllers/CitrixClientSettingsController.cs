/*
 * Builds and runs the Citrix client settings wizard page, whose controls edit the properties of
 * the action held in the properties object. Properties must be set before CreateView: without them
 * no view is built. CreateView fills the combo lists, binds each control to an action property
 * through Bindings, shows stored "None" operators as "Any", and registers validation for the
 * version text. DestroyView does the reverse, storing "None" for operators left at "Any", and then
 * disposes the bindings and the view. The view, the bindings and the properties object are the
 * state these steps share.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;

using DevExpress.XtraEditors;

using EMConditions.Citrix.Views;
using EMConditions.Citrix.Helpers;
using EMConditions.Helpers;
using EMConditions.CommonController;

namespace EMConditions.Citrix.Controllers
{
    /// <summary>
    /// ValidPage supplies the AddEditor call used for version validation; IPlugInActionPage is the
    /// contract the wizard uses to create, show and destroy this page.
    /// </summary>
    class CitrixClientSettingsController : ValidPage, IPlugInActionPage
    {
        /// <summary>
        /// CitrixClientSettings Controller has a common parent console that is created
        /// when the Citrix Client Settings Controller is instantiated
        /// </summary>
        private readonly ParentConsole _ParentConsole;

        /// <summary>
        /// "Any" is both the default of the OS, type and operator combos and the value that means
        /// "no rule"; the enable logic and DestroyView compare against it.
        /// </summary>
        public const string Any = "Any";
        /// <summary>
        /// These names are the keys under which values are stored in the action's properties;
        /// CitrixClientSettings.SetText reads the same keys, so a change here changes what is
        /// stored and read.
        /// </summary>
        public const string ClientEncryption = "ClientEncryption";
        public const string ClientEncryptionOperator = "ClientEncryptionOperator";
        public const string ClientOS = "ClientOS";
        public const string ClientType = "ClientType";
        public const string ClientVersion = "ClientVersion";
        public const string ClientVersionOperator = "ClientVersionOperator";
        public const string NetScalerHostName = "NetScalerHostName";
        public const string NetScalerPolicies = "NetScalerPolicies";

        // Bindings object reference
        private Bindings _Bindings;

        // Misc. properties
        private object _Properties;

        // User interface 
        private CitrixClientSettingsView _View;

        // Controller for Is Cached checkbox
        private IsCachedController m_IsCachedController;

        // Variables
        readonly List<String> clientOSDefaults = 
            new List<String>() { Any, "Android", "BlackBerry", "BlackBerry Playbook", "DOS32", 
                "EPOC", "HTML5", "iOS", "Java", "Macintosh", "OS/2", "UNIX/Linux", "Windows", 
                "Windows CE", "Windows Mobile", "Windows Phone 8/WinRT" };
        /// <summary>
        /// Unlike the OS and type lists, the encryption list has no "Any" entry; its combo defaults
        /// to "Basic" in BindControls.
        /// </summary>
        readonly List<String> clientTypeDefaults = new List<String>() { Any, "Phone", "Tablet", "Other", "Unknown" };
        readonly List<String> clientEncryptionDefaults = new List<String>() { "Basic", "Logon Only", "RC5 (40 bit)", "RC5 (56 bit)", "RC5 (128 bit)" };

        /// <summary>
        /// The first entry is "Any" and the rest are description texts; the chosen text itself is
        /// what the bound operator property stores.
        /// </summary>
        readonly List<String> operators = 
            new List<String>() 
            {
                Any, 
                ConfigurationChoicesStrings.Description(ConditionChoices.Equal),          
                ConfigurationChoicesStrings.Description(ConditionChoices.NotEqual),       
                ConfigurationChoicesStrings.Description(ConditionChoices.LessThan),      
                ConfigurationChoicesStrings.Description(ConditionChoices.LessThanOrEqual),
                ConfigurationChoicesStrings.Description(ConditionChoices.GreaterThan),    
                ConfigurationChoicesStrings.Description(ConditionChoices.GreaterThanOrEqual) 
            };

        /// <summary>
        /// CitrixClientConditionsController
        /// </summary>
        public CitrixClientSettingsController(PlugInActions.ParentConsole parentConsole)
        {
            // Kept to decide in BindControls whether the IsCached checkbox is shown.
            this._ParentConsole = parentConsole;
        }

        #region IPlugInActionPage Members

        /// <summary>
        /// Create CitrixClientConditions View
        /// </summary>
        public void CreateView()
        {
            // With no properties, no view is built and View keeps returning null.
            if (_Properties != null)
            {
                _View = new CitrixClientSettingsView();

                // Load combo boxes
                LoadCombos();
                // Lists are loaded first so the combos hold their choices when binding assigns the
                // stored values.
                BindControls();

                UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(_Properties, true);
                if (action != null)
                {
                    // 'None' found for comparators, set to 'Any'
                    var tmpProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, ClientEncryptionOperator);
                    // Setting EditValue also goes through the handler BindComboControl attached,
                    // so the stored "None" is rewritten as "Any" while the page is open and put
                    // back to "None" in DestroyView.
                    if (ConditionChoices.None.ToString() == tmpProperty.Value)
                    {
                        _View.ClientEncryptionOperator.EditValue = Any;
                    }

                    tmpProperty = global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, ClientVersionOperator);
                    if (ConditionChoices.None.ToString() == tmpProperty.Value)
                    {
                        _View.ClientVersionOperator.EditValue = Any;
                    }
                }
                
                // Add custom validation
                AddCustomValidation();
            }
        }

        /// <summary>
        /// Destroys objects assoiciated with view i.e. disposes view and bindings objects
        /// and sets these to null.
        /// </summary>
        public void DestroyView()
        {
            // Relies on CreateView having built the view and bindings, since both are used and
            // disposed below.
            UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(_Properties, true);
            if (action != null)
            {
                // Set unset combos to 'none' so that these rules are not enforced
                if (Any == _View.ClientEncryptionOperator.EditValue.ToString())
                {
                    // For example, a version operator left at "Any" is stored as "None", which
                    // SetText in CitrixClientSettings skips when building the action name.
                    global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, ClientEncryptionOperator).Value = ConditionChoices.None.ToString();
                }
                
                if (Any == _View.ClientVersionOperator.EditValue.ToString())
                {
                    global::CommonClasses.PropertyHelper.CreateProperty(action.ActionProperties, ClientVersionOperator).Value = ConditionChoices.None.ToString();
                }
            }

            // After these lines View returns null until CreateView runs again.
            _Bindings.Dispose();
            _View.Dispose();
            _Bindings = null;
            _View = null;
        }

        /// <summary>
        /// SetPropertyObject, sets properties of this object
        /// </summary>
        public object Properties
        {
            set { _Properties = value; }
        }

        /// <summary>
        /// Gets the view/user interface control
        /// </summary>
        public UserControl View
        {
            get { return _View; }
        }

        /// <summary>
        /// Gets the page name
        /// </summary>
        public string PageName
        {
            get { return Citrix.CitrixClientSettingsPageTitle; }
        }
        #endregion

        #region ClientVersion Custom Controller

        /// <summary>
        /// Examples: "7.15" has only digits and dots and Version.TryParse accepts it, so it is
        /// valid; "7" fails TryParse, which needs at least two components; "7.*" takes the wildcard
        /// path and passes; an empty value is invalid.
        /// </summary>
        public static void ValidateVersion(object sender, ValidationArgs args)
        {
            BaseEdit editor = sender as BaseEdit;
            // A sender that is not a BaseEdit leaves args unchanged.
            if (editor == null)
            {
                return;
            }

            args.Valid = false;
            // A null EditValue casts to null and ends up invalid through the empty check.
            string str = (string)editor.EditValue;
            if (!String.IsNullOrEmpty(str))
            {
                if (IsOnlyDigitsAndDots(str))
                {
                    Version ver;
                    if (Version.TryParse(str, out ver))
                    {
                        args.Valid = true;
                    }
                }
                else
                {
                    args.Valid = IsValidWildcardVersionString(str);
                }
            }

            if (!args.Valid)
            {
                args.ErrorMessage = Citrix.CitrixClientVersionError;
            }
        }

        /// <summary>
        /// Char.IsDigit also accepts non-ASCII digits; Version.TryParse then decides whether such
        /// text is a version.
        /// </summary>
        private static bool IsOnlyDigitsAndDots(string versionStr)
        {
            foreach (char c in versionStr)
            {
                if (!(Char.IsDigit(c) || c == '.'))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the character set is checked here, so any mix of digits, dots and the listed
        /// wildcard characters is accepted.
        /// </summary>
        private static bool IsValidWildcardVersionString(string versionStr)
        {
            foreach (char c in versionStr)
            {
                if (!(Char.IsDigit(c) || c == '.' || IsWildcard(c)))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool IsWildcard(char ch)
        {
            // Wildcard characters according to https://en.wikipedia.org/wiki/Glob_(programming)
            return (ch == '*' || ch == '?' || ch == '!' || ch == '[' || ch == '-' || ch == ']');
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// AddCustomValidation
        /// </summary>
        private void AddCustomValidation()
        {
            // Ties the ClientVersion editor to ValidateVersion with the shared version error
            // message.
            base.AddEditor(_View.ClientVersion, ValidationType.Custom, Citrix.CitrixClientVersionError, ValidationOptions.None, ValidateVersion);
        }

        /// <summary>
        /// BindControls
        /// </summary>
        private void BindControls()
        {
            _Bindings = new Bindings();

            // The bindings need an action; without one this throws after _Bindings has already
            // been created.
            UEM.Action action = global::CommonClasses.PropertyHelper.GetActionFromProperties(_Properties, true);
            if (action == null)
            {
                throw new ApplicationException("Action was expected");
            }

            // IsCachedController is only created at the LOCATION console; elsewhere the checkbox
            // is hidden and m_IsCachedController stays null.
            if (this._ParentConsole == ParentConsole.LOCATION)
            {
                m_IsCachedController = new IsCachedController(_View.IsCached, action);
            }
            else
            {
                _View.IsCached.Visible = false;
            }

            // Each combo shows the stored value, or its default when the property is new: "Any"
            // for these four, "Basic" for encryption.
            _Bindings.BindComboControl(ClientOS, action, _View.ClientOS, Any);
            _Bindings.BindComboControl(ClientType, action, _View.ClientType, Any);
            _Bindings.BindComboControl(ClientEncryptionOperator, action, 
                _View.ClientEncryptionOperator, Any);
            _Bindings.BindComboControl(ClientVersionOperator, action, 
                _View.ClientVersionOperator, Any);
            _Bindings.BindComboControl(ClientEncryption, action, _View.ClientEncryption, "Basic");
            _Bindings.BindStringControl(NetScalerHostName, action, _View.NetScalerHostName);
            _Bindings.BindStringControl(ClientVersion, action, _View.ClientVersion);
            _Bindings.BindStringControl(NetScalerPolicies, action, _View.NetScalerSessionPolicies);

            // Attached after binding, so the initial enabled state is set explicitly just below
            // instead of by these handlers.
            this._View.ClientEncryptionOperator.SelectedIndexChanged += 
                new System.EventHandler(this.encOperator_SelectedIndexChanged);
            this._View.ClientVersionOperator.SelectedIndexChanged += 
                new System.EventHandler(this.clientVerOperator_SelectedIndexChanged);

            // A value editor is enabled only while its operator is not "Any"; a stored "None"
            // counts as not "Any" here.
            _View.ClientEncryption.Enabled = !(Any == _View.ClientEncryptionOperator.EditValue.ToString());
            _View.ClientVersion.Enabled = !(Any == _View.ClientVersionOperator.EditValue.ToString());
        }

        private void clientVerOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the version box in step with its operator each time the selection changes.
            _View.ClientVersion.Enabled = !(Any == _View.ClientVersionOperator.EditValue.ToString());
        }

        private void encOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same rule as above for the encryption level combo.
            _View.ClientEncryption.Enabled = !(Any == _View.ClientEncryptionOperator.EditValue.ToString());
        }

        /// <summary>
        /// method to load combos
        /// </summary>
        private void LoadCombos()
        {
            LoadOperators();
            LoadDefaults();
        }

        /// <summary>
        /// method to load default combo values
        /// </summary>
        private void LoadDefaults()
        {
            _View.ClientOS.Properties.Items.AddRange(clientOSDefaults);
            _View.ClientType.Properties.Items.AddRange(clientTypeDefaults);
            _View.ClientEncryption.Properties.Items.AddRange(clientEncryptionDefaults);
            // Cleared here; BindControls then fills these boxes from the stored values.
            _View.NetScalerHostName.Text = String.Empty;
            _View.NetScalerSessionPolicies.Text = String.Empty;
        }

        /// <summary>
        /// method to load combo operator list values
        /// </summary>
        private void LoadOperators()
        {
            // The same operator list fills both operator combos.
            _View.ClientEncryptionOperator.Properties.Items.AddRange(operators);
            _View.ClientVersionOperator.Properties.Items.AddRange(operators);
        }
        #endregion
    }
}
