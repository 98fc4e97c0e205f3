namespace MELRERO.Protect.Forms.MachineGroup.InputPanels
{
    internal sealed partial class AddIPAddress
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIPAddress));
            this.pnlAddIPAddress = new MELRERO.UI.UserControls.STLayoutControl();
            this.btnAddv6 = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancelRange = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancelIndividual = new MELRERO.UI.UserControls.STSimpleButton();
            this.uxIPRange = new MELRERO.UI.UserControls.IPAddressRangeInput();
            this.btnLinkRanges = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnCancelv6 = new MELRERO.UI.UserControls.STSimpleButton();
            this.btnLinkInvidual = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkExcludev6 = new MELRERO.UI.UserControls.STCheckBox();
            this.btnImportRanges = new MELRERO.UI.UserControls.STSimpleButton();
            this.txtIPv6Address = new MELRERO.UI.UserControls.STTextBox();
            this.btnImportIndividual = new MELRERO.UI.UserControls.STSimpleButton();
            this.import = new MELRERO.UI.UserControls.STLabel();
            this.btnAddRange = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkExcludeRange = new MELRERO.UI.UserControls.STCheckBox();
            this.txtIPAddress = new MELRERO.UI.UserControls.IPAddressInput();
            this.btnAddIndividual = new MELRERO.UI.UserControls.STSimpleButton();
            this.chkExcludeIP = new MELRERO.UI.UserControls.STCheckBox();
            this.layoutControlGroup1 = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcTxtIPAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTxtIPv6Address = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkExcludev6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancelv6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcImport = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportIndividual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnImportRanges = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkInvidual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnLinkRanges = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcUxIPRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkExcludeIP = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddIndividual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcChkExcludeRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnCancelIndividual = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnCancelRange = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnAddv6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddIPAddress)).BeginInit();
            this.pnlAddIPAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludev6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPv6Address.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludeRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludeIP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtIPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtIPv6Address)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludev6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelv6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportIndividual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportRanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkInvidual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkRanges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIPRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludeIP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddIndividual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludeRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelIndividual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddv6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAddIPAddress
            // 
            this.pnlAddIPAddress.AllowCustomization = false;
            this.pnlAddIPAddress.Controls.Add(this.btnAddv6);
            this.pnlAddIPAddress.Controls.Add(this.btnCancelRange);
            this.pnlAddIPAddress.Controls.Add(this.btnCancelIndividual);
            this.pnlAddIPAddress.Controls.Add(this.uxIPRange);
            this.pnlAddIPAddress.Controls.Add(this.btnLinkRanges);
            this.pnlAddIPAddress.Controls.Add(this.btnCancelv6);
            this.pnlAddIPAddress.Controls.Add(this.btnLinkInvidual);
            this.pnlAddIPAddress.Controls.Add(this.chkExcludev6);
            this.pnlAddIPAddress.Controls.Add(this.btnImportRanges);
            this.pnlAddIPAddress.Controls.Add(this.txtIPv6Address);
            this.pnlAddIPAddress.Controls.Add(this.btnImportIndividual);
            this.pnlAddIPAddress.Controls.Add(this.import);
            this.pnlAddIPAddress.Controls.Add(this.btnAddRange);
            this.pnlAddIPAddress.Controls.Add(this.chkExcludeRange);
            this.pnlAddIPAddress.Controls.Add(this.txtIPAddress);
            this.pnlAddIPAddress.Controls.Add(this.btnAddIndividual);
            this.pnlAddIPAddress.Controls.Add(this.chkExcludeIP);
            resources.ApplyResources(this.pnlAddIPAddress, "pnlAddIPAddress");
            this.pnlAddIPAddress.Name = "pnlAddIPAddress";
            this.pnlAddIPAddress.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1323, 157, 250, 350);
            this.pnlAddIPAddress.Root = this.layoutControlGroup1;
            // 
            // btnAddv6
            // 
            resources.ApplyResources(this.btnAddv6, "btnAddv6");
            this.btnAddv6.AutoWidthInLayoutControl = true;
            this.btnAddv6.Name = "btnAddv6";
            this.btnAddv6.StyleController = this.pnlAddIPAddress;
            this.btnAddv6.Click += new System.EventHandler(this.BtnAddIPv6Click);
            // 
            // btnCancelRange
            // 
            resources.ApplyResources(this.btnCancelRange, "btnCancelRange");
            this.btnCancelRange.AutoWidthInLayoutControl = true;
            this.btnCancelRange.Name = "btnCancelRange";
            this.btnCancelRange.StyleController = this.pnlAddIPAddress;
            this.btnCancelRange.Click += new System.EventHandler(this.BtnCancelRangeClick);
            // 
            // btnCancelIndividual
            // 
            resources.ApplyResources(this.btnCancelIndividual, "btnCancelIndividual");
            this.btnCancelIndividual.AutoWidthInLayoutControl = true;
            this.btnCancelIndividual.Name = "btnCancelIndividual";
            this.btnCancelIndividual.StyleController = this.pnlAddIPAddress;
            this.btnCancelIndividual.Click += new System.EventHandler(this.BtnCancelIndividualClick);
            // 
            // uxIPRange
            // 
            this.uxIPRange.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.uxIPRange.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.uxIPRange, "uxIPRange");
            this.uxIPRange.Name = "uxIPRange";
            this.uxIPRange.KeyPressed += new System.Windows.Forms.KeyEventHandler(this.UxIPRangeKeyPressed);
            // 
            // btnLinkRanges
            // 
            this.btnLinkRanges.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLinkRanges, "btnLinkRanges");
            this.btnLinkRanges.Name = "btnLinkRanges";
            this.btnLinkRanges.StyleController = this.pnlAddIPAddress;
            this.btnLinkRanges.Click += new System.EventHandler(this.BtnLinkFileRangeClick);
            // 
            // btnCancelv6
            // 
            resources.ApplyResources(this.btnCancelv6, "btnCancelv6");
            this.btnCancelv6.AutoWidthInLayoutControl = true;
            this.btnCancelv6.Name = "btnCancelv6";
            this.btnCancelv6.StyleController = this.pnlAddIPAddress;
            this.btnCancelv6.Click += new System.EventHandler(this.BtnCancelIPv6Click);
            // 
            // btnLinkInvidual
            // 
            this.btnLinkInvidual.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnLinkInvidual, "btnLinkInvidual");
            this.btnLinkInvidual.Name = "btnLinkInvidual";
            this.btnLinkInvidual.StyleController = this.pnlAddIPAddress;
            this.btnLinkInvidual.Click += new System.EventHandler(this.BtnLinkFileIndividualClick);
            // 
            // chkExcludev6
            // 
            resources.ApplyResources(this.chkExcludev6, "chkExcludev6");
            this.chkExcludev6.AutoSizeInLayoutControl = true;
            this.chkExcludev6.CausesValidation = false;
            this.chkExcludev6.Name = "chkExcludev6";
            this.chkExcludev6.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkExcludev6.Properties.AutoWidth = true;
            this.chkExcludev6.Properties.Caption = resources.GetString("chkExcludev6.Properties.Caption");
            this.chkExcludev6.StyleController = this.pnlAddIPAddress;
            // 
            // btnImportRanges
            // 
            this.btnImportRanges.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportRanges, "btnImportRanges");
            this.btnImportRanges.Name = "btnImportRanges";
            this.btnImportRanges.StyleController = this.pnlAddIPAddress;
            this.btnImportRanges.Click += new System.EventHandler(this.BtnImportFileRangeClick);
            // 
            // txtIPv6Address
            // 
            resources.ApplyResources(this.txtIPv6Address, "txtIPv6Address");
            this.txtIPv6Address.MaxLength = 0;
            this.txtIPv6Address.Name = "txtIPv6Address";
            this.txtIPv6Address.StyleController = this.pnlAddIPAddress;
            this.txtIPv6Address.UseSystemPasswordChar = false;
            this.txtIPv6Address.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtIPv6AddressKeyDown);
            this.txtIPv6Address.Validating += new System.ComponentModel.CancelEventHandler(this.TxtIPv6AddressValidating);
            // 
            // btnImportIndividual
            // 
            this.btnImportIndividual.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnImportIndividual, "btnImportIndividual");
            this.btnImportIndividual.Name = "btnImportIndividual";
            this.btnImportIndividual.StyleController = this.pnlAddIPAddress;
            this.btnImportIndividual.Click += new System.EventHandler(this.BtnImportFileIndividualClick);
            // 
            // import
            // 
            resources.ApplyResources(this.import, "import");
            this.import.Name = "import";
            this.import.StyleController = this.pnlAddIPAddress;
            // 
            // btnAddRange
            // 
            resources.ApplyResources(this.btnAddRange, "btnAddRange");
            this.btnAddRange.AutoWidthInLayoutControl = true;
            this.btnAddRange.Name = "btnAddRange";
            this.btnAddRange.StyleController = this.pnlAddIPAddress;
            this.btnAddRange.Click += new System.EventHandler(this.BtnAddRangeClick);
            // 
            // chkExcludeRange
            // 
            resources.ApplyResources(this.chkExcludeRange, "chkExcludeRange");
            this.chkExcludeRange.AutoSizeInLayoutControl = true;
            this.chkExcludeRange.CausesValidation = false;
            this.chkExcludeRange.Name = "chkExcludeRange";
            this.chkExcludeRange.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkExcludeRange.Properties.AutoWidth = true;
            this.chkExcludeRange.Properties.Caption = resources.GetString("chkExcludeRange.Properties.Caption");
            this.chkExcludeRange.StyleController = this.pnlAddIPAddress;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Address = null;
            resources.ApplyResources(this.txtIPAddress, "txtIPAddress");
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.KeyPressed += new System.Windows.Forms.KeyEventHandler(this.TxtIPAddressKeyPressed);
            this.txtIPAddress.Validating += new System.ComponentModel.CancelEventHandler(this.IPAddressValidating);
            // 
            // btnAddIndividual
            // 
            resources.ApplyResources(this.btnAddIndividual, "btnAddIndividual");
            this.btnAddIndividual.AutoWidthInLayoutControl = true;
            this.btnAddIndividual.Name = "btnAddIndividual";
            this.btnAddIndividual.StyleController = this.pnlAddIPAddress;
            this.btnAddIndividual.Click += new System.EventHandler(this.BtnAddIndividualClick);
            // 
            // chkExcludeIP
            // 
            resources.ApplyResources(this.chkExcludeIP, "chkExcludeIP");
            this.chkExcludeIP.AutoSizeInLayoutControl = true;
            this.chkExcludeIP.CausesValidation = false;
            this.chkExcludeIP.Name = "chkExcludeIP";
            this.chkExcludeIP.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.chkExcludeIP.Properties.AutoWidth = true;
            this.chkExcludeIP.Properties.Caption = resources.GetString("chkExcludeIP.Properties.Caption");
            this.chkExcludeIP.StyleController = this.pnlAddIPAddress;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcTxtIPAddress,
            this.lcTxtIPv6Address,
            this.lcChkExcludev6,
            this.lcBtnCancelv6,
            this.lcImport,
            this.lcBtnImportIndividual,
            this.lcBtnImportRanges,
            this.lcBtnLinkInvidual,
            this.lcBtnLinkRanges,
            this.lcUxIPRange,
            this.lcChkExcludeIP,
            this.lcBtnAddIndividual,
            this.lcChkExcludeRange,
            this.lcBtnAddRange,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.lcBtnCancelIndividual,
            this.lcBtnCancelRange,
            this.lcBtnAddv6});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(788, 145);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcTxtIPAddress
            // 
            this.lcTxtIPAddress.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtIPAddress.Control = this.txtIPAddress;
            resources.ApplyResources(this.lcTxtIPAddress, "lcTxtIPAddress");
            this.lcTxtIPAddress.Location = new System.Drawing.Point(0, 0);
            this.lcTxtIPAddress.Name = "lcTxtIPAddress";
            this.lcTxtIPAddress.Size = new System.Drawing.Size(535, 27);
            this.lcTxtIPAddress.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtIPAddress.TextSize = new System.Drawing.Size(96, 13);
            // 
            // lcTxtIPv6Address
            // 
            this.lcTxtIPv6Address.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcTxtIPv6Address.Control = this.txtIPv6Address;
            resources.ApplyResources(this.lcTxtIPv6Address, "lcTxtIPv6Address");
            this.lcTxtIPv6Address.Location = new System.Drawing.Point(0, 54);
            this.lcTxtIPv6Address.Name = "lcTxtIPv6Address";
            this.lcTxtIPv6Address.Size = new System.Drawing.Size(413, 27);
            this.lcTxtIPv6Address.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcTxtIPv6Address.TextSize = new System.Drawing.Size(96, 13);
            // 
            // lcChkExcludev6
            // 
            this.lcChkExcludev6.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkExcludev6.Control = this.chkExcludev6;
            resources.ApplyResources(this.lcChkExcludev6, "lcChkExcludev6");
            this.lcChkExcludev6.Location = new System.Drawing.Point(535, 54);
            this.lcChkExcludev6.Name = "lcChkExcludev6";
            this.lcChkExcludev6.Size = new System.Drawing.Size(64, 27);
            this.lcChkExcludev6.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkExcludev6.TextVisible = false;
            // 
            // lcBtnCancelv6
            // 
            this.lcBtnCancelv6.Control = this.btnCancelv6;
            resources.ApplyResources(this.lcBtnCancelv6, "lcBtnCancelv6");
            this.lcBtnCancelv6.Location = new System.Drawing.Point(678, 54);
            this.lcBtnCancelv6.Name = "lcBtnCancelv6";
            this.lcBtnCancelv6.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancelv6.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancelv6.TextVisible = false;
            // 
            // lcImport
            // 
            this.lcImport.Control = this.import;
            this.lcImport.Location = new System.Drawing.Point(0, 81);
            this.lcImport.Name = "lcImport";
            this.lcImport.Size = new System.Drawing.Size(757, 17);
            this.lcImport.TextSize = new System.Drawing.Size(0, 0);
            this.lcImport.TextVisible = false;
            // 
            // lcBtnImportIndividual
            // 
            this.lcBtnImportIndividual.Control = this.btnImportIndividual;
            this.lcBtnImportIndividual.Location = new System.Drawing.Point(0, 98);
            this.lcBtnImportIndividual.Name = "lcBtnImportIndividual";
            this.lcBtnImportIndividual.Size = new System.Drawing.Size(140, 27);
            this.lcBtnImportIndividual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportIndividual.TextVisible = false;
            // 
            // lcBtnImportRanges
            // 
            this.lcBtnImportRanges.Control = this.btnImportRanges;
            this.lcBtnImportRanges.Location = new System.Drawing.Point(140, 98);
            this.lcBtnImportRanges.Name = "lcBtnImportRanges";
            this.lcBtnImportRanges.Size = new System.Drawing.Size(129, 27);
            this.lcBtnImportRanges.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnImportRanges.TextVisible = false;
            // 
            // lcBtnLinkInvidual
            // 
            this.lcBtnLinkInvidual.Control = this.btnLinkInvidual;
            this.lcBtnLinkInvidual.Location = new System.Drawing.Point(269, 98);
            this.lcBtnLinkInvidual.Name = "lcBtnLinkInvidual";
            this.lcBtnLinkInvidual.Size = new System.Drawing.Size(114, 27);
            this.lcBtnLinkInvidual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkInvidual.TextVisible = false;
            // 
            // lcBtnLinkRanges
            // 
            this.lcBtnLinkRanges.Control = this.btnLinkRanges;
            this.lcBtnLinkRanges.Location = new System.Drawing.Point(383, 98);
            this.lcBtnLinkRanges.Name = "lcBtnLinkRanges";
            this.lcBtnLinkRanges.Size = new System.Drawing.Size(385, 27);
            this.lcBtnLinkRanges.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnLinkRanges.TextVisible = false;
            // 
            // lcUxIPRange
            // 
            this.lcUxIPRange.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcUxIPRange.Control = this.uxIPRange;
            resources.ApplyResources(this.lcUxIPRange, "lcUxIPRange");
            this.lcUxIPRange.Location = new System.Drawing.Point(0, 27);
            this.lcUxIPRange.Name = "lcUxIPRange";
            this.lcUxIPRange.Size = new System.Drawing.Size(535, 27);
            this.lcUxIPRange.TextLocation = DevExpress.Utils.Locations.Left;
            this.lcUxIPRange.TextSize = new System.Drawing.Size(96, 13);
            // 
            // lcChkExcludeIP
            // 
            this.lcChkExcludeIP.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkExcludeIP.Control = this.chkExcludeIP;
            resources.ApplyResources(this.lcChkExcludeIP, "lcChkExcludeIP");
            this.lcChkExcludeIP.Location = new System.Drawing.Point(535, 0);
            this.lcChkExcludeIP.Name = "lcChkExcludeIP";
            this.lcChkExcludeIP.Size = new System.Drawing.Size(64, 27);
            this.lcChkExcludeIP.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkExcludeIP.TextVisible = false;
            // 
            // lcBtnAddIndividual
            // 
            this.lcBtnAddIndividual.Control = this.btnAddIndividual;
            resources.ApplyResources(this.lcBtnAddIndividual, "lcBtnAddIndividual");
            this.lcBtnAddIndividual.Location = new System.Drawing.Point(599, 0);
            this.lcBtnAddIndividual.Name = "lcBtnAddIndividual";
            this.lcBtnAddIndividual.Size = new System.Drawing.Size(79, 27);
            this.lcBtnAddIndividual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddIndividual.TextVisible = false;
            // 
            // lcChkExcludeRange
            // 
            this.lcChkExcludeRange.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcChkExcludeRange.Control = this.chkExcludeRange;
            resources.ApplyResources(this.lcChkExcludeRange, "lcChkExcludeRange");
            this.lcChkExcludeRange.Location = new System.Drawing.Point(535, 27);
            this.lcChkExcludeRange.Name = "lcChkExcludeRange";
            this.lcChkExcludeRange.Size = new System.Drawing.Size(64, 27);
            this.lcChkExcludeRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcChkExcludeRange.TextVisible = false;
            // 
            // lcBtnAddRange
            // 
            this.lcBtnAddRange.Control = this.btnAddRange;
            resources.ApplyResources(this.lcBtnAddRange, "lcBtnAddRange");
            this.lcBtnAddRange.Location = new System.Drawing.Point(599, 27);
            this.lcBtnAddRange.Name = "lcBtnAddRange";
            this.lcBtnAddRange.Size = new System.Drawing.Size(79, 27);
            this.lcBtnAddRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddRange.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(757, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(11, 98);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(413, 54);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(122, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnCancelIndividual
            // 
            this.lcBtnCancelIndividual.Control = this.btnCancelIndividual;
            this.lcBtnCancelIndividual.Location = new System.Drawing.Point(678, 0);
            this.lcBtnCancelIndividual.Name = "lcBtnCancelIndividual";
            this.lcBtnCancelIndividual.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancelIndividual.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancelIndividual.TextVisible = false;
            // 
            // lcBtnCancelRange
            // 
            this.lcBtnCancelRange.Control = this.btnCancelRange;
            this.lcBtnCancelRange.Location = new System.Drawing.Point(678, 27);
            this.lcBtnCancelRange.Name = "lcBtnCancelRange";
            this.lcBtnCancelRange.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancelRange.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancelRange.TextVisible = false;
            // 
            // lcBtnAddv6
            // 
            this.lcBtnAddv6.Control = this.btnAddv6;
            this.lcBtnAddv6.Location = new System.Drawing.Point(599, 54);
            this.lcBtnAddv6.Name = "lcBtnAddv6";
            this.lcBtnAddv6.Size = new System.Drawing.Size(79, 27);
            this.lcBtnAddv6.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnAddv6.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAddIPAddress);
            this.Name = "AddIPAddress";
            ((System.ComponentModel.ISupportInitialize)(this.pnlAddIPAddress)).EndInit();
            this.pnlAddIPAddress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludev6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIPv6Address.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludeRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExcludeIP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtIPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtIPv6Address)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludev6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelv6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcImport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportIndividual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnImportRanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkInvidual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnLinkRanges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcUxIPRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludeIP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddIndividual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkExcludeRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelIndividual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancelRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnAddv6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private MELRERO.UI.UserControls.STSimpleButton btnAddIndividual;
        private MELRERO.UI.UserControls.STLabel import;
        private MELRERO.UI.UserControls.IPAddressInput txtIPAddress;
        private MELRERO.UI.UserControls.STCheckBox chkExcludeIP;
        private MELRERO.UI.UserControls.STSimpleButton btnAddRange;
        private MELRERO.UI.UserControls.STCheckBox chkExcludeRange;
        private MELRERO.UI.UserControls.STSimpleButton btnLinkRanges;
        private MELRERO.UI.UserControls.STSimpleButton btnLinkInvidual;
        private MELRERO.UI.UserControls.STSimpleButton btnImportRanges;
        private MELRERO.UI.UserControls.STSimpleButton btnImportIndividual;
        private MELRERO.UI.UserControls.STTextBox txtIPv6Address;
        private MELRERO.UI.UserControls.STCheckBox chkExcludev6;
        private MELRERO.UI.UserControls.STSimpleButton btnCancelv6;
        private MELRERO.UI.UserControls.STLayoutControl pnlAddIPAddress;
        private MELRERO.UI.UserControls.STLayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtIPAddress;
        private DevExpress.XtraLayout.LayoutControlItem lcChkExcludeIP;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAddIndividual;
        private DevExpress.XtraLayout.LayoutControlItem lcChkExcludeRange;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAddRange;
        private DevExpress.XtraLayout.LayoutControlItem lcTxtIPv6Address;
        private DevExpress.XtraLayout.LayoutControlItem lcChkExcludev6;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancelv6;
        private DevExpress.XtraLayout.LayoutControlItem lcImport;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnImportIndividual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnImportRanges;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinkInvidual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnLinkRanges;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private MELRERO.UI.UserControls.IPAddressRangeInput uxIPRange;
        private DevExpress.XtraLayout.LayoutControlItem lcUxIPRange;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private MELRERO.UI.UserControls.STSimpleButton btnAddv6;
        private MELRERO.UI.UserControls.STSimpleButton btnCancelRange;
        private MELRERO.UI.UserControls.STSimpleButton btnCancelIndividual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancelIndividual;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnCancelRange;
        private DevExpress.XtraLayout.LayoutControlItem lcBtnAddv6;
    }
}
