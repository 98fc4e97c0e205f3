namespace Seldavo.AM
{
    /// <summary>
    /// value.IsValid() for the enums whose setters check their value, through the enum's Helpers
    /// class.
    /// </summary>
    internal static class EnumValidityExtensions
    {
        internal static bool IsValid(this ControlPanelURMPolicy value)
        {
            return ControlPanelURMPolicyHelpers.IsValid(value);
        }

        internal static bool IsValid(this URMControlPanelConstant value)
        {
            return URMControlPanelConstantHelpers.IsValid(value);
        }
    }
}
