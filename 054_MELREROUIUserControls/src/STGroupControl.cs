/*
 * Makes a GroupControl that takes its GroupStyle from STUserLookAndFeel.GroupStyle when it is
 * constructed. The shadowing property hides GroupStyle from the property grid, editor and
 * serializers, so the designer persists no GroupStyle value for this control.
 */
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STGroupControl : GroupControl
    {
        public STGroupControl()
        {
            GroupStyle = STUserLookAndFeel.GroupStyle;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
        public new GroupStyle GroupStyle
        {
            get { return base.GroupStyle; }
            set { base.GroupStyle = value; }
        }
    }
}
