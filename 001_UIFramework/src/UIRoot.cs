namespace UIFramework
{
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Ribbon;
	using DevExpress.XtraBars.Ribbon.ViewInfo;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTab;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 主界面
	/// </summary>
	public sealed partial class UI : RibbonForm
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UI"/> class.
		/// </summary>
		public UI()
		{
			this.InitializeComponent();

			// Applied after InitializeComponent so this value is the one in effect.
			this.FormBorderEffect = FormBorderEffect.Glow;
		}

		/// <summary>
		/// Gets the view panel.
		/// </summary>
		/// <value>The view panel.</value>
		public XtraScrollableControl ViewPanel
		{
			get { return this.viewPanel; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in the shown initializer, so it is null unless set
			// elsewhere.
			if(disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}
	}

	// ReSharper disable InconsistentNaming
	/// <summary>
	/// 主界面(Partial)
	/// </summary>
	public sealed partial class UI
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.XtraScrollableControl viewPanel;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(UI));
			this.viewPanel = new DevExpress.XtraEditors.XtraScrollableControl();
			this.SuspendLayout();

			// viewPanel
			this.viewPanel.AlwaysScrollActiveControlIntoView = false;
			resources.ApplyResources(this.viewPanel, "viewPanel");
			this.viewPanel.Name = "viewPanel";

			// UI
			this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.viewPanel);
			this.FormBorderStyle = FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UI";
			this.WindowState = FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}
