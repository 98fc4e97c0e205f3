#pragma warning disable SA1649
namespace MELRERO.Protect.Forms.Email
#pragma warning restore SA1649
{
    // ReSharper disable once RedundantUsingDirective
    using System;using System.Collections.Generic;using System.ComponentModel;using System.Drawing;using System.Windows.Forms;using MELRERO.Protect.Forms;using MELRERO.UI.UserControls;  public sealed partial class EmailRecipientSelector
    {
        private ContactList contacts;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(EmailRecipientSelector));
            this.contacts = new ContactList();
            this.SuspendLayout();
            // 
            // contacts
            // 
            resources.ApplyResources(this.contacts, "contacts");
            this.contacts.Name = "contacts";
            this.contacts.NewGroupVisible = true;
            this.contacts.SimpleContactListMode = false;
            this.contacts.CloseClick += new System.EventHandler(this.ContactsOnCloseClick);
            this.contacts.NewContactClick += new System.EventHandler(this.ContactsOnNewContactClick);
            this.contacts.NewGroupClick += new System.EventHandler(this.ContactsNewGroupClick);
            this.contacts.PropertiesClick += new System.EventHandler(this.ContactsOnPropertiesClick);
            // 
            // EmailRecipientSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contacts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(EmailRecipientSelector);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
    }
}
