using System;
using System.Globalization;
using System.Text.RegularExpressions;
using ValroTro.Aom.Generic;

namespace AM.Dialogs
{
    /// <summary>
    /// Class to validate file names
    /// </summary>
    public static class FileNameFormatValidator
    {
        /// <summary>
        /// Check that a path is valid.
        /// </summary>
        /// <param name="path">Path to be checked</param>
        /// <param name="allowShortNamesWithWildcards">Allow wildcards in the file name</param>
        /// <returns>True if the format is valid; False if it is not</returns>
        public static bool IsValidFileName ( string path, bool allowShortNamesWithWildcards )
        {
            var val = false;

            if ( string.IsNullOrEmpty( path ) )
            {
                return false;
            }

            // Leading and trailing spaces are trimmed before matching, so " C:\a.exe " is judged
            // as "C:\a.exe".
            path = path.TrimStart ( ' ' );
            path = path.TrimEnd ( ' ' );

            val = path.Length > 0;

            if ( val )
            {
                //Driver Based path (x:\)
                //pattern should be (A:\qwerty\wer)(v62.51\slls.exe)(%PROGRAMFILES%\123.456)
                var regexPattern = @"([a-zA-Z]:)((\\[^\\/:?<>|]+)+)";

                if ( allowShortNamesWithWildcards )
                {
                    // With wildcards, '*' or '?' may stand for the drive letter, and '?' is
                    // allowed in the segments.
                    regexPattern = @"([a-zA-Z\*?]:)((\\[^\\/:<>|]+)+)";
                }

                // A double quote anywhere fails the path before any pattern is tried.
                val = !path.Contains ( "\"" );
                if ( val )
                {
                    // The forms are tried in order (drive, UNC, environment variable, then the
                    // wildcard-only form) and the first full match wins.
                    val = IsValidFileName ( path, regexPattern );
                    if ( !val )
                    {
                        //Network Based path (\\)
                        regexPattern = @"\\\\([^~!'#$^&()=+{}|;:',\[\]<>/]*)((\\[^\\/:?<>|]+)+)";
                        if ( allowShortNamesWithWildcards )
                        {
                            regexPattern = @"\\\\([^~!'#$^&()=+{}|;:',\[\]<>/]*)((\\[^\\/:<>|]+)+)";
                        }
                        val = IsValidFileName ( path, regexPattern );
                    }

                    if ( !val )
                    {
                        //Env Var filename (%)
                        regexPattern = @"((%[^%]+%)+)((\\[^\\/:?<>|]+)+)";
                        if ( allowShortNamesWithWildcards )
                        {
                            regexPattern = @"((%[^%]+%)+)((\\[^\\/:<>|]+)+)";
                        }
                        val = IsValidFileName(path, regexPattern);
                    }

                    if ( val == false )
                    {
                        //Kerberos name test (HTTP/*/*.domain.com@domain.com)
                        if ( allowShortNamesWithWildcards )
                        {
                            if ( path.Contains ( @"\" ) == false )
                            {
                                // The '.' here is unescaped and matches any character, so with
                                // wildcards nearly any backslash-free name of two or more
                                // characters passes.
                                regexPattern = @"([^/:<>|]*).([^/:<>|]*)";
                                val = IsValidFileName ( path, regexPattern );
                            }
                        }
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// Check that a path is valid.
        /// </summary>
        /// <param name="path">Path to be checked</param>
        /// <param name="supportedSelfElevationItems">Collection of SupportedSelfElevationItem's</param>
        /// <returns>True if the format is valid; False if it is not</returns>
        public static bool IsValidSelfElevationFileType(string path, SupportedSelfElevationItemCollection supportedSelfElevationItems)
        {
            if (supportedSelfElevationItems == null)
            {
                throw new ArgumentNullException("supportedSelfElevationItems");
            }

            var extensions = string.Empty;
            var ext = string.Empty;
            foreach (SupportedSelfElevationItem item in supportedSelfElevationItems)
            {
                ext = item.FileExtension.TrimStart('.');
                // Each extension becomes one alternation group, so "exe" and "bat" give
                // "(exe)|(bat)".
                ext = ext.Replace("(", @"\(").Replace(")", @")\");
                extensions += string.Format(CultureInfo.InvariantCulture, "({0})|", ext);
            }

            // Drops the trailing separator; with an empty collection the pattern becomes
            // "^.+\.()$", which only a name ending in a dot matches.
            extensions = extensions.TrimEnd('|');

            var regexPattern = string.Format(CultureInfo.InvariantCulture, @"^.+\.({0})$", extensions);

            // Extensions are compared without regard to case.
            return IsValidFileName(path, regexPattern, true);
        }

        /// <summary>
        /// Check that a path is valid.
        /// </summary>
        /// <param name="path">Path to be checked</param>
        /// <returns>True if the format is valid; False if it is not</returns>
        public static bool IsValidURMFileType(string path)
        {
            // The extension must come from this fixed list, compared without regard to case.
            var regexPattern = @"^.+\.((exe)|(vbs)|(vbe)|(wsf)|(js)|(msi)|(msp)|(bat)|(reg)|(cmd)|(ps1))$";

            var val = IsValidFileName(path, regexPattern, true);

            if ( val )
            {
                // A listed extension alone is not enough; the path must also pass the
                // wildcard-tolerant path check.
                val = IsValidFileName(path, true);
            }

            if ( !val )
            {
                //Env Var filename (%)
                regexPattern = @"((%[^%]+%)+)((\\[^\\/:<>|]+)+)";
                val = IsValidFileName(path, regexPattern);
            }

            if ( !val )
            {
                //Env Var filename (%)
                regexPattern = @"((%[^%]+%)+)$";
                // A path made only of environment variables, such as "%APP%", is accepted with no
                // extension.
                val = IsValidFileName(path, regexPattern);
            }

            // Any path ending in '*' is accepted, whatever the earlier checks returned.
            if ( path.EndsWith ( "*", StringComparison.Ordinal ) )
            {
                val = true;
            }

            return val;
        }

        // Validates that the whole path matches the pattern.
        private static bool IsValidFileName(string path, string regexPattern)
        {
            return IsValidFileName(path, regexPattern, false);
        }

        // Validates that the whole path matches the pattern.
        private static bool IsValidFileName(string path, string regexPattern, bool ignoreCase)
        {
            bool val;

            if (ignoreCase)
            {
                val = Regex.IsMatch(path, regexPattern, RegexOptions.IgnoreCase);
            }
            else
            {
                val = Regex.IsMatch(path, regexPattern);
            }

            if (val)
            {
                Match m;
                if (ignoreCase)
                {
                    m = Regex.Match(path, regexPattern, RegexOptions.IgnoreCase);
                }
                else
                {
                    m = Regex.Match(path, regexPattern);
                }

                // The first match must cover the whole path, because IsMatch alone accepts any
                // substring match.
                val = m.Value.Equals(path);
            }
            return val;
        }
    }
}
