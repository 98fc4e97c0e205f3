using System;
using AM.Language;

namespace AM.Utilities
{
    /// <summary>
    /// Checks the version bounds typed into metadata and web installation items: a version is
    /// one to four dot-separated numbers (0 to 65535), and an empty bound means "no bound".
    /// </summary>
    public static class VersionUtilities
    {
        /// <summary>
        /// True when the text is empty or a valid version; otherwise false, with the error phrase.
        /// </summary>
        public static bool ValidatePattern(string version, out Phrase error)
        {
            error = Phrase.Empty;
            if (string.IsNullOrWhiteSpace(version))
                return true;

            if (TryParse(version, out _))
                return true;

            error = Phrase.IncorrectVersionFormat;
            return false;
        }

        /// <summary>
        /// True when the minimum is not greater than the maximum. An empty or invalid bound is not
        /// compared (its own validation reports it), so it gives true.
        /// </summary>
        public static bool Compare(string minimum, string maximum)
        {
            Version min, max;
            if (!TryParse(minimum, out min) || !TryParse(maximum, out max))
                return true;
            return min.CompareTo(max) <= 0;
        }

        private static bool TryParse(string text, out Version version)
        {
            version = null;
            if (string.IsNullOrWhiteSpace(text))
                return false;

            string[] parts = text.Trim().Split('.');
            if (parts.Length < 1 || parts.Length > 4)
                return false;

            int[] numbers = new int[4];
            for (int i = 0; i < parts.Length; i++)
            {
                int value;
                if (!int.TryParse(parts[i], System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out value) || value > 65535)
                    return false;
                numbers[i] = value;
            }

            version = new Version(numbers[0], numbers[1], numbers[2], numbers[3]);
            return true;
        }
    }
}
