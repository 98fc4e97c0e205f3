/*
 * Base model for a registry condition: a root key and a subkey path. It raises change
 * notifications through SetProperty and reports errors to DevExpress through IDXDataErrorInfo. The
 * error provider calls GetPropertyError for each property. That call sets the error text, records
 * whether the subkey is valid, and then passes the same property name to GetConfigurationError so
 * subclasses can add their own checks. Valid therefore reflects the most recent validation calls,
 * not a fresh check of the current values.
 */
using System;
using System.Text.RegularExpressions;

using DevExpress.XtraEditors.DXErrorProvider;

using GroupPolicy.Helper;

namespace EMConditions.Registry.Helpers
{
    public class RegistryConditionConfiguration : NotifyPropertyChanged, IDXDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// Matches two or more backslashes in a row. A subkey that contains a doubled separator is
        /// rejected, while single separators pass.
        /// </summary>
        readonly Regex _subKeyValidation = new Regex(@"[\\]{2,}", RegexOptions.Compiled);

        private KeyType _MainKey;
        private string _SubKey = string.Empty;
        private bool _SubKeyValid = true;
        #endregion

        #region IDXDataErrorInfo
        public void GetError(ErrorInfo info)
        {
        }

        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName.Equals(@"SubKey", StringComparison.CurrentCultureIgnoreCase))
            {
                if (_subKeyValidation.IsMatch(SubKey))
                {
                    info.ErrorText = Resources.SubKeyError;
                    _SubKeyValid = false;
                }
                else
                {
                    _SubKeyValid = true;
                }
            }

            GetConfigurationError(propertyName, info);
        }
        #endregion

        #region Properties
        public KeyType MainKey 
        {
            get { return _MainKey; }
            set { SetProperty(@"MainKey", ref _MainKey, value); }
        }

        public string StringMainKey 
        {
            get 
            {
                return RegistryKeyTypes.Description(MainKey);
            }

            set 
            {
                // The setter expects an enum member name such as 'HKEY_USERS', not the caption the
                // getter returns. Text that does not parse leaves MainKey unchanged.
                if (TryParse<KeyType>(value, out var regValueType)) 
                {
                    MainKey = regValueType;
                }
            }
        }

        public string SubKey 
        {
            get { return _SubKey; }
            set { SetProperty(@"SubKey", ref _SubKey, value); }
        }

        public bool Valid => _SubKeyValid && ConfigurationValid;

        protected virtual bool ConfigurationValid => true;
        #endregion

        #region Protected
        protected virtual void GetConfigurationError(string propertyName, ErrorInfo info) { }

        protected bool TryParse<T>(string value, out T parsedValue) where T : struct, IConvertible
        {
            try 
            {
                // Enum.Parse is case-sensitive here. A name that does not match throws
                // ArgumentException, which is turned into default(T) and a false result.
                parsedValue = (T)Enum.Parse(typeof(T), value);
            }
            catch (ArgumentException)
            {
                parsedValue = default(T);
                return false;
            }

            return true;
        }
        #endregion
    }
}
