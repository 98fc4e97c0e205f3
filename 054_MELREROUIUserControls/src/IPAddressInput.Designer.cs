namespace MELRERO.UI.UserControls
{
	partial class IPAddressInput
	{
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IPAddressInput));
			this.txtPart0 = new MELRERO.UI.UserControls.STTextBox();
			this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
			this.txtPart3 = new MELRERO.UI.UserControls.STTextBox();
			this.txtPart2 = new MELRERO.UI.UserControls.STTextBox();
			this.txtPart1 = new MELRERO.UI.UserControls.STTextBox();
			this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lc0 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lc1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lc2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.lc3 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.txtPart0.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPart3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPart2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPart1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lc0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lc1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lc2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lc3)).BeginInit();
			this.SuspendLayout();
			// 
			// txtPart0
			// 
			resources.ApplyResources(this.txtPart0, "txtPart0");
			this.txtPart0.MaxLength = 3;
			this.txtPart0.Name = "txtPart0";
			this.txtPart0.Properties.MaxLength = 3;
			this.txtPart0.StyleController = this.pnlBackground;
			this.txtPart0.UseSystemPasswordChar = false;
			this.txtPart0.TextChanged += new System.EventHandler(this.IPChangeText);
			this.txtPart0.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ByteKeyDown);
			this.txtPart0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPKeyPress);
			// 
			// pnlBackground
			// 
			this.pnlBackground.AllowCustomization = false;
			resources.ApplyResources(this.pnlBackground, "pnlBackground");
			this.pnlBackground.Controls.Add(this.txtPart3);
			this.pnlBackground.Controls.Add(this.txtPart2);
			this.pnlBackground.Controls.Add(this.txtPart1);
			this.pnlBackground.Controls.Add(this.txtPart0);
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.OptionsFocus.EnableAutoTabOrder = false;
			this.pnlBackground.OptionsView.AllowHotTrack = true;
			this.pnlBackground.Root = this.root;
			// 
			// txtPart3
			// 
			resources.ApplyResources(this.txtPart3, "txtPart3");
			this.txtPart3.MaxLength = 3;
			this.txtPart3.Name = "txtPart3";
			this.txtPart3.Properties.MaxLength = 3;
			this.txtPart3.StyleController = this.pnlBackground;
			this.txtPart3.UseSystemPasswordChar = false;
			this.txtPart3.TextChanged += new System.EventHandler(this.IPChangeText);
			this.txtPart3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ByteKeyDown);
			this.txtPart3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPKeyPress);
			// 
			// txtPart2
			// 
			resources.ApplyResources(this.txtPart2, "txtPart2");
			this.txtPart2.MaxLength = 3;
			this.txtPart2.Name = "txtPart2";
			this.txtPart2.Properties.MaxLength = 3;
			this.txtPart2.StyleController = this.pnlBackground;
			this.txtPart2.UseSystemPasswordChar = false;
			this.txtPart2.TextChanged += new System.EventHandler(this.IPChangeText);
			this.txtPart2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ByteKeyDown);
			this.txtPart2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPKeyPress);
			// 
			// txtPart1
			// 
			resources.ApplyResources(this.txtPart1, "txtPart1");
			this.txtPart1.MaxLength = 3;
			this.txtPart1.Name = "txtPart1";
			this.txtPart1.Properties.MaxLength = 3;
			this.txtPart1.StyleController = this.pnlBackground;
			this.txtPart1.UseSystemPasswordChar = false;
			this.txtPart1.TextChanged += new System.EventHandler(this.IPChangeText);
			this.txtPart1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ByteKeyDown);
			this.txtPart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IPKeyPress);
			// 
			// root
			// 
			resources.ApplyResources(this.root, "root");
			this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
			this.root.GroupBordersVisible = false;
			this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lc0,
            this.lc1,
            this.lc2,
            this.lc3});
			this.root.Name = "root";
			this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.root.Size = new System.Drawing.Size(208, 22);
			this.root.TextVisible = false;
			// 
			// lc0
			// 
			this.lc0.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lc0.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lc0.Control = this.txtPart0;
			resources.ApplyResources(this.lc0, "lc0");
			this.lc0.Location = new System.Drawing.Point(0, 0);
			this.lc0.Name = "lc0";
			this.lc0.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.lc0.Size = new System.Drawing.Size(52, 22);
			this.lc0.TextSize = new System.Drawing.Size(0, 0);
			this.lc0.TextVisible = false;
			// 
			// lc1
			// 
			this.lc1.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lc1.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lc1.Control = this.txtPart1;
			resources.ApplyResources(this.lc1, "lc1");
			this.lc1.Location = new System.Drawing.Point(52, 0);
			this.lc1.Name = "lc1";
			this.lc1.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.lc1.Size = new System.Drawing.Size(52, 22);
			this.lc1.TextSize = new System.Drawing.Size(0, 0);
			this.lc1.TextVisible = false;
			// 
			// lc2
			// 
			this.lc2.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lc2.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lc2.Control = this.txtPart2;
			resources.ApplyResources(this.lc2, "lc2");
			this.lc2.Location = new System.Drawing.Point(104, 0);
			this.lc2.Name = "lc2";
			this.lc2.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.lc2.Size = new System.Drawing.Size(52, 22);
			this.lc2.TextSize = new System.Drawing.Size(0, 0);
			this.lc2.TextVisible = false;
			// 
			// lc3
			// 
			this.lc3.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.lc3.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
			this.lc3.Control = this.txtPart3;
			resources.ApplyResources(this.lc3, "lc3");
			this.lc3.Location = new System.Drawing.Point(156, 0);
			this.lc3.Name = "lc3";
			this.lc3.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
			this.lc3.Size = new System.Drawing.Size(52, 22);
			this.lc3.TextSize = new System.Drawing.Size(0, 0);
			this.lc3.TextVisible = false;
			// 
			// this
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlBackground);
			this.Name = "IPAddressInput";
			((System.ComponentModel.ISupportInitialize)(this.txtPart0.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
			this.pnlBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPart3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPart2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPart1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lc0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lc1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lc2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lc3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private STTextBox txtPart0;
		private STTextBox txtPart1;
		private STTextBox txtPart2;
		private STTextBox txtPart3;
		private STLayoutControl pnlBackground;
		private STLayoutControlGroup root;
		private DevExpress.XtraLayout.LayoutControlItem lc0;
		private DevExpress.XtraLayout.LayoutControlItem lc1;
		private DevExpress.XtraLayout.LayoutControlItem lc2;
		private DevExpress.XtraLayout.LayoutControlItem lc3;
	}
}
