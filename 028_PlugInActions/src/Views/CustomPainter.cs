/*
 * Makes DevExpress skinned forms draw a title-bar help button exactly when the form's HelpButton
 * property is true.
 */
using System.Windows.Forms;
using DevExpress.Skins.XtraForm;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace PlugInActions.Views
{
    public class CustomPainter : FormPainter
    {
        public CustomPainter(Control owner, ISkinProvider provider)
            : base(owner, provider)
        {
        }

        protected override bool ShouldAddHelpButton(Form form)
        {
            return form.HelpButton;
        }
    }
}
