/*
 * Hosts a multi-select rule grid that passes drag-drop, focus and mouse events on to subscribers.
 */
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace AMConsole.Views
{
    public partial class AMConfigAccessibleItemsDataView : DevExpress.XtraEditors.XtraUserControl
    {
        public AMConfigAccessibleItemsDataView()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which creates gridControl.
            EmptyEditor = new DevExpress.XtraEditors.Repository.RepositoryItem();
            this.gridControl.RepositoryItems.Add(EmptyEditor);
        }                
    }
}
