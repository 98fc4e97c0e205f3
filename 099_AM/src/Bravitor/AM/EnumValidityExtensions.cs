namespace Bravitor.AM
{
    /// <summary>
    /// value.IsValid() for the enums whose setters check their value, through the enum's Helpers
    /// class.
    /// </summary>
    internal static class EnumValidityExtensions
    {
        internal static bool IsValid(this URMGroupAction value)
        {
            return URMGroupActionHelpers.IsValid(value);
        }

        internal static bool IsValid(this URMPolicyType value)
        {
            return URMPolicyTypeHelpers.IsValid(value);
        }
    }
}
