namespace EMConditions.Registry.Helpers
{
    /// <summary>
    /// The registry hive a condition reads. None is never offered as a choice.
    /// </summary>
    public enum KeyType
    {
        None,
        HKEY_CLASSES_ROOT,
        HKEY_CURRENT_USER,
        HKEY_LOCAL_MACHINE,
        HKEY_USERS,
        HKEY_CURRENT_CONFIG
    }

    /// <summary>
    /// How a registry key condition tests its key.
    /// </summary>
    public enum KeyComparisonOperator
    {
        None,
        Exist,
        NotExist,
        Contains
    }

    /// <summary>
    /// How a registry value condition tests its value. The first three need no value to compare
    /// with; the rest compare the stored value with the one entered.
    /// </summary>
    public enum ValueComparisonOperator
    {
        Exist,
        NotExist,
        ValueTypeExist,
        Equal,
        NotEqual,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual,
        Contains,
        NotContains
    }

    /// <summary>
    /// The registry value types a value condition can test. None is never offered as a choice.
    /// </summary>
    public enum RegValueType
    {
        None,
        REG_SZ,
        REG_EXPAND_SZ,
        REG_BINARY,
        REG_DWORD,
        REG_MULTI_SZ,
        REG_QWORD
    }

    /// <summary>
    /// The number base a DWORD or QWORD value is entered in. None is never offered as a choice.
    /// </summary>
    public enum BaseTypes
    {
        None,
        Hexadecimal,
        Decimal
    }
}
