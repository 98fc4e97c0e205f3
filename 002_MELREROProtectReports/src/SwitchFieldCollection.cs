namespace MELRERO.Protect.Reports
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// A collection of switch fields to control the report.
    /// </summary>
    internal sealed class SwitchFieldCollection : Collection<SwitchField>
    {
        /// <summary>
        /// Duplicate keys are kept as separate entries in insertion order.
        /// </summary>
        internal void Add(string key, string value)
        {
            this.Items.Add(new SwitchField(key, value));
        }
    }
}
