/*
 * Provides a user control for a text-search condition on a file, with a file picker, an operator
 * list, multi-line search text, and match-case, regular-expression and cached check boxes. It
 * holds no logic of its own and exposes its editors directly so the caller can read and fill them.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace EMConditions.FileFolder.Views
{
    public partial class TextFileSearchConditionView : DevExpress.XtraEditors.XtraUserControl
    {
        #region public members

        public ButtonEdit FileSelected
        {
            get { return this.selectedFile; }
        }

        /// <summary>
        /// Write-only; setting it replaces the designer's default instruction text.
        /// </summary>
        public string InstructionLabel
        {
            set { this.instructionLabel.Text = value; }
        }

        public CheckEdit IsCached
        {
            get { return this.isCachedCheckEdit; }
        }

        public CheckEdit MatchCase
        {
            get { return this.chkMatchCase; }
        }

        public ComboBoxEdit Operators
        {
            get { return this.cmbOperators; }
        }

        public MemoEdit SearchFor
        {
            get { return this.txtSearchFor; }
        }

        /// <summary>
        /// Write-only; replaces the designer placeholder "TypeText" shown as the page title.
        /// </summary>
        public string TitleLabel
        {
            set { this.titleLabel.Text = value; }
        }

        public CheckEdit UseRegEx
        {
            get { return this.chkUseRegularExpression; }
        }

        #endregion public members

        #region construction

        public TextFileSearchConditionView()
        {
            InitializeComponent();
        }

        #endregion construction
    }
}
