namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// The longest names the console accepts for the items the user renames.
    /// </summary>
    internal static class NameLengths
    {
        internal const int Max255 = 255;
    }
}
