using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;


namespace MELRERO.Protect.Reports
{
	public sealed partial class ReportFilter : STForm
	{
		private void InitializeComponentPart3()
		{
			var resources = new System.ComponentModel.ComponentResourceManager( typeof( ReportFilter ) );

			this.lcLstOperatingSystems.Name = "lcLstOperatingSystems";
			this.lcLstOperatingSystems.Size = new System.Drawing.Size( 650, 155 );
			this.lcLstOperatingSystems.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcLstOperatingSystems.TextVisible = false;
			// 
			// lcCmdCheckAllOperatingSystems
			// 
			this.lcCmdCheckAllOperatingSystems.Control = this.cmdCheckAllOperatingSystems;
			this.lcCmdCheckAllOperatingSystems.Location = new System.Drawing.Point( 0, 227 );
			this.lcCmdCheckAllOperatingSystems.Name = "lcCmdCheckAllOperatingSystems";
			this.lcCmdCheckAllOperatingSystems.Size = new System.Drawing.Size( 79, 27 );
			this.lcCmdCheckAllOperatingSystems.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcCmdCheckAllOperatingSystems.TextVisible = false;
			// 
			// lcCmdUncheckAllOperatingSystems
			// 
			this.lcCmdUncheckAllOperatingSystems.Control = this.cmdUncheckAllOperatingSystems;
			this.lcCmdUncheckAllOperatingSystems.Location = new System.Drawing.Point( 79, 227 );
			this.lcCmdUncheckAllOperatingSystems.Name = "lcCmdUncheckAllOperatingSystems";
			this.lcCmdUncheckAllOperatingSystems.Size = new System.Drawing.Size( 571, 27 );
			this.lcCmdUncheckAllOperatingSystems.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcCmdUncheckAllOperatingSystems.TextVisible = false;
			// 
			// lcPlMachineResultType
			// 
			this.lcPlMachineResultType.Control = this.plMachineResultType;
			this.lcPlMachineResultType.Location = new System.Drawing.Point( 0, 254 );
			this.lcPlMachineResultType.Name = "lcPlMachineResultType";
			this.lcPlMachineResultType.Size = new System.Drawing.Size( 165, 224 );
			this.lcPlMachineResultType.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcPlMachineResultType.TextVisible = false;
			// 
			// lcPlServerTypes
			// 
			this.lcPlServerTypes.Control = this.plServerTypes;
			this.lcPlServerTypes.Location = new System.Drawing.Point( 165, 254 );
			this.lcPlServerTypes.Name = "lcPlServerTypes";
			this.lcPlServerTypes.Size = new System.Drawing.Size( 485, 224 );
			this.lcPlServerTypes.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcPlServerTypes.TextVisible = false;
			// 
			// pnlProductLevels
			// 
			this.pnlProductLevels.AllowCustomization = false;
			this.pnlProductLevels.Controls.Add( this.btnProductLevelUncheckAll );
			this.pnlProductLevels.Controls.Add( this.lblProductLevelInstruction );
			this.pnlProductLevels.Controls.Add( this.btnProductLevelCheckAll );
			this.pnlProductLevels.Controls.Add( this.rbProductLevelExclude );
			this.pnlProductLevels.Controls.Add( this.clbProductLevels );
			this.pnlProductLevels.Controls.Add( this.rbProductLevelInclude );
			resources.ApplyResources( this.pnlProductLevels, "pnlProductLevels" );
			this.pnlProductLevels.Name = "pnlProductLevels";
			this.pnlProductLevels.Root = this.grpProductLevels;
			// 
			// btnProductLevelUncheckAll
			// 
			this.btnProductLevelUncheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.btnProductLevelUncheckAll, "btnProductLevelUncheckAll" );
			this.btnProductLevelUncheckAll.Name = "btnProductLevelUncheckAll";
			this.btnProductLevelUncheckAll.StyleController = this.pnlProductLevels;
			// 
			// lblProductLevelInstruction
			// 
			resources.ApplyResources( this.lblProductLevelInstruction, "lblProductLevelInstruction" );
			this.lblProductLevelInstruction.Name = "lblProductLevelInstruction";
			this.lblProductLevelInstruction.StyleController = this.pnlProductLevels;
			// 
			// btnProductLevelCheckAll
			// 
			this.btnProductLevelCheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.btnProductLevelCheckAll, "btnProductLevelCheckAll" );
			this.btnProductLevelCheckAll.Name = "btnProductLevelCheckAll";
			this.btnProductLevelCheckAll.StyleController = this.pnlProductLevels;
			// 
			// rbProductLevelExclude
			// 
			this.rbProductLevelExclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.rbProductLevelExclude, "rbProductLevelExclude" );
			this.rbProductLevelExclude.Name = "rbProductLevelExclude";
			this.rbProductLevelExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbProductLevelExclude.Properties.Caption = resources.GetString( "rbProductLevelExclude.Properties.Caption" );
			this.rbProductLevelExclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.rbProductLevelExclude.StyleController = this.pnlProductLevels;
			// 
			// clbProductLevels
			// 
			this.clbProductLevels.CheckOnClick = true;
			resources.ApplyResources( this.clbProductLevels, "clbProductLevels" );
			this.clbProductLevels.Name = "clbProductLevels";
			this.clbProductLevels.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.clbProductLevels.StyleController = this.pnlProductLevels;
			// 
			// rbProductLevelInclude
			// 
			this.rbProductLevelInclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.rbProductLevelInclude, "rbProductLevelInclude" );
			this.rbProductLevelInclude.Name = "rbProductLevelInclude";
			this.rbProductLevelInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.rbProductLevelInclude.Properties.Caption = resources.GetString( "rbProductLevelInclude.Properties.Caption" );
			this.rbProductLevelInclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.rbProductLevelInclude.StyleController = this.pnlProductLevels;
			// 
			// grpProductLevels
			// 
			resources.ApplyResources( this.grpProductLevels, "grpProductLevels" );
			this.grpProductLevels.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpProductLevels.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblProductLevelInstruction,
            this.lcRbProductLevelInclude,
            this.lcRbProductLevelExclude,
            this.lcClbProductLevels,
            this.lcBtnProductLevelCheckAll,
            this.lcBtnProductLevelUncheckAll} );
			this.grpProductLevels.Name = "grpProductLevels";
			this.grpProductLevels.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
			this.grpProductLevels.Size = new System.Drawing.Size( 650, 500 );
			// 
			// lcLblProductLevelInstruction
			// 
			this.lcLblProductLevelInstruction.Control = this.lblProductLevelInstruction;
			this.lcLblProductLevelInstruction.Location = new System.Drawing.Point( 0, 0 );
			this.lcLblProductLevelInstruction.Name = "lcLblProductLevelInstruction";
			this.lcLblProductLevelInstruction.Size = new System.Drawing.Size( 650, 17 );
			this.lcLblProductLevelInstruction.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcLblProductLevelInstruction.TextVisible = false;
			// 
			// lcRbProductLevelInclude
			// 
			this.lcRbProductLevelInclude.Control = this.rbProductLevelInclude;
			this.lcRbProductLevelInclude.Location = new System.Drawing.Point( 0, 17 );
			this.lcRbProductLevelInclude.Name = "lcRbProductLevelInclude";
			this.lcRbProductLevelInclude.Size = new System.Drawing.Size( 62, 24 );
			this.lcRbProductLevelInclude.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcRbProductLevelInclude.TextVisible = false;
			// 
			// lcRbProductLevelExclude
			// 
			this.lcRbProductLevelExclude.Control = this.rbProductLevelExclude;
			this.lcRbProductLevelExclude.Location = new System.Drawing.Point( 62, 17 );
			this.lcRbProductLevelExclude.Name = "lcRbProductLevelExclude";
			this.lcRbProductLevelExclude.Size = new System.Drawing.Size( 588, 24 );
			this.lcRbProductLevelExclude.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcRbProductLevelExclude.TextVisible = false;
			// 
			// lcClbProductLevels
			// 
			this.lcClbProductLevels.Control = this.clbProductLevels;
			this.lcClbProductLevels.Location = new System.Drawing.Point( 0, 41 );
			this.lcClbProductLevels.Name = "lcClbProductLevels";
			this.lcClbProductLevels.Size = new System.Drawing.Size( 650, 410 );
			this.lcClbProductLevels.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcClbProductLevels.TextVisible = false;
			// 
			// lcBtnProductLevelCheckAll
			// 
			this.lcBtnProductLevelCheckAll.Control = this.btnProductLevelCheckAll;
			this.lcBtnProductLevelCheckAll.Location = new System.Drawing.Point( 0, 451 );
			this.lcBtnProductLevelCheckAll.Name = "lcBtnProductLevelCheckAll";
			this.lcBtnProductLevelCheckAll.Size = new System.Drawing.Size( 79, 27 );
			this.lcBtnProductLevelCheckAll.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcBtnProductLevelCheckAll.TextVisible = false;
			// 
			// lcBtnProductLevelUncheckAll
			// 
			this.lcBtnProductLevelUncheckAll.Control = this.btnProductLevelUncheckAll;
			this.lcBtnProductLevelUncheckAll.Location = new System.Drawing.Point( 79, 451 );
			this.lcBtnProductLevelUncheckAll.Name = "lcBtnProductLevelUncheckAll";
			this.lcBtnProductLevelUncheckAll.Size = new System.Drawing.Size( 571, 27 );
			this.lcBtnProductLevelUncheckAll.TextSize = new System.Drawing.Size( 0, 0 );
			this.lcBtnProductLevelUncheckAll.TextVisible = false;
			// 
			// plKBs
			// 
			this.plKBs.AllowCustomization = false;
			this.plKBs.Controls.Add( this.btnKbUncheckAll );
			this.plKBs.Controls.Add( this.lstKbs );
			this.plKBs.Controls.Add( this.btnKbCheckAll );
			this.plKBs.Controls.Add( this.label6 );
			this.plKBs.Controls.Add( this.optQNumbersInclude );
			this.plKBs.Controls.Add( this.optQNumbersExclude );
			resources.ApplyResources( this.plKBs, "plKBs" );
			this.plKBs.Name = "plKBs";
			this.plKBs.Root = this.layoutControlGroup11;
			// 
			// btnKbUncheckAll
			// 
			this.btnKbUncheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.btnKbUncheckAll, "btnKbUncheckAll" );
			this.btnKbUncheckAll.Name = "btnKbUncheckAll";
			this.btnKbUncheckAll.StyleController = this.plKBs;
			// 
			// lstKbs
			// 
			this.lstKbs.CheckOnClick = true;
			this.lstKbs.Cursor = System.Windows.Forms.Cursors.Default;
			this.lstKbs.HorizontalScrollbar = true;
			resources.ApplyResources( this.lstKbs, "lstKbs" );
			this.lstKbs.Name = "lstKbs";
			this.lstKbs.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstKbs.StyleController = this.plKBs;
			// 
			// btnKbCheckAll
			// 
			this.btnKbCheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.btnKbCheckAll, "btnKbCheckAll" );
			this.btnKbCheckAll.Name = "btnKbCheckAll";
			this.btnKbCheckAll.StyleController = this.plKBs;
			// 
			// label6
			// 
			resources.ApplyResources( this.label6, "label6" );
			this.label6.Name = "label6";
			this.label6.StyleController = this.plKBs;
			// 
			// optQNumbersInclude
			// 
			this.optQNumbersInclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optQNumbersInclude, "optQNumbersInclude" );
			this.optQNumbersInclude.Name = "optQNumbersInclude";
			this.optQNumbersInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optQNumbersInclude.Properties.Caption = resources.GetString( "optQNumbersInclude.Properties.Caption" );
			this.optQNumbersInclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optQNumbersInclude.StyleController = this.plKBs;
			// 
			// optQNumbersExclude
			// 
			this.optQNumbersExclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optQNumbersExclude, "optQNumbersExclude" );
			this.optQNumbersExclude.Name = "optQNumbersExclude";
			this.optQNumbersExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optQNumbersExclude.Properties.Caption = resources.GetString( "optQNumbersExclude.Properties.Caption" );
			this.optQNumbersExclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optQNumbersExclude.StyleController = this.plKBs;
			// 
			// layoutControlGroup11
			// 
			resources.ApplyResources( this.layoutControlGroup11, "layoutControlGroup11" );
			this.layoutControlGroup11.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup11.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem66,
            this.layoutControlItem67,
            this.layoutControlItem68,
            this.layoutControlItem69,
            this.layoutControlItem70,
            this.layoutControlItem71} );
			this.layoutControlGroup11.Name = "layoutControlGroup11";
			this.layoutControlGroup11.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
			this.layoutControlGroup11.Size = new System.Drawing.Size( 650, 500 );
			// 
			// layoutControlItem66
			// 
			this.layoutControlItem66.Control = this.label6;
			this.layoutControlItem66.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItem66.Name = "layoutControlItem66";
			this.layoutControlItem66.Size = new System.Drawing.Size( 650, 17 );
			this.layoutControlItem66.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem66.TextVisible = false;
			// 
			// layoutControlItem67
			// 
			this.layoutControlItem67.Control = this.optQNumbersInclude;
			this.layoutControlItem67.Location = new System.Drawing.Point( 0, 17 );
			this.layoutControlItem67.Name = "layoutControlItem67";
			this.layoutControlItem67.Size = new System.Drawing.Size( 62, 24 );
			this.layoutControlItem67.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem67.TextVisible = false;
			// 
			// layoutControlItem68
			// 
			this.layoutControlItem68.Control = this.optQNumbersExclude;
			this.layoutControlItem68.Location = new System.Drawing.Point( 62, 17 );
			this.layoutControlItem68.Name = "layoutControlItem68";
			this.layoutControlItem68.Size = new System.Drawing.Size( 588, 24 );
			this.layoutControlItem68.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem68.TextVisible = false;
			// 
			// layoutControlItem69
			// 
			this.layoutControlItem69.Control = this.lstKbs;
			this.layoutControlItem69.Location = new System.Drawing.Point( 0, 41 );
			this.layoutControlItem69.Name = "layoutControlItem69";
			this.layoutControlItem69.Size = new System.Drawing.Size( 650, 410 );
			this.layoutControlItem69.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem69.TextVisible = false;
			// 
			// layoutControlItem70
			// 
			this.layoutControlItem70.Control = this.btnKbCheckAll;
			this.layoutControlItem70.Location = new System.Drawing.Point( 0, 451 );
			this.layoutControlItem70.Name = "layoutControlItem70";
			this.layoutControlItem70.Size = new System.Drawing.Size( 79, 27 );
			this.layoutControlItem70.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem70.TextVisible = false;
			// 
			// layoutControlItem71
			// 
			this.layoutControlItem71.Control = this.btnKbUncheckAll;
			this.layoutControlItem71.Location = new System.Drawing.Point( 79, 451 );
			this.layoutControlItem71.Name = "layoutControlItem71";
			this.layoutControlItem71.Size = new System.Drawing.Size( 571, 27 );
			this.layoutControlItem71.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem71.TextVisible = false;
			// 
			// plCreatorNames
			// 
			this.plCreatorNames.AllowCustomization = false;
			this.plCreatorNames.Controls.Add( this.cmdUncheckAllCreators );
			this.plCreatorNames.Controls.Add( this.cmdCheckAllCreators );
			this.plCreatorNames.Controls.Add( this.lstUsers );
			this.plCreatorNames.Controls.Add( this.lblInstructions );
			this.plCreatorNames.Controls.Add( this.optCreatorsInclude );
			this.plCreatorNames.Controls.Add( this.optCreatorsExclude );
			resources.ApplyResources( this.plCreatorNames, "plCreatorNames" );
			this.plCreatorNames.Name = "plCreatorNames";
			this.plCreatorNames.Root = this.layoutControlGroup9;
			// 
			// cmdUncheckAllCreators
			// 
			this.cmdUncheckAllCreators.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdUncheckAllCreators, "cmdUncheckAllCreators" );
			this.cmdUncheckAllCreators.Name = "cmdUncheckAllCreators";
			this.cmdUncheckAllCreators.StyleController = this.plCreatorNames;
			// 
			// cmdCheckAllCreators
			// 
			this.cmdCheckAllCreators.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdCheckAllCreators, "cmdCheckAllCreators" );
			this.cmdCheckAllCreators.Name = "cmdCheckAllCreators";
			this.cmdCheckAllCreators.StyleController = this.plCreatorNames;
			// 
			// lstUsers
			// 
			this.lstUsers.CheckOnClick = true;
			resources.ApplyResources( this.lstUsers, "lstUsers" );
			this.lstUsers.Name = "lstUsers";
			this.lstUsers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstUsers.StyleController = this.plCreatorNames;
			// 
			// lblInstructions
			// 
			resources.ApplyResources( this.lblInstructions, "lblInstructions" );
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.StyleController = this.plCreatorNames;
			// 
			// optCreatorsInclude
			// 
			this.optCreatorsInclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optCreatorsInclude, "optCreatorsInclude" );
			this.optCreatorsInclude.Name = "optCreatorsInclude";
			this.optCreatorsInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optCreatorsInclude.Properties.Caption = resources.GetString( "optCreatorsInclude.Properties.Caption" );
			this.optCreatorsInclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optCreatorsInclude.StyleController = this.plCreatorNames;
			// 
			// optCreatorsExclude
			// 
			this.optCreatorsExclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optCreatorsExclude, "optCreatorsExclude" );
			this.optCreatorsExclude.Name = "optCreatorsExclude";
			this.optCreatorsExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optCreatorsExclude.Properties.Caption = resources.GetString( "optCreatorsExclude.Properties.Caption" );
			this.optCreatorsExclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optCreatorsExclude.StyleController = this.plCreatorNames;
			// 
			// layoutControlGroup9
			// 
			resources.ApplyResources( this.layoutControlGroup9, "layoutControlGroup9" );
			this.layoutControlGroup9.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup9.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem54,
            this.layoutControlItem55,
            this.layoutControlItem56,
            this.layoutControlItem57,
            this.layoutControlItem58,
            this.layoutControlItem59} );
			this.layoutControlGroup9.Name = "layoutControlGroup9";
			this.layoutControlGroup9.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
			this.layoutControlGroup9.Size = new System.Drawing.Size( 650, 500 );
			// 
			// layoutControlItem54
			// 
			this.layoutControlItem54.Control = this.lblInstructions;
			this.layoutControlItem54.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItem54.Name = "layoutControlItem54";
			this.layoutControlItem54.Size = new System.Drawing.Size( 650, 17 );
			this.layoutControlItem54.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem54.TextVisible = false;
			// 
			// layoutControlItem55
			// 
			this.layoutControlItem55.Control = this.optCreatorsInclude;
			this.layoutControlItem55.Location = new System.Drawing.Point( 0, 17 );
			this.layoutControlItem55.Name = "layoutControlItem55";
			this.layoutControlItem55.Size = new System.Drawing.Size( 62, 24 );
			this.layoutControlItem55.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem55.TextVisible = false;
			// 
			// layoutControlItem56
			// 
			this.layoutControlItem56.Control = this.optCreatorsExclude;
			this.layoutControlItem56.Location = new System.Drawing.Point( 62, 17 );
			this.layoutControlItem56.Name = "layoutControlItem56";
			this.layoutControlItem56.Size = new System.Drawing.Size( 588, 24 );
			this.layoutControlItem56.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem56.TextVisible = false;
			// 
			// layoutControlItem57
			// 
			this.layoutControlItem57.Control = this.lstUsers;
			this.layoutControlItem57.Location = new System.Drawing.Point( 0, 41 );
			this.layoutControlItem57.Name = "layoutControlItem57";
			this.layoutControlItem57.Size = new System.Drawing.Size( 650, 410 );
			this.layoutControlItem57.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem57.TextVisible = false;
			// 
			// layoutControlItem58
			// 
			this.layoutControlItem58.Control = this.cmdCheckAllCreators;
			this.layoutControlItem58.Location = new System.Drawing.Point( 0, 451 );
			this.layoutControlItem58.Name = "layoutControlItem58";
			this.layoutControlItem58.Size = new System.Drawing.Size( 79, 27 );
			this.layoutControlItem58.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem58.TextVisible = false;
			// 
			// layoutControlItem59
			// 
			this.layoutControlItem59.Control = this.cmdUncheckAllCreators;
			this.layoutControlItem59.Location = new System.Drawing.Point( 79, 451 );
			this.layoutControlItem59.Name = "layoutControlItem59";
			this.layoutControlItem59.Size = new System.Drawing.Size( 571, 27 );
			this.layoutControlItem59.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem59.TextVisible = false;
			// 
			// plProductNames
			// 
			this.plProductNames.AllowCustomization = false;
			this.plProductNames.Controls.Add( this.cmdUncheckAllProducts );
			this.plProductNames.Controls.Add( this.optProductsInclude );
			this.plProductNames.Controls.Add( this.cmdCheckAllProducts );
			this.plProductNames.Controls.Add( this.lstProducts );
			this.plProductNames.Controls.Add( this.optProductsExclude );
			this.plProductNames.Controls.Add( this.label10 );
			this.plProductNames.Controls.Add( this.cboViewProductBy );
			resources.ApplyResources( this.plProductNames, "plProductNames" );
			this.plProductNames.Name = "plProductNames";
			this.plProductNames.Root = this.layoutControlGroup16;
			// 
			// cmdUncheckAllProducts
			// 
			this.cmdUncheckAllProducts.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdUncheckAllProducts, "cmdUncheckAllProducts" );
			this.cmdUncheckAllProducts.Name = "cmdUncheckAllProducts";
			this.cmdUncheckAllProducts.StyleController = this.plProductNames;
			// 
			// optProductsInclude
			// 
			this.optProductsInclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optProductsInclude, "optProductsInclude" );
			this.optProductsInclude.Name = "optProductsInclude";
			this.optProductsInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optProductsInclude.Properties.Caption = resources.GetString( "optProductsInclude.Properties.Caption" );
			this.optProductsInclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optProductsInclude.StyleController = this.plProductNames;
			// 
			// cmdCheckAllProducts
			// 
			this.cmdCheckAllProducts.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdCheckAllProducts, "cmdCheckAllProducts" );
			this.cmdCheckAllProducts.Name = "cmdCheckAllProducts";
			this.cmdCheckAllProducts.StyleController = this.plProductNames;
			// 
			// lstProducts
			// 
			this.lstProducts.CheckOnClick = true;
			resources.ApplyResources( this.lstProducts, "lstProducts" );
			this.lstProducts.Name = "lstProducts";
			this.lstProducts.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstProducts.StyleController = this.plProductNames;
			// 
			// optProductsExclude
			// 
			this.optProductsExclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optProductsExclude, "optProductsExclude" );
			this.optProductsExclude.Name = "optProductsExclude";
			this.optProductsExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optProductsExclude.Properties.Caption = resources.GetString( "optProductsExclude.Properties.Caption" );
			this.optProductsExclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optProductsExclude.StyleController = this.plProductNames;
			// 
			// label10
			// 
			resources.ApplyResources( this.label10, "label10" );
			this.label10.Name = "label10";
			this.label10.StyleController = this.plProductNames;
			// 
			// cboViewProductBy
			// 
			resources.ApplyResources( this.cboViewProductBy, "cboViewProductBy" );
			this.cboViewProductBy.Name = "cboViewProductBy";
			this.cboViewProductBy.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.cboViewProductBy.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "cboViewProductBy.Properties.Buttons" ) ) ) )} );
			this.cboViewProductBy.Properties.PopupFormMinSize = new System.Drawing.Size( 533, 40 );
			this.cboViewProductBy.Properties.PopupSizeable = true;
			this.cboViewProductBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cboViewProductBy.StyleController = this.plProductNames;
			// 
			// layoutControlGroup16
			// 
			resources.ApplyResources( this.layoutControlGroup16, "layoutControlGroup16" );
			this.layoutControlGroup16.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup16.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem94,
            this.layoutControlItem95,
            this.layoutControlItem96,
            this.layoutControlItem97,
            this.layoutControlItem98,
            this.layoutControlItem99,
            this.layoutControlItem100} );
			this.layoutControlGroup16.Name = "layoutControlGroup16";
			this.layoutControlGroup16.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
			this.layoutControlGroup16.Size = new System.Drawing.Size( 650, 500 );
			// 
			// layoutControlItem94
			// 
			this.layoutControlItem94.Control = this.label10;
			this.layoutControlItem94.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItem94.Name = "layoutControlItem94";
			this.layoutControlItem94.Size = new System.Drawing.Size( 650, 17 );
			this.layoutControlItem94.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem94.TextVisible = false;
			// 
			// layoutControlItem95
			// 
			this.layoutControlItem95.Control = this.cboViewProductBy;
			this.layoutControlItem95.Location = new System.Drawing.Point( 0, 17 );
			this.layoutControlItem95.Name = "layoutControlItem95";
			this.layoutControlItem95.Size = new System.Drawing.Size( 650, 24 );
			resources.ApplyResources( this.layoutControlItem95, "layoutControlItem95" );
			this.layoutControlItem95.TextSize = new System.Drawing.Size( 41, 13 );
			// 
			// layoutControlItem96
			// 
			this.layoutControlItem96.Control = this.optProductsInclude;
			this.layoutControlItem96.Location = new System.Drawing.Point( 0, 41 );
			this.layoutControlItem96.Name = "layoutControlItem96";
			this.layoutControlItem96.Size = new System.Drawing.Size( 62, 24 );
			this.layoutControlItem96.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem96.TextVisible = false;
			// 
			// layoutControlItem97
			// 
			this.layoutControlItem97.Control = this.optProductsExclude;
			this.layoutControlItem97.Location = new System.Drawing.Point( 62, 41 );
			this.layoutControlItem97.Name = "layoutControlItem97";
			this.layoutControlItem97.Size = new System.Drawing.Size( 588, 24 );
			this.layoutControlItem97.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem97.TextVisible = false;
			// 
			// layoutControlItem98
			// 
			this.layoutControlItem98.Control = this.lstProducts;
			this.layoutControlItem98.Location = new System.Drawing.Point( 0, 65 );
			this.layoutControlItem98.Name = "layoutControlItem98";
			this.layoutControlItem98.Size = new System.Drawing.Size( 650, 386 );
			this.layoutControlItem98.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem98.TextVisible = false;
			// 
			// layoutControlItem99
			// 
			this.layoutControlItem99.Control = this.cmdCheckAllProducts;
			this.layoutControlItem99.Location = new System.Drawing.Point( 0, 451 );
			this.layoutControlItem99.Name = "layoutControlItem99";
			this.layoutControlItem99.Size = new System.Drawing.Size( 79, 27 );
			this.layoutControlItem99.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem99.TextVisible = false;
			// 
			// layoutControlItem100
			// 
			this.layoutControlItem100.Control = this.cmdUncheckAllProducts;
			this.layoutControlItem100.Location = new System.Drawing.Point( 79, 451 );
			this.layoutControlItem100.Name = "layoutControlItem100";
			this.layoutControlItem100.Size = new System.Drawing.Size( 571, 27 );
			this.layoutControlItem100.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem100.TextVisible = false;
			// 
			// plConsoles
			// 
			this.plConsoles.AllowCustomization = false;
			this.plConsoles.Controls.Add( this.cmdConsolesUncheckAll );
			this.plConsoles.Controls.Add( this.lstConsoles );
			this.plConsoles.Controls.Add( this.cmdConsolesCheckAll );
			this.plConsoles.Controls.Add( this.label3 );
			this.plConsoles.Controls.Add( this.optConsolesInclude );
			this.plConsoles.Controls.Add( this.optConsolesExclude );
			resources.ApplyResources( this.plConsoles, "plConsoles" );
			this.plConsoles.Name = "plConsoles";
			this.plConsoles.Root = this.layoutControlGroup15;
			// 
			// cmdConsolesUncheckAll
			// 
			this.cmdConsolesUncheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdConsolesUncheckAll, "cmdConsolesUncheckAll" );
			this.cmdConsolesUncheckAll.Name = "cmdConsolesUncheckAll";
			this.cmdConsolesUncheckAll.StyleController = this.plConsoles;
			this.cmdConsolesUncheckAll.Click += new System.EventHandler( this.CmdUncheckAllClick );
			// 
			// lstConsoles
			// 
			this.lstConsoles.CheckOnClick = true;
			resources.ApplyResources( this.lstConsoles, "lstConsoles" );
			this.lstConsoles.Name = "lstConsoles";
			this.lstConsoles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstConsoles.StyleController = this.plConsoles;
			// 
			// cmdConsolesCheckAll
			// 
			this.cmdConsolesCheckAll.AutoWidthInLayoutControl = true;
			resources.ApplyResources( this.cmdConsolesCheckAll, "cmdConsolesCheckAll" );
			this.cmdConsolesCheckAll.Name = "cmdConsolesCheckAll";
			this.cmdConsolesCheckAll.StyleController = this.plConsoles;
			this.cmdConsolesCheckAll.Click += new System.EventHandler( this.CmdCheckAllClick );
			// 
			// label3
			// 
			resources.ApplyResources( this.label3, "label3" );
			this.label3.Name = "label3";
			this.label3.StyleController = this.plConsoles;
			// 
			// optConsolesInclude
			// 
			this.optConsolesInclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optConsolesInclude, "optConsolesInclude" );
			this.optConsolesInclude.Name = "optConsolesInclude";
			this.optConsolesInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optConsolesInclude.Properties.Caption = resources.GetString( "optConsolesInclude.Properties.Caption" );
			this.optConsolesInclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optConsolesInclude.StyleController = this.plConsoles;
			// 
			// optConsolesExclude
			// 
			this.optConsolesExclude.AutoSizeInLayoutControl = true;
			resources.ApplyResources( this.optConsolesExclude, "optConsolesExclude" );
			this.optConsolesExclude.Name = "optConsolesExclude";
			this.optConsolesExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
			this.optConsolesExclude.Properties.Caption = resources.GetString( "optConsolesExclude.Properties.Caption" );
			this.optConsolesExclude.Properties.CheckStyle = ( (DevExpress.XtraEditors.Controls.CheckStyles) ( -1 ) );
			this.optConsolesExclude.StyleController = this.plConsoles;
			// 
			// layoutControlGroup15
			// 
			resources.ApplyResources( this.layoutControlGroup15, "layoutControlGroup15" );
			this.layoutControlGroup15.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup15.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem88,
            this.layoutControlItem89,
            this.layoutControlItem90,
            this.layoutControlItem91,
            this.layoutControlItem92,
            this.layoutControlItem93} );
			this.layoutControlGroup15.Name = "layoutControlGroup15";
			this.layoutControlGroup15.Padding = new DevExpress.XtraLayout.Utils.Padding( 0, 0, 0, 0 );
			this.layoutControlGroup15.Size = new System.Drawing.Size( 650, 500 );
			// 
			// layoutControlItem88
			// 
			this.layoutControlItem88.Control = this.label3;
			this.layoutControlItem88.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItem88.Name = "layoutControlItem88";
			this.layoutControlItem88.Size = new System.Drawing.Size( 650, 17 );
			this.layoutControlItem88.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem88.TextVisible = false;
			// 
			// layoutControlItem89
			// 
			this.layoutControlItem89.Control = this.optConsolesInclude;
			this.layoutControlItem89.Location = new System.Drawing.Point( 0, 17 );
			this.layoutControlItem89.Name = "layoutControlItem89";
			this.layoutControlItem89.Size = new System.Drawing.Size( 62, 24 );
			this.layoutControlItem89.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem89.TextVisible = false;
			// 
			// layoutControlItem90
			// 
			this.layoutControlItem90.Control = this.optConsolesExclude;
			this.layoutControlItem90.Location = new System.Drawing.Point( 62, 17 );
			this.layoutControlItem90.Name = "layoutControlItem90";
			this.layoutControlItem90.Size = new System.Drawing.Size( 588, 24 );
			this.layoutControlItem90.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem90.TextVisible = false;
			// 
			// layoutControlItem91
			// 
			this.layoutControlItem91.Control = this.lstConsoles;
			this.layoutControlItem91.Location = new System.Drawing.Point( 0, 41 );
			this.layoutControlItem91.Name = "layoutControlItem91";
			this.layoutControlItem91.Size = new System.Drawing.Size( 650, 410 );
			this.layoutControlItem91.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem91.TextVisible = false;
			// 
			// layoutControlItem92
			// 
			this.layoutControlItem92.Control = this.cmdConsolesCheckAll;
			this.layoutControlItem92.Location = new System.Drawing.Point( 0, 451 );
			this.layoutControlItem92.Name = "layoutControlItem92";
			this.layoutControlItem92.Size = new System.Drawing.Size( 79, 27 );
			this.layoutControlItem92.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem92.TextVisible = false;
			// 
			// layoutControlItem93
			// 
			this.layoutControlItem93.Control = this.cmdConsolesUncheckAll;
			this.layoutControlItem93.Location = new System.Drawing.Point( 79, 451 );
			this.layoutControlItem93.Name = "layoutControlItem93";
			this.layoutControlItem93.Size = new System.Drawing.Size( 571, 27 );
			this.layoutControlItem93.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem93.TextVisible = false;
			// 
			// plDates
			// 
			this.plDates.AllowCustomization = false;
			this.plDates.Controls.Add( this.dtpEndTime );
			this.plDates.Controls.Add( this.dtpEndDate );
			this.plDates.Controls.Add( this.dtpStartTime );
			this.plDates.Controls.Add( this.lblDatesBetween );
			this.plDates.Controls.Add( this.dtpSingleTime );
			this.plDates.Controls.Add( this.dtpStartDate );
			this.plDates.Controls.Add( this.dtpSingleDate );
			this.plDates.Controls.Add( this.optDatesBetween );
			this.plDates.Controls.Add( this.optDatesAll );
			this.plDates.Controls.Add( this.optDatesSingle );
			this.plDates.Controls.Add( this.cboDatesSingle );
			resources.ApplyResources( this.plDates, "plDates" );
			this.plDates.Name = "plDates";
			this.plDates.Root = this.layoutControlGroup17;
			// 
			// dtpEndTime
			// 
			resources.ApplyResources( this.dtpEndTime, "dtpEndTime" );
			this.dtpEndTime.Name = "dtpEndTime";
			this.dtpEndTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dtpEndTime.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpEndTime.Properties.Buttons" ) ) ) )} );
			this.dtpEndTime.StyleController = this.plDates;
			// 
			// dtpEndDate
			// 
			resources.ApplyResources( this.dtpEndDate, "dtpEndDate" );
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpEndDate.Properties.Buttons" ) ) ) )} );
			this.dtpEndDate.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpEndDate.Properties.CalendarTimeProperties.Buttons" ) ) ) )} );
			this.dtpEndDate.StyleController = this.plDates;
			// 
			// dtpStartTime
			// 
			resources.ApplyResources( this.dtpStartTime, "dtpStartTime" );
			this.dtpStartTime.Name = "dtpStartTime";
			this.dtpStartTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dtpStartTime.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpStartTime.Properties.Buttons" ) ) ) )} );
			this.dtpStartTime.StyleController = this.plDates;
			// 
			// lblDatesBetween
			// 
			resources.ApplyResources( this.lblDatesBetween, "lblDatesBetween" );
			this.lblDatesBetween.Name = "lblDatesBetween";
			this.lblDatesBetween.StyleController = this.plDates;
			// 
			// dtpSingleTime
			// 
			resources.ApplyResources( this.dtpSingleTime, "dtpSingleTime" );
			this.dtpSingleTime.Name = "dtpSingleTime";
			this.dtpSingleTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dtpSingleTime.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpSingleTime.Properties.Buttons" ) ) ) )} );
			this.dtpSingleTime.StyleController = this.plDates;
			// 
			// dtpStartDate
			// 
			resources.ApplyResources( this.dtpStartDate, "dtpStartDate" );
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpStartDate.Properties.Buttons" ) ) ) )} );
			this.dtpStartDate.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpStartDate.Properties.CalendarTimeProperties.Buttons" ) ) ) )} );
			this.dtpStartDate.StyleController = this.plDates;
			// 
			// dtpSingleDate
			// 
			resources.ApplyResources( this.dtpSingleDate, "dtpSingleDate" );
			this.dtpSingleDate.Name = "dtpSingleDate";
			this.dtpSingleDate.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton( ( (DevExpress.XtraEditors.Controls.ButtonPredefines) ( resources.GetObject( "dtpSingleDate.Properties.Buttons" ) ) ) )} );
		}
	}
}
