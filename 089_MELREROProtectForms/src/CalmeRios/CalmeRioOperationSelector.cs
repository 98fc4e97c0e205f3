/*
 * Shows a fixed-size dialog in which the user picks console scripts to run. On load, the embedded
 * selector is filled with the available console scripts. Continue waits for the selector to build
 * a run state, stores it, closes the dialog and sets OK. Cancel closes the dialog and sets Cancel.
 * The caller reads State after the dialog closes, and State has a value only after Continue.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.Protect.Forms.Workflow;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.CalmeRios
{
	/// <summary>Allows selection of scripts to be added to a task.</summary>
	public sealed class CalmeRioOperationSelector : STForm
	{
		/// <summary>
		/// Assigned only in BtnContinueClick, after BuildTaskStateAsync completes, and exposed
		/// through State.
		/// </summary>
		private CalmeRioRunState _state;
		private IContainer components;
		private STSimpleButton btnCancel;
		private STSimpleButton btnContinue;
		private ScriptOperationSelector uxScriptOperationSelector;
		private STLayoutControl pnlOperationSelector;
		private STLayoutControlGroup layoutControlGroup1;
		private LayoutControlItem lcUxScriptOperationSelector;
		private LayoutControlItem lcBtnCancel;
		private LayoutControlItem lcBtnContinue;
		private EmptySpaceItem emptySpaceItem1;

		/// <summary>Initializes a new instance of the <see cref="CalmeRioOperationSelector"/> class.</summary>
		public CalmeRioOperationSelector()
		{
			this.InitializeComponent();
		}

		/// <summary>Gets the state built by the user in the selector.</summary>
		internal CalmeRioRunState State => _state;

		/// <inheritdoc/>
		protected override Task OnLoadAsync()
		{
			// CancellationToken.None means this form cannot cancel the script load once it has
			// started.
			return this.uxScriptOperationSelector.SetAvailableConsoleScriptsAsync(CancellationToken.None);
		}

		/// <inheritdoc/>
		protected override void SetResources()
		{
			this.Text = FormResources.RunConsoleCalmeRios;
			this.GetHelpProvider().Register(this, HelpTopicIds.ScriptingTasks);
		}

		private void BtnCancelClick(object sender, EventArgs e)
		{
			this.Close();
			this.DialogResult = DialogResult.Cancel;
		}

		private async void BtnContinueClick(object sender, EventArgs e)
		{
			// ConfigureAwait(true) resumes on the UI thread, so the form is updated and closed on
			// its own thread.
			var state = await this.uxScriptOperationSelector.BuildTaskStateAsync().ConfigureAwait(true);
			_state = state;
			this.Close();
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The selector fills the top area, 628 by 371. Continue sits at x 470 and Cancel at x 549
		/// on the 27-pixel row below it. A 470-wide empty item pushes both buttons to the right
		/// edge.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(CalmeRioOperationSelector));
			this.btnCancel = new STSimpleButton();
			this.pnlOperationSelector = new STLayoutControl();
			this.btnContinue = new STSimpleButton();
			this.uxScriptOperationSelector = new ScriptOperationSelector();
			this.layoutControlGroup1 = new STLayoutControlGroup();
			this.lcUxScriptOperationSelector = new LayoutControlItem();
			this.lcBtnCancel = new LayoutControlItem();
			this.lcBtnContinue = new LayoutControlItem();
			this.emptySpaceItem1 = new EmptySpaceItem();
			((ISupportInitialize)this.pnlOperationSelector).BeginInit();
			this.pnlOperationSelector.SuspendLayout();
			((ISupportInitialize)this.layoutControlGroup1).BeginInit();
			((ISupportInitialize)this.lcUxScriptOperationSelector).BeginInit();
			((ISupportInitialize)this.lcBtnCancel).BeginInit();
			((ISupportInitialize)this.lcBtnContinue).BeginInit();
			((ISupportInitialize)this.emptySpaceItem1).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutoWidthInLayoutControl = true;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.StyleController = this.pnlOperationSelector;
			this.btnCancel.Click += new EventHandler(this.BtnCancelClick);
			// 
			// pnlOperationSelector
			// 
			this.pnlOperationSelector.AllowCustomization = false;
			this.pnlOperationSelector.Controls.Add(this.btnContinue);
			this.pnlOperationSelector.Controls.Add(this.btnCancel);
			this.pnlOperationSelector.Controls.Add(this.uxScriptOperationSelector);
			resources.ApplyResources(this.pnlOperationSelector, "pnlOperationSelector");
			this.pnlOperationSelector.Name = "pnlOperationSelector";
			this.pnlOperationSelector.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(966, 445, 250, 350);
			this.pnlOperationSelector.Root = this.layoutControlGroup1;
			// 
			// btnContinue
			// 
			resources.ApplyResources(this.btnContinue, "btnContinue");
			this.btnContinue.AutoWidthInLayoutControl = true;
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.StyleController = this.pnlOperationSelector;
			this.btnContinue.Click += new EventHandler(this.BtnContinueClick);
			// 
			// uxScriptOperationSelector
			// 
			resources.ApplyResources(this.uxScriptOperationSelector, "uxScriptOperationSelector");
			this.uxScriptOperationSelector.Name = "uxScriptOperationSelector";
			// 
			// layoutControlGroup1
			// 
			resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[]
			{
				this.lcUxScriptOperationSelector,
				this.lcBtnCancel,
				this.lcBtnContinue,
				this.emptySpaceItem1
			});
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new Size(648, 418);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// lcUxScriptOperationSelector
			// 
			this.lcUxScriptOperationSelector.Control = this.uxScriptOperationSelector;
			this.lcUxScriptOperationSelector.Location = new Point(0, 0);
			this.lcUxScriptOperationSelector.Name = "lcUxScriptOperationSelector";
			this.lcUxScriptOperationSelector.Size = new Size(628, 371);
			this.lcUxScriptOperationSelector.TextSize = new Size(0, 0);
			this.lcUxScriptOperationSelector.TextVisible = false;
			// 
			// lcBtnCancel
			// 
			this.lcBtnCancel.Control = this.btnCancel;
			this.lcBtnCancel.Location = new Point(549, 371);
			this.lcBtnCancel.Name = "lcBtnCancel";
			this.lcBtnCancel.Size = new Size(79, 27);
			this.lcBtnCancel.TextSize = new Size(0, 0);
			this.lcBtnCancel.TextVisible = false;
			// 
			// lcBtnContinue
			// 
			this.lcBtnContinue.Control = this.btnContinue;
			this.lcBtnContinue.Location = new Point(470, 371);
			this.lcBtnContinue.Name = "lcBtnContinue";
			this.lcBtnContinue.Size = new Size(79, 27);
			this.lcBtnContinue.TextSize = new Size(0, 0);
			this.lcBtnContinue.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new Point(0, 371);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new Size(470, 27);
			this.emptySpaceItem1.TextSize = new Size(0, 0);
			// 
			// CalmeRioOperationSelector
			// 
			this.AcceptButton = this.btnContinue;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlOperationSelector);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalmeRioOperationSelector";
			this.ShowInTaskbar = false;
			((ISupportInitialize)this.pnlOperationSelector).EndInit();
			this.pnlOperationSelector.ResumeLayout(false);
			((ISupportInitialize)this.layoutControlGroup1).EndInit();
			((ISupportInitialize)this.lcUxScriptOperationSelector).EndInit();
			((ISupportInitialize)this.lcBtnCancel).EndInit();
			((ISupportInitialize)this.lcBtnContinue).EndInit();
			((ISupportInitialize)this.emptySpaceItem1).EndInit();
			this.ResumeLayout(false);
		}
	}
}
