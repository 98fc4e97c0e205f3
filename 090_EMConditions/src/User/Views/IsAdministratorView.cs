/*
 * Exposes the designer-created controls (the administrator and cached-data check boxes and the
 * title and description labels) through read-only properties. IsAdministratorController can then
 * bind and label them while the fields stay private.
 */
namespace EMConditions.User.Views
{
    public partial class IsAdministratorView : DevExpress.XtraEditors.XtraUserControl
    {
        public IsAdministratorView()
        {
            InitializeComponent();
        }

        public DevExpress.XtraEditors.CheckEdit AdminButton
        {
            get { return ceAdministrator; }
        }

        public DevExpress.XtraEditors.LabelControl DescriptionLabel
        {
            get { return instructionLabel; }
        }

        public DevExpress.XtraEditors.CheckEdit IsCached
        {
            get { return isCachedCheckEdit; }
        }

        public DevExpress.XtraEditors.LabelControl TypeLabel
        {
            get { return lType; }
        }
    }
}
