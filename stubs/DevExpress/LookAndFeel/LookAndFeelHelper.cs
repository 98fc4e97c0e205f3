// Stand-in for the DevExpress library (DevExpress.LookAndFeel.LookAndFeelHelper), written from the callers.
using System.Windows.Forms;

namespace DevExpress.LookAndFeel
{
    public static class LookAndFeelHelper
    {
        /// <summary>Tells every control that follows the default look and feel that it changed, and repaints the open forms.</summary>
        public static void ForceDefaultLookAndFeelChanged()
        {
            UserLookAndFeel.Default.RaiseStyleChanged();
            foreach (Form form in Application.OpenForms)
            {
                form.Invalidate(true);
            }
        }
    }
}
