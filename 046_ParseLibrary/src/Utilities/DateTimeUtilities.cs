namespace ParseLibrary.Utilities
{
    /// <summary>
    /// The literal formats of dates and times in schema documents. The tokenizer reads a literal
    /// made of digits, 'T', ':' and '-' only, so the formats are the ISO 8601 ones built of those.
    /// </summary>
    public static class DateTimeUtilities
    {
        public const string DateFormat = "yyyy-MM-dd";
        public const string TimeFormat = "HH:mm:ss";
        public const string HoursMinutesFormat = "HH:mm";
        public const string DateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss";
    }
}
