/*
 * A memo editor that appends text through its inner TextBox. It remembers whether the critical or
 * the read-only style was applied last, so it can apply that style again when the look-and-feel
 * style changes. After each text change it shows a vertical scroll bar only when the text is
 * taller than the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
	[ToolboxItem(true)]
	public sealed class STMemoEdit : MemoEdit
	{
		private TextBox _innerTextBox;
		private bool _useReadOnly;
		private bool _useWarningColor;

		public STMemoEdit()
		{
			LookAndFeel.StyleChanged += LookAndFeelStyleChanged;

			if (!ControlExtensions.IsActuallyDesignMode())
			{
				// The inner TextBox is only looked up outside design mode; if none is found,
				// AppendText does nothing.
				_innerTextBox = Controls.OfType<TextBox>().FirstOrDefault();
			}
		}

		public void AppendText(string text)
		{
			_innerTextBox?.AppendText(text);
		}

		public void AppendText(IEnumerable<string> lines)
		{
			Argument.NotNull(lines, "lines");
			AppendText(lines.Join(Environment.NewLine));
		}

		public void ApplyCriticalStyle()
		{
			// Only one of the two flags is set at a time, so LookAndFeelStyleChanged reapplies
			// just the style chosen last.
			_useReadOnly = false;
			_useWarningColor = true;
			Properties.BorderStyle = BorderStyles.Simple;
			Properties.Appearance.ForeColor = STUserLookAndFeel.ErrorForeColor;
			Properties.ReadOnly = true;
		}

		public void ApplyReadOnlyStyle()
		{
			_useWarningColor = false;
			_useReadOnly = true;
			Properties.BorderStyle = BorderStyles.NoBorder;
			Properties.UseReadOnlyAppearance = true;
			Properties.ReadOnly = true;
		}

		public void Clear()
		{
			Text = null;
		}

		public void ScrollToTop()
		{
			SelectionStart = 0;
			SelectionLength = 0;
			ScrollToCaret();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_innerTextBox = null;
				LookAndFeel.StyleChanged -= LookAndFeelStyleChanged;
			}

			base.Dispose(disposing);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			SetTxtHostScrollBarStyle();
		}

		private void LookAndFeelStyleChanged(object sender, EventArgs e)
		{
			if (_useReadOnly)
			{
				ApplyReadOnlyStyle();
			}
			else if (_useWarningColor)
			{
				ApplyCriticalStyle();
			}
		}

		private void SetTxtHostScrollBarStyle()
		{
			// Nothing is measured while the control is still loading.
			if (IsLoading)
			{
				return;
			}

			// Measures the height the text needs at the text area's width, grows it by the border
			// and compares the result with Height; for example, 120 pixels of content in an
			// 80-pixel control turns on the vertical bar.
			using (Graphics gr = CreateGraphics())
			using (GraphicsCache gch = new GraphicsCache(gr))
			using (MemoEditViewInfo view = (MemoEditViewInfo)GetViewInfo())
			{
				BorderPainter borderPainter = view.BorderPainter;

				ObjectInfoArgs args = new ObjectInfoArgs
				{
					Bounds = new Rectangle(0, 0, view.ClientRect.Width, ((IHeightAdaptable)view).CalcHeight(gch, view.MaskBoxRect.Width)),
				};

				Rectangle rect = borderPainter.CalcBoundsByClientRectangle(args);
				Properties.ScrollBars = rect.Height > Height ? ScrollBars.Vertical : ScrollBars.None;
			}
		}
	}
}
