using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The no items message container.
    /// </summary>
    public sealed partial class NoItemsMessageContainer : STUserControl
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the class.
        /// </summary>
        public NoItemsMessageContainer()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [Localizable(true)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Text
        {
            get
            {
                return this.lblMessage.Text;
            }

            set
            {
                this.lblMessage.Text = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The hide.
        /// </summary>
        public new void Hide()
        {
            // Taken from base so the delegate does not call this new Hide and Invoke again.
            Action baseHide = base.Hide;
            // Invoke runs the delegate on the control's UI thread, so Hide can be called from a
            // worker thread. The control's handle must already exist.
            this.Invoke(
                (MethodInvoker)delegate
                    {
                        baseHide();
                        // Pushed behind its siblings so the hidden overlay does not sit above the
                        // content.
                        this.SendToBack();
                    });
        }

        /// <summary>
        /// The show.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <param name="centerTarget">
        /// The center target.
        /// </param>
        public void Show([Localizable(true)] string text, Control centerTarget)
        {
            // Positioning is skipped when there is no target or when the control fills its parent.
            if (centerTarget != null && this.Dock != DockStyle.Fill)
            {
                // Raises the minimum size to at least 200x80 and keeps any larger minimum already
                // set.
                this.MinimumSize = new Size(Math.Max(200, this.MinimumSize.Width), Math.Max(80, this.MinimumSize.Height));

                // Only the target's size is used, not its location. For a 500x300 target and
                // height 80, Top = 150 - 40 = 110.
                this.Top = (centerTarget.Height / 2) - (this.Height / 2);
                // 90% of the target's width: 500 gives 450.
                this.Width = Convert.ToInt32(centerTarget.Width * 0.9f);
                // This leaves an equal gap on each side: (500 - 450) / 2 = 25.
                this.Left = (centerTarget.Width - this.Width) / 2;

                // Anchored to the top only, with no left or right anchor, so the control stays
                // horizontally centered when the parent is resized.
                this.Anchor = AnchorStyles.Top;
            }

            this.Show(text);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The show.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        private void Show([Localizable(true)] string text)
        {
            // This runs without Invoke, so it must be called on the UI thread.
            this.Text = text;
            base.Show();
            // Paints immediately, before any long operation that follows on the UI thread.
            this.Refresh();
            // Brought in front of its siblings so the message covers the content.
            this.BringToFront();
        }

        #endregion
    }
}
