using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.Skins.XtraForm;

namespace PlugInActions.Views
{
    /// <summary>
    /// Base form for the plug-in dialogs. It replaces the skinned border painter so the standard
    /// HelpButton property controls the title-bar help button.
    /// </summary>
    public class ExtendedXtraForm : XtraForm
    {
        private System.ComponentModel.IContainer components;

        public ExtendedXtraForm()
            : base()
        {
            InitializeComponent();
        }

        protected override FormPainter CreateFormBorderPainter()
        {
            // The painter uses the application's default active look-and-feel, so forms that set
            // their own skin are still painted with the global one.
            return new CustomPainter(this, DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
