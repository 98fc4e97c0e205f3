/*
 * Covers an area with a centered ring progress animation. Start(Rectangle) places the control over
 * the given rectangle, then Start raises it to the top and runs the animation, while Stop halts it
 * and sends it to the back. All three do nothing in design mode.
 */
namespace MELRERO.UI.UserControls
{
	#region Using

	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.Utils.Animation;
	using DevExpress.XtraEditors;
	using DevExpress.XtraLayout;

	#endregion

	public sealed class WhiteoutSpinner : STUserControl
	{
		#region Fields

		private LayoutControlItem lcSpinner;
		private STLayoutControl pnlBackground;
		private STLayoutControlGroup root;
		private CircleProgressIndicator spinner;

		#endregion

		#region CToren

		public WhiteoutSpinner()
		{
			InitializeComponent();
		}

		#endregion

		#region Methods

		public void Start(Rectangle coverArea)
		{
			if (IsActuallyDesignMode())
				return;

			// Docking is cleared so Location and Size take effect. The four-side anchor is set
			// only after placement, so the control then stretches with its parent.
			Dock = DockStyle.None;
			Anchor = AnchorStyles.None;
			Location = new Point(coverArea.X, coverArea.Y);
			Size = new Size(coverArea.Width, coverArea.Height);
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			Start();
		}

		public void Start()
		{
			if (IsActuallyDesignMode())
				return;

			BringToFront();
			spinner?.Start();
		}

		public void Stop()
		{
			if (IsActuallyDesignMode())
				return;

			spinner?.Stop();
			SendToBack();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (spinner != null)
				{
					spinner.Dispose();
					spinner = null;
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteoutSpinner));
			this.spinner = new CircleProgressIndicator();
			this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
			this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcSpinner = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).BeginInit();
			this.SuspendLayout();
			// 
			// spinner
			// 
			resources.ApplyResources(this.spinner, "spinner");
			this.spinner.BarAnimationElementThickness = 2;
			this.spinner.Name = "spinner";
			this.spinner.RingAnimationDiameter = 44;
			this.spinner.ShowCaption = false;
			this.spinner.ShowDescription = false;
			this.spinner.ShowToolTips = false;
			this.spinner.StyleController = this.pnlBackground;
			this.spinner.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Ring;
			// 
			// pnlBackground
			// 
			this.pnlBackground.AllowCustomization = false;
			this.pnlBackground.Controls.Add(this.spinner);
			resources.ApplyResources(this.pnlBackground, "pnlBackground");
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.Root = this.root;
			// 
			// root
			// 
			resources.ApplyResources(this.root, "root");
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcSpinner});
			this.root.Name = "root";
			this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.root.Size = new System.Drawing.Size(265, 194);
			this.root.TextVisible = false;
			// 
			// lcSpinner
			// 
			this.lcSpinner.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lcSpinner.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcSpinner.Control = this.spinner;
			resources.ApplyResources(this.lcSpinner, "lcSpinner");
			this.lcSpinner.Location = new System.Drawing.Point(0, 0);
			this.lcSpinner.Name = "lcSpinner";
			this.lcSpinner.Size = new System.Drawing.Size(265, 194);
			this.lcSpinner.TextSize = new System.Drawing.Size(0, 0);
			this.lcSpinner.TextVisible = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlBackground);
			this.Name = "WhiteoutSpinner";
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
			this.pnlBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcSpinner)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
