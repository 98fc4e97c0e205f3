using EMConditions.Helpers;
using System;


namespace EMConditions.Client.Views
{
    /// <summary>
    /// Our view derives from the UserControl class
    /// </summary>
    public partial class ConnectionView : DevExpress.XtraEditors.XtraUserControl
    {
        #region Contructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionView"/> class.
        /// </summary>
        public ConnectionView()
        {
            // The designer fills the example labels with placeholder text. Clearing them straight
            // away means no placeholder is shown when no HelpText is set.
            InitializeComponent();
            ClearLabelText();
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Gets our connection name input control. You can use this to bind a property or to add key handlers and other controls.
        /// </summary>
        /// <value>The connection name control.</value>
        public DevExpress.XtraEditors.TextEdit ConnectionNameControl
        {
            get
            {
                return ((this.textConnection));
            }
        }

        /// <summary>
        /// Gets our connection name label control. You can use this to modify the control.
        /// </summary>
        /// <value>The connection name label control.</value>
        public DevExpress.XtraEditors.LabelControl ConnectionNameLabelControl
        {
            get
            {
                return ((this.labelConnection));
            }
        }

        /// <summary>
        /// Sets the helpText that explains prompts. If we have less than 3 prompts, additional labels will be invisible.
        /// </summary>
        /// <value>The help text.</value>
        public string HelpText
        {
            set
            {
                // Old examples are cleared first, so a shorter new help text leaves no lines
                // behind from the previous one.
                ClearLabelText();

                // A null or empty help text hides the "Examples" heading and leaves all three
                // example labels empty.
                if (string.IsNullOrEmpty(value))
                {
                    lblExampleHeading.Visible = false;
                    return;
                }
                else
                    lblExampleHeading.Visible = true;

                // The text is split on the four literal characters backslash, r, backslash, n, not
                // on a real line break. Empty pieces are dropped, and only the first three pieces
                // are shown. For example, "a\r\nb" yields two lines.
                string[] lines = value.Split(new string[] { @"\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                if (lines.Length >= 1)
                {
                    labelExample1.Text = ConditionHelper.GetFormattedString(lines[0]);
                }
                if (lines.Length >= 2)
                {
                    labelExample2.Text = ConditionHelper.GetFormattedString(lines[1]);
                }
                if (lines.Length >= 3)
                {
                    labelExample3.Text = ConditionHelper.GetFormattedString(lines[2]);
                }
            }
        }

        /// <summary>
        /// Gets our instruction label control. You can use this to modify the control.
        /// </summary>
        /// <value>The instruction label control.</value>
        public DevExpress.XtraEditors.LabelControl InstructionLabelControl
        {
            get
            {
                return ((this.instructionLabel));
            }
        }

        /// <summary>
        /// Gets our port label.
        /// </summary>
        /// <value>The port label control.</value>
        public DevExpress.XtraEditors.LabelControl PortLabelControl
        {
            get
            {
                return this.labelPort;
            }
        }

        /// <summary>
        /// Gets our port value for editing.
        /// </summary>
        /// <value>The port value control.</value>
        public DevExpress.XtraEditors.TextEdit PortValueControl
        {
            get
            {
                return this.textPort;
            }
        }

        /// <summary>
        /// Gets our title label control. You can use this to modify the control.
        /// </summary>
        /// <value>The title label.</value>
        public DevExpress.XtraEditors.LabelControl TitleLabel
        {
            get
            {
                return ((this.titleLabel));
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Resets the UI for our editors.
        /// </summary>
        public void ResetUI()
        {
            // Clears both the error and the text of the port editor. The address editor is not
            // touched.
            this.textPort.ErrorText = String.Empty;
            this.textPort.Text = String.Empty;
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Empty text leaves each example label blank without hiding it.
        /// </summary>
        private void ClearLabelText()
        {
            this.labelExample1.Text = "";
            this.labelExample2.Text = "";
            this.labelExample3.Text = "";
        }
        #endregion
    }
}
