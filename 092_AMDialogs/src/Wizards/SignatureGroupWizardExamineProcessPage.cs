/*
 * Process-list wizard page that shows whatever list the controller assigns to GridDataSource and
 * passes its own UI events outward rather than acting on them. Page load, refresh clicks and row
 * focus changes are raised again as PageLoaded, RefreshButtonClicked and FocusedRowChanged, so the
 * listening controller does the actual work. Before FocusedRowChanged fires, the focused row is
 * stored in SelectedRow as an index into the bound list.
 */
using System;
using DevExpress.XtraGrid.Views.Grid;

namespace AM.Dialogs.Wizards
{
    public partial class SignatureGroupWizardExamineProcessPage : DevExpress.XtraEditors.XtraUserControl
    {
        #region Events

        #region FocusedRowChanged

        public event FocusedRowChangedHandler FocusedRowChanged;

        #endregion

        #region PageLoaded

        public event EventHandler PageLoaded;

        #endregion

        #region RefreshButtonClicked

        public event EventHandler RefreshButtonClicked;

        #endregion

        #endregion

        #region Constructor, Destructor

        public SignatureGroupWizardExamineProcessPage()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public object GridDataSource
        {
            get
            {
                return runningProcessesGrid.DataSource;
            }
            set
            {
                runningProcessesGrid.DataSource = value;
            }
        }

        public int SelectedRow
        {
            get
            {
                return selectedRow;
            }
            set
            {
                selectedRow = value;
            }
        }

        #endregion

        #region Private Methods

        private void mainView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // GetDataSourceRowIndex maps the view's row handle to a position in the bound list, so
            // SelectedRow stays usable as a list index even when the grid is sorted.
            selectedRow = mainView.GetDataSourceRowIndex( e.FocusedRowHandle );
            if ( FocusedRowChanged != null )
            {
                FocusedRowChanged( sender, e );
            }
        }

        private void refreshButton_Click(object sender, System.EventArgs e)
        {
            if ( RefreshButtonClicked != null )
            {
                RefreshButtonClicked( sender, e );
            }
        }

        private void SignatureGroupWizardExamineProcessPage_Load(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor prevCursor = Cursor;
            // PageLoaded handlers run synchronously, so the wait cursor shows while they fill the
            // grid, and the previous cursor is restored afterwards.
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            if ( PageLoaded != null )
            {
                PageLoaded( sender, e );
            }
            Cursor = prevCursor;
        }

        #endregion

        #region Member Variables

        private int selectedRow;

        #endregion

    }
}
