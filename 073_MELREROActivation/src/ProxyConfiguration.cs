/*
 * Modal dialog that edits proxy settings through an embedded options control bound to an
 * environment settings controller. Callers must open it with the internal ShowDialog overload,
 * which binds the controller before showing the form. Save first has the control save its values,
 * then has the controller save, and then closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.XtraLayout;
using MELRERO.Core;
using MELRERO.UI.UserControls;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Protect.Forms.Options;
using System.Threading;

namespace MELRERO.Activation
{
    internal sealed class ProxyConfiguration : STForm
    {
        /// <summary>
        /// Set only by the internal ShowDialog overload, and BtnSaveClick needs it to be set.
        /// </summary>
        EnvironmentSettingsController _environmentSettings;

        IContainer components;
        STSimpleButton btnSave;
        STSimpleButton btnCancel;
        STLayoutControl pnlProxy;
        STLayoutControlGroup root;
        LayoutControlItem lcBtnSave;
        LayoutControlItem lcBtnCancel;
        EmptySpaceItem emptySpaceItem1;
        ProxyOptions uxProxy2;
        LayoutControlItem lcUxProxy2;

        public ProxyConfiguration()
        {
            InitializeComponent();
        }

        internal void ShowDialog(
            System.Windows.Forms.IWin32Window owner,
            EnvironmentSettingsController environmentSettings)
        {
            Argument.NotNull(environmentSettings, nameof(environmentSettings));

            _environmentSettings = environmentSettings;

            uxProxy2.Bind(_environmentSettings);

            ShowDialog(owner);
        }

        /// <summary>
        /// A NoRowsAffectedException from either save is reported to the user as a concurrency
        /// error and also traced. The dialog then closes as it does after a successful save.
        /// </summary>
        async void BtnSaveClick(object sender, EventArgs e)
        {
            try
            {
                // ConfigureAwait(true) keeps the continuations on the UI thread, which Close and
                // the message box need.
                await this.uxProxy2.SaveAsync(CancellationToken.None).ConfigureAwait(true);

                await _environmentSettings.SaveAsync().ConfigureAwait(true);
            }
            catch (NoRowsAffectedException)
            {
                STMessageBox.ShowError(this,
                    string.Format(CultureInfo.CurrentCulture,
                        Properties.Resources.ConcurrencyErrorSavingOptions_1,
                        PropertiesController.GetApplicationName()),
                    Properties.Resources.Error);

                Trace.Out().Verbose(Properties.Resources.ConcurrencyErrorSavingOptions_1,
                    PropertiesController.GetApplicationName());
            }

            Close();
        }

        /// <summary>
        /// Disposes the designer components only when disposing is true, then runs the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ProxyConfiguration));
            this.btnSave = new STSimpleButton();
            this.pnlProxy = new STLayoutControl();
            this.uxProxy2 = new ProxyOptions();
            this.btnCancel = new STSimpleButton();
            this.root = new STLayoutControlGroup();
            this.lcBtnSave = new LayoutControlItem();
            this.lcBtnCancel = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.lcUxProxy2 = new LayoutControlItem();
            ((ISupportInitialize)this.pnlProxy).BeginInit();
            this.pnlProxy.SuspendLayout();
            ((ISupportInitialize)this.root).BeginInit();
            ((ISupportInitialize)this.lcBtnSave).BeginInit();
            ((ISupportInitialize)this.lcBtnCancel).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((ISupportInitialize)this.lcUxProxy2).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.StyleController = this.pnlProxy;
            this.btnSave.Click += new EventHandler(this.BtnSaveClick);
            // 
            // pnlProxy
            // 
            this.pnlProxy.AllowCustomization = false;
            this.pnlProxy.Controls.Add(this.uxProxy2);
            this.pnlProxy.Controls.Add(this.btnCancel);
            this.pnlProxy.Controls.Add(this.btnSave);
            resources.ApplyResources(this.pnlProxy, "pnlProxy");
            this.pnlProxy.Name = "pnlProxy";
            this.pnlProxy.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(790, 359, 250, 350);
            this.pnlProxy.Root = this.root;
            // 
            // uxProxy2
            // 
            resources.ApplyResources(this.uxProxy2, "uxProxy2");
            this.uxProxy2.Name = "uxProxy2";
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidthInLayoutControl = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.StyleController = this.pnlProxy;
            // 
            // root
            // 
            resources.ApplyResources(this.root, "root");
            this.root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.root.GroupBordersVisible = false;
            this.root.Items.AddRange(new BaseLayoutItem[] {
                this.lcBtnSave,
                this.lcBtnCancel,
                this.emptySpaceItem1,
                this.lcUxProxy2});
            this.root.Name = "root";
            this.root.Size = new Size(560, 430);
            this.root.TextVisible = false;
            // 
            // lcBtnSave
            // 
            this.lcBtnSave.Control = this.btnSave;
            this.lcBtnSave.Location = new Point(382, 383);
            this.lcBtnSave.Name = "lcBtnSave";
            this.lcBtnSave.Size = new Size(79, 27);
            this.lcBtnSave.TextSize = new Size(0, 0);
            this.lcBtnSave.TextVisible = false;
            // 
            // lcBtnCancel
            // 
            this.lcBtnCancel.Control = this.btnCancel;
            this.lcBtnCancel.Location = new Point(461, 383);
            this.lcBtnCancel.Name = "lcBtnCancel";
            this.lcBtnCancel.Size = new Size(79, 27);
            this.lcBtnCancel.TextSize = new Size(0, 0);
            this.lcBtnCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(0, 383);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(382, 27);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // lcUxProxy2
            // 
            this.lcUxProxy2.Control = this.uxProxy2;
            this.lcUxProxy2.Location = new Point(0, 0);
            this.lcUxProxy2.Name = "lcUxProxy2";
            this.lcUxProxy2.Size = new Size(540, 383);
            this.lcUxProxy2.TextSize = new Size(0, 0);
            this.lcUxProxy2.TextVisible = false;
            // 
            // ProxyConfiguration
            // 
            this.AcceptButton = this.btnSave;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlProxy);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.Name = "ProxyConfiguration";
            this.ShowInTaskbar = false;
            ((ISupportInitialize)this.pnlProxy).EndInit();
            this.pnlProxy.ResumeLayout(false);
            ((ISupportInitialize)this.root).EndInit();
            ((ISupportInitialize)this.lcBtnSave).EndInit();
            ((ISupportInitialize)this.lcBtnCancel).EndInit();
            ((ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((ISupportInitialize)this.lcUxProxy2).EndInit();
            this.ResumeLayout(false);
        }
    }
}
