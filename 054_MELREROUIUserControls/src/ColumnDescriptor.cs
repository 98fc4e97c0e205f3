namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A grid column as the filter builder and the exporters see it: its caption and the property it shows.
    /// </summary>
    public sealed class ColumnDescriptor
    {
        public ColumnDescriptor(string caption, string fieldName)
        {
            Caption = caption;
            FieldName = fieldName;
        }

        public string Caption { get; }

        public string FieldName { get; }
    }
}
