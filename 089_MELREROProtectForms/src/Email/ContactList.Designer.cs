namespace MELRERO.Protect.Forms.Email
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using global::MELRERO.UI.UserControls;

    partial class ContactList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MELRERO.Protect.Forms.Email.ContactList));
            this.clbContacts = new MELRERO.UI.UserControls.STCheckedListBox();
            this.btnClose = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnAction = new MELRERO.UI.UserControls.STSimpleButton();
            this.pnlContacts = new MELRERO.UI.UserControls.STPanel();
            this.sb = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar = new DevExpress.XtraBars.Bar();
            this.lblContacts = new DevExpress.XtraBars.BarStaticItem();
            this.btnNewGroup = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewContact = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditContact = new DevExpress.XtraBars.BarButtonItem();
            this.btnCheckAll2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnUncheckAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcContacts = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcAction = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.clbContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContacts)).BeginInit();
            this.pnlContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // clbContacts
            // 
            this.clbContacts.CheckOnClick = true;
            resources.ApplyResources(this.clbContacts, "clbContacts");
            this.clbContacts.Name = "clbContacts";
            this.clbContacts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // btnClose
            // 
            this.btnClose.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.pnlBackground;
            this.btnClose.Click += new System.EventHandler(this.BtnCloseClick);
            // 
            // pnlBackground
            // 
            this.pnlBackground.AllowCustomization = false;
            this.pnlBackground.Controls.Add(this.btnAction);
            this.pnlBackground.Controls.Add(this.btnClose);
            this.pnlBackground.Controls.Add(this.pnlContacts);
            resources.ApplyResources(this.pnlBackground, "pnlBackground");
            this.pnlBackground.Name = "pnlBackground";
            this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1262, 164, 250, 350);
            this.pnlBackground.Root = this.layoutControlGroup1;
            // 
            // btnAction
            // 
            this.btnAction.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnAction, "btnAction");
            this.btnAction.Name = "btnAction";
            this.btnAction.StyleController = this.pnlBackground;
            this.btnAction.Click += new System.EventHandler(this.BtnActionClick);
            // 
            // pnlContacts
            // 
            this.pnlContacts.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContacts.Controls.Add(this.clbContacts);
            this.pnlContacts.Controls.Add(this.sb);
            resources.ApplyResources(this.pnlContacts, "pnlContacts");
            this.pnlContacts.Name = "pnlContacts";
            this.pnlContacts.TabStop = true;
            // 
            // sb
            // 
            resources.ApplyResources(this.sb, "sb");
            this.sb.CausesValidation = false;
            this.sb.Manager = this.bm;
            this.sb.Name = "sb";
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.sb);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblContacts,
            this.btnNewContact,
            this.btnEditContact,
            this.btnCheckAll2,
            this.btnNewGroup,
            this.btnUncheckAll});
            this.bm.MaxItemId = 9;
            // 
            // bar
            // 
            this.bar.BarName = "Main menu";
            this.bar.DockCol = 0;
            this.bar.DockRow = 0;
            this.bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.lblContacts, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNewGroup, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnNewContact, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnEditContact, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCheckAll2, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnUncheckAll, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar.OptionsBar.AllowQuickCustomization = false;
            this.bar.OptionsBar.DisableClose = true;
            this.bar.OptionsBar.DisableCustomization = true;
            this.bar.OptionsBar.DrawDragBorder = false;
            this.bar.OptionsBar.MultiLine = true;
            this.bar.OptionsBar.UseWholeRow = true;
            this.bar.StandaloneBarDockControl = this.sb;
            resources.ApplyResources(this.bar, "bar");
            // 
            // lblContacts
            // 
            resources.ApplyResources(this.lblContacts, "lblContacts");
            this.lblContacts.Id = 0;
            this.lblContacts.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblContacts.ItemAppearance.Normal.FontStyleDelta")));
            this.lblContacts.ItemAppearance.Normal.Options.UseFont = true;
            this.lblContacts.Name = "lblContacts";
            // 
            // btnNewGroup
            // 
            resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
            this.btnNewGroup.Id = 5;
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewGroupClick);
            // 
            // btnNewContact
            // 
            resources.ApplyResources(this.btnNewContact, "btnNewContact");
            this.btnNewContact.Id = 2;
            this.btnNewContact.Name = "btnNewContact";
            this.btnNewContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewContactClicked);
            // 
            // btnEditContact
            // 
            resources.ApplyResources(this.btnEditContact, "btnEditContact");
            this.btnEditContact.Id = 3;
            this.btnEditContact.Name = "btnEditContact";
            this.btnEditContact.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PropertiesClicked);
            // 
            // btnCheckAll2
            // 
            resources.ApplyResources(this.btnCheckAll2, "btnCheckAll2");
            this.btnCheckAll2.Id = 4;
            this.btnCheckAll2.Name = "btnCheckAll2";
            this.btnCheckAll2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCheckAllClick);
            // 
            // btnUncheckAll
            // 
            resources.ApplyResources(this.btnUncheckAll, "btnUncheckAll");
            this.btnUncheckAll.Id = 8;
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnUncheckAllClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcContacts,
            this.lcClose,
            this.lcAction,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(610, 180);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcContacts
            // 
            this.lcContacts.Control = this.pnlContacts;
            this.lcContacts.Location = new System.Drawing.Point(0, 0);
            this.lcContacts.Name = "lcContacts";
            this.lcContacts.Size = new System.Drawing.Size(610, 153);
            this.lcContacts.TextSize = new System.Drawing.Size(0, 0);
            this.lcContacts.TextVisible = false;
            // 
            // lcClose
            // 
            this.lcClose.Control = this.btnClose;
            this.lcClose.Location = new System.Drawing.Point(531, 153);
            this.lcClose.Name = "lcClose";
            this.lcClose.Size = new System.Drawing.Size(79, 27);
            this.lcClose.TextSize = new System.Drawing.Size(0, 0);
            this.lcClose.TextVisible = false;
            // 
            // lcAction
            // 
            this.lcAction.Control = this.btnAction;
            this.lcAction.Location = new System.Drawing.Point(452, 153);
            this.lcAction.Name = "lcAction";
            this.lcAction.Size = new System.Drawing.Size(79, 27);
            this.lcAction.TextSize = new System.Drawing.Size(0, 0);
            this.lcAction.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 153);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(452, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ContactList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBackground);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ContactList";
            ((System.ComponentModel.ISupportInitialize)(this.clbContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlContacts)).EndInit();
            this.pnlContacts.ResumeLayout(false);
            this.pnlContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        STCheckedListBox clbContacts;
        STSimpleButton btnClose;
        STSimpleButton btnAction;
        STPanel pnlContacts;
        StandaloneBarDockControl sb;
        STBarManager bm;
        Bar bar;
        BarStaticItem lblContacts;
        BarButtonItem btnNewContact;
        BarButtonItem btnEditContact;
        BarButtonItem btnCheckAll2;
        BarButtonItem btnNewGroup;
        BarDockControl barDockControlTop;
        BarDockControl barDockControlBottom;
        BarDockControl barDockControlLeft;
        BarDockControl barDockControlRight;
        BarButtonItem btnUncheckAll;
        STLayoutControl pnlBackground;
        STLayoutControlGroup layoutControlGroup1;
        DevExpress.XtraLayout.LayoutControlItem lcContacts;
        DevExpress.XtraLayout.LayoutControlItem lcClose;
        DevExpress.XtraLayout.LayoutControlItem lcAction;
        DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

    }
}
