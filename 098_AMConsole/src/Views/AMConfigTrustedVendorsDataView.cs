using AMConsole.Properties;
using System;
using System.Windows.Forms;

namespace AMConsole.Views
{
    /// <summary>
    /// Trusted vendors datagrid display screen
    /// </summary>
    public partial class AMConfigTrustedVendorsDataView : DevExpress.XtraEditors.XtraUserControl
    {
        #region Properties
        private string bannerCaption = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public AMConfigTrustedVendorsDataView()
        {
            InitializeComponent();
            // Default title, replaced whenever BannerCaption is set.
            viewBanner.Title = AM.Language.Phrase.TrustedVendorsTitle;
            viewBanner.LeftImage = Resources.Active_trusted_vendors_48;
        }
        #endregion

        #region Fake Properties
        /// <summary>
        /// Property to set V10ViewBanner Caption
        /// </summary>
        public string BannerCaption
        {
            get
            {
                return bannerCaption;
            }

            set
            {
                // The backing field and the banner title are set together, so the getter returns
                // the empty string until a caption is assigned, even though the banner already
                // shows the default title.
                bannerCaption = value;
                viewBanner.Title = bannerCaption;
            }
        }

        /// <summary>
        /// Fake property of nested EnforceExpiryCheckEdit, used to refresh in grid while 
        /// enable or disable requiresExpiration CheckBox
        /// </summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit EnforceExpiryCheckEdit
        {
            // Exposed so the host can handle check changes on the EnforceExpiryDate column, the
            // only column here with an editor and with sorting switched off.
            get { return this.enforceExpiryCheckEdit; }
        }

        /// <summary>
        /// Fake property of nested optionsGrid, used to retrieve selected items while delete certificates
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return this.mainView; }
        }

        /// <summary>
        /// Fake property of nested optionsGrid, used to display list count of certificates in form caption
        /// </summary>
        public DevExpress.XtraGrid.GridControl GridViewControl
        {
            get { return this.trustedVendorsGridControl; }
        }
        #endregion

        #region Events and EventHandlers
        /// <summary>
        /// These events forward from the grid view, not the grid control, so sender is the view and
        /// hit-testing must use the view's coordinates.
        /// </summary>
        public new event EventHandler OnGridControlDoubleClick;
        public new event MouseEventHandler OnGridControlMouseDown;
        public new event MouseEventHandler OnGridControlMouseMove;
        public new event MouseEventHandler OnGridControlMouseUp;

        /// <summary>
        /// Handles the DoubleClick event of the mainView control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void mainView_DoubleClick(object sender, EventArgs e)
        {
            if (OnGridControlDoubleClick != null)
            {
                OnGridControlDoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the mainView control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void mainView_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseDown != null)
            {
                OnGridControlMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the mainView control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void mainView_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseMove != null)
            {
                OnGridControlMouseMove(sender, e);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the mainView control.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void mainView_MouseUp(object sender, MouseEventArgs e)
        {
            if (OnGridControlMouseUp != null)
            {
                OnGridControlMouseUp(sender, e);
            }
        }

        /// <summary>
        /// Handles certificate drag enter event and identifies whether the files can be dropped in the grid.
        /// </summary>
        /// <param name="sender">Event Source Details</param>
        /// <param name="e">Argument in parameter</param>
        private void trustedVendorsGridControl_DragEnter(object sender, DragEventArgs e)
        {
            // Only files are accepted here; with no DragDrop handler wired in this view, the host
            // must subscribe to the grid control's DragDrop to receive them.
            if (e.Data.GetData(DataFormats.FileDrop) is string[] filenames)
            {
                // Only Control held on its own gives Copy; Ctrl combined with another modifier
                // gives Move.
                if (Control.ModifierKeys == Keys.Control)
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        #endregion
    }
}
