namespace MELRERO.Protect.Forms.SmartFilter
{
    using System.ComponentModel;

    partial class FilterPickerGroup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private FilterPicker defaultPicker;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.defaultPicker = new MELRERO.Protect.Forms.SmartFilter.FilterPicker();
            this.SuspendLayout();
            // 
            // defaultPicker
            // 
            this.defaultPicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.defaultPicker.Location = new System.Drawing.Point(0, 0);
            this.defaultPicker.Margin = new System.Windows.Forms.Padding(4);
            this.defaultPicker.MinimumSize = new System.Drawing.Size(600, 30);
            this.defaultPicker.Name = "defaultPicker";
            this.defaultPicker.Size = new System.Drawing.Size(679, 36);
            this.defaultPicker.TabIndex = 0;
            // 
            // FilterPickerGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.Controls.Add(this.defaultPicker);
            this.Name = "FilterPickerGroup";
            this.Size = new System.Drawing.Size(679, 193);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
