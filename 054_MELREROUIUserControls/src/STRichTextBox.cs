using System;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// A rich text box control.
    /// </summary>
    [ToolboxItem(true)]
    public sealed class STRichTextBox : System.Windows.Forms.RichTextBox
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="STRichTextBox"/> class.
        /// </summary>
        public STRichTextBox()
        {
            // Styles the box immediately so it matches the active skin before the first
            // style-changed event arrives.
            TryToMatchDevExpressStyle();
            // The handler is on a static look-and-feel object, so it keeps this control alive
            // until Dispose unsubscribes it.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Applies the read-only style.
        /// </summary>
        public void ApplyReadOnlyStyle()
        {
            BorderStyle = BorderStyle.None;
            ReadOnly = true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing on every Dispose call, including finalization, prevents the static
            // event from rooting a disposed control.
            UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            base.Dispose(disposing);
        }

        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e)
        {
            TryToMatchDevExpressStyle();
        }

        /// <summary>
        /// Recomputes colours and font from the current skin; the designer is skipped to avoid
        /// serializing skin-derived values.
        /// </summary>
        private void TryToMatchDevExpressStyle()
        {
            if (ControlExtensions.IsActuallyDesignMode())
            {
                return;
            }
            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel);
            SkinColors cols = skin.Colors;
            ForeColor = cols.GetColor(CommonColors.WindowText);
            BackColor = cols.GetColor(CommonColors.Window);
            // A new font instance is created on every style change.
            Font = STUserLookAndFeel.CreateDefaultFontInstance();
        }
        #endregion
    }
}
