using System;
using System.Threading;
using DevExpress.XtraWaitForm;

namespace MELRERO.AC.EventViewer
{
	/// <summary>
	/// Shown when querying events.
	/// </summary>
	public sealed partial class QueryEventsWaitForm : WaitForm
	{
		#region Private Class Variables

		private CancellationTokenSource _cancellationTokenSource;

		#endregion

		#region Constructors

		public QueryEventsWaitForm() : base()
		{
			InitializeComponent();

			SetCaption(Properties.Resources.QueryEventsWaitFormCaption);
			SetDescription(Properties.Resources.QueryEventsWaitFormDescription);

			btnCancel.Text = Properties.Resources.CancelButtonText;
			btnCancel.Click += BtnCancelClick;
		}

		#endregion

		#region Protected Methods

		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
			// Reactivates itself whenever focus leaves, keeping the wait form in front while
			// events load.
			Activate();
		}

		protected override void OnShown( EventArgs e )
		{
			base.OnShown( e );
			BringToFront( );
		}

		#endregion

		#region Private Methods

		private void BtnCancelClick(object sender, EventArgs e)
		{
			btnCancel.Enabled = false;
			// The button is disabled first so repeated clicks do nothing; no token is cancelled if
			// SendCancelToken has not arrived yet.
			_cancellationTokenSource?.Cancel();
		}

		#endregion

		#region Command enumeration

		public enum WaitFormCommand
		{
			/// <summary>
			/// Pass ownership of a <see cref="CancellationTokenSource"/> to the wait form.
			/// The wait form should call <see cref="CancellationTokenSource.Cancel"/> if the
			/// cancel button is clicked.
			/// </summary>
			/// <remarks>
			/// This command is always sent by the form that opened the wait form.
			/// </remarks>
			SendCancelToken,

			/// <summary>
			/// Bring the wait form back to the foreground.
			/// </summary>
			/// <remarks>
			/// This can be sent by any form when it wants to ensure the wait form is
			/// on top, such as after showing a dialog box.
			/// </remarks>
			BringToFront,

			/// <summary>
			/// Call this when it is no longer possible to cancel. No arguments.
			/// </summary>
			DisableCancelButton,
		}

		#endregion

		#region SplashScreenManager

		public override void ProcessCommand(Enum cmd, object arg)
		{
			// Commands outside WaitFormCommand fall through the switch and are ignored.
			switch((WaitFormCommand) cmd)
			{
				case WaitFormCommand.SendCancelToken:
					// A non-CancellationTokenSource argument leaves the field null, which turns
					// the cancel button into a no-op.
					_cancellationTokenSource = arg as CancellationTokenSource;
					break;
				case WaitFormCommand.BringToFront:
					BringToFront();
					break;
				case WaitFormCommand.DisableCancelButton:
					btnCancel.Enabled = false;
					break;
			}
		}

		public override void SetCaption(string caption)
		{
			pp.Caption = caption;
		}

		public override void SetDescription(string description)
		{
			pp.Description = description;
		}

		#endregion
	}
}
