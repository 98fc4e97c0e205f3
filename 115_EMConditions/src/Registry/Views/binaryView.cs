/*
 * Shows the bytes of a byte provider as hex text and writes valid edits back into it. Setting
 * BinEditByteProvider redraws the text through Refresh. Typing raises TextChanged, which rebuilds
 * the whole byte array once the text parses. The showing flag, shared by both paths, keeps text
 * written by Refresh from being parsed back into the provider.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using BinEdit;
using DevExpress.XtraEditors;
using EMConditions.Registry.Interfaces;

namespace EMConditions.Registry.Views
{
    /// <summary>
    /// Editor of a binary value (REG_BINARY): the bytes as hexadecimal pairs, sixteen to a line.
    /// Text that reads as whole pairs of hex digits is written back into the byte provider.
    /// </summary>
    public class binaryView : XtraUserControl, IRegBinaryView
    {
        private const int BytesPerLine = 16;

        private readonly MemoEdit hexEntry;
        private DynamicByteProvider byteProvider;
        private bool showing;

        public binaryView()
        {
            Name = "binaryView";
            Size = new Size(311, 100);
            hexEntry = new MemoEdit { Name = "hexEntry", Location = new Point(0, 0), Size = new Size(311, 100) };
            hexEntry.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            hexEntry.Font = new Font(FontFamily.GenericMonospace, 9F);
            hexEntry.TextChanged += HexEntry_TextChanged;
            Controls.Add(hexEntry);
        }

        public Control View => this;

        public DynamicByteProvider BinEditByteProvider
        {
            set
            {
                byteProvider = value;
                Refresh();
            }
        }

        public bool EnabledState
        {
            set { hexEntry.Enabled = value; }
        }

        /// <summary>
        /// Shows the provider's bytes again, after they were changed from outside.
        /// </summary>
        public override void Refresh()
        {
            // While the flag is set, HexEntry_TextChanged ignores the change, so writing the text
            // here does not rewrite the provider. The finally block clears the flag even if
            // writing throws.
            showing = true;
            try
            {
                var text = new StringBuilder();
                if (byteProvider != null)
                {
                    for (int i = 0; i < byteProvider.Bytes.Count; i++)
                    {
                        // A separator goes before every byte but the first, and it is a line break
                        // before every sixteenth byte. For 18 bytes this gives sixteen pairs
                        // separated by spaces, a line break, then two more pairs.
                        if (i > 0)
                        {
                            text.Append(i % BytesPerLine == 0 ? System.Environment.NewLine : " ");
                        }

                        text.Append(byteProvider.Bytes[i].ToString("X2", CultureInfo.InvariantCulture));
                    }
                }

                hexEntry.Text = text.ToString();
            }
            finally
            {
                showing = false;
            }

            base.Refresh();
        }

        private void HexEntry_TextChanged(object sender, EventArgs e)
        {
            if (showing || byteProvider == null)
            {
                return;
            }

            // Spaces, line breaks and tabs are dropped, so the text 0A 1B, a line break, then FF
            // becomes 0A1BFF, which is three bytes.
            string digits = hexEntry.Text.Replace(" ", string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty).Replace("\t", string.Empty);
            // An odd count of digits is taken as a pair still being typed, and the provider is
            // left as it was.
            if (digits.Length % 2 != 0)
            {
                return;
            }

            // Empty text passes both checks and gives zero bytes, so clearing the box empties the
            // provider.
            var bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Any pair that is not hex leaves the provider untouched, so nothing is written
                // until every pair parses.
                if (!byte.TryParse(digits.Substring(2 * i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                {
                    return;
                }
            }

            // The whole content is replaced; the provider raises Changed once it holds the bytes.
            if (byteProvider.Length > 0)
            {
                byteProvider.Bytes.Clear();
            }

            byteProvider.InsertBytes(0, bytes);
        }
    }
}
