namespace AMConsole {
    internal static class Settings
    {
        internal static int MAX_DESCRIPTION_LENGTH = 255;
        internal static int MAX_RULE_LENGTH = 100;
    }
}
