using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STTextBox : TextEdit
    {
        #region Constructors

        public STTextBox()
        {
            // Lets a skin switch re-apply the read-only look.
            LookAndFeel.StyleChanged += LookAndFeelStyleChanged;
        }

        #endregion

        #region Public Events

        public new event EventHandler TextChanged
        {
            // Subscribers actually receive EditValueChanged, which fires when the editor's value
            // changes.
            add => base.EditValueChanged += value;
            remove => base.EditValueChanged -= value;
        }

        #endregion

        #region Public Properties        

        public int MaxLength
        {
            get => Properties.MaxLength;
            set => Properties.MaxLength = value;
        }

        public bool UseSystemPasswordChar
        {
            get => Properties.UseSystemPasswordChar;
            set => Properties.UseSystemPasswordChar = value;
        }

        #endregion

        #region Private Fields

        private bool _useReadOnly;

        #endregion

        #region Public Methods

        /// <summary>
        /// Applies the read only style.
        /// </summary>
        public void ApplyReadOnlyStyle()
        {
            // The flag lets LookAndFeelStyleChanged re-apply these settings after each style
            // change.
            _useReadOnly = true;
            Properties.BorderStyle = BorderStyles.NoBorder;
            Properties.UseReadOnlyAppearance = true;
            Properties.ReadOnly = true;
        }

        public new void Clear()
        {
            Text = null;
        }

        /// <summary>
        /// Sets the text and focus at end of the text string.
        /// </summary>
        /// <param name="text">
        /// The text.
        /// </param>
        public void SetTextAndFocusAtEnd(string text)
        {
            // Focus comes first, then the caret is set after the text is assigned. For "hello"
            // that puts it at 5, after the last character.
            Focus();
            Text = text;
            this.SelectionStart = Text.Length;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles a change of the look and feel style.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LookAndFeelStyleChanged(object sender, EventArgs e)
        {
            // This runs on every look-and-feel change, but only once ApplyReadOnlyStyle has been
            // called.
            if (_useReadOnly)
            {
                ApplyReadOnlyStyle();
            }
        }

        #endregion
    }
}
