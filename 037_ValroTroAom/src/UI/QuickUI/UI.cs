namespace ValroTro.Aom.UI.QuickUI
{
    public delegate void DebuggingCallout(ValroTro.Aom.BranchManagement.Application app);

    /// <summary>
    /// The node type to be diplayed in the treeview
    /// </summary>
    public enum ApplicationNodeType
    {
        /// <summary>
        /// None is 0 and is used for a node with no displayed type.
        /// </summary>
        None,
        Application,
        Consumer,
        Provider
    }
}
