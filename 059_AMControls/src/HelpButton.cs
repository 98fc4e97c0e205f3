/*
 * A button fixed at 24 by 24 pixels that SetImage turns into a flat, borderless, icon-only control
 * that cannot take focus.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AM.Controls
{
    [ToolboxItem(true)]
    public sealed class HelpButton : SimpleButton
    {
        public HelpButton()
        {
            InitializeComponent();
        }

        public void SetImage(Image image)
        {
            // Clearing the style controller lets the button's own border, look-and-feel and
            // background settings below take effect.
            StyleController = null;
            ImageLocation = ImageLocation.MiddleCenter;
            Image = image;
            ButtonStyle = BorderStyles.UltraFlat;
            AllowFocus = false;
            MaximumSize = MinimumSize = Size = new Size(24, 24);

            LookAndFeel.UseDefaultLookAndFeel = false;
            LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            Appearance.BackColor = Color.Transparent;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            MaximumSize = MinimumSize = Size = new Size(24, 24);
            ResumeLayout(false);
        }
    }
}
