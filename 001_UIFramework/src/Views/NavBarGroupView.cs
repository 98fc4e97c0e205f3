using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using System.ComponentModel;
using System.Windows.Forms;

namespace UIFramework.Views
{
	public partial class NavBarGroupView : XtraUserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavBarGroupView"/> class.
		/// </summary>
		public NavBarGroupView()
		{
			this.InitializeComponent();

			// Set after InitializeComponent, which applies the NavigationPane paint style these
			// options belong to.
			this.navBarControl.OptionsNavPane.ShowOverflowPanel = false;
			this.navBarControl.OptionsNavPane.ShowSplitter = false;
		}

		/// <summary>
		/// Gets the nav bar.
		/// </summary>
		/// <value>The nav bar.</value>
		public NavBarControl NavBarControl
		{
			get { return this.navBarControl; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}
	}

	// ReSharper disable InconsistentNaming
	public partial class NavBarGroupView
	{
		private System.ComponentModel.IContainer components;
		private NavBarControl navBarControl;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.navBarControl = new NavBarControl();
			((ISupportInitialize)(this.navBarControl)).BeginInit();
			this.SuspendLayout();

			// navBarControl
			this.navBarControl.Appearance.NavigationPaneHeader.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.navBarControl.Appearance.NavigationPaneHeader.Options.UseFont = true;
			this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBarControl.Location = new System.Drawing.Point(0, 0);
			this.navBarControl.Name = "navBarControl";
			this.navBarControl.OptionsNavPane.ExpandedWidth = 140;
			this.navBarControl.PaintStyleKind = NavBarViewKind.NavigationPane;
			this.navBarControl.Size = new System.Drawing.Size(150, 150);
			this.navBarControl.StoreDefaultPaintStyleName = true;
			this.navBarControl.TabIndex = 0;

			// NavBarGroupView
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.navBarControl);
			this.Name = "NavBarGroupView";
			((ISupportInitialize)(this.navBarControl)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
