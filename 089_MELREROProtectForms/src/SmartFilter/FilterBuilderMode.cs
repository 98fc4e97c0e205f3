namespace MELRERO.Protect.Forms.SmartFilter
{
    /// <summary>
    /// Why the smart filter builder is opened: to make a new filter or to edit a saved one.
    /// </summary>
    public enum FilterBuilderMode
    {
        New,
        Add = New,
        Edit
    }
}
