/*
 * Shows the file checks of one patch in a grid and lets the user add, edit or remove them through
 * a FileCheckEditor dialog. SetPatch stores the patch and calls Render, which rebuilds the bound
 * item list from the patch's checks. Every change goes to the patch first and is followed by
 * another Render. The add and remove handlers call into the patch directly, so SetPatch is
 * expected to have run before the buttons are used.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using MELRERO.CustomPatch.Data;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    internal sealed partial class PatchFileCheckEditor : STUserControl
    {
        #region Fields

        /// <summary>
        /// Keyed by each item's UniqueId, so AddOrUpdate replaces an entry with the same key
        /// instead of adding a duplicate.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, FileCheckItem> _items =
            new ConcurrentFastBindingList<Guid, FileCheckItem>(f => f.UniqueId);

        private UserGeneratedPatch _patch;

        #endregion Fields

        #region Constructors

        public PatchFileCheckEditor()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clears the list, so no row is selected afterwards; that is why the Edit and Remove
        /// buttons are disabled here.
        /// </summary>
        public void Render()
        {
            btnRemove.Enabled = false;
            btnEdit.Enabled = false;
            _items.Clear();
            if (_patch != null)
            {
                foreach (var fileCheck in _patch.FilesChecks)
                {
                    _items.AddOrUpdate(new FileCheckItem(fileCheck));
                }
            }

            gdFiles.BestFitColumns();
        }

        public void SetPatch(UserGeneratedPatch path)
        {
            _patch = path;
            Render();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Skipped in the designer, so grid styling, event wiring and data binding happen only
            // at run time.
            if (!this.IsActuallyDesignMode())
            {
                gdFiles.SetDefaultAppearance();
                gdFiles.SetDefaultColumnValues();

                gdFiles.MouseDoubleClick += GridMouseDoubleClick;
                gvFiles.SelectionChanged += GvFileSelectionChanged;
                gdFiles.BindWithBestFit(_items);
            }
        }

        /// <summary>
        /// Binds each grid column to the FileCheckItem property it shows.
        /// </summary>
        protected override void SetResources()
        {
            colLocation.FieldName = nameof(FileCheckItem.Location);
            colName.FieldName = nameof(FileCheckItem.Name);
            colRule.FieldName = nameof(FileCheckItem.TypeDescription);
            colVersion.FieldName = nameof(FileCheckItem.Version);
        }

        /// <summary>
        /// The dialog fills a new FileCheck; any result other than Cancel adds it to the patch.
        /// </summary>
        private void BtnAddFileRuleClick(object sender, EventArgs e)
        {
            var currentFile = new FileCheck();
            using (var fileRuleEditor = new FileCheckEditor(currentFile))
            {
                if (fileRuleEditor.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                _patch.AddFileCheck(currentFile);

                Render();
            }
        }

        private void BtnEditFileRuleClick(object sender, EventArgs e)
        {
            var selectedEntitiesResult = gdFiles.GetSelectedEntities<Guid, FileCheckItem>();
            EditRuleByItem(selectedEntitiesResult.FirstOrDefault());
        }

        private void BtnRemoveFileRuleClick(object sender, EventArgs e)
        {
            // Only the first selected row is removed, even if more are selected.
            var fileCheckItem = gdFiles.GetSelectedEntities<Guid, FileCheckItem>().FirstOrDefault();
            var fileCheck = fileCheckItem?.FileCheck;
            _patch.RemoveFileCheck(fileCheck);
            Render();
        }

        private void EditRuleByItem(FileCheckItem item)
        {
            if (item == null)
            {
                return;
            }

            // The dialog gets the existing FileCheck object, and the grid is refreshed only when
            // it returns OK.
            using (var fileRuleEditor = new FileCheckEditor(item.FileCheck))
            {
                if (DialogResult.OK == fileRuleEditor.ShowDialog(this))
                {
                    Render();
                }
            }
        }

        private void GridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            var fileCheckItem = gdFiles.GetSelectedEntities<Guid, FileCheckItem>().FirstOrDefault();
            if (fileCheckItem != null)
            {
                EditRuleByItem(fileCheckItem);
            }
        }

        /// <summary>
        /// Edit and Remove become available only while at least one row is selected.
        /// </summary>
        private void GvFileSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var enable = gdFiles.GetSelectedEntities<Guid, FileCheckItem>().Count > 0;
            btnRemove.Enabled = enable;
            btnEdit.Enabled = enable;
        }

        #endregion Methods
    }
}
