/*
 * Final wizard page, holding only a centred completion label.
 */
using DevExpress.XtraEditors;

namespace AM.Dialogs.Wizards
{
   public partial class SignatureGroupWizardCompletePage : XtraUserControl
   {
      public SignatureGroupWizardCompletePage()
      {
         InitializeComponent();
      }
   }
}
