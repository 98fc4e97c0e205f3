/*
 * Finds the first character in a string that XML markup treats as special, returning its index, or
 * -1 when there is none.
 */
namespace MELRERO.CustomPatch
{
    internal static class StringExtensions
    {
        private static readonly char[] _deliminators = { '<', '>', '&', '\'', '"' };

        internal static int GetIndexOfIllegalCharacters(this string suspect)
        {
            Core.Argument.NotNull(suspect, "suspect");

            return suspect.IndexOfAny(_deliminators);
        }
    }
}
