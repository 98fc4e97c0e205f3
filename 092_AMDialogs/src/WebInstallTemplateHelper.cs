/*
 * Finds a default folder for installation templates, loads template files, merges one
 * configuration into another and unpacks a template's rule into a new configuration. The
 * constructor calls the static registry lookup and passes its result through the
 * DefaultTemplatePath setter. That setter falls back to a Templates folder on the executable's
 * drive when the lookup yields nothing. Load, Merge and Unpack share one error policy: any
 * exception is caught and its message is shown in a box captioned with a localized string unless
 * SuppressMessages is set. Failure is then reported as null or false instead of being rethrown.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using AM.Language;
using ValroTro.Aom;
using DevExpress.XtraEditors;
using Microsoft.Win32;

namespace AM.Dialogs
{
    /// <summary>
    /// The WebInstallTemplateHelper class is responsible for loading/merging AMTemplate files.
    /// </summary>
    public class WebInstallTemplateHelper
    {
        #region Fields

        /// <summary>
        /// The default template path.
        /// </summary>
        private string _defaultTemplatePath;

        /// <summary>
        /// Indicates whether error messages should be displayed.
        /// </summary>
        protected bool _suppressMessages = false;

        /// <summary>
        /// The language support.
        /// </summary>
        protected LanguageSupport _language = new LanguageSupport();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WebInstallTemplateHelper class.
        /// </summary>
        public WebInstallTemplateHelper()
        {
            // The registry lookup can return an empty string. Assigning through the property
            // rather than the field lets the setter replace that with the drive-root fallback, so
            // DefaultTemplatePath is never empty after construction.
            this.DefaultTemplatePath = GetDefaultTemplatePath();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the path for the default template location.
        /// </summary>
        /// <value>A string value representing the filepath of the default template location.</value>
        public string DefaultTemplatePath
        {
            get
            {
                return _defaultTemplatePath;
            }
            set
            {
                // Null and empty are treated alike, so setting the property to either restores the
                // fallback instead of leaving an empty path.
                if (string.IsNullOrEmpty(value))
                {
                    string root = Path.GetPathRoot(Application.ExecutablePath);
                    // GetPathRoot keeps the trailing separator of a drive root, so no separator is
                    // added here. An executable at C:\Apps\am.exe gives the root C:\ and a default
                    // path of C:\Templates.
                    _defaultTemplatePath = string.Format(CultureInfo.CurrentCulture, "{0}Templates", root);
                }
                else
                {
                    // Any non-empty value is stored unchanged; it is neither trimmed nor checked
                    // for existence.
                    _defaultTemplatePath = value;
                }
            }
        }

        /// <summary>
        ///  Gets or sets a value indicating whether error messages are suppressed or not.
        /// </summary>
        public bool SuppressMessages
        {
            get
            {
                return _suppressMessages;
            }
            set
            {
                // The flag is read at the moment of each failure, so changing it affects only
                // later Load, Merge and Unpack calls.
                _suppressMessages = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the default installation template location..
        /// </summary>
        /// <returns>A string value representing the default installation template location..</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinksDemands", Justification = "The code is not elevated by doing this.")]
        public static string GetDefaultTemplatePath()
        {
            // Stays empty if both registry values are missing or unreadable; the caller decides
            // what to use instead.
            string templatePath = string.Empty;

            // Any exception in this block is swallowed, for example a missing read permission or a
            // stored value that is not a string, so the lookup can fall through to the second
            // value.
            try
            {
                // Opens the key read-only from the machine-wide hive; OpenSubKey returns null when
                // the key does not exist.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ValroTro Technologies\Application Manager", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey);
                if (registryKey != null)
                {
                    // GetValue returns the supplied empty string when the value is absent. A
                    // non-string value makes the cast throw, which the catch below absorbs,
                    // leaving templatePath empty.
                    templatePath = (string)registryKey.GetValue("AMWebInstallationTemplatePath", string.Empty);
                    registryKey.Close();
                }

                registryKey.Close();
            }
            catch (Exception )
            {
            }

            // The second value is consulted only when the first gave nothing, so a non-empty
            // template-path value always takes precedence.
            if (string.IsNullOrEmpty(templatePath))
            {
                try
                {
                    RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ValroTro Technologies\Application Manager", RegistryKeyPermissionCheck.ReadSubTree, RegistryRights.ExecuteKey);
                    if (registryKey != null)
                    {
                        templatePath = (string)registryKey.GetValue("AMCommonAppDataPath", string.Empty);
                        registryKey.Close();
                    }
                    registryKey.Close();
                }
                catch (Exception )
                {
                }
            }

            // Empty when neither value supplied text; the constructor's property setter turns that
            // into the drive-root fallback.
            return templatePath;
        }

        /// <summary>
        /// Loads a template file.
        /// </summary>
        /// <param name="templateFilePath">The template file path.</param>
        /// <returns>The loaded template.</returns>
        public virtual Template Load(string templateFilePath)
        {
            // The instance is created before parsing; if parsing fails it is dropped and null is
            // returned instead.
            Template template = Template.ManufactureInstance();

            try
            {
                template.ParseXmlFromUrl(templateFilePath, true);
            }
            catch (Exception ex)
            {
                // Only the message box depends on this flag. The null return happens either way,
                // so callers must check for null even when the error was shown.
                if (!_suppressMessages)
                {
                    string caption = _language.GetString("TemplateImportLoadError");
                    XtraMessageBox.Show(ex.Message, caption);
                }
                return null;
            }

            return template;
        }

        /// <summary>
        /// Merges one configuration into another.
        /// </summary>
        /// <param name="currentConfig">The configuration being merged into.</param>
        /// <param name="templateConfig">The template configuration being merged from.</param>
        /// <returns>Returns true if the merge is successful.</returns>
        public virtual bool Merge(Configuration currentConfig, Configuration templateConfig)
        {
            bool retval = true;

            try
            {
                // The template configuration's XML is parsed into currentConfig with the Merge
                // verb, so currentConfig is changed in place and no new object is returned. A null
                // argument throws inside the try and is reported as a failed merge.
                currentConfig.ParseXml(templateConfig.Xml, true, AomParseVerb.Merge, true);
            }
            catch (Exception ex)
            {
                if (!_suppressMessages)
                {
                    string caption = _language.GetString("TemplateImportMergeError");
                    XtraMessageBox.Show(ex.Message, caption);
                }
                // Failure is signalled by false rather than by rethrowing the caught exception.
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Unpacks a template file into an installation configuration.
        /// </summary>
        /// <param name="amTemplate">The template to unpack.</param>
        /// <param name="currentRuleType">The rule type to extract from the template.</param>
        /// <param name="currentRuleKeyPath">The rule key path to use.</param>
        /// <returns>A new installation configuration.</returns>
        public virtual Configuration Unpack(Template amTemplate, Type currentRuleType, string currentRuleKeyPath)
        {
            // Created outside the try so that a null template still yields this empty
            // configuration rather than null.
            Configuration newConfiguration = Configuration.ManufactureInstance();

            try
            {
                // The configuration part is parsed first, then at most one rule is added. The type
                // test is exact equality, so a derived type, or any type other than the six
                // listed, adds no rule. In that case the result holds only the parsed
                // configuration.
                if (amTemplate != null)
                {
                    // Parse the configuration.
                    newConfiguration.ParseXml(amTemplate.Configuration.Xml);


                    // Parse based upon the rule type.
                    if (currentRuleType == typeof(GroupRule))
                    {
                        GroupRule tempControlGroupRule = GroupRule.ManufactureInstance();
                        tempControlGroupRule.ParseXml(amTemplate.Rule.Xml);  
                        // The name is set after parsing, so currentRuleKeyPath replaces whatever
                        // name the template's rule XML carried.
                        tempControlGroupRule.Name = currentRuleKeyPath;
                        GroupRuleDictionary tempControlGroupRuleDictionary = GroupRuleDictionary.ManufactureInstance();
                        tempControlGroupRuleDictionary.Add(tempControlGroupRule);
                        // Wrapping the single rule in a one-entry dictionary produces XML in the
                        // collection's own format. That XML is then parsed with the Merge verb
                        // into the new configuration's group rules.
                        newConfiguration.GroupRules.ParseXml(tempControlGroupRuleDictionary.Xml, AomParseVerb.Merge);                      
                    }
                    else if (currentRuleType == typeof(UserRule))
                    {
                        UserRule tempControlUserRule = UserRule.ManufactureInstance();
                        tempControlUserRule.ParseXml(amTemplate.Rule.Xml);
                        // Follows the same parse, rename, wrap and merge sequence as the group
                        // branch, applied to user rules.
                        tempControlUserRule.Name = currentRuleKeyPath;
                        UserRuleDictionary tempControlUserRuleDictionary = UserRuleDictionary.ManufactureInstance();
                        tempControlUserRuleDictionary.Add(tempControlUserRule);
                        newConfiguration.UserRules.ParseXml(tempControlUserRuleDictionary.Xml, AomParseVerb.Merge);                       
                    }
                    else if (currentRuleType == typeof(DeviceRule))
                    {
                        DeviceRule tempControlDeviceRule = DeviceRule.ManufactureInstance();
                        tempControlDeviceRule.ParseXml(amTemplate.Rule.Xml);
                        // Follows the same sequence for device rules; the key path again overrides
                        // the name from the template XML.
                        tempControlDeviceRule.Name = currentRuleKeyPath;
                        DeviceRuleDictionary tempControlDeviceRuleDictionary = DeviceRuleDictionary.ManufactureInstance();
                        tempControlDeviceRuleDictionary.Add(tempControlDeviceRule);
                        newConfiguration.DeviceRules.ParseXml(tempControlDeviceRuleDictionary.Xml, AomParseVerb.Merge);                       
                    }
                    else if (currentRuleType == typeof(CustomRule))
                    {
                        CustomRule tempControlCustomRule = CustomRule.ManufactureInstance();
                        tempControlCustomRule.ParseXml(amTemplate.Rule.Xml);
                        // Follows the same sequence for custom rules.
                        tempControlCustomRule.Name = currentRuleKeyPath;
                        CustomRuleDictionary tempControlCustomRuleDictionary = CustomRuleDictionary.ManufactureInstance();
                        tempControlCustomRuleDictionary.Add(tempControlCustomRule);
                        newConfiguration.CustomRules.ParseXml(tempControlCustomRuleDictionary.Xml, AomParseVerb.Merge);                        
                    }
                    else if (currentRuleType == typeof(ScriptedRule))
                    {
                        ScriptedRule tempControlScriptedRule = ScriptedRule.ManufactureInstance();
                        tempControlScriptedRule.ParseXml(amTemplate.Rule.Xml);
                        // Follows the same sequence for scripted rules.
                        tempControlScriptedRule.Name = currentRuleKeyPath;
                        ScriptedRuleDictionary tempControlScriptedRuleDictionary = ScriptedRuleDictionary.ManufactureInstance();
                        tempControlScriptedRuleDictionary.Add(tempControlScriptedRule);
                        newConfiguration.ScriptedRules.ParseXml(tempControlScriptedRuleDictionary.Xml, AomParseVerb.Merge);        
                    }
                    else if (currentRuleType == typeof(ProcessRule))
                    {
                        ProcessRule tempControlProcessRule = ProcessRule.ManufactureInstance();
                        tempControlProcessRule.ParseXml(amTemplate.Rule.Xml);
                        // Follows the same sequence for process rules, the last type checked; an
                        // unmatched type falls through with no rule added.
                        tempControlProcessRule.Name = currentRuleKeyPath;
                        ProcessRuleDictionary tempControlProcessRuleDictionary = ProcessRuleDictionary.ManufactureInstance();
                        tempControlProcessRuleDictionary.Add(tempControlProcessRule);
                        newConfiguration.ProcessRules.ParseXml(tempControlProcessRuleDictionary.Xml, AomParseVerb.Merge);        
                    }
                }
            }
            catch (Exception ex)
            {
                if (!_suppressMessages)
                {
                    string caption = _language.GetString("TemplateImportUnpackError");
                    XtraMessageBox.Show(ex.Message, caption);
                }
                // An exception from any step yields null. This differs from the empty
                // configuration returned for a null template, so callers can tell the two cases
                // apart.
                return null;
            }

            return newConfiguration;
        }

        #endregion
    }
}
