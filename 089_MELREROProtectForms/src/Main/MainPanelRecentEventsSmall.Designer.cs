using DevExpress.LookAndFeel;
using System.ComponentModel;
using System.Windows.Forms;
namespace MELRERO.Protect.Forms.Main
{
	partial class MainPanelRecentEventsSmall
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			SetCanceled();
			StopListening();
			UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;

			if (disposing)
			{
				if (_oneRefreshGuard != null)
				{
					_oneRefreshGuard.Dispose();
					_oneRefreshGuard = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(MainPanelRecentEventsSmall));
			this.helpProvider = new System.Windows.Forms.HelpProvider();
			this.pnlRecentEvents = new MELRERO.UI.UserControls.STLayoutControl();
			this.lblPossible = new MELRERO.UI.UserControls.STLabel();
			this.btnEventHistory = new MELRERO.UI.UserControls.STSimpleButton();
			this.Root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcBtnEventHistory = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcLblPossible = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlRecentEvents)).BeginInit();
			this.pnlRecentEvents.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEventHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblPossible)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlRecentEvents
			// 
			this.pnlRecentEvents.AllowCustomization = false;
			resources.ApplyResources(this.pnlRecentEvents, "pnlRecentEvents");
			this.pnlRecentEvents.Controls.Add(this.lblPossible);
			this.pnlRecentEvents.Controls.Add(this.btnEventHistory);
			this.pnlRecentEvents.Name = "pnlRecentEvents";
			this.pnlRecentEvents.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(591, 298, 650, 400);
			this.pnlRecentEvents.Root = this.Root;
			this.helpProvider.SetShowHelp(this.pnlRecentEvents, ((bool)(resources.GetObject("pnlRecentEvents.ShowHelp"))));
			// 
			// lblPossible
			// 
			this.lblPossible.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblPossible.Appearance.FontSizeDelta")));
			this.lblPossible.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblPossible.Appearance.FontStyleDelta")));
			this.lblPossible.Appearance.Options.UseFont = true;
			resources.ApplyResources(this.lblPossible, "lblPossible");
			this.lblPossible.Name = "lblPossible";
			this.lblPossible.StyleController = this.pnlRecentEvents;
			// 
			// btnEventHistory
			// 
			this.btnEventHistory.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnEventHistory, "btnEventHistory");
			this.btnEventHistory.Name = "btnEventHistory";
			this.btnEventHistory.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
			this.helpProvider.SetShowHelp(this.btnEventHistory, ((bool)(resources.GetObject("btnEventHistory.ShowHelp"))));
			this.btnEventHistory.StyleController = this.pnlRecentEvents;
			// 
			// Root
			// 
			resources.ApplyResources(this.Root, "Root");
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcBtnEventHistory,
            this.lcLblPossible});
			this.Root.Name = "Root";
			this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.Root.Size = new System.Drawing.Size(262, 71);
			this.Root.TextVisible = false;
			// 
			// lcBtnEventHistory
			// 
			this.lcBtnEventHistory.AppearanceItemCaption.FontSizeDelta = ((int)(resources.GetObject("lcBtnEventHistory.AppearanceItemCaption.FontSizeDelta")));
			this.lcBtnEventHistory.AppearanceItemCaption.Options.UseFont = true;
			this.lcBtnEventHistory.AppearanceItemCaption.Options.UseTextOptions = true;
			this.lcBtnEventHistory.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnEventHistory.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.lcBtnEventHistory.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lcBtnEventHistory.Control = this.btnEventHistory;
			resources.ApplyResources(this.lcBtnEventHistory, "lcBtnEventHistory");
			this.lcBtnEventHistory.Location = new System.Drawing.Point(0, 21);
			this.lcBtnEventHistory.Name = "lcBtnEventHistory";
			this.lcBtnEventHistory.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
			this.lcBtnEventHistory.Size = new System.Drawing.Size(262, 50);
			this.lcBtnEventHistory.TextSize = new System.Drawing.Size(117, 46);
			// 
			// lcLblPossible
			// 
			this.lcLblPossible.Control = this.lblPossible;
			this.lcLblPossible.Location = new System.Drawing.Point(0, 0);
			this.lcLblPossible.Name = "lcLblPossible";
			this.lcLblPossible.Size = new System.Drawing.Size(262, 21);
			this.lcLblPossible.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblPossible.TextVisible = false;
			// 
			// MainPanelRecentEventsSmall
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlRecentEvents);
			this.Name = "MainPanelRecentEventsSmall";
			this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			((System.ComponentModel.ISupportInitialize)(this.pnlRecentEvents)).EndInit();
			this.pnlRecentEvents.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnEventHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblPossible)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private HelpProvider helpProvider;
		private UI.UserControls.STLayoutControl pnlRecentEvents;
		private UI.UserControls.STSimpleButton btnEventHistory;
		private UI.UserControls.STLayoutControlGroup Root;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnEventHistory;
		private UI.UserControls.STLabel lblPossible;
		private DevExpress.XtraLayout.LayoutControlItem lcLblPossible;
	}
}
