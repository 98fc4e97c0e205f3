/*
 * Builds a Windows Forms modal dialog from the properties set on this instance, and blocks in Show
 * until that dialog closes. Show calls BuildForm to make a fresh form on every call. It keeps the
 * form in _form so that Close, called from a command link or button handler while ShowDialog is
 * still running, can end it, and it clears the field afterwards. The footer check box is the only
 * control whose state is copied back into a property, and only after the dialog has closed. Set
 * the properties before Show, because the form is built once and later changes are not applied to
 * it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls.MS.Dialogs.TaskDialogs
{
    /// <summary>
    /// A modal task dialog drawn with Windows Forms: caption, icon, instruction and text, its command
    /// links and buttons, the standard OK/Cancel buttons and an optional footer check box.
    /// <see cref="Show"/> blocks until the dialog is closed, by a control's click handler calling
    /// <see cref="Close"/>, a standard button, or Escape/the close box when <see cref="Cancelable"/>.
    /// </summary>
    public sealed class WindowsTaskDialog : IDisposable
    {
        /// <summary>
        /// Set only while Show is running and null before and after it, so Close and Dispose do
        /// nothing outside Show.
        /// </summary>
        private Form _form;

        public IntPtr OwnerWindowHandle { get; set; }

        public bool DetailsExpanded { get; set; }

        public bool Cancelable { get; set; }

        public TaskDialogStandardIcon Icon { get; set; }

        public string Caption { get; set; }

        public string InstructionText { get; set; }

        public string Text { get; set; }

        public TaskDialogExpandedDetailsLocation ExpansionMode { get; set; }

        public string FooterCheckBoxText { get; set; }

        public bool? FooterCheckBoxChecked { get; set; }

        public TaskDialogStandardButtons StandardButtons { get; set; }

        public TaskDialogControlCollection Controls { get; } = new TaskDialogControlCollection();

        public void Show()
        {
            // The using disposes the form and all its controls once ShowDialog returns or throws.
            // The footer is read inside the block, before that disposal.
            using (_form = BuildForm(out var footer))
            {
                // A zero handle passes no owner. A handle that belongs to a Forms control in this
                // process resolves to that control. Any other handle, such as a native window, is
                // wrapped in WindowHandle so it can still own the dialog.
                var owner = OwnerWindowHandle == IntPtr.Zero ? null : Control.FromHandle(OwnerWindowHandle) as IWin32Window ?? new WindowHandle(OwnerWindowHandle);
                _form.ShowDialog(owner);
                // footer is null when FooterCheckBoxText is empty, and FooterCheckBoxChecked then
                // keeps its earlier value, including null.
                if (footer != null)
                {
                    FooterCheckBoxChecked = footer.Checked;
                }
            }
            // Cleared outside the using so that a late Close or Dispose never reaches the disposed
            // form.
            _form = null;
        }

        public void Close()
        {
            // Closing the form makes the ShowDialog call in Show return.
            _form?.Close();
        }

        public void Dispose()
        {
            _form?.Dispose();
            _form = null;
        }

        private Form BuildForm(out CheckBox footer)
        {
            // ControlBox follows Cancelable, so the close box appears only on a cancelable dialog.
            // KeyPreview lets the KeyDown handler below see keys before the focused control does.
            var form = new Form
            {
                Text = Caption ?? string.Empty,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                ControlBox = Cancelable,
                KeyPreview = true
            };
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false, Padding = new Padding(12) };
            form.Controls.Add(layout);

            var header = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, AutoSize = true, WrapContents = false };
            var icon = MapIcon(Icon);
            if (icon != null)
            {
                header.Controls.Add(new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize });
            }
            var texts = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            if (!string.IsNullOrEmpty(InstructionText))
            {
                // Both labels wrap at 420 pixels wide, and a height of 0 sets no height limit. The
                // instruction uses the form's font in bold at 1.2 times its size, so 8.25 pt
                // becomes 9.9 pt.
                texts.Controls.Add(new Label { Text = InstructionText, AutoSize = true, MaximumSize = new Size(420, 0), Font = new Font(form.Font.FontFamily, form.Font.Size * 1.2f, FontStyle.Bold) });
            }
            if (!string.IsNullOrEmpty(Text))
            {
                texts.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new Size(420, 0) });
            }
            header.Controls.Add(texts);
            layout.Controls.Add(header);

            foreach (var link in Controls.OfType<TaskDialogCommandLink>())
            {
                // For example, Text "Save" with Instruction "Keep changes" gives a two-line
                // button, and an empty Instruction leaves only "Save". The 420 minimum width lines
                // the links up with the label width.
                var text = string.IsNullOrEmpty(link.Instruction) ? link.Text : link.Text + Environment.NewLine + link.Instruction;
                var button = new Button { Text = text, AutoSize = true, MinimumSize = new Size(420, 0), TextAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.System };
                // The lambda captures this link, so each button raises its own link's click. The
                // dialog stays open unless that handler calls Close.
                button.Click += (sender, args) => link.RaiseClick();
                layout.Controls.Add(button);
            }

            // Right-to-left flow puts the first button added at the far right, so the order of the
            // adds below sets the on-screen order.
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true, WrapContents = false, Anchor = AnchorStyles.Right };
            if ((StandardButtons & TaskDialogStandardButtons.Cancel) != 0)
            {
                // DialogResult makes ShowDialog return when the button is clicked. As CancelButton
                // it is also clicked by Escape, whatever Cancelable is.
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
                buttons.Controls.Add(cancel);
                form.CancelButton = cancel;
            }
            if ((StandardButtons & TaskDialogStandardButtons.Ok) != 0)
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
                buttons.Controls.Add(ok);
                form.AcceptButton = ok;
            }
            // Custom buttons are added after OK and in reverse, so a collection A, B shows as A B
            // OK Cancel from left to right. A Default button replaces OK as AcceptButton. When
            // several are Default, the last one processed wins, which is the first in collection
            // order.
            foreach (var push in Controls.OfType<TaskDialogButton>().Reverse())
            {
                // No DialogResult is set, so a click does not close the dialog by itself.
                var button = new Button { Text = push.Text, AutoSize = true };
                button.Click += (sender, args) => push.RaiseClick();
                buttons.Controls.Add(button);
                if (push.Default)
                {
                    form.AcceptButton = button;
                }
            }
            layout.Controls.Add(buttons);

            footer = null;
            if (!string.IsNullOrEmpty(FooterCheckBoxText))
            {
                // A null FooterCheckBoxChecked starts the box unchecked.
                footer = new CheckBox { Text = FooterCheckBoxText, Checked = FooterCheckBoxChecked ?? false, AutoSize = true };
                layout.Controls.Add(footer);
            }

            // Captures the local form, not _form. With Cancelable false and no Cancel button,
            // Escape leaves the dialog open.
            form.KeyDown += (sender, args) =>
            {
                if (args.KeyCode == Keys.Escape && Cancelable)
                {
                    form.Close();
                }
            };
            return form;
        }

        private static Icon MapIcon(TaskDialogStandardIcon icon)
        {
            // Only Warning, Error and Information map to a system icon. Every other value returns
            // null, and BuildForm then adds no picture.
            switch (icon)
            {
                case TaskDialogStandardIcon.Warning:
                    return SystemIcons.Warning;
                case TaskDialogStandardIcon.Error:
                    return SystemIcons.Error;
                case TaskDialogStandardIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Lets a bare window handle serve as the owner passed to ShowDialog.
        /// </summary>
        private sealed class WindowHandle : IWin32Window
        {
            public WindowHandle(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }
        }
    }
}
