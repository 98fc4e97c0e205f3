/*
 * User control that hosts the configuration navigation tree and exposes it, the supplied
 * controller and itself through the nav-bar view interface. The controller is stored unchanged at
 * construction, and message boxes are shown through the DevExpress dialog with this control as
 * owner.
 */
namespace AMConsole.NavBars
{
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;

    using UIFramework.Interfaces;

    public partial class AMNavBar : XtraUserControl, INavBarView
    {
        private readonly INavBarViewController m_controller;

        public AMNavBar(INavBarViewController controller)
        {
            InitializeComponent();

            m_controller = controller;
        }

        public INavBarViewController Controller
        {
            get { return m_controller; }
        }

        public TreeList TreeList
        {
            get { return configNavTree; }
        }

        public XtraUserControl Control
        {
            get { return this; }
        }

        public void InvokeContextSensitiveHelp()
        {
            // Raises the help-requested event at point (0,0), because the request comes from code
            // and has no mouse position.
            OnHelpRequested(new HelpEventArgs(new System.Drawing.Point()));
        }

        public void ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            XtraMessageBox.Show(this, text, caption, buttons, icon);
        }

    }
}
