/*
 * DevExpress splash screen that also accepts progress reports. Each report updates its status
 * label and window title. On load, outside design mode, it fills the branding texts, picks an SVG
 * logo and sizes the form's minimum to that logo. Report may be called from any thread. It
 * marshals to the form's thread with Invoke before ReportInternal touches controls. The lifecycle
 * overrides call the base first and then write a verbose trace line.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MELRERO.Branding;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.UserControls;
using Trace = MELRERO.Core.Trace;

namespace MELRERO.Protect.Forms.Main
{
    public sealed class Splash : DevExpress.XtraSplashScreen.SplashScreen, IProgress<ConsoleStateProgressMessage>
    {
        [SuppressMessage("Microsoft.Performance", "CA1821:RemoveEmptyFinalizers", Justification = "Tracing")]
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Trace.Out().Verbose("splash disposed");
        }

        /// <summary>
        /// After the base shows the form, it is raised above other windows and given focus.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            BringToFront();
            Activate();
            Trace.Out().Verbose("splash shown");
        }

        /// <summary>
        /// All runtime setup is skipped in design mode. base.OnLoad runs last in both cases, after
        /// layout has been resumed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.IsActuallyDesignMode() == false)
            {
                SuspendLayout();
                Text = string.Format(CultureInfo.InvariantCulture, "{0} Splash", Branded.ProductNameUnlicensedWithoutBrand);

                lblPatent.Text = string.Format(CultureInfo.CurrentCulture, FormResources.ProtectedByPatents_2, Branded.PatentsUri.AbsoluteUri, Environment.NewLine);
                lblDotCom.Text = string.Format(CultureInfo.CurrentCulture, "{0}  -  {1}", STEnvironment.ProductName, Branded.ProductSite);

                lblStatus.Text = FormResources.ValidatingConfigurationDots;

                lblStatus.ForeColor = lblDotCom.ForeColor = lblPatent.ForeColor = Styles.SplashCopyrightColor;
                ShowMode = DevExpress.XtraSplashScreen.ShowMode.Image;

                var logo = SvgImages.Splash;

                // Only in debug mode, a UTC tick count divisible by 17 or by 42 switches to the
                // second logo and white label text. For example, ticks 34 switch (2 × 17), while
                // ticks 35 do not.
                if (ViewExtensions.IsDebugMode)
                {
                    var ticks = DateTime.UtcNow.Ticks;
                    if (ticks % 17 == 0 || ticks % 42 == 0)
                    {
                        Trace.Out().Information("BINGO");
                        logo = SvgImages.Splash2;
                        lblStatus.ForeColor = lblDotCom.ForeColor = lblPatent.ForeColor = Color.White;
                    }
                }

                this.SplashImageOptions.SvgImageColorizationMode = DevExpress.Utils.SvgImageColorizationMode.Full;
                // The logo's float dimensions are truncated to whole pixels for the minimum size.
                this.MinimumSize = new Size((int)logo.Width,(int)logo.Height);
                this.SplashImageOptions.SvgImage = logo;
                ResumeLayout(false);
                PerformLayout();
            }
           
            base.OnLoad(e);
        }


        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            Trace.Out().Verbose("splash closed");
        }

        /// <summary>
        /// value must be non-null. Its status is traced on the calling thread, and the update is
        /// then run on the UI thread. Invoke is synchronous, so a background caller waits until the
        /// labels have changed.
        /// </summary>
        public void Report(ConsoleStateProgressMessage value)
        {
            Argument.NotNull(value, "value");
            var message = value.Status;
            Trace.Out().Verbose(message);

            InvokeIfRequired(() => ReportInternal(value));

            void InvokeIfRequired(Action action)
            {
                if (InvokeRequired)
                {
                    Invoke(action);
                    return;
                }

                action();
            }
        }

        /// <summary>
        /// A null Status leaves the label and title unchanged, but ShouldActivate is still
        /// honoured.
        /// </summary>
        private void ReportInternal(ConsoleStateProgressMessage value)
        {
            if (value.ShouldActivate)
            {
                this.BringToFront();
                this.Activate();
            }

            if (value.Status != null)
            {
                lblStatus.Text = value.Status;
                this.Text = string.Format(CultureInfo.CurrentCulture, FormResources.HyphenatedTitle_2, Branded.ProductNameBase, value.Status);
            }
        }

        /// <summary>
        /// Lays out a single column 305 wide. The rows are: blank space from 0 to 60, status from
        /// 60 to 77, a gap from 77 to 88, patent text from 88 to 118, and the site line from 118 to
        /// 135.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
            pnlSplash = new STLayoutControl();
            lblStatus = new STLabel();
            lblPatent = new STLabel();
            lblDotCom = new STLabel();
            grpSplash = new STLayoutControlGroup();
            lcLblPatent = new DevExpress.XtraLayout.LayoutControlItem();
            lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            lcLblDotCom = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(pnlSplash)).BeginInit();
            pnlSplash.SuspendLayout();
            ((ISupportInitialize)(grpSplash)).BeginInit();
            ((ISupportInitialize)(lcLblPatent)).BeginInit();
            ((ISupportInitialize)(lcLblStatus)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((ISupportInitialize)(lcLblDotCom)).BeginInit();
            SuspendLayout();
            // 
            // pnlSplash
            // 
            pnlSplash.AllowCustomization = false;
            pnlSplash.BackColor = Color.Transparent;
            pnlSplash.Controls.Add(lblStatus);
            pnlSplash.Controls.Add(lblPatent);
            pnlSplash.Controls.Add(lblDotCom);
            resources.ApplyResources(pnlSplash, "pnlSplash");
            pnlSplash.Name = "pnlSplash";
            pnlSplash.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(954, 152, 650, 400);
            pnlSplash.Root = grpSplash;
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            lblStatus.StyleController = pnlSplash;
            // 
            // lblPatent
            // 
            lblPatent.Appearance.Options.UseTextOptions = true;
            lblPatent.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(lblPatent, "lblPatent");
            lblPatent.Name = "lblPatent";
            lblPatent.StyleController = pnlSplash;
            // 
            // lblDotCom
            // 
            resources.ApplyResources(lblDotCom, "lblDotCom");
            lblDotCom.Name = "lblDotCom";
            lblDotCom.StyleController = pnlSplash;
            // 
            // grpSplash
            // 
            resources.ApplyResources(grpSplash, "grpSplash");
            grpSplash.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            grpSplash.GroupBordersVisible = false;
            grpSplash.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[]
                        {
                            lcLblPatent,
                            lcLblStatus,
                            emptySpaceItem2,
                            emptySpaceItem3,
                            lcLblDotCom
                        });
            grpSplash.Name = "grpSplash";
            grpSplash.Size = new Size(325, 155);
            grpSplash.TextVisible = false;
            // 
            // lcLblPatent
            // 
            lcLblPatent.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            lcLblPatent.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcLblPatent.Control = lblPatent;
            resources.ApplyResources(lcLblPatent, "lcLblPatent");
            lcLblPatent.Location = new Point(0, 88);
            lcLblPatent.Name = "lcLblPatent";
            lcLblPatent.Size = new Size(305, 30);
            lcLblPatent.TextSize = new Size(0, 0);
            lcLblPatent.TextVisible = false;
            // 
            // lcLblStatus
            // 
            lcLblStatus.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            lcLblStatus.Control = lblStatus;
            resources.ApplyResources(lcLblStatus, "lcLblStatus");
            lcLblStatus.Location = new Point(0, 60);
            lcLblStatus.Name = "lcLblStatus";
            lcLblStatus.Size = new Size(305, 17);
            lcLblStatus.TextSize = new Size(0, 0);
            lcLblStatus.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.Location = new Point(0, 77);
            emptySpaceItem2.Name = "emptySpaceItem2";
            emptySpaceItem2.Size = new Size(305, 11);
            emptySpaceItem2.TextSize = new Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.Location = new Point(0, 0);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Size = new Size(305, 60);
            emptySpaceItem3.TextSize = new Size(0, 0);
            // 
            // lcLblDotCom
            // 
            lcLblDotCom.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            lcLblDotCom.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            lcLblDotCom.Control = lblDotCom;
            resources.ApplyResources(lcLblDotCom, "lcLblDotCom");
            lcLblDotCom.Location = new Point(0, 118);
            lcLblDotCom.Name = "lcLblDotCom";
            lcLblDotCom.Size = new Size(305, 17);
            lcLblDotCom.TextSize = new Size(0, 0);
            lcLblDotCom.TextVisible = false;
            // 
            // Splash
            // 
            AllowControlsInImageMode = true;
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlSplash);
            DoubleBuffered = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Splash";
            ShowInTaskbar = true;
            ((ISupportInitialize)(pnlSplash)).EndInit();
            pnlSplash.ResumeLayout(false);
            ((ISupportInitialize)(grpSplash)).EndInit();
            ((ISupportInitialize)(lcLblPatent)).EndInit();
            ((ISupportInitialize)(lcLblStatus)).EndInit();
            ((ISupportInitialize)(emptySpaceItem2)).EndInit();
            ((ISupportInitialize)(emptySpaceItem3)).EndInit();
            ((ISupportInitialize)(lcLblDotCom)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The icon is assigned after InitializeComponent, so it overrides anything the resources
        /// applied.
        /// </summary>
        public Splash()
        {
            InitializeComponent();
            Icon = Icons.ApplicationLogo;
        }

        private STLabel lblStatus;
        private STLabel lblDotCom;
        private STLabel lblPatent;
        private STLayoutControl pnlSplash;
        private STLayoutControlGroup grpSplash;
        private DevExpress.XtraLayout.LayoutControlItem lcLblDotCom;
        private DevExpress.XtraLayout.LayoutControlItem lcLblPatent;
        private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
