namespace MELRERO.Protect.Forms.AgentPolicy.Patch
{
	sealed partial class EditScanTemplate
	{
		private System.ComponentModel.IContainer components;
		private PolicyPartChooser ppcPatchOptions;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// true if managed resources should be disposed;
		/// otherwise, false.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScanTemplate));
            this.ppcPatchOptions = new PolicyPartChooser();
            this.SuspendLayout();
            // 
            // ppcPatchOptions
            // 
            resources.ApplyResources(this.ppcPatchOptions, "ppcPatchOptions");
            this.ppcPatchOptions.Name = "ppcPatchOptions";
            // 
            // EditScanTemplate
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ppcPatchOptions);
            this.Name = "EditScanTemplate";
            this.ResumeLayout(false);
		}

		#endregion
	}
}
