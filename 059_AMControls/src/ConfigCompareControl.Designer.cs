using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace AM.Controls
{
    /// <summary>
    /// Contains the logic for the configuration comparison control.
    /// </summary>
    public class ConfigCompareControl : DevExpress.XtraEditors.XtraUserControl, ConfigCompare.ICompare
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraTreeList.TreeList tlConfigCompare;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit11;
        private DevExpress.Utils.ImageCollection icComparisonIcons;
        private DevExpress.XtraTreeList.TreeList tlOptionsModified;
        private DevExpress.XtraTreeList.Columns.TreeListColumn versionOneCol;
        private DevExpress.XtraTreeList.Columns.TreeListColumn versionTwoCol;
        private DevExpress.XtraEditors.LabelControl lcConfig1;
        private DevExpress.XtraEditors.LabelControl lcConfig2;
        private DevExpress.XtraEditors.LabelControl lcBoth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;

        /// <summary>
        /// Initializes a new instance of the ConfigCompareControl class.
        /// </summary>
        public ConfigCompareControl()
        {
            InitializeComponent();

            SetupValues();
        }

        // Files and texts a designer sets on the control (089's ACComparisonTool sets each to null).
        public string ComparisonFile { get; set; }
        public string ComparisonText { get; set; }
        public string DiffResultFile { get; set; }
        public string DiffResultTextLeft { get; set; }
        public string DiffResultTextRight { get; set; }
        public string FileToCompare { get; set; }
        public string TextToCompare { get; set; }

        #region PolicyCompare

        public void BeginCompare(byte[] config1, string config1Name, byte[] config2, string config2Name)
        {
            tlConfigCompare.ClearNodes();

            if(config1 == null || config2 == null)
            {
                // Allow safe return when we don't have both configurations.
                return;
            }

            ConfigCompare.ConfigComparison.LoadConfigFiles(config1, config2);
            ConfigCompare.ConfigComparison.BeginCompare(tlConfigCompare);

            versionOneCol.Caption = config1Name;
            versionTwoCol.Caption = config2Name;

            tlConfigCompare.ExpandAll();

            FocusedNodeChanged();
        }

        private void FocusedNodeChanged()
        {
            tlOptionsModified.ClearNodes();

            if(tlConfigCompare.FocusedNode?.Tag is Guid == false)
            {
                return;
            }

            var itemsInOrder = ConfigCompare.ConfigComparison._modifiedItems.Where(a => a.Item1.Equals(tlConfigCompare.FocusedNode.Tag)).ToList();

            foreach(var item in itemsInOrder)
            {
                // Items are identical, skip.
                if(item.Item3.ToString() == item.Item4.ToString())
                {
                    continue;
                }

                if(!string.IsNullOrEmpty(item.Item2))
                {
                    string textToSetOne = item.Item3.ToString();
                    string textToSetTwo = item.Item4.ToString();

                    if(!string.IsNullOrEmpty(item.Item3.ToString()) && !item.Item3.ToString().Contains(":"))
                    {
                        textToSetOne = item.Item2.Equals(item.Item3.ToString())
                            ? item.Item3.ToString()
                            : string.Format(CultureInfo.CurrentCulture, "{0}: {1}", item.Item2, item.Item3);
                    }

                    if(!string.IsNullOrEmpty(item.Item4.ToString()) && !item.Item4.ToString().Contains(":"))
                    {
                        textToSetTwo = item.Item2.Equals(item.Item4.ToString())
                            ? item.Item4.ToString()
                            : string.Format(CultureInfo.CurrentCulture, "{0}: {1}", item.Item2, item.Item4);
                    }

                    tlOptionsModified.AppendNode(
                        new string[]
                        {
                            textToSetOne,
                            textToSetTwo
                        },
                        null);
                }
                else
                {
                    tlOptionsModified.AppendNode(
                        new object[]
                        {
                            item.Item3,
                            item.Item4
                        },
                        null);
                }
            }
        }

        #endregion

        #region InformationalValues

        private void SetupValues()
        {
            icComparisonIcons.AddImage(ConfigCompare.ConfigComparerDescriptions.in_config_1);
            icComparisonIcons.AddImage(ConfigCompare.ConfigComparerDescriptions.in_config_2);
            icComparisonIcons.AddImage(ConfigCompare.ConfigComparerDescriptions.in_both_but_different);

            lcConfig1.Text = ConfigCompare.ConfigComparerDescriptions.Config1Only;
            lcConfig1.ImageOptions.Image = icComparisonIcons.Images[0];

            lcConfig2.Text = ConfigCompare.ConfigComparerDescriptions.Config2Only;
            lcConfig2.ImageOptions.Image = icComparisonIcons.Images[1];

            lcBoth.Text = ConfigCompare.ConfigComparerDescriptions.Both;
            lcBoth.ImageOptions.Image = icComparisonIcons.Images[2];
        }

        #endregion

        #region EventHandlers

        private void TlConfigCompareFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            FocusedNodeChanged();
        }

        private void TlConfigCompareNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if(e.Node?.Tag is Guid == false)
            {
                return;
            }
            
            if(ConfigCompare.ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(e.Node.Tag)))
            {
                if(ConfigCompare.ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(e.Node.Tag) && !string.IsNullOrEmpty(a.Item3.ToString())) 
                   && ConfigCompare.ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(e.Node.Tag) && !string.IsNullOrEmpty(a.Item4.ToString())))
                {
                    // Both versions have values in the list, but they are not identical.
                    e.Node.StateImageIndex = 2;
                    e.Node.CheckState = CheckState.Checked;
                }
                else if(ConfigCompare.ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(e.Node.Tag) && !string.IsNullOrEmpty(a.Item3.ToString())))
                {
                    // Config version 1 only has a value, and version 2 doesn't. 
                    e.Node.StateImageIndex = 0;
                    e.Node.CheckState = CheckState.Checked;
                }
                else if(ConfigCompare.ConfigComparison._modifiedItems.Any(a => a.Item1.Equals(e.Node.Tag) && !string.IsNullOrEmpty(a.Item4.ToString())))
                {
                    // Config version 2 only has a value, and version 1 doesn't. 
                    e.Node.StateImageIndex = 1;
                    e.Node.CheckState = CheckState.Checked;
                }
            }
        }
        #endregion

        #region InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigCompareControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.tlConfigCompare = new DevExpress.XtraTreeList.TreeList();
            this.tlcText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colObject = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemImageEdit11 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.icComparisonIcons = new DevExpress.Utils.ImageCollection(this.components);
            this.tlOptionsModified = new DevExpress.XtraTreeList.TreeList();
            this.versionOneCol = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.versionTwoCol = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.lcConfig1 = new DevExpress.XtraEditors.LabelControl();
            this.lcConfig2 = new DevExpress.XtraEditors.LabelControl();
            this.lcBoth = new DevExpress.XtraEditors.LabelControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tlConfigCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icComparisonIcons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlOptionsModified)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.tlConfigCompare);
            this.layoutControl1.Controls.Add(this.tlOptionsModified);
            this.layoutControl1.Controls.Add(this.lcConfig1);
            this.layoutControl1.Controls.Add(this.lcConfig2);
            this.layoutControl1.Controls.Add(this.lcBoth);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1285, 744);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "";
            // 
            // tlConfigCompare
            // 
            this.tlConfigCompare.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcText,
            this.colObject});
            this.tlConfigCompare.Cursor = System.Windows.Forms.Cursors.Default;
            this.tlConfigCompare.Location = new System.Drawing.Point(12, 12);
            this.tlConfigCompare.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlConfigCompare.MinWidth = 19;
            this.tlConfigCompare.Name = "tlConfigCompare";
            this.tlConfigCompare.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlConfigCompare.OptionsView.ShowColumns = false;
            this.tlConfigCompare.OptionsView.ShowHorzLines = false;
            this.tlConfigCompare.OptionsView.ShowIndicator = false;
            this.tlConfigCompare.OptionsView.ShowVertLines = false;
            this.tlConfigCompare.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageEdit11});
            this.tlConfigCompare.Size = new System.Drawing.Size(1261, 448);
            this.tlConfigCompare.StateImageList = this.icComparisonIcons;
            this.tlConfigCompare.TabIndex = 7;
            this.tlConfigCompare.TreeLevelWidth = 16;
            this.tlConfigCompare.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.TlConfigCompareNodeCellStyle);
            this.tlConfigCompare.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.TlConfigCompareFocusedNodeChanged);
            // 
            // tlcText
            // 
            this.tlcText.FieldName = "Text";
            this.tlcText.MinWidth = 33;
            this.tlcText.Name = "tlcText";
            this.tlcText.OptionsColumn.AllowEdit = false;
            this.tlcText.OptionsColumn.AllowMove = false;
            this.tlcText.Visible = true;
            this.tlcText.VisibleIndex = 0;
            this.tlcText.Width = 422;
            // 
            // colObject
            // 
            this.colObject.FieldName = "treeListColumn2";
            this.colObject.MinWidth = 19;
            this.colObject.Name = "colObject";
            this.colObject.Width = 66;
            // 
            // repositoryItemImageEdit11
            // 
            this.repositoryItemImageEdit11.AutoHeight = false;
            this.repositoryItemImageEdit11.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit11.Name = "repositoryItemImageEdit11";
            this.repositoryItemImageEdit11.ShowIcon = false;
            // 
            // icComparisonIcons
            // 
            this.icComparisonIcons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icComparisonIcons.ImageStream")));
            // 
            // tlOptionsModified
            // 
            this.tlOptionsModified.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.tlOptionsModified.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.versionOneCol,
            this.versionTwoCol});
            this.tlOptionsModified.Location = new System.Drawing.Point(12, 504);
            this.tlOptionsModified.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tlOptionsModified.MinWidth = 19;
            this.tlOptionsModified.Name = "tlOptionsModified";
            this.tlOptionsModified.OptionsBehavior.Editable = false;
            this.tlOptionsModified.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.tlOptionsModified.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.tlOptionsModified.OptionsView.ShowIndicator = false;
            this.tlOptionsModified.Size = new System.Drawing.Size(1261, 228);
            this.tlOptionsModified.TabIndex = 17;
            this.tlOptionsModified.TreeLevelWidth = 16;
            // 
            // versionOneCol
            // 
            this.versionOneCol.MinWidth = 19;
            this.versionOneCol.Name = "versionOneCol";
            this.versionOneCol.OptionsColumn.AllowEdit = false;
            this.versionOneCol.OptionsColumn.AllowFocus = false;
            this.versionOneCol.OptionsColumn.AllowMove = false;
            this.versionOneCol.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.versionOneCol.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.versionOneCol.OptionsColumn.ReadOnly = true;
            this.versionOneCol.Visible = true;
            this.versionOneCol.VisibleIndex = 0;
            this.versionOneCol.Width = 66;
            // 
            // versionTwoCol
            // 
            this.versionTwoCol.MinWidth = 19;
            this.versionTwoCol.Name = "versionTwoCol";
            this.versionTwoCol.OptionsColumn.AllowEdit = false;
            this.versionTwoCol.OptionsColumn.AllowFocus = false;
            this.versionTwoCol.OptionsColumn.AllowMove = false;
            this.versionTwoCol.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.versionTwoCol.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.False;
            this.versionTwoCol.OptionsColumn.ReadOnly = true;
            this.versionTwoCol.Visible = true;
            this.versionTwoCol.VisibleIndex = 1;
            this.versionTwoCol.Width = 66;
            // 
            // lcConfig1
            // 
            this.lcConfig1.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lcConfig1.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lcConfig1.IndentBetweenImageAndText = 6;
            this.lcConfig1.Location = new System.Drawing.Point(12, 464);
            this.lcConfig1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lcConfig1.Name = "lcConfig1";
            this.lcConfig1.Padding = new System.Windows.Forms.Padding(0, 0, 30, 20);
            this.lcConfig1.Size = new System.Drawing.Size(30, 36);
            this.lcConfig1.StyleController = this.layoutControl1;
            this.lcConfig1.TabIndex = 18;
            // 
            // lcConfig2
            // 
            this.lcConfig2.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lcConfig2.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lcConfig2.IndentBetweenImageAndText = 6;
            this.lcConfig2.Location = new System.Drawing.Point(46, 464);
            this.lcConfig2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lcConfig2.Name = "lcConfig2";
            this.lcConfig2.Padding = new System.Windows.Forms.Padding(0, 0, 30, 20);
            this.lcConfig2.Size = new System.Drawing.Size(30, 36);
            this.lcConfig2.StyleController = this.layoutControl1;
            this.lcConfig2.TabIndex = 19;
            // 
            // lcBoth
            // 
            this.lcBoth.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lcBoth.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.lcBoth.IndentBetweenImageAndText = 6;
            this.lcBoth.Location = new System.Drawing.Point(80, 464);
            this.lcBoth.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lcBoth.Name = "lcBoth";
            this.lcBoth.Padding = new System.Windows.Forms.Padding(0, 0, 30, 20);
            this.lcBoth.Size = new System.Drawing.Size(30, 36);
            this.lcBoth.StyleController = this.layoutControl1;
            this.lcBoth.TabIndex = 20;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.layoutControlItem5,
            this.layoutControlItem9,
            this.layoutControlItem10});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(1285, 744);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.tlConfigCompare;
            this.layoutControlItem4.CustomizationFormText = "";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(1265, 452);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.tlOptionsModified;
            this.layoutControlItem2.CustomizationFormText = "";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 492);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(1265, 232);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lcConfig1;
            this.layoutControlItem5.CustomizationFormText = "";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 452);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(34, 40);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.lcConfig2;
            this.layoutControlItem9.CustomizationFormText = "";
            this.layoutControlItem9.Location = new System.Drawing.Point(34, 452);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(34, 40);
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.lcBoth;
            this.layoutControlItem10.CustomizationFormText = "";
            this.layoutControlItem10.Location = new System.Drawing.Point(68, 452);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(1197, 40);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // AM.Controls.ConfigCompareControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ConfigCompareControl";
            this.Size = new System.Drawing.Size(1285, 744);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tlConfigCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icComparisonIcons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlOptionsModified)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
