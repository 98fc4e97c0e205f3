/*
 * Searches a configuration for text and lists each match with a breadcrumb path of the rule it
 * belongs to. A Search click trims the entered text and runs SearchConfigurationWorker over the
 * configuration given to the constructor. Each result is wrapped in a DisplayEntry and bound to
 * the grid, and then the SearchClicked callback runs. Focusing a single row, or clicking the row
 * that is already selected, raises SelectConfigurationItemEvent with that row's SearchResult.
 * Closing by the user while IsActive is true only hides the window, so its last results stay
 * available.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AM.Controls;
using AM.Dialogs.Helper_Classes;
using AM.Utilities;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;

namespace AM.Dialogs
{
    /// <summary>
    /// This dialog searches the configuration for a text and lists the matching items with their rule path.
    /// </summary>
    public class SearchConfigurationDialog : XtraForm
    {
        #region Private member variables

        /// <summary>
        /// Set once in the constructor and searched again on every Search click.
        /// </summary>
        private readonly Configuration _configuration;

        /// <summary>
        /// Invoked only after a search has bound new rows; it is not invoked when empty text is
        /// rejected.
        /// </summary>
        private System.Action _searchClicked;

        private IContainer components;
        private TextEdit textSearchText;
        private SimpleButton btnSearch;
        private SimpleButton btnClose;
        private LayoutControl lcDlgSearchConfiguration;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem lciBtnClose;
        private LayoutControlItem lciBtnSearch;
        private LayoutControlItem lciTextSearchText;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem3;
        private HelpButton btnHelp;
        private LayoutControlItem lciBtnHelp;
        private GridControl gridResults;
        private GridView gridViewResults;
        private LayoutControlItem layoutControlItem1;
        private GridColumn colMatch;
        private GridColumn colRuleSetPath;

        #endregion


        #region Public member variables

        /// <summary>
        /// Topic passed to HelpController.ShowHelp; callers may change it before help is requested.
        /// </summary>
        public int HelpId { get; set; } = 670;

        public System.Action SearchClicked
        {
            get => _searchClicked;
            set => _searchClicked = value;
        }

        #endregion

        #region Constructors

        public SearchConfigurationDialog(Configuration configuration)
        {
            this._configuration = configuration;

            // Must run before the handler wiring below, because gridViewResults and btnClose are
            // created here.
            InitializeComponent();

            base.Icon = DialogResources.SearchConfigurationDialog;

            HelpRequested += SearchConfigurationDialog_HelpRequested;
            FormClosing += SearchConfigurationDialog_FormClosing;
            // FocusedRowChanged is wired in InitializeComponent; both paths end in
            // DisplaySelection.
            gridViewResults.RowCellClick += GridViewResults_RowCellClick;

            btnClose.Text = DialogResources.CloseButtonText;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Raised with a null sender; subscribers read the record from
        /// SearchEventArgs.SearchResult.
        /// </summary>
        public event EventHandler<SearchEventArgs> SelectConfigurationItemEvent;

        // The FormClosing event causes the form to hide instead of close.
        private void SearchConfigurationDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prevent closing by user, but allow if from parent form.
            if (IsActive)
            {
                // Cancelling keeps the form and its grid contents alive for the next show; when
                // IsActive is false the close goes ahead.
                e.Cancel = true;
                Hide();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Launches a Help window for this dialog.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Routed through OnHelpRequested so the same HelpRequested handler shows the HelpId
            // topic; Point.Empty because no mouse position applies.
            OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
        }

        private void GridViewResults_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // Clicking a row that already has focus does not change focus, so FocusedRowChanged
            // would not fire; this re-raises the selection only when the clicked row is the one
            // selected row.
            int[] selectedRows = gridViewResults.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length != 1)
                return;
            if (e.RowHandle == selectedRows[0])
                DisplaySelection();
        }

        private void gridViewResults_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisplaySelection();
        }

        private void DisplaySelection()
        {
            // Nothing to do when no one listens.
            if (SelectConfigurationItemEvent == null)
                return;
            int[] selectedRows = gridViewResults.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length != 1)
                return;
            DisplayEntry displayEntry = gridViewResults.GetRow(selectedRows[0]) as DisplayEntry;
            // The "no matches" placeholder row has a null ResultRecord, so selecting it raises
            // nothing.
            if (displayEntry?.ResultRecord != null)
                SelectConfigurationItemEvent(null, new SearchEventArgs(displayEntry.ResultRecord));
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            string strippedText = textSearchText.Text.Trim();
            
            // Whitespace-only input shows a message and leaves the previous results in the grid
            // untouched.
            if (string.IsNullOrWhiteSpace(strippedText))
            {
                XtraMessageBox.Show(this,
                                    DialogResources.EnterTextToSearch,
                                    DialogResources.NoTextSearchCaption,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                return;
            }

            gridResults.DataSource = null;
            // Clears the old find filter before rebinding, so in the no-match case the placeholder
            // row is shown without a leftover filter.
            gridViewResults.FindFilterText = string.Empty;
            
            BindingList<DisplayEntry> displayEntries = new BindingList<DisplayEntry>();

            SearchConfigurationWorker searcher = new SearchConfigurationWorker();
            IList<SearchResult> searchResults = searcher.Search(
                                                                    strippedText, 
                                                                    _configuration
                                                               );

            if (searchResults.Count > 0)
            {
                foreach (SearchResult searchResult in searchResults)
                    displayEntries.Add(ConstructDisplayEntry(searchResult));

                // Puts the search text into the grid's find filter, limited to the Match column.
                gridViewResults.FindFilterText = strippedText;
                gridViewResults.OptionsFind.FindFilterColumns = colMatch.FieldName;
            }
            else
            {
                // A single placeholder row with no record, carrying only the localized "no
                // matches" text.
                DisplayEntry displayEntry = new DisplayEntry(
                                                                null,
                                                                DialogResources.NoMatchesFound,
                                                                string.Empty
                                                            );
                displayEntries.Add(displayEntry);
            }

            gridResults.DataSource = displayEntries;
            _searchClicked?.Invoke();
        }

        private static DisplayEntry ConstructDisplayEntry(SearchResult result)
        {
            // Example with rule set type T, rule name N, item root O, item base B and separator S:
            // the full path is "T S N S O S B". With root RuleSetName and base NA it is just "T S
            // N".
            string ruleSetType = SearchConfigurationTypes.RuleSetTypeToString(result.RuleSetEnum);
            string itemRoot = SearchConfigurationTypes.ItemRootTypeToString(result.ItemRootEnum);
            string itemBaseType = SearchConfigurationTypes.ItemBaseTypeToString(result.ItemBaseEnum);

            string crumbTrailfollowedBy = DialogResources.CrumbTrailFollowedBy;

            string ruleSetPath = ruleSetType + crumbTrailfollowedBy + result.RuleName;

            // The root part is left out for RuleSetName and RuleCollectionItem.
            if (result.ItemRootEnum != ItemRootType.RuleSetName && result.ItemRootEnum != ItemRootType.RuleCollectionItem)
                ruleSetPath += crumbTrailfollowedBy + itemRoot;

            // NA means the match has no item base, so that segment is skipped.
            if (result.ItemBaseEnum != ItemBaseType.NA)
                ruleSetPath += crumbTrailfollowedBy + itemBaseType;

            return new DisplayEntry(result, result.MatchedItem, ruleSetPath);
        }

        private void SearchConfigurationDialog_HelpRequested(object sender, HelpEventArgs helpEvent)
        {
            HelpController.ShowHelp(HelpId);
            // Marking it handled stops the help request from travelling on to the parent form.
            helpEvent.Handled = true;
        }

        private void SearchConfigurationDialog_Load(object sender, EventArgs e)
        {
            SetResources();

            // The grid starts empty until the first search.
            gridResults.DataSource = null;
        }

        private void SetResources()
        {
            btnHelp.SetImage(DialogResources.Active_help_16);
        }

        /// <summary>
        /// Lets the owner put focus in the search box with its text selected, so typing replaces
        /// the previous search.
        /// </summary>
        public void SelectText()
        {
            textSearchText.Focus();
            textSearchText.SelectAll();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter run a search, and CancelButton makes Escape go through
        /// btnClose, which hides the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchConfigurationDialog));
            this.textSearchText = new TextEdit();
            this.lcDlgSearchConfiguration = new LayoutControl();
            this.gridResults = new GridControl();
            this.gridViewResults = new GridView();
            this.colMatch = new GridColumn();
            this.colRuleSetPath = new GridColumn();
            this.btnHelp = new HelpButton();
            this.btnClose = new SimpleButton();
            this.btnSearch = new SimpleButton();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.lciBtnClose = new LayoutControlItem();
            this.lciBtnSearch = new LayoutControlItem();
            this.lciTextSearchText = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.emptySpaceItem3 = new EmptySpaceItem();
            this.lciBtnHelp = new LayoutControlItem();
            this.layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)(this.textSearchText.Properties)).BeginInit();
            ((ISupportInitialize)(this.lcDlgSearchConfiguration)).BeginInit();
            this.lcDlgSearchConfiguration.SuspendLayout();
            ((ISupportInitialize)(this.gridResults)).BeginInit();
            ((ISupportInitialize)(this.gridViewResults)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.lciBtnClose)).BeginInit();
            ((ISupportInitialize)(this.lciBtnSearch)).BeginInit();
            ((ISupportInitialize)(this.lciTextSearchText)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((ISupportInitialize)(this.lciBtnHelp)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // textSearchText
            // 
            resources.ApplyResources(this.textSearchText, "textSearchText");
            this.textSearchText.Name = "textSearchText";
            this.textSearchText.StyleController = this.lcDlgSearchConfiguration;
            // 
            // lcDlgSearchConfiguration
            // 
            this.lcDlgSearchConfiguration.AllowCustomization = false;
            this.lcDlgSearchConfiguration.Controls.Add(this.gridResults);
            this.lcDlgSearchConfiguration.Controls.Add(this.btnHelp);
            this.lcDlgSearchConfiguration.Controls.Add(this.btnClose);
            this.lcDlgSearchConfiguration.Controls.Add(this.btnSearch);
            this.lcDlgSearchConfiguration.Controls.Add(this.textSearchText);
            resources.ApplyResources(this.lcDlgSearchConfiguration, "lcDlgSearchConfiguration");
            this.lcDlgSearchConfiguration.Name = "lcDlgSearchConfiguration";
            this.lcDlgSearchConfiguration.Root = this.layoutControlGroup1;
            // 
            // gridResults
            // 
            resources.ApplyResources(this.gridResults, "gridResults");
            this.gridResults.MainView = this.gridViewResults;
            this.gridResults.Name = "gridResults";
            this.gridResults.TabStop = false;
            this.gridResults.ViewCollection.AddRange(new BaseView[] {
            this.gridViewResults});
            // 
            // gridViewResults
            // 
            this.gridViewResults.Columns.AddRange(new GridColumn[] {
            this.colMatch,
            this.colRuleSetPath});
            this.gridViewResults.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridViewResults.GridControl = this.gridResults;
            this.gridViewResults.Name = "gridViewResults";
            this.gridViewResults.OptionsBehavior.Editable = false;
            this.gridViewResults.OptionsBehavior.ReadOnly = true;
            this.gridViewResults.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewResults.OptionsView.ShowGroupPanel = false;
            this.gridViewResults.OptionsView.ShowIndicator = false;
            this.gridViewResults.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridViewResults_FocusedRowChanged);
            // 
            // colMatch
            // 
            resources.ApplyResources(this.colMatch, "colMatch");
            this.colMatch.FieldName = "Match";
            this.colMatch.Name = "colMatch";
            // 
            // colRuleSetPath
            // 
            resources.ApplyResources(this.colRuleSetPath, "colRuleSetPath");
            this.colRuleSetPath.FieldName = "RuleSetPath";
            this.colRuleSetPath.Name = "colRuleSetPath";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.StyleController = this.lcDlgSearchConfiguration;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.StyleController = this.lcDlgSearchConfiguration;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.StyleController = this.lcDlgSearchConfiguration;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.lciBtnClose,
            this.lciBtnSearch,
            this.lciTextSearchText,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.lciBtnHelp,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(895, 471);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lciBtnClose
            // 
            this.lciBtnClose.Control = this.btnClose;
            this.lciBtnClose.Location = new System.Drawing.Point(796, 424);
            this.lciBtnClose.Name = "lciBtnClose";
            this.lciBtnClose.Size = new System.Drawing.Size(79, 27);
            this.lciBtnClose.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnClose.TextVisible = false;
            // 
            // lciBtnSearch
            // 
            this.lciBtnSearch.Control = this.btnSearch;
            this.lciBtnSearch.Location = new System.Drawing.Point(637, 0);
            this.lciBtnSearch.Name = "lciBtnSearch";
            this.lciBtnSearch.Size = new System.Drawing.Size(79, 28);
            this.lciBtnSearch.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnSearch.TextVisible = false;
            // 
            // lciTextSearchText
            // 
            this.lciTextSearchText.Control = this.textSearchText;
            this.lciTextSearchText.Location = new System.Drawing.Point(0, 0);
            this.lciTextSearchText.Name = "lciTextSearchText";
            this.lciTextSearchText.Size = new System.Drawing.Size(637, 28);
            this.lciTextSearchText.TextSize = new System.Drawing.Size(0, 0);
            this.lciTextSearchText.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 424);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(796, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(716, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(131, 28);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lciBtnHelp
            // 
            this.lciBtnHelp.Control = this.btnHelp;
            this.lciBtnHelp.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lciBtnHelp.Location = new System.Drawing.Point(847, 0);
            this.lciBtnHelp.Name = "lciBtnHelp";
            this.lciBtnHelp.Size = new System.Drawing.Size(28, 28);
            this.lciBtnHelp.TextSize = new System.Drawing.Size(0, 0);
            this.lciBtnHelp.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridResults;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 28);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(875, 396);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // SearchConfigurationDialog
            // 
            this.AcceptButton = this.btnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.lcDlgSearchConfiguration);
            this.MinimizeBox = false;
            this.Name = "SearchConfigurationDialog";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.SearchConfigurationDialog_Load);
            ((ISupportInitialize)(this.textSearchText.Properties)).EndInit();
            ((ISupportInitialize)(this.lcDlgSearchConfiguration)).EndInit();
            this.lcDlgSearchConfiguration.ResumeLayout(false);
            ((ISupportInitialize)(this.gridResults)).EndInit();
            ((ISupportInitialize)(this.gridViewResults)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.lciBtnClose)).EndInit();
            ((ISupportInitialize)(this.lciBtnSearch)).EndInit();
            ((ISupportInitialize)(this.lciTextSearchText)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((ISupportInitialize)(this.lciBtnHelp)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// This is the information transmitted by the SelectConfigurationItemEvent event.
    /// </summary>
    public sealed class SearchEventArgs : EventArgs
    {
        private readonly SearchResult _searchResult;

        /// <summary>
        /// Carries the SearchResult of the row the user selected.
        /// </summary>
        public SearchEventArgs(SearchResult result)
        {
            _searchResult = result;
        }

        public SearchResult SearchResult
        {
            get { return _searchResult; }
        }
    }

    /// <summary>
    /// One grid row: Match and RuleSetPath feed the columns whose FieldName matches them, and
    /// ResultRecord keeps the source result, which is null for the placeholder row.
    /// </summary>
    public sealed class DisplayEntry
    {
        internal DisplayEntry(SearchResult resultRecord, string match, string ruleSetPath)
        {
            ResultRecord = resultRecord;
            Match = match;
            RuleSetPath = ruleSetPath;
        }

        public string Match { get; }
        internal SearchResult ResultRecord { get; }
        public string RuleSetPath { get; }
    }
}
