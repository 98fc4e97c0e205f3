/*
 * Shows the progress of one DatabaseInstallerController as a title label, a progress bar and a
 * message label, plus a red warning icon that appears on failure. Bind hooks handlers to the
 * controller's events, and each handler passes its UI change to Send. The bar never moves
 * backward, and its maximum grows when progress passes the known total. Dispose detaches from the
 * controller.
 */
#region Using Directives
using System;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.UI.UserControls;
#endregion

namespace MELRERO.DatabaseConfiguration
{
	internal sealed class InstallerControl : STUserControl
	{
		#region Private Fields
		DatabaseInstallerController _controller;
		/// <summary>
		/// Mirrors the bar's maximum, so InstallerProgressChanged can compare against it without
		/// going through Send.
		/// </summary>
		int _totalSteps;
		#endregion

		#region Designer Fields
		private System.ComponentModel.IContainer components = null;
		private STLabel lblTitle;
		private STLabel lblMessage;
		private STProgressBar overall;
		private STLayoutControl pnl;
		private STLayoutControlGroup grpInstallerProgress;
		private DevExpress.XtraLayout.LayoutControlItem lcLblTitle;
		private DevExpress.XtraLayout.LayoutControlItem lcLblMessage;
		private DevExpress.XtraLayout.LayoutControlItem lcOverall;
		private DevExpress.XtraEditors.PictureEdit peErrorImage;
		private DevExpress.XtraLayout.LayoutControlItem lcPeErrorImage;
		#endregion

		#region Initialization
		public InstallerControl()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		internal int TotalSteps
		{
			get { return _totalSteps; }
		}
		#endregion

		protected override Task OnLoadAsync()
		{
			// Because SetProgressValue keeps the larger value, this leaves a bar that is already
			// above 0 unchanged.
			SetProgressValue(0);

			return base.OnLoadAsync();
		}

		protected override void SetResources()
		{
			peErrorImage.ApplyReadOnlyDefaults();
			peErrorImage.SetImage(SvgImages.WarningRed, new System.Drawing.Size(16, 16));
		}

		#region Internal Methods
		/// <summary>
		/// Detaching the old controller first keeps its events from updating this control, and
		/// binding the same controller twice subscribes only once.
		/// </summary>
		internal void Bind(DatabaseInstallerController controller)
		{
			UnbindInstaller();

			BindInstaller(controller);
		}

		/// <summary>
		/// Fills the bar by setting both maximum and value to 100, then reveals the warning icon
		/// hidden at design time.
		/// </summary>
		internal void SetCompleteError(string title, string message)
		{
			SetTotalSteps(100);
			SetStep(100);

			SetTitle(title);
			SetMessage(message);

			Send
			(
				() =>
				{
					lcPeErrorImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				}
			);
		}

		internal void SetMessage(string message)
		{
			Trace.Out().Information(message);

			Send
			(
				() =>
				{
					lblMessage.SetText(message);
				}
			);
		}
		/// <summary>
		/// A negative step is rejected by Argument.Nonnegative before anything is sent.
		/// </summary>
		internal void SetStep(int step)
		{
			Argument.Nonnegative(step, nameof(step));

			Send<int>(SetProgressValue, step);
		}
		internal void SetTitle(string title)
		{
			Trace.Out().Information(title);

			Send
			(
				() =>
				{
					lblTitle.SetText(title);
				}
			);
		}
		internal void SetTotalSteps(int totalSteps)
		{
			Argument.Nonnegative(totalSteps, nameof(totalSteps));

			_totalSteps = totalSteps;

			Send
			(
				() =>
					{
						overall.Minimum = 0;
						overall.Maximum = totalSteps;
					}
			);
		}
		#endregion

		#region Private Methods
		private void BindInstaller(DatabaseInstallerController controller)
		{
			_controller = controller;

			_controller.InstallProgress += InstallerProgressChanged;
			_controller.ProgressMessageChanged += InstallerProgressMessageChanged;
			_controller.TitleChanged += InstallerTitleChanged;
			_controller.TotalStepsChanged += InstallerTotalStepsChanged;
			_controller.Error += ControllerError;
		}
		private void ControllerError(object sender, GenericEventArgs<string, string> e)
		{
			SetCompleteError(e.Item1, e.Item2);
		}

		private void InstallerProgressChanged(object sender, GenericEventArgs<int> e)
		{
			// Grows the maximum before setting the value: with a total of 50 and progress 60, the
			// maximum becomes 60 and the bar reads full.
			if (e.Item > TotalSteps)
			{
				SetTotalSteps(e.Item);
			}

			SetStep(e.Item);
		}
		private void InstallerProgressMessageChanged(object sender, GenericEventArgs<string> e)
		{
			SetMessage(e.Item);
		}
		private void InstallerTitleChanged(object sender, GenericEventArgs<string> e)
		{
			SetTitle(e.Item);
		}
		private void InstallerTotalStepsChanged(object sender, GenericEventArgs<int> e)
		{
			SetTotalSteps(e.Item);
		}

		/// <summary>
		/// Math.Max keeps the bar going forward: a value of 40 followed by 30 leaves it at 40.
		/// </summary>
		private void SetProgressValue(int value)
		{
			overall.Value = Math.Max
			(
				overall.Value,

				value
			);
		}

		/// <summary>
		/// Does nothing when no controller is bound, so repeated calls from Bind and Dispose are
		/// harmless.
		/// </summary>
		private void UnbindInstaller()
		{
			if(_controller != null)
			{
				_controller.InstallProgress -= InstallerProgressChanged;
				_controller.ProgressMessageChanged -= InstallerProgressMessageChanged;
				_controller.TitleChanged -= InstallerTitleChanged;
				_controller.TotalStepsChanged -= InstallerTotalStepsChanged;
				_controller.Error -= ControllerError;

				_controller = null;
			}
		}
		#endregion

		#region IDisposable
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Unbinding here stops the controller's events from reaching a disposed control.
			if (disposing)
			{
				UnbindInstaller();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// The bar starts at 0 within 0 to 100, and the error icon's layout item starts hidden
		/// until SetCompleteError shows it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallerControl));
			this.lblTitle = new STLabel();
			this.pnl = new STLayoutControl();
			this.peErrorImage = new DevExpress.XtraEditors.PictureEdit();
			this.overall = new STProgressBar();
			this.lblMessage = new STLabel();
			this.grpInstallerProgress = new STLayoutControlGroup();
			this.lcLblTitle = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcOverall = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblMessage = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcPeErrorImage = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnl)).BeginInit();
			this.pnl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.peErrorImage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.overall.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpInstallerProgress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcOverall)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPeErrorImage)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblTitle.Appearance.FontStyleDelta")));
			this.lblTitle.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.StyleController = this.pnl;
			// 
			// pnl
			// 
			this.pnl.AllowCustomization = false;
			this.pnl.Controls.Add(this.peErrorImage);
			this.pnl.Controls.Add(this.overall);
			this.pnl.Controls.Add(this.lblMessage);
			this.pnl.Controls.Add(this.lblTitle);
			resources.ApplyResources(this.pnl, "pnl");
			this.pnl.Name = "pnl";
			this.pnl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(617, 66, 250, 350);
			this.pnl.Root = this.grpInstallerProgress;
			// 
			// peErrorImage
			// 
			resources.ApplyResources(this.peErrorImage, "peErrorImage");
			this.peErrorImage.Name = "peErrorImage";
			this.peErrorImage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.peErrorImage.Properties.Appearance.Options.UseBackColor = true;
			this.peErrorImage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.peErrorImage.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
			this.peErrorImage.Properties.SvgImageSize = new System.Drawing.Size(24, 24);
			this.peErrorImage.StyleController = this.pnl;
			// 
			// overall
			// 
			resources.ApplyResources(this.overall, "overall");
			this.overall.Maximum = 100;
			this.overall.Minimum = 0;
			this.overall.Name = "overall";
			this.overall.Properties.Step = 1;
			this.overall.Step = 1;
			this.overall.StyleController = this.pnl;
			this.overall.Value = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.Appearance.Options.UseTextOptions = true;
			this.lblMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.lblMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.StyleController = this.pnl;
			// 
			// grpInstallerProgress
			// 
			resources.ApplyResources(this.grpInstallerProgress, "grpInstallerProgress");
			this.grpInstallerProgress.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpInstallerProgress.GroupBordersVisible = false;
			this.grpInstallerProgress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcLblTitle,
			this.lcOverall,
			this.lcLblMessage,
			this.lcPeErrorImage});
			this.grpInstallerProgress.Name = "grpInstallerProgress";
			this.grpInstallerProgress.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.grpInstallerProgress.Size = new System.Drawing.Size(452, 111);
			this.grpInstallerProgress.TextVisible = false;
			// 
			// lcLblTitle
			// 
			this.lcLblTitle.Control = this.lblTitle;
			this.lcLblTitle.Location = new System.Drawing.Point(0, 0);
			this.lcLblTitle.Name = "lcLblTitle";
			this.lcLblTitle.Size = new System.Drawing.Size(452, 17);
			this.lcLblTitle.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblTitle.TextVisible = false;
			// 
			// lcOverall
			// 
			this.lcOverall.Control = this.overall;
			this.lcOverall.Location = new System.Drawing.Point(0, 17);
			this.lcOverall.Name = "lcOverall";
			this.lcOverall.Size = new System.Drawing.Size(452, 34);
			this.lcOverall.TextSize = new System.Drawing.Size(0, 0);
			this.lcOverall.TextVisible = false;
			// 
			// lcLblMessage
			// 
			this.lcLblMessage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcLblMessage.Control = this.lblMessage;
			resources.ApplyResources(this.lcLblMessage, "lcLblMessage");
			this.lcLblMessage.Location = new System.Drawing.Point(28, 51);
			this.lcLblMessage.Name = "lcLblMessage";
			this.lcLblMessage.Size = new System.Drawing.Size(424, 60);
			this.lcLblMessage.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblMessage.TextVisible = false;
			// 
			// lcPeErrorImage
			// 
			this.lcPeErrorImage.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.lcPeErrorImage.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcPeErrorImage.Control = this.peErrorImage;
			resources.ApplyResources(this.lcPeErrorImage, "lcPeErrorImage");
			this.lcPeErrorImage.Location = new System.Drawing.Point(0, 51);
			this.lcPeErrorImage.Name = "lcPeErrorImage";
			this.lcPeErrorImage.Size = new System.Drawing.Size(28, 60);
			this.lcPeErrorImage.TextSize = new System.Drawing.Size(0, 0);
			this.lcPeErrorImage.TextVisible = false;
			this.lcPeErrorImage.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// InstallerControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnl);
			this.Name = "InstallerControl";
			((System.ComponentModel.ISupportInitialize)(this.pnl)).EndInit();
			this.pnl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.peErrorImage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.overall.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpInstallerProgress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcOverall)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcPeErrorImage)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
