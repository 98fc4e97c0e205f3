namespace MELRERO.Protect.Reports
{
    public sealed partial class ReportFilter : MELRERO.UI.UserControls.STForm
    {
        #region Designer generated code
        /// <summary>
        /// Initializes the Component
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFilter));
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlItem27,
                        this.layoutControlItem28,
                        this.layoutControlItem29,
                        this.layoutControlItem30,
                        this.layoutControlItem31,
                        this.layoutControlItem32});
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Size = new System.Drawing.Size(650, 500);
            // 
            // layoutControlItem27
            // 
            this.layoutControlItem27.Control = this.label2;
            this.layoutControlItem27.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem27.Name = "layoutControlItem27";
            this.layoutControlItem27.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem27.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem27.TextVisible = false;
            // 
            // layoutControlItem28
            // 
            this.layoutControlItem28.Control = this.optDeploymentsInclude;
            this.layoutControlItem28.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem28.Name = "layoutControlItem28";
            this.layoutControlItem28.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem28.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem28.TextVisible = false;
            // 
            // layoutControlItem29
            // 
            this.layoutControlItem29.Control = this.optDeploymentsExclude;
            this.layoutControlItem29.Location = new System.Drawing.Point(62, 17);
            this.layoutControlItem29.Name = "layoutControlItem29";
            this.layoutControlItem29.Size = new System.Drawing.Size(588, 24);
            this.layoutControlItem29.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem29.TextVisible = false;
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.lstDeployments;
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Size = new System.Drawing.Size(650, 410);
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextVisible = false;
            // 
            // layoutControlItem31
            // 
            this.layoutControlItem31.Control = this.cmdCheckAllDeployments;
            this.layoutControlItem31.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem31.Name = "layoutControlItem31";
            this.layoutControlItem31.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem31.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem31.TextVisible = false;
            // 
            // layoutControlItem32
            // 
            this.layoutControlItem32.Control = this.cmdUncheckAllDeployments;
            this.layoutControlItem32.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem32.Name = "layoutControlItem32";
            this.layoutControlItem32.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem32.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem32.TextVisible = false;
            // 
            // plDomains
            // 
            this.plDomains.AllowCustomization = false;
            this.plDomains.Controls.Add(this.cmdUncheckAllDomains);
            this.plDomains.Controls.Add(this.cmdCheckAllDomains);
            this.plDomains.Controls.Add(this.lstDomains);
            this.plDomains.Controls.Add(this.optDomainsExclude);
            this.plDomains.Controls.Add(this.optDomainsInclude);
            this.plDomains.Controls.Add(this.label14);
            resources.ApplyResources(this.plDomains, "plDomains");
            this.plDomains.Name = "plDomains";
            this.plDomains.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1179, 304, 250, 350);
            this.plDomains.Root = this.layoutControlGroup2;
            // 
            // cmdUncheckAllDomains
            // 
            this.cmdUncheckAllDomains.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdUncheckAllDomains, "cmdUncheckAllDomains");
            this.cmdUncheckAllDomains.Name = "cmdUncheckAllDomains";
            this.cmdUncheckAllDomains.StyleController = this.plDomains;
            // 
            // cmdCheckAllDomains
            // 
            this.cmdCheckAllDomains.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.cmdCheckAllDomains, "cmdCheckAllDomains");
            this.cmdCheckAllDomains.Name = "cmdCheckAllDomains";
            this.cmdCheckAllDomains.StyleController = this.plDomains;
            // 
            // lstDomains
            // 
            this.lstDomains.CheckOnClick = true;
            resources.ApplyResources(this.lstDomains, "lstDomains");
            this.lstDomains.Name = "lstDomains";
            this.lstDomains.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDomains.StyleController = this.plDomains;
            // 
            // optDomainsExclude
            // 
            this.optDomainsExclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optDomainsExclude, "optDomainsExclude");
            this.optDomainsExclude.Name = "optDomainsExclude";
            this.optDomainsExclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.optDomainsExclude.Properties.Caption = resources.GetString("optDomainsExclude.Properties.Caption");
            this.optDomainsExclude.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.optDomainsExclude.StyleController = this.plDomains;
            // 
            // optDomainsInclude
            // 
            this.optDomainsInclude.AutoSizeInLayoutControl = true;
            resources.ApplyResources(this.optDomainsInclude, "optDomainsInclude");
            this.optDomainsInclude.Name = "optDomainsInclude";
            this.optDomainsInclude.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.optDomainsInclude.Properties.Caption = resources.GetString("optDomainsInclude.Properties.Caption");
            this.optDomainsInclude.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.optDomainsInclude.StyleController = this.plDomains;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.label14.StyleController = this.plDomains;
            // 
            // layoutControlGroup2
            // 
            resources.ApplyResources(this.layoutControlGroup2, "layoutControlGroup2");
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.layoutControlItem7,
                        this.layoutControlItem8,
                        this.layoutControlItem9,
                        this.layoutControlItem10,
                        this.layoutControlItem11,
                        this.layoutControlItem12});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(650, 500);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.label14;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(650, 17);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.optDomainsInclude;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(62, 24);
            this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem8.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.optDomainsExclude;
            this.layoutControlItem9.Location = new System.Drawing.Point(62, 17);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(588, 24);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lstDomains;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(650, 410);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.cmdCheckAllDomains;
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 451);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(79, 27);
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.cmdUncheckAllDomains;
            this.layoutControlItem12.Location = new System.Drawing.Point(79, 451);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(571, 27);
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.StyleController = this.pnlReportFilter;
            // 
            // pnlReportFilter
            // 
            this.pnlReportFilter.AllowCustomization = false;
            this.pnlReportFilter.Controls.Add(this.btnClear);
            this.pnlReportFilter.Controls.Add(this.btnCancel);
            this.pnlReportFilter.Controls.Add(this.btnOK);
            this.pnlReportFilter.Controls.Add(this.lblDescription);
            this.pnlReportFilter.Controls.Add(this.pnlMain);
            this.pnlReportFilter.Controls.Add(this.lblExport);
            resources.ApplyResources(this.pnlReportFilter, "pnlReportFilter");
            this.pnlReportFilter.Name = "pnlReportFilter";
            this.pnlReportFilter.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1339, 198, 250, 350);
            this.pnlReportFilter.Root = this.layoutControlGroup1;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.AutoWidthInLayoutControl = true;
            this.btnClear.Name = "btnClear";
            this.btnClear.StyleController = this.pnlReportFilter;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlReportFilter;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.AutoWidthInLayoutControl = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.StyleController = this.pnlReportFilter;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // lblExport
            // 
            this.lblExport.Appearance.FontSizeDelta = ((int)(resources.GetObject("lblExport.Appearance.FontSizeDelta")));
            this.lblExport.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblExport.Appearance.FontStyleDelta")));
            this.lblExport.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblExport, "lblExport");
            this.lblExport.Name = "lblExport";
            this.lblExport.StyleController = this.pnlReportFilter;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                        this.lcLblExport,
                        this.lcLblDescription,
                        this.lcPnlMain,
                        this.lcBtnCancel,
                        this.emptySpaceItem1,
                        this.lcBtnOK,
                        this.lcBtnClear});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(884, 586);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcLblExport
            // 
            this.lcLblExport.Control = this.lblExport;
            this.lcLblExport.Location = new System.Drawing.Point(0, 0);
            this.lcLblExport.Name = "lcLblExport";
            this.lcLblExport.Size = new System.Drawing.Size(864, 18);
            this.lcLblExport.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblExport.TextVisible = false;
            // 
            // lcLblDescription
            // 
            this.lcLblDescription.Control = this.lblDescription;
            this.lcLblDescription.Location = new System.Drawing.Point(0, 18);
            this.lcLblDescription.Name = "lcLblDescription";
            this.lcLblDescription.Size = new System.Drawing.Size(864, 17);
            this.lcLblDescription.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            this.lcLblDescription.TextSize = new System.Drawing.Size(0, 0);
            this.lcLblDescription.TextVisible = false;
            // 
            // lcPnlMain
            // 
            this.lcPnlMain.Control = this.pnlMain;
            this.lcPnlMain.Location = new System.Drawing.Point(0, 35);
            this.lcPnlMain.Name = "lcPnlMain";
            this.lcPnlMain.Size = new System.Drawing.Size(864, 504);
            this.lcPnlMain.TextSize = new System.Drawing.Size(0, 0);
            this.lcPnlMain.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new System.Drawing.Point(785, 539);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new System.Drawing.Size(79, 27);
            this.lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(119, 539);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(577, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnOK
            // 
            this.lcBtnOK.Control = this.btnOK;
            this.lcBtnOK.Location = new System.Drawing.Point(696, 539);
            this.lcBtnOK.Name = "lcBtnOK";
            this.lcBtnOK.Size = new System.Drawing.Size(89, 27);
            this.lcBtnOK.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnOK.TextVisible = false;
            // 
            // lcBtnClear
            // 
            this.lcBtnClear.Control = this.btnClear;
            this.lcBtnClear.Location = new System.Drawing.Point(0, 539);
            this.lcBtnClear.Name = "lcBtnClear";
            this.lcBtnClear.Size = new System.Drawing.Size(119, 27);
            this.lcBtnClear.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnClear.TextVisible = false;
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // treeImages
            // 
            this.treeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.treeImages, "treeImages");
            this.treeImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // $this
            //      
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlReportFilter);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "ReportFilter";
            this.ShowInTaskbar = false;                       
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.plPatchProperties)).EndInit();
            this.plPatchProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPatchesOnlyWithComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstPatchResultType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optPatchResultTypeInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optPatchResultTypeExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPatchComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtPatchComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkPatchesOnlyWithComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblResultType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptPatchResultTypeInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptPatchResultTypeExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLstPatchResultType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdCheckAllPatchResultTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdUncheckAllPatchResultTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plIPAddresses)).EndInit();
            this.plIPAddresses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optUseAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optUseRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optIPExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optIPInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel25)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptIPInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptIPExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptUseRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIPRangeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIPRangeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptUseAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcIPAddressOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plSeverities)).EndInit();
            this.plSeverities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstMSSeverities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMSSeverityExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMSSeverityInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabel7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptMSSeverityInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblSeverityDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptMSSeverityExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLstMSSeverities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdCheckAllMSSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdUncheckAllMSSeverity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plMachineProperties)).EndInit();
            this.plMachineProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.plMachineResultType)).EndInit();
            this.plMachineResultType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl18)).EndInit();
            this.stLayoutControl18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optMachinesNotScanned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMachinesAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMachinesScanned.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem125)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem126)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem127)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plServerTypes)).EndInit();
            this.plServerTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.stLayoutControl17)).EndInit();
            this.stLayoutControl17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optMachineTypesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMachineTypesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstMachineTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem120)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem121)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem122)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem123)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem124)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOperatingSystemsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstOperatingSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optOperatingSystemsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMachineOnlyComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpMachineProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTxtComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcChkMachineOnlyComments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblOperatingSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptOperatingSystemsInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptOperatingSystemsExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLstOperatingSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdCheckAllOperatingSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCmdUncheckAllOperatingSystems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPlMachineResultType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPlServerTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProductLevels)).EndInit();
            this.pnlProductLevels.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbProductLevelExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbProductLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbProductLevelInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpProductLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblProductLevelInstruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbProductLevelInclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcRbProductLevelExclude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcClbProductLevels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnProductLevelCheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnProductLevelUncheckAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plKBs)).EndInit();
            this.plKBs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstKbs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optQNumbersInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optQNumbersExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem66)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem67)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem68)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem69)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem70)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem71)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plCreatorNames)).EndInit();
            this.plCreatorNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optCreatorsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optCreatorsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem57)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem58)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem59)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plProductNames)).EndInit();
            this.plProductNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optProductsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optProductsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboViewProductBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem94)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem95)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem96)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem97)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem98)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem99)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem100)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plConsoles)).EndInit();
            this.plConsoles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstConsoles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optConsolesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optConsolesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem88)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem89)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem90)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem91)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem92)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem93)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plDates)).EndInit();
            this.plDates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSingleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSingleDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpSingleDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDatesBetween.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDatesAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDatesSingle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDatesSingle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptDatesAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptDatesSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCboDatesSingle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcOptDatesBetween)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpSingleDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStartDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpSingleTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDatesBetween)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpEndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDtpEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plBulletinIDs)).EndInit();
            this.plBulletinIDs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optBulletinIDsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstBulletinIDs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optBulletinIDsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem60)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem61)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem62)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem63)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem65)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plManagedMachines)).EndInit();
            this.plManagedMachines.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstManagedMachines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optManagedMachinesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optManagedMachinesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem41)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem42)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem43)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem44)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem45)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem46)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plMachineNames)).EndInit();
            this.plMachineNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstMachineNames)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMachinesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optMachinesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboViewMachineNamesBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem47)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem49)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem50)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem51)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem52)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem53)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plScanNames)).EndInit();
            this.plScanNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstScans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optUseAggregate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optScanNamesExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optScanNamesInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plDeploymentNames)).EndInit();
            this.plDeploymentNames.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstDeployments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDeploymentsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDeploymentsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem27)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem28)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem29)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem31)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plDomains)).EndInit();
            this.plDomains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDomainsExclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDomainsInclude.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlReportFilter)).EndInit();
            this.pnlReportFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLblDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPnlMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnClear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Designer generated code
    }
}
