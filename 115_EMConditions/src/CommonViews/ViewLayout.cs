using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace EMConditions.CommonViews
{
    /// <summary>
    /// Lays the condition pages out the way all of them look: a bold title, a grey description
    /// under it, then one row per setting with its caption on the left.
    /// </summary>
    internal static class ViewLayout
    {
        internal const int Left = 13;
        internal const int CaptionWidth = 150;
        internal const int RowHeight = 30;
        internal const int EditWidth = 320;

        internal static LabelControl Title(Control owner, string name)
        {
            var label = new LabelControl();
            label.Name = name;
            label.Appearance.Font = new Font("Segoe UI", 12F, FontStyle.Bold);
            label.Location = new Point(Left, 3);
            label.Size = new Size(600, 21);
            owner.Controls.Add(label);
            return label;
        }

        internal static LabelControl Description(Control owner, string name, int top)
        {
            var label = new LabelControl();
            label.Name = name;
            label.Appearance.Font = new Font("Segoe UI", 9.75F);
            label.Appearance.ForeColor = Color.FromArgb(100, 100, 100);
            label.Location = new Point(Left, top);
            label.Size = new Size(616, 34);
            owner.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Adds a caption and an editor on the row at top, and returns the caption. The editor
        /// gets the standard width and height unless keepSize is set.
        /// </summary>
        internal static LabelControl Row(Control owner, string caption, Control editor, int top, bool keepSize = false)
        {
            var label = new LabelControl();
            label.Name = editor.Name + "Label";
            label.Text = caption;
            label.Location = new Point(Left, top + 3);
            label.Size = new Size(CaptionWidth - 8, 17);
            owner.Controls.Add(label);

            editor.Location = new Point(Left + CaptionWidth, top);
            if (!keepSize)
            {
                editor.Size = new Size(EditWidth, 22);
            }

            owner.Controls.Add(editor);
            return label;
        }

        /// <summary>
        /// Adds a control that needs no caption (a check box) on the row at top.
        /// </summary>
        internal static void Line(Control owner, Control control, int top)
        {
            control.Location = new Point(Left, top);
            control.Size = new Size(CaptionWidth + EditWidth, 22);
            owner.Controls.Add(control);
        }
    }
}
