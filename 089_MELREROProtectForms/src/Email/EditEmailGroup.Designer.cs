namespace MELRERO.Protect.Forms.Email
{
    using DevExpress.XtraLayout;

    using MELRERO.UI.UserControls;

    partial class EditEmailGroup
    {
        private ContactList contacts;

        private STLayoutControl pnlBackground;
        private STTextBox txtGroupName;
        private STLayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lcGroupName;
        private LayoutControlItem lcContacts;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EditEmailGroup));
            this.txtGroupName = new STTextBox();
            this.pnlBackground = new STLayoutControl();
            this.contacts = new ContactList();
            this.layoutControlGroup1 = new STLayoutControlGroup();
            this.lcGroupName = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcContacts = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)this.txtGroupName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContacts)).BeginInit();
            this.SuspendLayout();
            // 
            // txtGroupName
            // 
            resources.ApplyResources(this.txtGroupName, "txtGroupName");
            this.txtGroupName.MaxLength = 100;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Properties.MaxLength = 100;
            this.txtGroupName.StyleController = this.pnlBackground;
            this.txtGroupName.UseSystemPasswordChar = false;
            this.txtGroupName.TextChanged += new System.EventHandler(this.TxtGroupNameTextChanged);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.contacts);
            this.pnlBackground.Controls.Add(this.txtGroupName);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // contacts
            // 
            resources.ApplyResources(this.contacts, "contacts");
            this.contacts.Name = "contacts";
            this.contacts.NewGroupVisible = false;
            this.contacts.SimpleContactListMode = false;
            this.contacts.CloseClick += new System.EventHandler(this.ContactsOnCloseClick);
            this.contacts.NewContactClick += new System.EventHandler(this.ContactsOnNewContactClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcGroupName,
            this.lcContacts});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(476, 335);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcGroupName
            // 
            this.lcGroupName.Control = this.txtGroupName;
            this.lcGroupName.Location = new System.Drawing.Point(0, 0);
            this.lcGroupName.Name = "lcGroupName";
            this.lcGroupName.Size = new System.Drawing.Size(456, 24);
            resources.ApplyResources(this.lcGroupName, "lcGroupName");
            this.lcGroupName.TextSize = new System.Drawing.Size(62, 13);
            // 
            // lcContacts
            // 
            this.lcContacts.Control = this.contacts;
            this.lcContacts.Location = new System.Drawing.Point(0, 24);
            this.lcContacts.Name = "lcContacts";
            this.lcContacts.Size = new System.Drawing.Size(456, 291);
            this.lcContacts.TextSize = new System.Drawing.Size(0, 0);
            this.lcContacts.TextVisible = false;
            // 
            // EditEmailGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(EditEmailGroup);
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)this.txtGroupName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcGroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContacts)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
