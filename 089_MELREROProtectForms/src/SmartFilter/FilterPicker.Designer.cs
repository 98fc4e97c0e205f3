namespace MELRERO.Protect.Forms.SmartFilter
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    using MELRERO.Core;
    using MELRERO.UI.UserControls;

    partial class FilterPicker
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private STTextBox filter;
        private STSimpleButton delete;
        private STComboBox fields;
        private STComboBox expressions;
        private STLayoutControl pnlFilter;
        private STLayoutControlGroup root;
        private LayoutControlItem lcFields;
        private LayoutControlItem lcExpressions;
        private LayoutControlItem lcFilter;
        private LayoutControlItem lcDelete;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterPicker));
            this.filter = new MELRERO.UI.UserControls.STTextBox();
            this.pnlFilter = new MELRERO.UI.UserControls.STLayoutControl();
            this.delete = new MELRERO.UI.UserControls.STSimpleButton();
            this.fields = new MELRERO.UI.UserControls.STComboBox();
            this.expressions = new MELRERO.UI.UserControls.STComboBox();
            this.root = new MELRERO.UI.UserControls.STLayoutControlGroup();
            this.lcFields = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcExpressions = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcFilter = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcDelete = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.filter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).BeginInit();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExpressions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // filter
            // 
            resources.ApplyResources(this.filter, "filter");
            this.filter.MaxLength = 100;
            this.filter.Name = "filter";
            this.filter.Properties.MaxLength = 100;
            this.filter.StyleController = this.pnlFilter;
            this.filter.UseSystemPasswordChar = false;
            // 
            // pnlFilter
            // 
            this.pnlFilter.AllowCustomization = false;
            this.pnlFilter.Controls.Add(this.delete);
            this.pnlFilter.Controls.Add(this.fields);
            this.pnlFilter.Controls.Add(this.filter);
            this.pnlFilter.Controls.Add(this.expressions);
            resources.ApplyResources(this.pnlFilter, "pnlFilter");
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Root = this.root;
            // 
            // delete
            // 
            resources.ApplyResources(this.delete, "delete");
            this.delete.Name = "delete";
            this.delete.StyleController = this.pnlFilter;
            this.delete.Click += new System.EventHandler(this.DeleteClick);
            // 
            // fields
            // 
            resources.ApplyResources(this.fields, "fields");
            this.fields.Name = "fields";
            this.fields.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.fields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("fields.Properties.Buttons")))),
            });
            this.fields.Properties.DropDownRows = 20;
            this.fields.Properties.PopupFormMinSize = new System.Drawing.Size(296, 40);
            this.fields.Properties.PopupSizeable = true;
            this.fields.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.fields.StyleController = this.pnlFilter;
            // 
            // expressions
            // 
            resources.ApplyResources(this.expressions, "expressions");
            this.expressions.Name = "expressions";
            this.expressions.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.expressions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("expressions.Properties.Buttons")))),
            });
            this.expressions.Properties.PopupFormMinSize = new System.Drawing.Size(146, 40);
            this.expressions.Properties.PopupSizeable = true;
            this.expressions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.expressions.StyleController = this.pnlFilter;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcFields,
            this.lcExpressions,
            this.lcFilter,
            this.lcDelete});
            this.root.Name = "root";
            this.root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.root.Size = new System.Drawing.Size(618, 30);
            this.root.TextVisible = false;
            // 
            // lcFields
            // 
            this.lcFields.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcFields.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcFields.Control = this.fields;
            resources.ApplyResources(this.lcFields, "lcFields");
            this.lcFields.Location = new System.Drawing.Point(0, 0);
            this.lcFields.Name = "lcFields";
            this.lcFields.Size = new System.Drawing.Size(310, 30);
            this.lcFields.TextSize = new System.Drawing.Size(0, 0);
            this.lcFields.TextVisible = false;
            // 
            // lcExpressions
            // 
            this.lcExpressions.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcExpressions.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcExpressions.Control = this.expressions;
            resources.ApplyResources(this.lcExpressions, "lcExpressions");
            this.lcExpressions.Location = new System.Drawing.Point(310, 0);
            this.lcExpressions.Name = "lcExpressions";
            this.lcExpressions.Size = new System.Drawing.Size(153, 30);
            this.lcExpressions.TextSize = new System.Drawing.Size(0, 0);
            this.lcExpressions.TextVisible = false;
            // 
            // lcFilter
            // 
            this.lcFilter.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcFilter.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcFilter.Control = this.filter;
            resources.ApplyResources(this.lcFilter, "lcFilter");
            this.lcFilter.Location = new System.Drawing.Point(463, 0);
            this.lcFilter.Name = "lcFilter";
            this.lcFilter.Size = new System.Drawing.Size(129, 30);
            this.lcFilter.TextSize = new System.Drawing.Size(0, 0);
            this.lcFilter.TextVisible = false;
            // 
            // lcDelete
            // 
            this.lcDelete.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lcDelete.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lcDelete.Control = this.delete;
            resources.ApplyResources(this.lcDelete, "lcDelete");
            this.lcDelete.Location = new System.Drawing.Point(592, 0);
            this.lcDelete.Name = "lcDelete";
            this.lcDelete.Size = new System.Drawing.Size(26, 30);
            this.lcDelete.TextSize = new System.Drawing.Size(0, 0);
            this.lcDelete.TextVisible = false;
            // 
            // FilterPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFilter);
            this.Name = "FilterPicker";
            ((System.ComponentModel.ISupportInitialize)(this.filter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFilter)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcExpressions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcDelete)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
