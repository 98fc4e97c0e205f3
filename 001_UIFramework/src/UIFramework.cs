using DevExpress.XtraTreeList.Nodes;

namespace UIFramework
{
	/// <summary>
	/// Delegate for the IsTreeListNodeEnabled.
	/// </summary>
	public delegate bool IsTreeListNodeEnabled(TreeListNode treeListNode);

	/// <summary>
	/// Designate to list item skin.
	/// </summary>
	public enum ListItemSkin
	{
		/// <summary>
		/// Orange is the first member, so it is the default value of the enum.
		/// </summary>
		Orange,
		Green
	}
}
