/*
 * Dialog for picking the begin and end time of an event query. OnLoad fills both pickers from the
 * given period, converted to local time, and uses the current time for any bound that is null. OK
 * sets DialogResult.OK only after the validation check passes. The caller then reads BuildResult,
 * which returns a new period and leaves the one passed in untouched.
 */
using System;
using MELRERO.Core.Diagnostics;
using MELRERO.UI.UserControls;

namespace MELRERO.AC.EventViewer
{
	internal partial class QueryTimePeriodSelector : STForm
	{
		#region Private Class Variables

		private readonly QueryTimePeriod _timePeriod;

		#endregion

		#region Constructors

		internal QueryTimePeriodSelector(QueryTimePeriod timePeriod)
		{
			InitializeComponent();

			_timePeriod = timePeriod;
		}

		#endregion

		protected override string GetSaveValidationCaption()
		{
			return Properties.Resources.QueryTimePeriodSelectorErrorCaption;
		}

		#region Events

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (this.IsActuallyDesignMode())
			{
				return;
			}

			btnOk.Click += BtnOkClick;

			DateTime now = DateTime.Now;
			dtpCustomTimeBegin.DateTime = _timePeriod.CustomTimeBegin?.ToLocalTime() ?? now;
			dtpCustomTimeEnd.DateTime = _timePeriod.CustomTimeEnd?.ToLocalTime() ?? now;
		}

		protected override bool ValidForSave(out string errorMessage)
		{
			// The comparison is strict, so equal times fail. When the period has no custom times,
			// both pickers start at the same "now", and pressing OK without editing either one is
			// rejected.
			bool valid = dtpCustomTimeBegin.DateTime < dtpCustomTimeEnd.DateTime;

			if (!valid) 
			{
				errorMessage = Properties.Resources.TimeRangeEndBeforeBeginErrorText;
				return false;
			}

			errorMessage = string.Empty;
			return true;
		}

		#endregion

		#region Internal Methods

		internal QueryTimePeriod BuildResult()
		{
			var retVal = new QueryTimePeriod();
			retVal.SetCustomTime(dtpCustomTimeBegin.DateTime, dtpCustomTimeEnd.DateTime);
			return retVal;
		}

		#endregion

		#region Private Methods

		private void BtnOkClick(object sender, EventArgs e)
		{
			if (!this.ValidForSaveWithErrorMessage())
			{
				return;
			}

			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		#endregion
	}
}
