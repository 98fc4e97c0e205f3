// Stand-in for the DevExpress library (DevExpress.XtraEditors.Controls enumerations), written from the callers.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Undo, Redo, Delete, OK, Plus, Minus, Combo, SpinUp, SpinDown, SpinLeft, SpinRight, DropDown, Search, Clear, Separator }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, UserDefined, Style3D, Style3DHorz, StyleVert, Default, Radio31 }
    public enum TextEditStyles { Standard, HideTextEditor, DisableTextEditor }
    public enum PaintStyles { Default, Light }
    public enum StyleIndeterminate { Grayed, Inactive, InactiveChecked, Unchecked, Checked }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum CameraMenuItemVisibility { Auto, Always, Never }
    public enum ProgressViewStyle { Broken, Solid }
    public enum PictureStoreMode { Default, Image, ByteArray }
    public enum ResizeMode { Default, FrameResize, LiveResize }
    public enum ButtonsStyle { Default, Flat, HotFlat, UltraFlat, Office2003, Style3D, Simple }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }
    public enum ShowDropDown { Never, SingleClick, DoubleClick }
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter, AutoSearch }
    public enum TextEditStyle { Standard }
    public enum EditorButtonSkinElementNames { Default }
    public enum CheckBoxStyle { Default, Custom, SvgCheckBox1, SvgToggle1, SvgStar1, SvgStar2, SvgFlag1, SvgFlag2, SvgHeart1, SvgHeart2, SvgThumb1, SvgLock1, SvgLock2, SvgRadio1, SvgRadio2, SvgColorful1, SvgColorful2, SvgColorful3, SvgColorful4, SvgColorful5, SvgColorful6 }
    public enum HighlightedItemStyle { Default, SkinHighlight, SelectionOnly }
}
