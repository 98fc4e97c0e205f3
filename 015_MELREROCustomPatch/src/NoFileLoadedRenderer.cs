/*
 * Shows a message with Open and New buttons and raises OpenExistingExecuted or NewFileExecuted
 * when they are clicked. Both buttons stay disabled until the application state reports that its
 * data files are loaded. SetPatchEditorApplicationState must be called exactly once: it subscribes
 * to CalvavexDataLoaded and applies the current flag. Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch {
	/// <summary>
	/// This User Control is loaded when no file is loaded in the editor
	/// </summary>
	internal sealed class NoFileLoadedRenderer : STUserControl {
		#region Fields

		/// <summary>
		/// Null until SetPatchEditorApplicationState runs; EnableUiForState throws while it is
		/// still null.
		/// </summary>
		private PatchEditorApplicationState _appState;

		#endregion

		#region Designers

		private IContainer components;
		private STLabel lblMessage;
		private STLayoutControl pnlBackground;
		private STLayoutControlGroup grpNoFile;
		private DevExpress.XtraLayout.LayoutControlItem lcLblMessage;
		private STSimpleButton lnkNew;
		private STSimpleButton lnkOpen;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;

		#endregion

		#region Constructors

		public NoFileLoadedRenderer() {
			InitializeComponent();
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// Event that broadcasts when a new file is executed
		/// </summary>
		internal event EventHandler NewFileExecuted;

		/// <summary>
		/// Event that broadcasts when a open existing file is executed
		/// </summary>
		internal event EventHandler OpenExistingExecuted;

		#endregion

		#region Overrides

		protected override void SetResources() {
			//Link Controls		
			lnkNew.SetImage(SvgImages.Plus);
			lnkNew.ApplyFlatButtonStyle();
			lnkOpen.SetImage(SvgImages.Folder);
			lnkOpen.ApplyFlatButtonStyle();
		}

		#endregion

		/// <summary>
		/// Calling code <b>MUST</b> call this method.
		/// </summary>
		/// <param name="state"></param>
		internal void SetPatchEditorApplicationState(PatchEditorApplicationState state) {
			if (_appState != null) {
				// Only one state may be attached, because Dispose unsubscribes from _appState
				// alone and a replaced state would keep its handler.
				throw new InvalidOperationException(FormResources.AppStateSetMoreThanOnce);
			}
			_appState = state;
			_appState.CalvavexDataLoaded += StateOnCalvavexDataLoaded;
			// Applies the flag at once, since the files may already be loaded and
			// CalvavexDataLoaded would then not fire again.
			EnableUiForState();
		}

		private void EnableUiForState() {
			if (_appState == null) {
				throw new InvalidOperationException(FormResources.AppStateMustBeSet);
			}
			// One flag drives both buttons, so New and Open are always enabled or disabled
			// together.
			bool areReqdFilesLoaded = _appState.IsCalvavexDataFilesLoaded;
			lnkNew.Enabled = areReqdFilesLoaded;
			lnkOpen.Enabled = areReqdFilesLoaded;
		}

		private void LnkNewOpenLink(object sender, EventArgs e) {
			SendNewFileExecuted();
		}

		private void LnkOpenOpenLink(object sender, EventArgs e) {
			SendOpenExistingExecuted();
		}

		private void SendNewFileExecuted() {
			NewFileExecuted?.Invoke(this, EventArgs.Empty);
		}

		private void SendOpenExistingExecuted() {
			OpenExistingExecuted?.Invoke(this, EventArgs.Empty);
		}

		private void StateOnCalvavexDataLoaded(object sender, EventArgs e) {
			Send(EnableUiForState);
		}

		#region Dispose

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			// Detaching keeps the state from holding this disposed control and calling
			// EnableUiForState on it.
			if (disposing && (_appState != null)) {
				_appState.CalvavexDataLoaded -= StateOnCalvavexDataLoaded;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NoFileLoadedRenderer));
			this.lblMessage = new MELRERO.UI.UserControls.STLabel();
			this.pnlBackground = new MELRERO.UI.UserControls.STLayoutControl();
			this.lnkNew = new MELRERO.UI.UserControls.STSimpleButton();
			this.lnkOpen = new MELRERO.UI.UserControls.STSimpleButton();
			this.grpNoFile = new MELRERO.UI.UserControls.STLayoutControlGroup();
			this.lcLblMessage = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
			this.pnlBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpNoFile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.StyleController = this.pnlBackground;
			// 
			// pnlBackground
			// 
			this.pnlBackground.AllowCustomization = false;
			this.pnlBackground.Controls.Add(this.lnkNew);
			this.pnlBackground.Controls.Add(this.lnkOpen);
			this.pnlBackground.Controls.Add(this.lblMessage);
			resources.ApplyResources(this.pnlBackground, "pnlBackground");
			this.pnlBackground.Name = "pnlBackground";
			this.pnlBackground.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(829, 0, 650, 400);
			this.pnlBackground.Root = this.grpNoFile;
			// 
			// lnkNew
			// 
			this.lnkNew.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.lnkNew, "lnkNew");
			this.lnkNew.Name = "lnkNew";
			this.lnkNew.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
			this.lnkNew.StyleController = this.pnlBackground;
			this.lnkNew.Click += new System.EventHandler(this.LnkNewOpenLink);
			// 
			// lnkOpen
			// 
			this.lnkOpen.AutoWidthInLayoutControl = true;
			resources.ApplyResources(this.lnkOpen, "lnkOpen");
			this.lnkOpen.Name = "lnkOpen";
			this.lnkOpen.PaintStyle = DevExpress.XtraEditors.Controls.PaintStyles.Light;
			this.lnkOpen.StyleController = this.pnlBackground;
			this.lnkOpen.Click += new System.EventHandler(this.LnkOpenOpenLink);
			// 
			// grpNoFile
			// 
			resources.ApplyResources(this.grpNoFile, "grpNoFile");
			this.grpNoFile.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.grpNoFile.GroupBordersVisible = false;
			this.grpNoFile.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcLblMessage,
            this.layoutControlItem1,
            this.layoutControlItem2});
			this.grpNoFile.Name = "grpNoFile";
			this.grpNoFile.Size = new System.Drawing.Size(478, 210);
			this.grpNoFile.TextVisible = false;
			// 
			// lcLblMessage
			// 
			this.lcLblMessage.Control = this.lblMessage;
			this.lcLblMessage.Location = new System.Drawing.Point(0, 0);
			this.lcLblMessage.Name = "lcLblMessage";
			this.lcLblMessage.Size = new System.Drawing.Size(458, 43);
			this.lcLblMessage.TextSize = new System.Drawing.Size(0, 0);
			this.lcLblMessage.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.lnkOpen;
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 43);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Size = new System.Drawing.Size(458, 27);
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.lnkNew;
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 70);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(458, 120);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// NoFileLoadedRenderer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlBackground);
			this.Name = "NoFileLoadedRenderer";
			((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
			this.pnlBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpNoFile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcLblMessage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
