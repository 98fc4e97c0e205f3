/*
 * Builds a tabbed picker for choosing a product level for each product in a service pack group,
 * split into operating system, Office, SQL Server and other tabs. Bind asks the presenter for the
 * view items, measures their text to fix row height and column widths, partitions and sorts them,
 * and fills only the OS tab. The other tabs are filled the first time they are selected, or all at
 * once when every picker is requested. Each row holds a product label or link, a combo box whose
 * Tag is its view item, and labels for the deployable and latest levels, placed by pixel
 * arithmetic on a grid. Toolbar buttons ask for confirmation and then set every combo on one tab
 * to exclude, latest or currently deployable, and the combo change handler writes each choice back
 * into its view item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.PatchGroups
{
    public sealed class ServicePackGroupItemSelector : STUserControl
    {
        /// <summary>
        /// Pixel gap used both between grid rows and as the unit for horizontal column offsets.
        /// </summary>
        private const int GridPadding = 6;
        /// <summary>
        /// Floor for the combo column width, so a short header text still leaves room for the level
        /// names.
        /// </summary>
        private const int MinimumComboBoxWidth = 120;
        /// <summary>
        /// Controls built for the Office tab, header included. EndLoad adds this list to pnlOffice,
        /// and the bulk actions and SelectAllServicePackPickers search it for combo boxes. The same
        /// holds for the three lists below and their own tabs.
        /// </summary>
        private readonly List<Control> _officeTableItems = new List<Control>();
        private readonly List<Control> _osTableItems = new List<Control>();
        private readonly List<Control> _otherTableItems = new List<Control>();
        private readonly List<Control> _sqlTableItems = new List<Control>();

        /// <summary>
        /// Largest measured size of any deployable level text across all categories, set in
        /// CalculateLayoutMetrics before any row is built.
        /// </summary>
        private Size _maxDeployableSpSize;
        /// <summary>
        /// Largest measured product name size across all categories. It serves as every product
        /// label's minimum size and as the width of the product column in every X offset.
        /// </summary>
        private Size _maxProductSize;
        /// <summary>
        /// The four category arrays are filled by Bind and read by the lazy loaders, so they stay
        /// null until Bind has run.
        /// </summary>
        private ServicePackGroupViewItem[] _officePacks;
        private ServicePackGroupViewItem[] _osPacks;
        private ServicePackGroupViewItem[] _other;
        private ServicePackGroupPresenter _presenter;
        /// <summary>
        /// Default row height, replaced by the measured value in CalculateLayoutMetrics.
        /// </summary>
        private int _rowHeight = 22;
        private ServicePackGroupViewItem[] _sqlPacks;
        private IContainer components;
        private STScrollPanel pnlOS;
        private NoItemsMessageContainer noItems;
        private STScrollPanel pnlOffice;
        private STScrollPanel pnlSQL;
        private STScrollPanel pnlOther;
        private STBarManager bm;
        private BarStaticItem lblInstructionOS;
        private BarButtonItem btnExcludeOS;
        private BarButtonItem btnLatestOS;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnCurrentOS;
        private STTabControl navCategories;
        private XtraTabPage tpOS;
        private XtraTabPage tpOffice;
        private XtraTabPage tpSQL;
        private XtraTabPage tpOther;
        private StandaloneBarDockControl tsOffice2;
        private Bar bar1;
        private BarStaticItem barStaticItem1;
        private BarButtonItem btnExcludeOffice;
        private BarButtonItem btnLatestOffice;
        private BarButtonItem btnCurrentOffice;
        private Bar bar2;
        private StandaloneBarDockControl tsSQL2;
        private BarStaticItem lblInstructionSQL;
        private BarButtonItem btnExcludeSQL;
        private BarButtonItem btnLatestSQL;
        private BarButtonItem btnCurrentSQL;
        private Bar bar3;
        private BarStaticItem lblInstructionOther;
        private BarButtonItem btnExcludeOther;
        private BarButtonItem btnLatestOther;
        private BarButtonItem btnCurrentOther;
        private StandaloneBarDockControl tsOther;
        private StandaloneBarDockControl tsOS;
        private Bar bar4;

        public ServicePackGroupItemSelector()
        {
            InitializeComponent();
            // The tab is selected before the handler is attached, so this initial selection does
            // not trigger a load; the OS tab is filled by Bind instead.
            navCategories.SelectedTabPage = tpOS;
            navCategories.SelectedPageChanged += NavCategoriesSelectedPageChanged;
        }

        /// <summary>
        /// Must run before any tab switch or call to SelectAllServicePackGroupItems, because the
        /// loaders read _presenter and the category arrays that only this method sets.
        /// </summary>
        internal void Bind(ServicePackGroupPresenter presenter)
        {
            Argument.NotNull(presenter, "presenter");

            _presenter = presenter;

            using (new WaitCursor())
            {
                // The loading message is shown for the duration of the work and hidden at the end.
                // If anything throws, it stays on screen.
                noItems.Show(FormResources.LoadingProductsAndServicePacks, null);

                var all = presenter.BuildServicePackGroupItems();

                // Measurement covers every item, not one category, so all four tabs share the same
                // column positions and row height.
                CalculateLayoutMetrics(all);

                _osPacks = all.Where(ServicePackGroupPresenter.IsOperatingSystemSP)
                    .OrderBy(s => s.ProductName, LogicalStringComparer.Default)
                    .ToArray();

                _officePacks = all.Where(ServicePackGroupPresenter.IsOfficeSP)
                    .OrderBy(s => s.ProductName, LogicalStringComparer.Default)
                    .ToArray();

                _sqlPacks = all.Where(ServicePackGroupPresenter.IsSqlServerSP)
                    .OrderBy(s => s.ProductName, LogicalStringComparer.Default)
                    .ToArray();

                // Other is whatever the three named predicates did not claim. Except compares by
                // the items' equality and drops duplicates in its result.
                _other = all.Except(_osPacks)
                    .Except(_officePacks)
                    .Except(_sqlPacks)
                    .OrderBy(s => s.ProductName, LogicalStringComparer.Default)
                    .ToArray();

                // The four counts must add up to the number of items. An item that matches two
                // predicates lands in two arrays, so with 10 items and one overlap the sum is 11
                // and Bind throws instead of showing a product twice.
                var productCount = _osPacks.Length + _officePacks.Length + _sqlPacks.Length + _other.Length;
                if (productCount != all.Length)
                    throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, FormResources.UnexpectedProductCount_2, productCount, all.Length));

                // Only the OS tab is built now, since it is the selected page; the rest wait for
                // NavCategoriesSelectedPageChanged or LoadRemaingViews.
                LoadOs();

                noItems.Hide();
            }
        }

        /// <summary>
        /// Returns the view items behind every combo, in OS, Office, SQL, Other order. Building the
        /// tabs that were never opened is forced first, so no product is left out.
        /// </summary>
        internal IReadOnlyList<ServicePackGroupViewItem> SelectAllServicePackGroupItems()
        {
            return SelectAllServicePackPickers().Select(c => (ServicePackGroupViewItem)c.Tag).ToArray();
        }

        /// <summary>
        /// Returns true only when the dialog result matches the custom set button's id. Cancel or
        /// any other outcome counts as no.
        /// </summary>
        private bool AskUserToConfirm(string title, string message, string setButtonText)
        {
            TaskDialogButton setButton = new TaskDialogButton(ButtonId.OK, setButtonText);
            TaskDialogButton cancelButton = TaskDialogButtons.Cancel;

            var choice = TaskDialog.ShowStandardButtons(this, title, message, string.Empty, new TaskDialogButton[]{ setButton, cancelButton });
            return choice == setButton.ButtonId;
        }

        /// <summary>
        /// Pairs with EndLoad, which adds the built controls and resumes layout, so the panel lays
        /// out once per load rather than once per control.
        /// </summary>
        private static void BeginLoad(Control panel)
        {
            panel.SuspendLayout();
        }

        /// <summary>
        /// Row 0 is the header, so item i goes to grid row i + 1. An empty list still yields a
        /// header, which leaves the panel non-empty and stops later reload attempts.
        /// </summary>
        private void BindCategoryView(ProductListState view, IList<ServicePackGroupViewItem> servicePacks, ServicePackGroupPresenter presenter)
        {
            BuildHeader(view);
            for (var i = 0; i < servicePacks.Count; i++)
            {
                var panelRowIndex = i + 1;
                BuildServicePackGroupItem(view, presenter, servicePacks[i], panelRowIndex);
            }
        }

        /// <summary>
        /// Each of the twelve toolbar handlers follows this shape: confirm with a title,
        /// explanation and button caption, then apply one bulk action to the control list of its
        /// own tab.
        /// </summary>
        private void BtnCurrentOfficeClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseCurrent, FormResources.CurrentSPVerbose, HotKeys.SetAllProductLevelsToCurrentlyAvailable))
            {
                UseCurrentForAll(_officeTableItems);
            }
        }

        private void BtnCurrentOSClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseCurrent, FormResources.CurrentSPVerbose, HotKeys.SetAllProductLevelsToCurrentlyAvailable))
            {
                UseCurrentForAll(_osTableItems);
            }
        }

        private void BtnCurrentOtherClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseCurrent, FormResources.CurrentSPVerbose, HotKeys.SetAllProductLevelsToCurrentlyAvailable))
            {
                UseCurrentForAll(_otherTableItems);
            }
        }

        private void BtnCurrentSqlClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseCurrent, FormResources.CurrentSPVerbose, HotKeys.SetAllProductLevelsToCurrentlyAvailable))
            {
                UseCurrentForAll(_sqlTableItems);
            }
        }

        private void BtnExcludeOfficeClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.ExcludeAll, FormResources.ExcludeSPVerbose, HotKeys.ExcludeAllProductLevels))
            {
                ExcludeAll(_officeTableItems);
            }
        }

        private void BtnExcludeOSClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.ExcludeAll, FormResources.ExcludeSPVerbose, HotKeys.ExcludeAllProductLevels))
            {
                ExcludeAll(_osTableItems);
            }
        }

        private void BtnExcludeOtherClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.ExcludeAll, FormResources.ExcludeSPVerbose, HotKeys.ExcludeAllProductLevels))
            {
                ExcludeAll(_otherTableItems);
            }
        }

        private void BtnExcludeSqlClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.ExcludeAll, FormResources.ExcludeSPVerbose, HotKeys.ExcludeAllProductLevels))
            {
                ExcludeAll(_sqlTableItems);
            }
        }

        private void BtnLatestOfficeClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseLatest, FormResources.LatestSPVerbose, HotKeys.SetAllServicePacksToLatest))
            {
                UseLatestForAll(_officeTableItems);
            }
        }

        private void BtnLatestOSClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseLatest, FormResources.LatestSPVerbose, HotKeys.SetAllServicePacksToLatest))
            {
                UseLatestForAll(_osTableItems);
            }
        }

        private void BtnLatestOtherClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseLatest, FormResources.LatestSPVerbose, HotKeys.SetAllServicePacksToLatest))
            {
                UseLatestForAll(_otherTableItems);
            }
        }

        private void BtnLatestSqlClick(object sender, ItemClickEventArgs e)
        {
            if (AskUserToConfirm(FormResources.UseLatest, FormResources.LatestSPVerbose, HotKeys.SetAllServicePacksToLatest))
            {
                UseLatestForAll(_sqlTableItems);
            }
        }

        private void BuildHeader(ProductListState view)
        {
            PlaceProduct(view, STLabel.CreateHeader(FormResources.Product), 0);

            var spHeader = STLabel.CreateHeader(FormResources.ProductLevels);
            // The combo column is as wide as its header text, but never below
            // MinimumComboBoxWidth. BuildServicePackGroupItem sizes every combo from this value,
            // so the header must be built first.
            view.ServicePackColumnWidth = Math.Max(STLabel.CalculateSize(spHeader).Width, MinimumComboBoxWidth);
            PlaceServicePack(view, spHeader, 0);

            var deployableSpHeader = STLabel.CreateHeader(FormResources.CurrentlyDeployable);
            // The deployable column is the wider of its header and the longest deployable level
            // text measured in CalculateLayoutMetrics.
            view.DeployableColumnWidth = Math.Max(STLabel.CalculateSize(deployableSpHeader).Width, _maxDeployableSpSize.Width);
            PlaceCurrentlyDeployable(view, deployableSpHeader, 0);

            // The latest column is last and its width is never stored, because nothing is placed
            // to its right.
            PlaceCurrentlyAvailable(view, STLabel.CreateHeader(FormResources.CurrentlyAvailable), 0);
        }

        private void BuildServicePackGroupItem(ProductListState view, ServicePackGroupPresenter presenter, ServicePackGroupViewItem item, int panelRowIndex)
        {
            // Create returns a link for items with several product names and a plain label
            // otherwise. The caller casts to pick the matching PlaceProduct overload.
            var product = Create(item);

            var latest = STLabel.Create(item.LatestServicePack);
            // Label names join the product text and the label text, so they are not guaranteed
            // unique when two rows share both.
            latest.Name = string.Format(CultureInfo.CurrentCulture, "lbl{0} {1}", product.Text, latest.Text);

            var deployable = STLabel.Create(item.LatestDeployableServicePack);
            deployable.Name = string.Format(CultureInfo.CurrentCulture, "lbl{0} {1}", product.Text, deployable.Text);

            var combo = new STComboBox();
            // Items are added inside BeginUpdate and EndUpdate so the list is filled in one batch.
            combo.BeginUpdate();
            combo.Name = "cmb" + product.Text;
            combo.Width = view.ServicePackColumnWidth;
            foreach (var sp in item.ServicePacks)
                combo.Items.Add(sp);
            combo.Tag = item;
            combo.EndUpdate();
            // The starting index comes from the item for the presenter's group and is set before
            // the handler is attached. That keeps the initial selection from being written back
            // into the item.
            combo.SelectedIndex = item.SelectIndex(presenter.Group);
            combo.SelectedIndexChanged += ServicePacksSelectedIndexChanged;

            // If product were neither a link nor a label, the row would be placed without its
            // product cell.
            var productLink = product as STLinkLabel;
            if (productLink != null)
                PlaceProduct(view, productLink, panelRowIndex);
            else
            {
                var productLabel = product as STLabel;
                if (productLabel != null)
                    PlaceProduct(view, productLabel, panelRowIndex);
            }
            PlaceServicePack(view, combo, panelRowIndex);
            PlaceCurrentlyDeployable(view, deployable, panelRowIndex);
            PlaceCurrentlyAvailable(view, latest, panelRowIndex);
        }

        private void CalculateLayoutMetrics(IReadOnlyCollection<ServicePackGroupViewItem> servicePacks)
        {
            // Text is measured with a Graphics from this control, wrapped in a GraphicsCache, and
            // both are disposed when measuring ends.
            using (var g = CreateGraphics())
            using (var c = new GraphicsCache(g))
            {
                var font = WindowsFormsSettings.DefaultFont;
                _maxProductSize = STLabel.MaxSize(c, font, servicePacks.Select(sp => sp.ProductName).AsReadOnlyCollection());
                _maxDeployableSpSize = STLabel.MaxSize(c, font, servicePacks.Select(sp => sp.LatestDeployableServicePack).AsReadOnlyCollection());
                // The row height is the tallest of the product text, the deployable text and a
                // floor of 21. With product 17 and deployable 19 it is 21; with product 24 it is
                // 24.
                _rowHeight = Math.Max(Math.Max(_maxProductSize.Height, 21), _maxDeployableSpSize.Height);
            }
        }

        /// <summary>
        /// Each row sits below one gap per row up to and including itself, plus the heights of the
        /// rows above. With the default height 22, row 0 is at 6, row 1 at 34 and row 2 at 62.
        /// </summary>
        private int CalculateRowY(int rowIndex)
        {
            return (GridPadding * (rowIndex + 1)) + (rowIndex * _rowHeight);
        }

        // ReSharper disable once SuggestBaseTypeForParameterInConstructor
        // ReSharper disable once SuggestBaseTypeForParameter
        private Control Create(ServicePackGroupViewItem item)
        {
            // A multi-name item gets a clickable link that explains which products share the
            // level. The link is built inside try so a failure while setting it up disposes the
            // partial control before rethrowing.
            if (item.HasMultipleProductNames)
            {
                STLinkLabel control = null;
                try
                {
                    control = new STLinkLabel();
                    control.AutoSizeInLayoutControl = true;
                    control.Text = item.ProductName;
                    control.Name = "lbl" + control.Text;
                    control.Tag = item;
                    control.Click += ProductLinkClick;
                    control.MinimumSize = _maxProductSize;
                } 
                catch (Exception)
                {
                    if (control != null)
                        control.Dispose();
                    throw;
                }
                return control;
            }

            // Both branches set the minimum size to the widest product name, so every product cell
            // in every tab has the same width.
            var label = (Control)STLabel.Create(item.ProductName);
            label.MinimumSize = _maxProductSize;

            return label;
        }

        /// <summary>
        /// Clears all four tabs. A tab that was never loaded has an empty list and is left
        /// unchanged.
        /// </summary>
        private void DisposeTableItems()
        {
            DisposeTableItems(pnlOS, _osTableItems);
            DisposeTableItems(pnlOffice, _officeTableItems);
            DisposeTableItems(pnlSQL, _sqlTableItems);
            DisposeTableItems(pnlOther, _otherTableItems);
        }

        private void DisposeTableItems(Control panel, ICollection<Control> items)
        {
            panel.SuspendLayout();

            // The handlers are detached before disposal so the items and this control no longer
            // reference each other. The list is then cleared, leaving the tab empty as if never
            // loaded.
            foreach (var item in items)
            {
                var combo = item as STComboBox;
                if (combo != null)
                    combo.SelectedIndexChanged -= ServicePacksSelectedIndexChanged;
                var link = item as STLinkLabel;
                if (link != null)
                    link.Click -= ProductLinkClick;

                item.Dispose();
            }
            items.Clear();

            panel.ResumeLayout();
        }

        /// <summary>
        /// The whole list is added in one AddRange before layout resumes, matching the
        /// SuspendLayout in BeginLoad.
        /// </summary>
        private static void EndLoad(Control panel, List<Control> items)
        {
            panel.Controls.AddRange(items.ToArray());
            panel.ResumeLayout();
        }

        private void ExcludeAll(IEnumerable<Control> view)
        {
            // FormResources.Exclude is the text of the special entry each combo is moved to.
            SetAllToSpecialItem(view, FormResources.Exclude);
        }

        private void LoadOffice()
        {
            // A non-empty panel means the tab is already built. This check makes each loader run
            // at most once, whether it is reached from a tab change or from LoadRemaingViews.
            if (pnlOffice.Controls.Count != 0) return;

            using (new WaitCursor())
            {
                BeginLoad(pnlOffice);
                BindCategoryView(new ProductListState(_officeTableItems), _officePacks, _presenter);
                EndLoad(pnlOffice, _officeTableItems);
            }
        }

        private void LoadOs()
        {
            if (pnlOS.Controls.Count != 0) return;

            using (new WaitCursor())
            {
                BeginLoad(pnlOS);
                BindCategoryView(new ProductListState(_osTableItems), _osPacks, _presenter);
                EndLoad(pnlOS, _osTableItems);
            }
        }

        private void LoadOther()
        {
            if (pnlOther.Controls.Count != 0) return;

            using (new WaitCursor())
            {
                BeginLoad(pnlOther);
                BindCategoryView(new ProductListState(_otherTableItems), _other, _presenter);
                EndLoad(pnlOther, _otherTableItems);
            }
        }

        /// <summary>
        /// One wait cursor spans the three loads. Tabs that are already built return at once.
        /// </summary>
        private void LoadRemaingViews()
        {
            using (new WaitCursor())
            {
                LoadOffice();
                LoadSql();
                LoadOther();
            }
        }

        private void LoadSql()
        {
            if (pnlSQL.Controls.Count != 0) return;

            using (new WaitCursor())
            {
                BeginLoad(pnlSQL);

                BindCategoryView(new ProductListState(_sqlTableItems), _sqlPacks, _presenter);

                EndLoad(pnlSQL, _sqlTableItems);
            }
        }

        /// <summary>
        /// The OS tab is missing here because Bind fills it directly.
        /// </summary>
        private void NavCategoriesSelectedPageChanged(object sender, EventArgs e)
        {
            if (navCategories.SelectedTabPage == tpOffice)
                LoadOffice();
            else if (navCategories.SelectedTabPage == tpSQL)
                LoadSql();
            else if (navCategories.SelectedTabPage == tpOther)
                LoadOther();
        }

        private void PlaceCurrentlyAvailable(ProductListState view, Control control, int row)
        {
            // X is five gaps plus the product, combo and deployable column widths. With product
            // 200, combo 120 and deployable 150, this column starts at 30 + 470 = 500.
            Point CalculateCurrentlyAvailableLocation(int rowIndex, int servicePackWidth, int deployableSpWidth)
            {
                return new Point((GridPadding * 5) + _maxProductSize.Width + servicePackWidth + deployableSpWidth, CalculateRowY(rowIndex));
            }

            view.Add(control);
            control.Location = CalculateCurrentlyAvailableLocation(row, view.ServicePackColumnWidth, view.DeployableColumnWidth);
        }

        private void PlaceCurrentlyDeployable(ProductListState view, Control control, int row)
        {
            // X is five gaps plus the product and combo widths. With product 200 and combo 120,
            // this column starts at 350.
            Point CalculateCurrentlyDeployableLocation(int rowIndex, int servicePackWidth)
            {
                return new Point((GridPadding * 5) + _maxProductSize.Width + servicePackWidth, CalculateRowY(rowIndex));
            }

            view.Add(control);
            control.Location = CalculateCurrentlyDeployableLocation(row, view.ServicePackColumnWidth);
        }

        private void PlaceProduct(ProductListState view, STLabel control, int row)
        {
            view.Add(control);
            // Plain labels, the header included, are placed at a fixed X of 11, while links use
            // GridPadding.
            control.Location = new Point(11, CalculateRowY(row));
        }

        private void PlaceProduct(ProductListState view, STLinkLabel control, int row)
        {
            view.Add(control);
            control.Location = new Point(GridPadding, CalculateRowY(row));
        }

        private void PlaceServicePack(ProductListState view, Control control, int row)
        {
            view.Add(control);
            // The combo column starts two gaps past the widest product. With product width 200,
            // that is X 212.
            control.Location = new Point(GridPadding * 2 + _maxProductSize.Width, CalculateRowY(row));
        }

        /// <summary>
        /// Shows which products the link's level applies to, built from the item stored in the
        /// link's Tag by Create.
        /// </summary>
        private void ProductLinkClick(object sender, EventArgs e)
        {
            var link = (STLinkLabel)sender;
            var tag = (ServicePackGroupViewItem)link.Tag;
            var message = string.Format(CultureInfo.CurrentCulture, FormResources.ProducLevelForXWillApplyToOthers, link.Text);
            STMessageBox.ShowInformation(this, link.Text, message, tag.BuildFormattedProductNames());
        }

        /// <summary>
        /// Resumes all four panels in step with SuspendTableLayouts, even though a bulk action
        /// changes only one tab.
        /// </summary>
        private void ResumeTableLayouts()
        {
            pnlOffice.ResumeLayout();
            pnlOS.ResumeLayout();
            pnlOther.ResumeLayout();
            pnlSQL.ResumeLayout();
        }

        /// <summary>
        /// Every tab is built before its combo boxes are collected, because unopened tabs have no
        /// controls yet.
        /// </summary>
        private IList<STComboBox> SelectAllServicePackPickers()
        {
            LoadRemaingViews();

            var all = new List<STComboBox>();

            all.AddRange(_osTableItems.OfType<STComboBox>());
            all.AddRange(_officeTableItems.OfType<STComboBox>());
            all.AddRange(_sqlTableItems.OfType<STComboBox>());
            all.AddRange(_otherTableItems.OfType<STComboBox>());
            return all;
        }

        /// <summary>
        /// Takes a copy of the combos in the list, keeping only them and skipping the labels and
        /// links.
        /// </summary>
        private static STComboBox[] SelectServicePackPickersByContext(IEnumerable<Control> items)
        {
            return items.OfType<STComboBox>().ToArray();
        }

        /// <summary>
        /// Static because it needs nothing but the sender. The combo's Tag holds the view item that
        /// receives the choice.
        /// </summary>
        private static void ServicePacksSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSelectedServicePack(sender as STComboBox);
        }

        private void SetAllToSpecialItem(IEnumerable<Control> view, string specialItem)
        {
            // All four panels are suspended for the duration of the loop, so changing many combos
            // does not relayout after each one.
            SuspendTableLayouts();
            
            foreach (var combo in SelectServicePackPickersByContext(view))
                combo.SelectedIndex = combo.IndexOf(specialItem);

            ResumeTableLayouts();
        }

        private void SuspendTableLayouts()
        {
            pnlOffice.SuspendLayout();
            pnlOS.SuspendLayout();
            pnlOther.SuspendLayout();
            pnlSQL.SuspendLayout();
        }

        /// <summary>
        /// The combo must carry a ServicePackGroupViewItem in its Tag and hold string items, or the
        /// casts throw.
        /// </summary>
        private static void UpdateSelectedServicePack(STComboBox combo)
        {
            Argument.NotNull(combo, "combo");
            ((ServicePackGroupViewItem)combo.Tag).SelectedServicePack = (string)combo.SelectedItem;
        }

        private void UseCurrentForAll(IEnumerable<Control> view)
        {
            SuspendTableLayouts();

            foreach (var combo in SelectServicePackPickersByContext(view))
            {
                // Each row's target is its own deployable level, looked up as a plain item in that
                // combo's list.
                var deployableSp = ((ServicePackGroupViewItem)combo.Tag).LatestDeployableServicePack;
                // If the deployable text is not among the combo's items, IndexOf returns -1.
                combo.SelectedIndex = combo.Items.IndexOf(deployableSp);
            }

            ResumeTableLayouts();
        }

        private void UseLatestForAll(IEnumerable<Control> view)
        {
            SetAllToSpecialItem(view, FormResources.Latest);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts, such as the bar manager. The
            // dynamically built row controls are not in it and are disposed separately below.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            if (disposing)
            {
                // The tab handler is detached before the row controls are disposed, so a page
                // change during teardown cannot start a new load.
                navCategories.SelectedPageChanged -= NavCategoriesSelectedPageChanged;
                DisposeTableItems();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServicePackGroupItemSelector));
            this.pnlOS = new MELRERO.UI.UserControls.STScrollPanel();
            this.noItems = new MELRERO.UI.UserControls.NoItemsMessageContainer();
            this.pnlOffice = new MELRERO.UI.UserControls.STScrollPanel();
            this.pnlSQL = new MELRERO.UI.UserControls.STScrollPanel();
            this.pnlOther = new MELRERO.UI.UserControls.STScrollPanel();
            this.bm = new MELRERO.UI.UserControls.STBarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.btnExcludeOffice = new DevExpress.XtraBars.BarButtonItem();
            this.btnLatestOffice = new DevExpress.XtraBars.BarButtonItem();
            this.btnCurrentOffice = new DevExpress.XtraBars.BarButtonItem();
            this.tsOffice2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.lblInstructionSQL = new DevExpress.XtraBars.BarStaticItem();
            this.btnExcludeSQL = new DevExpress.XtraBars.BarButtonItem();
            this.btnLatestSQL = new DevExpress.XtraBars.BarButtonItem();
            this.btnCurrentSQL = new DevExpress.XtraBars.BarButtonItem();
            this.tsSQL2 = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.lblInstructionOther = new DevExpress.XtraBars.BarStaticItem();
            this.btnExcludeOther = new DevExpress.XtraBars.BarButtonItem();
            this.btnLatestOther = new DevExpress.XtraBars.BarButtonItem();
            this.btnCurrentOther = new DevExpress.XtraBars.BarButtonItem();
            this.tsOther = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.lblInstructionOS = new DevExpress.XtraBars.BarStaticItem();
            this.btnExcludeOS = new DevExpress.XtraBars.BarButtonItem();
            this.btnLatestOS = new DevExpress.XtraBars.BarButtonItem();
            this.btnCurrentOS = new DevExpress.XtraBars.BarButtonItem();
            this.tsOS = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.navCategories = new MELRERO.UI.UserControls.STTabControl();
            this.tpOS = new DevExpress.XtraTab.XtraTabPage();
            this.tpOffice = new DevExpress.XtraTab.XtraTabPage();
            this.tpSQL = new DevExpress.XtraTab.XtraTabPage();
            this.tpOther = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.bm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navCategories)).BeginInit();
            this.navCategories.SuspendLayout();
            this.tpOS.SuspendLayout();
            this.tpOffice.SuspendLayout();
            this.tpSQL.SuspendLayout();
            this.tpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOS
            // 
            resources.ApplyResources(this.pnlOS, "pnlOS");
            this.pnlOS.FireScrollEventOnMouseWheel = true;
            this.pnlOS.Name = "pnlOS";
            // 
            // noItems
            // 
            resources.ApplyResources(this.noItems, "noItems");
            this.noItems.Name = "noItems";
            // 
            // pnlOffice
            // 
            resources.ApplyResources(this.pnlOffice, "pnlOffice");
            this.pnlOffice.FireScrollEventOnMouseWheel = true;
            this.pnlOffice.Name = "pnlOffice";
            // 
            // pnlSQL
            // 
            resources.ApplyResources(this.pnlSQL, "pnlSQL");
            this.pnlSQL.Name = "pnlSQL";
            // 
            // pnlOther
            // 
            resources.ApplyResources(this.pnlOther, "pnlOther");
            this.pnlOther.Name = "pnlOther";
            // 
            // bm
            // 
            this.bm.AllowCustomization = false;
            this.bm.AllowMoveBarOnToolbar = false;
            this.bm.AllowQuickCustomization = false;
            this.bm.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2,
            this.bar3,
            this.bar4});
            this.bm.DockControls.Add(this.barDockControlTop);
            this.bm.DockControls.Add(this.barDockControlBottom);
            this.bm.DockControls.Add(this.barDockControlLeft);
            this.bm.DockControls.Add(this.barDockControlRight);
            this.bm.DockControls.Add(this.tsOffice2);
            this.bm.DockControls.Add(this.tsSQL2);
            this.bm.DockControls.Add(this.tsOther);
            this.bm.DockControls.Add(this.tsOS);
            this.bm.Form = this;
            this.bm.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnLatestOS,
            this.btnExcludeOS,
            this.lblInstructionOS,
            this.btnCurrentOS,
            this.barStaticItem1,
            this.btnExcludeOffice,
            this.btnLatestOffice,
            this.btnCurrentOffice,
            this.lblInstructionSQL,
            this.btnExcludeSQL,
            this.btnLatestSQL,
            this.btnCurrentSQL,
            this.lblInstructionOther,
            this.btnExcludeOther,
            this.btnLatestOther,
            this.btnCurrentOther});
            this.bm.MaxItemId = 22;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 3";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar1.FloatLocation = new System.Drawing.Point(532, 199);
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnExcludeOffice, "", false, false, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnLatestOffice, DevExpress.XtraBars.BarItemPaintStyle.Caption),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.btnCurrentOffice, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.StandaloneBarDockControl = this.tsOffice2;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barStaticItem1
            // 
            resources.ApplyResources(this.barStaticItem1, "barStaticItem1");
            this.barStaticItem1.Id = 10;
            this.barStaticItem1.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("barStaticItem1.ItemAppearance.Normal.FontStyleDelta")));
            this.barStaticItem1.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // btnExcludeOffice
            // 
            resources.ApplyResources(this.btnExcludeOffice, "btnExcludeOffice");
            this.btnExcludeOffice.Id = 11;
            this.btnExcludeOffice.Name = "btnExcludeOffice";
            this.btnExcludeOffice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExcludeOfficeClick);
            // 
            // btnLatestOffice
            // 
            resources.ApplyResources(this.btnLatestOffice, "btnLatestOffice");
            this.btnLatestOffice.Id = 12;
            this.btnLatestOffice.Name = "btnLatestOffice";
            this.btnLatestOffice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLatestOfficeClick);
            // 
            // btnCurrentOffice
            // 
            resources.ApplyResources(this.btnCurrentOffice, "btnCurrentOffice");
            this.btnCurrentOffice.Id = 13;
            this.btnCurrentOffice.Name = "btnCurrentOffice";
            this.btnCurrentOffice.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCurrentOfficeClick);
            // 
            // tsOffice2
            // 
            resources.ApplyResources(this.tsOffice2, "tsOffice2");
            this.tsOffice2.CausesValidation = false;
            this.tsOffice2.Manager = this.bm;
            this.tsOffice2.Name = "tsOffice2";
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 4";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblInstructionSQL),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExcludeSQL),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLatestSQL),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCurrentSQL)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.StandaloneBarDockControl = this.tsSQL2;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // lblInstructionSQL
            // 
            resources.ApplyResources(this.lblInstructionSQL, "lblInstructionSQL");
            this.lblInstructionSQL.Id = 14;
            this.lblInstructionSQL.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblInstructionSQL.ItemAppearance.Normal.FontStyleDelta")));
            this.lblInstructionSQL.ItemAppearance.Normal.Options.UseFont = true;
            this.lblInstructionSQL.Name = "lblInstructionSQL";
            // 
            // btnExcludeSQL
            // 
            resources.ApplyResources(this.btnExcludeSQL, "btnExcludeSQL");
            this.btnExcludeSQL.Id = 15;
            this.btnExcludeSQL.Name = "btnExcludeSQL";
            this.btnExcludeSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExcludeSqlClick);
            // 
            // btnLatestSQL
            // 
            resources.ApplyResources(this.btnLatestSQL, "btnLatestSQL");
            this.btnLatestSQL.Id = 16;
            this.btnLatestSQL.Name = "btnLatestSQL";
            this.btnLatestSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLatestSqlClick);
            // 
            // btnCurrentSQL
            // 
            resources.ApplyResources(this.btnCurrentSQL, "btnCurrentSQL");
            this.btnCurrentSQL.Id = 17;
            this.btnCurrentSQL.Name = "btnCurrentSQL";
            this.btnCurrentSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCurrentSqlClick);
            // 
            // tsSQL2
            // 
            resources.ApplyResources(this.tsSQL2, "tsSQL2");
            this.tsSQL2.CausesValidation = false;
            this.tsSQL2.Manager = this.bm;
            this.tsSQL2.Name = "tsSQL2";
            // 
            // bar3
            // 
            this.bar3.BarName = "Custom 5";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblInstructionOther),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExcludeOther),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLatestOther),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCurrentOther)});
            this.bar3.OptionsBar.DisableClose = true;
            this.bar3.OptionsBar.DisableCustomization = true;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.StandaloneBarDockControl = this.tsOther;
            resources.ApplyResources(this.bar3, "bar3");
            // 
            // lblInstructionOther
            // 
            resources.ApplyResources(this.lblInstructionOther, "lblInstructionOther");
            this.lblInstructionOther.Id = 18;
            this.lblInstructionOther.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblInstructionOther.ItemAppearance.Normal.FontStyleDelta")));
            this.lblInstructionOther.ItemAppearance.Normal.Options.UseFont = true;
            this.lblInstructionOther.Name = "lblInstructionOther";
            // 
            // btnExcludeOther
            // 
            resources.ApplyResources(this.btnExcludeOther, "btnExcludeOther");
            this.btnExcludeOther.Id = 19;
            this.btnExcludeOther.Name = "btnExcludeOther";
            this.btnExcludeOther.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExcludeOtherClick);
            // 
            // btnLatestOther
            // 
            resources.ApplyResources(this.btnLatestOther, "btnLatestOther");
            this.btnLatestOther.Id = 20;
            this.btnLatestOther.Name = "btnLatestOther";
            this.btnLatestOther.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLatestOtherClick);
            // 
            // btnCurrentOther
            // 
            resources.ApplyResources(this.btnCurrentOther, "btnCurrentOther");
            this.btnCurrentOther.Id = 21;
            this.btnCurrentOther.Name = "btnCurrentOther";
            this.btnCurrentOther.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCurrentOtherClick);
            // 
            // tsOther
            // 
            resources.ApplyResources(this.tsOther, "tsOther");
            this.tsOther.CausesValidation = false;
            this.tsOther.Manager = this.bm;
            this.tsOther.Name = "tsOther";
            // 
            // bar4
            // 
            this.bar4.BarName = "Custom 6";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblInstructionOS),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExcludeOS),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnLatestOS),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCurrentOS)});
            this.bar4.OptionsBar.DisableClose = true;
            this.bar4.OptionsBar.DisableCustomization = true;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.StandaloneBarDockControl = this.tsOS;
            resources.ApplyResources(this.bar4, "bar4");
            // 
            // lblInstructionOS
            // 
            resources.ApplyResources(this.lblInstructionOS, "lblInstructionOS");
            this.lblInstructionOS.Id = 8;
            this.lblInstructionOS.ItemAppearance.Normal.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("lblInstructionOS.ItemAppearance.Normal.FontStyleDelta")));
            this.lblInstructionOS.ItemAppearance.Normal.Options.UseFont = true;
            this.lblInstructionOS.Name = "lblInstructionOS";
            // 
            // btnExcludeOS
            // 
            resources.ApplyResources(this.btnExcludeOS, "btnExcludeOS");
            this.btnExcludeOS.Id = 4;
            this.btnExcludeOS.Name = "btnExcludeOS";
            this.btnExcludeOS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnExcludeOSClick);
            // 
            // btnLatestOS
            // 
            resources.ApplyResources(this.btnLatestOS, "btnLatestOS");
            this.btnLatestOS.Id = 2;
            this.btnLatestOS.Name = "btnLatestOS";
            this.btnLatestOS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLatestOSClick);
            // 
            // btnCurrentOS
            // 
            resources.ApplyResources(this.btnCurrentOS, "btnCurrentOS");
            this.btnCurrentOS.Id = 9;
            this.btnCurrentOS.Name = "btnCurrentOS";
            this.btnCurrentOS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnCurrentOSClick);
            // 
            // tsOS
            // 
            resources.ApplyResources(this.tsOS, "tsOS");
            this.tsOS.CausesValidation = false;
            this.tsOS.Manager = this.bm;
            this.tsOS.Name = "tsOS";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Manager = this.bm;
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Manager = this.bm;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Manager = this.bm;
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Manager = this.bm;
            // 
            // navCategories
            // 
            resources.ApplyResources(this.navCategories, "navCategories");
            this.navCategories.Name = "navCategories";
            this.navCategories.SelectedTabPage = this.tpOS;
            this.navCategories.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpOS,
            this.tpOffice,
            this.tpSQL,
            this.tpOther});
            // 
            // tpOS
            // 
            this.tpOS.Controls.Add(this.pnlOS);
            this.tpOS.Controls.Add(this.tsOS);
            this.tpOS.Name = "tpOS";
            resources.ApplyResources(this.tpOS, "tpOS");
            // 
            // tpOffice
            // 
            this.tpOffice.Controls.Add(this.pnlOffice);
            this.tpOffice.Controls.Add(this.tsOffice2);
            this.tpOffice.Name = "tpOffice";
            resources.ApplyResources(this.tpOffice, "tpOffice");
            // 
            // tpSQL
            // 
            this.tpSQL.Controls.Add(this.pnlSQL);
            this.tpSQL.Controls.Add(this.tsSQL2);
            this.tpSQL.Name = "tpSQL";
            resources.ApplyResources(this.tpSQL, "tpSQL");
            // 
            // tpOther
            // 
            this.tpOther.Controls.Add(this.pnlOther);
            this.tpOther.Controls.Add(this.tsOther);
            this.tpOther.Name = "tpOther";
            resources.ApplyResources(this.tpOther, "tpOther");
            // 
            // ServicePackGroupItemSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navCategories);
            this.Controls.Add(this.noItems);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ServicePackGroupItemSelector";
            ((System.ComponentModel.ISupportInitialize)(this.bm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navCategories)).EndInit();
            this.navCategories.ResumeLayout(false);
            this.tpOS.ResumeLayout(false);
            this.tpOS.PerformLayout();
            this.tpOffice.ResumeLayout(false);
            this.tpOffice.PerformLayout();
            this.tpSQL.ResumeLayout(false);
            this.tpSQL.PerformLayout();
            this.tpOther.ResumeLayout(false);
            this.tpOther.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
