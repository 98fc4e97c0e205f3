/*
 * Provides an options page that hands out a PowerShell script for importing the issuing
 * certificate, either copied to the clipboard or saved as a .ps1 file. Both buttons go through
 * LoadImportRootCertificateScriptResource, which reads the script template embedded in the
 * assembly and fills in the current issuing certificate. SetResources fills the instruction label
 * and help icon, and the designer code wires each button's Click handler.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using MELRERO.CA;
using MELRERO.Data.Protect;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Options
{
	public sealed class ApiOptions : OptionsPageBase
	{
		/// <summary>Default constructor</summary>
		public ApiOptions()
		{
			InitializeComponent();
		}

		protected override void SetResources()
		{
			// The instruction resource is a format string whose placeholder takes the branded
			// product name, formatted for the user's current culture.
			this.lblInstructions.Text = string.Format(CultureInfo.CurrentCulture, FormResources.RestApiInstructions_1, MELRERO.Branding.Branded.ProductNameBase);
			btnHelp.SetImage(SvgImages.Help);
		}

		private void BtnHelpDisplayClick(object sender, EventArgs e)
		{
			HelpController.ShowHelp(450);
		}

		private void BtnSaveScriptToClipboardClick(object sender, EventArgs e)
		{
			string scriptContent = LoadImportRootCertificateScriptResource();
			Clipboard.SetText(scriptContent);
			// The confirmation appears only after SetText returns.
			STMessageBox.Show(this, FormResources.GenerateImportIssuingCertificateScriptOnClipboard, FormResources.CopyToClipboardErrorCaption);
		}

		private void BtnSaveScriptToFileClick(object sender, EventArgs e)
		{
			string fileName = FileDialogExtensions.SaveFile(FileDialogExtensions.GetFilterItem(FormResources.Ps1Files, "*.ps1"), 
				FileDialogExtensions.FilterType.Psh, FormResources.SaveImportIssuerCertificateScriptAsTitle, string.Empty, string.Empty);
			// An empty or null name means the dialog gave no path, so the method returns before
			// the script is built or the certificate looked up.
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			string scriptContent = LoadImportRootCertificateScriptResource();
			// Creation failures (access denied, invalid operation) get one message; other I/O
			// failures get a separate writing-error message. Both are traced first.
			try
			{
				File.WriteAllText(fileName, scriptContent);
			}
			catch (InvalidOperationException exception)
			{
				Trace.Out().Error(exception);
				STMessageBox.ShowError(this, FormResources.GenerateCreatingPowerShellFileError, FormResources.SaveErrorCaption);
			}
			catch (UnauthorizedAccessException exception)
			{
				Trace.Out().Error(exception);
				STMessageBox.ShowError(this, FormResources.GenerateCreatingPowerShellFileError, FormResources.SaveErrorCaption);
			}
			catch (IOException exception)
			{
				Trace.Out().Error(exception);
				STMessageBox.ShowError(this, FormResources.GenerateWritingPowerShellFileError, FormResources.SaveErrorCaption);
			}
		}

		/// <summary>
		/// Returns the script text with the certificate embedded, read fresh on each call.
		/// </summary>
		private static string LoadImportRootCertificateScriptResource()
		{
			using (Stream importRootCertificateScriptStream = typeof(ApiOptions).Assembly.GetManifestResourceStream("ST.Protect.Forms.Properties.Import-IssuingCertificate.ps1_1"))
			using (StreamReader streamReader = new StreamReader(importRootCertificateScriptStream))
			{
				// The script body is used as a composite format string, so its {0} receives the
				// certificate and any literal braces in it must be doubled, or string.Format
				// throws FormatException.
				string scriptContent = streamReader.ReadToEnd();

				X509Certificate2 issuingCertificate = ConsoleCertificateManager.FindIssuingCertificate();
				// Export with X509ContentType.Cert yields the public certificate only, so the
				// Base64 text carries no private key.
				return string.Format(CultureInfo.InvariantCulture, scriptContent, Convert.ToBase64String(issuingCertificate.Export(X509ContentType.Cert)));
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container is created in InitializeComponent and owns behaviorManager,
			// so disposing it releases that component too.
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
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Pending>")]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApiOptions));
			this.btnCopyScriptToClipboard = new MELRERO.UI.UserControls.STSimpleButton();
			this.pnlApiOptions = new MELRERO.UI.UserControls.STLayoutControl();
			this.btnSaveScriptToFile = new MELRERO.UI.UserControls.STSimpleButton();
			this.lblInstructions = new MELRERO.UI.UserControls.STLabel();
			this.btnHelp = new MELRERO.UI.UserControls.STHelpButton();
			this.grpApiOptionsRoot = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.lcLblInstructions = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnSaveScriptToFile = new DevExpress.XtraLayout.LayoutControlItem();
			this.lcBtnCopyScriptToClipboard = new DevExpress.XtraLayout.LayoutControlItem();
			this.behaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pnlApiOptions)).BeginInit();
			this.pnlApiOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpApiOptionsRoot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblInstructions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnSaveScriptToFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnCopyScriptToClipboard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCopyScriptToClipboard
			// 
			this.btnCopyScriptToClipboard.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnCopyScriptToClipboard, "btnCopyScriptToClipboard");
			this.btnCopyScriptToClipboard.Name = "btnCopyScriptToClipboard";
			this.btnCopyScriptToClipboard.StyleController = this.pnlApiOptions;
			this.btnCopyScriptToClipboard.Click += new EventHandler(this.BtnSaveScriptToClipboardClick);
			// 
			// pnlApiOptions
			// 
			this.pnlApiOptions.AllowCustomization = false;
			this.pnlApiOptions.Controls.Add(this.btnCopyScriptToClipboard);
			this.pnlApiOptions.Controls.Add(this.btnSaveScriptToFile);
			this.pnlApiOptions.Controls.Add(this.lblInstructions);
			this.pnlApiOptions.Controls.Add(this.btnHelp);
			resources.ApplyResources(this.pnlApiOptions, "pnlApiOptions");
			this.pnlApiOptions.Name = "pnlApiOptions";
			this.pnlApiOptions.Root = this.grpApiOptionsRoot;
			// 
			// btnSaveScriptToFile
			// 
			this.btnSaveScriptToFile.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.btnSaveScriptToFile, "btnSaveScriptToFile");
			this.btnSaveScriptToFile.Name = "btnSaveScriptToFile";
			this.btnSaveScriptToFile.StyleController = this.pnlApiOptions;
			this.btnSaveScriptToFile.Click += new EventHandler(this.BtnSaveScriptToFileClick);
			// 
			// lblInstructions
			// 
			this.lblInstructions.Appearance.Options.UseTextOptions = true;
			this.lblInstructions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.lblInstructions, "lblInstructions");
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.StyleController = this.pnlApiOptions;
			// 
			// btnHelp
			// 
			this.btnHelp.AllowFocus = false;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.StyleController = this.pnlApiOptions;
			this.btnHelp.Click += new EventHandler(this.BtnHelpDisplayClick);
			// 
			// grpApiOptionsRoot
			// 
			this.grpApiOptionsRoot.AppearanceGroup.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("grpApiOptionsRoot.AppearanceGroup.FontStyleDelta")));
			this.grpApiOptionsRoot.AppearanceGroup.Options.UseFont = true;
			resources.ApplyResources(this.grpApiOptionsRoot, "grpApiOptionsRoot");
			this.grpApiOptionsRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpApiOptionsRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.lcBtnHelp,
			this.emptySpaceItem2,
			this.lcLblInstructions,
			this.lcBtnSaveScriptToFile,
			this.lcBtnCopyScriptToClipboard});
			this.grpApiOptionsRoot.Name = "grpApiOptionsRoot";
			this.grpApiOptionsRoot.Size = new System.Drawing.Size(919, 613);
			// 
			// lcBtnHelp
			// 
			this.lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lcBtnHelp.Control = this.btnHelp;
			resources.ApplyResources(this.lcBtnHelp, "lcBtnHelp");
			this.lcBtnHelp.Location = new System.Drawing.Point(604, 0);
			this.lcBtnHelp.Name = "lcBtnHelp";
			this.lcBtnHelp.Size = new System.Drawing.Size(297, 28);
			this.lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnHelp.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point(218, 28);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(683, 545);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// lcLblInstructions
			// 
			this.lcLblInstructions.Control = this.lblInstructions;
			this.lcLblInstructions.Location = new System.Drawing.Point(0, 0);
			this.lcLblInstructions.Name = "lcLblInstructions";
			this.lcLblInstructions.Size = new System.Drawing.Size(604, 28);
			this.lcLblInstructions.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
			this.lcLblInstructions.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblInstructions.TextVisible = false;
			// 
			// lcBtnSaveScriptToFile
			// 
			this.lcBtnSaveScriptToFile.Control = this.btnSaveScriptToFile;
			this.lcBtnSaveScriptToFile.Location = new System.Drawing.Point(0, 28);
			this.lcBtnSaveScriptToFile.Name = "lcBtnSaveScriptToFile";
			this.lcBtnSaveScriptToFile.Size = new System.Drawing.Size(94, 545);
			this.lcBtnSaveScriptToFile.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnSaveScriptToFile.TextVisible = false;
			// 
			// lcBtnCopyScriptToClipboard
			// 
			this.lcBtnCopyScriptToClipboard.Control = this.btnCopyScriptToClipboard;
			this.lcBtnCopyScriptToClipboard.Location = new System.Drawing.Point(94, 28);
			this.lcBtnCopyScriptToClipboard.Name = "lcBtnCopyScriptToClipboard";
			this.lcBtnCopyScriptToClipboard.Size = new System.Drawing.Size(124, 545);
			this.lcBtnCopyScriptToClipboard.TextSize = new System.Drawing.Size(0, 0);
			this.lcBtnCopyScriptToClipboard.TextVisible = false;
			// 
			// ApiOptions
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlApiOptions);
			this.Name = "ApiOptions";
			((System.ComponentModel.ISupportInitialize)(this.pnlApiOptions)).EndInit();
			this.pnlApiOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpApiOptionsRoot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblInstructions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnSaveScriptToFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcBtnCopyScriptToClipboard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.ComponentModel.IContainer components;
		private STLabel lblInstructions;
		private STHelpButton btnHelp;
		private STSimpleButton btnSaveScriptToFile;
		private STSimpleButton btnCopyScriptToClipboard;
		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager;
		private STLayoutControl pnlApiOptions;
		private STLayoutControlGroup grpApiOptionsRoot;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.LayoutControlItem lcLblInstructions;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnSaveScriptToFile;
		private DevExpress.XtraLayout.LayoutControlItem lcBtnCopyScriptToClipboard;
	}
}
