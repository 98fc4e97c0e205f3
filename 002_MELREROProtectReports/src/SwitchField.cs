namespace MELRERO.Protect.Reports
{
    /// <summary>
    /// A switch to control the multi-phased report.
    /// Example: switch{ printheader = true }; switch{printlines = true} switch{drawfooter = true} would be executed with one report run.
    /// </summary>
    internal sealed class SwitchField
    {
        // For each switch there is a key,value pair. So like the ini file there is a KeyName and a Value.
        private readonly string _key;
        private readonly string _value;

        /// <summary>
        /// Key and value are stored as given; neither is checked for null or empty.
        /// </summary>
        internal SwitchField(string key, string value)
        {
            _key = key;
            _value = value;
        }

        internal string Key
        {
            get { return _key; }
        }

        internal string Value
        {
            get { return _value; }
        }       
    }
}
