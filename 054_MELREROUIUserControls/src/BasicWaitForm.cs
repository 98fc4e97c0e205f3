/*
 * Shows a DevExpress wait form whose text and ring animation live on one progress panel. The
 * constructor builds the layout, then fills the default caption and description only at runtime.
 * SetCaption and SetDescription send text to that panel rather than to the base form, and
 * ProcessCommand adds bring-to-front handling on top of the base commands.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils.Animation;
using DevExpress.XtraWaitForm;
using MELRERO.UI.UserControls.Properties;

namespace MELRERO.UI.UserControls
{
    public sealed partial class BasicWaitForm : WaitForm
    {
        public BasicWaitForm()
        {
            InitializeComponent();

            this.pp.AutoHeight = true;
            this.pp.AutoWidth = true;
            this.pp.WaitAnimationType = WaitingAnimatorType.Ring;

            if (!ControlExtensions.IsActuallyDesignMode())
            {
                // only set the text if you are not in design mode because otherwise it will be overwritten
                SetCaption(Resources.PleaseWait);
                SetDescription(Resources.LoadingDots);
            }
        }

        #region Overrides

        public override void ProcessCommand(Enum cmd, object arg)
        {
            // The base handles every command first, so BringToFront only adds a raise of this
            // form.
            base.ProcessCommand(cmd, arg);

            if ((WaitFormCommand)((object)cmd) == WaitFormCommand.BringToFront)
            {
                BringToFront();
            }
        }

        /// <summary>
        /// Writes to the panel, so the caption appears inside the animated area rather than on the
        /// base form.
        /// </summary>
        public override void SetCaption(string caption)
        {
            pp.Caption = caption;
        }

        public override void SetDescription(string description)
        {
            pp.Description = description;
        }

        #endregion Overrides
    }
}
