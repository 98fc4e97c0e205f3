/*
 * Shows a modal ExtendedMessageBox built from MessageBox.Show-style arguments, plus optional
 * details the user can open under the message. The public overloads all call the private Show,
 * passing at most one of two kinds of details: text (an exception's ToString) or HTML. That method
 * fills in the caption, body and icon, and lets SetButtons choose the buttons and their results.
 * It then puts the details in either the memo or the web browser and wires the details button to
 * resize the form. The box is disposed once ShowDialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonDialogs.ExceptionHandling
{
    /// <summary>
    /// Shows a message in the extended message box: the text, an icon, the buttons asked for, and
    /// optional details (an exception, or an HTML block) the user can show and hide.
    /// </summary>
    public static class ExtendedMessageBoxController
    {
        public static DialogResult Show(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, messageBody, messageCaption, buttons, icon, null, null);
        }

        public static DialogResult Show(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, Exception exception)
        {
            // A null exception means no details and no details button; otherwise
            // Exception.ToString supplies the type, message and stack trace as plain text.
            return Show(owner, messageBody, messageCaption, buttons, icon, exception == null ? null : exception.ToString(), null);
        }

        public static DialogResult Show(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, string htmlDetails)
        {
            // An empty string is turned into null so that it does not produce a details button
            // over an empty page.
            return Show(owner, messageBody, messageCaption, buttons, icon, null, string.IsNullOrEmpty(htmlDetails) ? null : htmlDetails);
        }

        private static DialogResult Show(IWin32Window owner, string messageBody, string messageCaption, MessageBoxButtons buttons, MessageBoxIcon icon, string textDetails, string htmlDetails)
        {
            using (var box = new ExtendedMessageBox())
            {
                box.Title = messageCaption;
                box.Label.Text = messageBody;

                Icon image = IconFor(icon);
                box.PictureBox.Visible = image != null;
                if (image != null)
                {
                    box.PictureBox.Image = image.ToBitmap();
                }

                SetButtons(box, buttons);

                bool hasDetails = textDetails != null || htmlDetails != null;
                box.ButtonShow.Visible = hasDetails;
                box.PanelMemo.Visible = false;
                // Only one of the memo and the browser is visible inside the panel. The public
                // overloads never pass both kinds, so this branch order decides nothing for them.
                if (textDetails != null)
                {
                    box.Memo.Text = textDetails;
                    box.Memo.Visible = true;
                    box.WebBrowser.Visible = false;
                }
                else if (htmlDetails != null)
                {
                    box.WebBrowser.DocumentText = htmlDetails;
                    box.WebBrowser.Visible = true;
                    box.Memo.Visible = false;
                }

                if (hasDetails)
                {
                    // The details button opens and closes the details panel under the text.
                    box.ButtonShow.Click += (sender, e) =>
                    {
                        bool show = !box.PanelMemo.Visible;
                        box.PanelMemo.Visible = show;
                        // Opening grows the form by the panel's height and closing shrinks it by
                        // the same amount. A MaximumSize height of 0 means no limit and stays 0. A
                        // real cap is moved first, so opening a 150-pixel panel under a cap of 400
                        // raises the cap to 550 before the height grows, and the form is not held
                        // at 400.
                        int change = show ? box.PanelMemo.Height : -box.PanelMemo.Height;
                        box.MaximumSize = new Size(box.MaximumSize.Width, box.MaximumSize.Height == 0 ? 0 : box.MaximumSize.Height + change);
                        box.Height += change;
                    };
                }

                // With no owner the dialog is shown unowned; the value returned is the
                // DialogResult that SetButtons put on the button that was clicked.
                return owner == null ? box.ShowDialog() : box.ShowDialog(owner);
            }
        }

        private static Icon IconFor(MessageBoxIcon icon)
        {
            switch (icon)
            {
                // Hand and Stop share Error's value, Exclamation shares Warning's, and Asterisk
                // shares Information's, so those aliases land in the same cases; None falls to
                // default and hides the picture.
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The buttons fill from the right: the last button of the set is the right one.
        /// </summary>
        private static void SetButtons(ExtendedMessageBox box, MessageBoxButtons buttons)
        {
            DialogResult[] results;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    results = new[] { DialogResult.OK, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    results = new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                    break;
                case MessageBoxButtons.YesNoCancel:
                    results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                    break;
                case MessageBoxButtons.YesNo:
                    results = new[] { DialogResult.Yes, DialogResult.No };
                    break;
                case MessageBoxButtons.RetryCancel:
                    results = new[] { DialogResult.Retry, DialogResult.Cancel };
                    break;
                default:
                    results = new[] { DialogResult.OK };
                    break;
            }

            var slots = new[] { box.ButtonLeft, box.ButtonMiddle, box.ButtonRight };
            // Buttons fill the three slots from the right. With two results first is 1, so for
            // YesNo the left slot is hidden, the middle gets Yes and the right gets No.
            int first = slots.Length - results.Length;
            for (int i = 0; i < slots.Length; i++)
            {
                bool used = i >= first;
                slots[i].Visible = used;
                if (used)
                {
                    DialogResult result = results[i - first];
                    slots[i].DialogResult = result;
                    slots[i].Text = result.ToString();
                }
            }

            // Enter presses the leftmost shown button and Escape the rightmost. With OK alone both
            // are the same button, and for YesNoCancel Escape returns Cancel.
            box.AcceptButton = slots[first];
            box.CancelButton = slots[slots.Length - 1];
        }
    }
}
