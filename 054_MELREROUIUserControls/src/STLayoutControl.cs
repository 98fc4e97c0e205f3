using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// An virtual bounded customization <see cref="LayoutControl"/> that provides support for
    /// runtime persistence of a layout.
    /// </summary>
    public sealed class STLayoutControl : LayoutControl
    {
        /// <summary>
        /// Set by LoadLayout; SaveLayout writes back to this path, so SaveLayout before any load
        /// passes null.
        /// </summary>
        private string _layoutFilePath;

        /// <summary> 
        /// Initializes a new instance of the <see cref="STLayoutControl"/> class.
        /// </summary> 
        public STLayoutControl()
        {
            InitializeComponent();

            // Runtime customization is off by default; layout changes come only through the load
            // and save methods.
            AllowCustomization = false;
            ItemAdded += LayoutControlItemAdded;
        }

        /// <summary>
        /// Loads the layout settings from the specified file.
        /// </summary>
        /// <param name="layoutFilePath">file path location of layout xml</param>
        public void LoadLayout(string layoutFilePath)
        {
            _layoutFilePath = layoutFilePath;

            // DevExpress does not restore the ItemText beforeLoadLayout event
            // is called, this has to be explicity set on deserialisation as
            // per http://www.devexpress.com/Support/Center/p/Q416059.aspx
            OptionsSerialization.RestoreLayoutItemText = false;
            this.LoadLayoutFromFile(layoutFilePath);
        }

        /// <summary>
        /// Saves the layout settings to the existing layout file path.
        /// </summary>
        public void SaveLayout()
        {
            this.SaveLayoutToFile(_layoutFilePath);
        }

        protected override LayoutControlImplementor CreateILayoutControlImplementorCore()
        {
            return new STLayoutControlImplementor(this);
        }

        protected override void Dispose(bool disposing)
        {
            ItemAdded -= LayoutControlItemAdded;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            BeforeLoadLayout += BeforeLayoutLoaded;
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }

        private void BeforeLayoutLoaded(object sender, LayoutAllowEventArgs e)
        {
            // A layout saved with a different layout version is not loaded.
            if (!string.Equals(e.PreviousVersion, LayoutVersion, StringComparison.OrdinalIgnoreCase))
            {
                // A mismatched version is refused and the current layout is kept, so old files do
                // not break the arrangement after items change.
                e.Allow = false;
            }
        }

        /// <summary>
        /// Enables the drawing of the SplitGlyph on all splitter instances
        /// within the layout.
        /// </summary>
        private void LayoutControlItemAdded(object sender, EventArgs e)
        {
            // ItemAdded fires for every item type; only splitters are changed.
            if (sender is SplitterItem splitter)
            {
                splitter.ShowSplitGlyph = DefaultBoolean.True;
            }
        }
    }

    /// <summary>
    /// Implements a <see cref="SearchLookUpEdit"/> that binds a read-only collection
    /// to a grid view template and supports persistence of the grid layout.
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public sealed class STSearchLookUpEdit : SearchLookUpEdit
    {
        /// <summary>
        /// Gets the number of items in the collection used by the edit control.
        /// </summary>
        public int ItemCount => (Properties.DataSource as System.Collections.IEnumerable)?.Cast<object>().Count() ?? 0;

        public bool ShowClearButton
        {
            get { return Properties.ShowClearButton; }
            set { Properties.ShowClearButton = value; }
        }

        /// <summary>
        /// Binds the specified collection to grid base.
        /// </summary>
        /// <typeparam name="TItem">The type of the <see cref="object"/> in
        /// the collection.</typeparam>
        /// <param name="gridTemplate">The reference grid view template to use.</param>
        /// <param name="items">The collection of items to bind to the combo box.</param>
        /// <param name="displayMember">The name of the items property to use as
        /// the display text of the combo box items.</param>
        /// <param name="valueMember">The name of the items property to use as
        /// the value of the combo box items.</param>
        public void Bind<TItem>(GridView gridTemplate, System.Collections.Generic.IReadOnlyCollection<TItem> items, string displayMember, string valueMember)
        {
            Argument.NotNull(gridTemplate, nameof(gridTemplate));
            Argument.NotNull(items, nameof(items));
            Argument.NotNullOrEmpty(displayMember, nameof(displayMember));
            Argument.NotNullOrEmpty(valueMember, nameof(valueMember));

            Properties.PopupView = gridTemplate;

            // An empty collection disables the editor, and nothing re-enables it until Bind is
            // called again with items.
            Enabled = items.Count > 0;
            Properties.DataSource = items;
            Properties.DisplayMember = displayMember;
            Properties.ValueMember = valueMember;

            // Sets the initially displayed value to null.
            EditValue = null;
        }

        /// <summary>
        /// Gets the entire collection of items on each row of the popup.
        /// </summary>
        /// <typeparam name="TItem">The type of the item.</typeparam>
        /// <returns>The bound collection of items.</returns>
        public System.Collections.Generic.IReadOnlyList<TItem> GetRows<TItem>()
        {
            // The cast only works when the bound collection also implements IReadOnlyList of the
            // requested type; otherwise it throws InvalidCastException.
            return (System.Collections.Generic.IReadOnlyList<TItem>)Properties.DataSource;
        }

        /// <summary>
        /// Loads the layout.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="layoutFilePath">The esr layout file path.</param>
        public static void LoadLayout(GridView gridView, string layoutFilePath)
        {
            gridView.LoadLayoutFromFile(layoutFilePath);
        }

        /// <summary>
        /// Saves the layout.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="layoutFilePath">The esr layout file path.</param>
        public static void SaveLayout(GridView gridView, string layoutFilePath)
        {
            gridView.SaveLayoutToFile(layoutFilePath);
        }
    }
}
