/*
 * A progress bar that exposes Minimum, Maximum, Step and Value like the standard WinForms one,
 * with Value mapped to Position; it starts at 0 on a 0–100 range with step 1 and takes no tab
 * stop.
 */
using System.ComponentModel;
using MELRERO.Core;
using DevExpress.XtraEditors;

namespace MELRERO.UI.UserControls
{
	[ToolboxItem(true)]
	public sealed class STProgressBar : ProgressBarControl
	{
		public int Maximum
		{
			get { return Properties.Maximum; }
			set { Properties.Maximum = value; }
		}

		public int Minimum
		{
			get { return Properties.Minimum; }
			set { Properties.Minimum = value; }
		}

		public int Step
		{
			get { return Properties.Step; }
			set { Properties.Step = value; }
		}

		public int Value
		{
			get { return Position; }
			set { Position = value; }
		}

		public STProgressBar()
		{
			TabStop = false;
			Maximum = 100;
			Minimum = 0;
			Value = 0;
			Step = 1;
		}
	}
}
