using System;
using System.Text.RegularExpressions;

namespace AM.Utilities
{
    /// <summary>
    /// What a string being checked stands for; the dialogs pass these (or their numbers) with the
    /// text to validate.
    /// </summary>
    [Flags]
    public enum StringValidationFlags
    {
        None = 0,
        ValidateFileName = 1,
        ValidateFilePath = 2,
        ValidateFolderName = 4,
    }

    /// <summary>
    /// Checks the regular expressions users type into rule items (file and folder paths,
    /// arguments, URLs, device names) before they are stored, so an expression the agent could
    /// not compile never reaches it. The check compiles the expression; the message of a failure
    /// says what is wrong with it.
    /// </summary>
    public static class RegularExpressionInterop
    {
        /// <summary>The kind of item an expression is for.</summary>
        public enum NodeType
        {
            Any = 0,
            FileName = 1,
            FilePath = 3,
            FolderPath = 4,
        }

        public static bool ValidateRegularExpressionString(string expression, out string message)
        {
            return Validate(expression, RegexOptions.None, out message);
        }

        /// <summary>
        /// The number is the item kind of the caller (a NodeType or StringValidationFlags value,
        /// or the URL and device kinds); every kind is held to the same syntax.
        /// </summary>
        public static bool ValidateRegularExpressionString(string expression, int nodeType, out string message)
        {
            return Validate(expression, RegexOptions.None, out message);
        }

        public static bool ValidateRegularExpressionString(string expression, NodeType nodeType, out string message)
        {
            return ValidateRegularExpressionString(expression, (int)nodeType, out message);
        }

        public static bool ValidateRegularExpressionString(string expression, StringValidationFlags flags, out string message)
        {
            return ValidateRegularExpressionString(expression, (int)flags, out message);
        }

        public static bool ValidateRegularExpressionString(string expression, RegexOptions options, out string message)
        {
            return Validate(expression, options, out message);
        }

        private static bool Validate(string expression, RegexOptions options, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrEmpty(expression))
            {
                message = "The regular expression is empty.";
                return false;
            }

            try
            {
                new Regex(expression, options);
                return true;
            }
            catch (ArgumentException ex)
            {
                message = ex.Message;
                return false;
            }
        }
    }
}
