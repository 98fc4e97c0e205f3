/*
 * Hosts the CVE rating grid in a user control. It binds a list of CveRatingItem rows, ties each
 * column to its item property, and opens a CVE's link when its ID is clicked. Default grid
 * appearance and column values are applied on load only at run time, not in the designer.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
{
    /// <summary>
    /// Displays <see cref="CveRatingItem"/> objects.
    /// </summary>
    public sealed partial class CveGridView : STUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CveGridView"/> class.
        /// </summary>
        public CveGridView()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!this.IsActuallyDesignMode())
            {
                gdCves.SetDefaultAppearance();
                gdCves.SetDefaultColumnValues();
            }
        }

        /// <inheritdoc />
        protected override void SetResources()
        {
            // nameof keeps the column bindings in step with the property names of CveRatingItem.
            colCveId.FieldName = nameof(CveRatingItem.CveId);
            colCvssv2.FieldName = nameof(CveRatingItem.CvssV2);
            colCvssv3.FieldName = nameof(CveRatingItem.CvssV3);
        }

        internal void BestFitColumns()
        {
            gdCves.BestFitColumns();
        }

        internal void Bind(ConcurrentFastBindingList<Guid, CveRatingItem> items)
        {
            gdCves.Bind(items);
        }

        private void RepoLinkOpenLink(object sender, OpenLinkEventArgs e)
        {
            // Runs on the ID column's hyperlink click. With no focused row the link value is left
            // as it is; otherwise it is replaced by the item's Link.
            var item = (CveRatingItem)gvCves.GetFocusedRow();
            if (item == null)
            {
                return;
            }

            e.EditValue = item.Link;
        }
    }
}
