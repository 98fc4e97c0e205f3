/*
 * Holds the data for one popup menu entry: its caption, id, click handler and whether it begins a
 * new group. The three-argument constructor leaves BegingGroup false, while the four-argument one
 * sets it. Every property stays writable after construction.
 */
namespace EMConsole.Helpers
{
    using DevExpress.XtraBars;

    public class PopupMenuItem
    {
        public PopupMenuItem(string caption, PopupMenuId id, ItemClickEventHandler clickHandler)
        {
            Caption = caption;
            Id = id;
            ClickHandler = clickHandler;
            BegingGroup = false;
        }

        public PopupMenuItem(string caption, PopupMenuId id, ItemClickEventHandler clickHandler, bool beginGroup)
        {
            Caption = caption;
            Id = id;
            ClickHandler = clickHandler;
            BegingGroup = beginGroup;
        }

        public bool BegingGroup { get; set; }
        public string Caption { get; set; }
        public ItemClickEventHandler ClickHandler { get; set; }
        public PopupMenuId Id { get; set; }
    }
}
