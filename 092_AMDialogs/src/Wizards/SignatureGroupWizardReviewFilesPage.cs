/*
 * Review-files wizard page that shows, in a grid, the list the controller binds through
 * GridDataSource. Its Load event is raised again as Loading, and the controller fills that list in
 * response.
 */
using System;

namespace AM.Dialogs.Wizards
{
    public partial class SignatureGroupWizardReviewFilesPage : DevExpress.XtraEditors.XtraUserControl
    {
        #region Events

        public event EventHandler Loading;

        #endregion

        #region Constructor, Destructor

        public SignatureGroupWizardReviewFilesPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public object GridDataSource
        {
            get
            {
                return modulesGrid.DataSource;
            }
            set
            {
                modulesGrid.DataSource = value;
            }
        }

        #endregion

        #region Private Methods

        private void SignatureGroupWizardReviewFilesPage_Load( object sender, EventArgs e )
        {
            if ( Loading != null )
            {
                Loading( sender, e );
            }
        }

        #endregion

    }
}
