/*
 * Condition model for a registry value test. It holds the value name, its registry type and a
 * comparison operator. The entered data lives in separate text, binary and DWORD/QWORD fields,
 * together with the number base used to show DWORD/QWORD data. GetConfigurationError is called
 * from the base class's GetPropertyError and validates the DWORD/QWORD entry and the value name.
 * It stores the outcome in flags that feed ConfigurationValid and, through it, the inherited
 * Valid.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using System;

namespace EMConditions.Registry.Helpers
{
    public class RegistryValueConfiguration : RegistryConditionConfiguration
    {
        #region Fields
        /// <summary>
        /// Protected, so subclasses can also set it. It starts as true, so a model that has never
        /// been validated counts as valid.
        /// </summary>
        protected bool _ValueValid = true;

        private string _BinaryValue = string.Empty;
        private string _DwordQwordValue = string.Empty;
        private ValueComparisonOperator _Operator;
        /// <summary>
        /// The base used to show DwordQwordValue; DwordBinding and QwordBinding read it on every
        /// format and parse.
        /// </summary>
        private BaseTypes _Type;
        private bool _UseDefaultValue;
        private string _Value = string.Empty;
        private string _ValueName = string.Empty;
        private bool _ValueNameValid = true;
        private RegValueType _ValueType;
        #endregion

        #region Properties        
        public string BinaryValue 
        {
            get { return _BinaryValue; }
            set { SetProperty(@"BinaryValue", ref _BinaryValue, value); }
        }

        public string DwordQwordValue 
        {
            get { return _DwordQwordValue; }
            set { SetProperty(@"DwordQwordValue", ref _DwordQwordValue, value); }
        }

        public ValueComparisonOperator Operator 
        {
            get { return _Operator; }
            set { SetProperty(@"Operator", ref _Operator, value); }
        }

        public string StringOperator 
        {
            get 
            {
                return ValueComparisonType.Description(Operator);
            }

            set 
            {
                if (TryParse<ValueComparisonOperator>(value, out var valueComparisonType)) 
                {
                    Operator = valueComparisonType;
                }
            }
        }

        public string StringValueType 
        {
            get 
            {
                return RegistryValueTypes.Description(ValueType);
            }

            set 
            {
                // As with StringOperator, the setter takes an enum member name such as
                // 'REG_DWORD', while the getter returns the caption.
                if (TryParse<RegValueType>(value, out var regValueType)) 
                {
                    ValueType = regValueType;
                }
            }
        }

        public BaseTypes Type 
        {
            get { return _Type; }
            set { SetProperty(@"Type", ref _Type, value); }
        }

        public bool UseDefaultValue 
        {
            get { return _UseDefaultValue; }
            set { SetProperty(@"UseDefaultValue", ref _UseDefaultValue, value); }
        }

        public string Value 
        {
            get { return _Value; }
            set { SetProperty(@"Value", ref _Value, value); }
        }

        public string ValueName 
        {
            get { return _ValueName; }
            set { SetProperty(@"ValueName", ref _ValueName, value); }
        }

        public bool ValueNameValid => _ValueNameValid;

        public RegValueType ValueType
        {
            get { return _ValueType; }
            set { SetProperty(@"ValueType", ref _ValueType, value); }
        }

        public bool ValueValid => _ValueValid;

        protected override bool ConfigurationValid => ValueValid && ValueNameValid;
        #endregion

        #region Overrides
        protected override void GetConfigurationError(string propertyName, ErrorInfo info)
        {
            if (propertyName.Equals(@"DwordQwordValue", StringComparison.CurrentCultureIgnoreCase)) 
            {
                // Only decimal DWORD/QWORD entries are range-checked. In hexadecimal mode, the
                // masks limit input to 8 or 16 hex digits, which always fit. For any other base or
                // type, _ValueValid keeps its previous value.
                if (Type.Equals(BaseTypes.Decimal) &&
                        (ValueType.Equals(RegValueType.REG_DWORD) || ValueType.Equals(RegValueType.REG_QWORD))) 
                {
                    // Empty text is accepted. Example: '4294967296' fails uint parsing for a DWORD
                    // and gets the DWORD error, but the same text passes as a QWORD.
                    if (!string.IsNullOrEmpty(DwordQwordValue) && !StringConversionFunctions.CanConvertDecimalToHex(DwordQwordValue, ValueType)) 
                    {
                        info.ErrorText = ValueType.Equals(RegValueType.REG_DWORD) ? Resources.DecimalDwordError : Resources.DecimalQwordError;
                        _ValueValid = false;
                    }
                    else 
                    {
                        _ValueValid = true;
                    }
                }
            }

            if (propertyName.Equals(@"ValueName", StringComparison.CurrentCultureIgnoreCase)) 
            {
                // A value name is required unless the default value is the target. When
                // UseDefaultValue is true, an empty ValueName is accepted.
                if (!UseDefaultValue && string.IsNullOrEmpty(ValueName)) 
                {
                    info.ErrorText = Resources.ValueNameError;
                    _ValueNameValid = false;
                }
                else 
                {
                    _ValueNameValid = true;
                }
            }
        }
        #endregion
    }
}
