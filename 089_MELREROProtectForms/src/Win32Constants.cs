namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// Windows message numbers the main form answers in its window procedure.
    /// </summary>
    internal static class Win32Constants
    {
        internal const int WmQueryEndSession = 0x0011;

        internal const int WmQueryOpen = 0x0013;
    }
}
