/*
 * Holds OS filter tokens as compile-time string constants.
 */
namespace AM.Dialogs
{
    public static class OSTypeFilterStrings
    {
        public const string OSType2008 = "2008";
        public const string OSType2012 = "2012";
        public const string OSType2016 = "2016";
        public const string OSType2019 = "2019";
        /// <summary>
        /// Constants may refer to ones declared further down, so this evaluates to
        /// "2008,W7,W8,2012,W10,2016,2019" with no spaces, which is not the same string as
        /// OSTypeAll.
        /// </summary>
        public const string OSTypeAllExpanded = OSType2008 + "," + OSTypeW7 + "," + OSTypeW8 + "," + OSType2012 + "," + OSTypeW10 +
                                                "," + OSType2016 + ","+OSType2019;
        public const string OSTypeAll = "All";

        public const string OSTypeW10 = "W10";
        public const string OSTypeW7 = "W7";
        public const string OSTypeW8 = "W8";
    }
}
