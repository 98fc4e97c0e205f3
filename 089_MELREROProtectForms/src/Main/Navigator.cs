/*
 * Hosts a side navigator that switches between section panels and responds to messages from
 * StateEventAggregator. BuildNavigator asks each permitted panel for a ViewItem, stores the
 * results in _categories, and adds a button for each one to the popup menu and to the standalone
 * bar. Clicking a button publishes a NavigateToMessage built from its caption. Receive then
 * resolves that message to a ViewItem, and SelectCategoryAsync shows its owner panel, updates the
 * top button and runs its OnClickAsync. Every lookup goes through _categories, so BuildNavigator
 * must run before any selection or refresh can find a section.
 */
using Configuration = MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
    public sealed partial class Navigator : STUserControl,
                                            IListener<RefreshOptionsMessage>,
                                            IListener<RefreshLicenseMessage>,
                                            IListener<RefreshItemsMessage>,
                                            IListener<RefreshEntireNavigatorMessage>,
                                            IListener<NavigateToMessage>
    {
        /// <summary>
        /// Maps each visible section's ItemType to its ViewItem. Dictionary.Add throws if two
        /// panels report the same ItemType during a build.
        /// </summary>
        private readonly Dictionary<NamedItem, ViewItem> _categories = new Dictionary<NamedItem, ViewItem>();
        /// <summary>
        /// Holds the last section passed to SelectCategoryAsync and stays null until the first
        /// successful selection. The refresh-entire and options messages use it to reselect the
        /// same section.
        /// </summary>
        private ViewItem _currentViewItem;

        public Navigator()
        {
            InitializeComponent();
        }

        protected override Task OnLoadAsync()
        {
            // Messages arrive only after load. StopListening reverses this, and Dispose calls
            // StopListening.
            StateEventAggregator.Subscribe(this);
            return Task.CompletedTask;
        }

        protected override void SetResources()
        {
            btnNavTop2.ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
            btnNavTop2.ImageOptions.SvgImageColorizationMode = STUserLookAndFeel.SvgImageColorizationMode;
            // The text starts empty; SelectCategoryAsync later sets both the text and the image
            // from the chosen ViewItem.
            btnNavTop2.Text = string.Empty;
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// A non-empty Category string takes precedence over NamedItem. Because this method is
        /// async void, publishers cannot await it.
        /// </summary>
        public async void Receive(NavigateToMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // The text overload matches ViewItem.Text case-insensitively and falls back to the
            // first category when nothing matches.
            if (!string.IsNullOrEmpty(receivedEvent.Category))
            {
                await SelectCategoryAsync(receivedEvent.Category).ConfigureAwait(true);
            }
            else
            {
                // Sub-items are mapped to the section that contains them. For example,
                // NamedItem.Network selects ConnectivityGroups and NamedItem.Policies selects
                // PoliciesAndSpGroups.
                switch (receivedEvent.NamedItem)
                {
                    case NamedItem.Hypervisor:
                    case NamedItem.Network:
                    case NamedItem.RemoteDesktop:
                        await SelectCategoryAsync(NamedItem.ConnectivityGroups).ConfigureAwait(true);
                        break;
                    case NamedItem.OperatingSystem:
                    case NamedItem.DependencyTemplates:
                    case NamedItem.CommandTemplates:
                        await SelectCategoryAsync(NamedItem.TemplatesAndOperations).ConfigureAwait(true);
                        break;
                    case NamedItem.ServicePatchGroups:
                    case NamedItem.CustomPatchGroups:
                    case NamedItem.PatchGroups:
                    case NamedItem.PatchTemplatesAndGroups:
                        await SelectCategoryAsync(NamedItem.PatchTemplatesAndGroups).ConfigureAwait(true);
                        break;
                    case NamedItem.NixPatchConfigurations:
                    case NamedItem.NixPatchScanConfigurations:
                    case NamedItem.NixPatchDeploymentConfigurations:
                    case NamedItem.NixPatchGroups:
                    case NamedItem.NixPatchConfigurationsAndGroups:
                        await SelectCategoryAsync(NamedItem.NixPatchConfigurationsAndGroups).ConfigureAwait(true);
                        break;
                    case NamedItem.SecurityProfileGroups:
                    case NamedItem.Policies:
                        await SelectCategoryAsync(NamedItem.PoliciesAndSpGroups).ConfigureAwait(true);
                        break;
                    default:
                        // FindViewItem falls back to Results, then to the first section, when this
                        // item is not among the visible categories.
                        await SelectCategoryAsync(receivedEvent.NamedItem).ConfigureAwait(true);
                        break;
                }
            }
        }

        public async void Receive(RefreshEntireNavigatorMessage receivedEvent)
        {
            // The lookup goes by ItemType instead of reusing the stored object, so it picks the
            // entry from the rebuilt dictionary. If that section is no longer visible,
            // FindViewItem falls back; if nothing was ever selected, null is passed and nothing
            // happens.
            BuildNavigator();
            // Rebuilds the section list, then reselects the remembered section so the same panel
            // stays shown.
            await SelectCategoryAsync(_currentViewItem == null ? null : FindViewItem(_categories, _currentViewItem.ItemType)).ConfigureAwait(true);
        }

        public async void Receive(RefreshItemsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            await RefreshCategoryAsync(receivedEvent).ConfigureAwait(true);
        }

        /// <summary>
        ///     We have to restrict usage base on license because the permission
        ///     was made AFTER the grid was populated. Another option is to just not
        ///     status these items at startup.
        /// </summary>
        public async void Receive(RefreshLicenseMessage receivedEvent)
        {
            await RestrictNavigatorByLicenseAndRoleAsync().ConfigureAwait(true);
        }

        public async void Receive(RefreshOptionsMessage receivedEvent)
        {
            Argument.NotNull(receivedEvent, nameof(receivedEvent));

            // Only a change to the show-only-my-items option reruns the current section's
            // OnClickAsync. Other option changes are ignored here.
            if (receivedEvent.ShowOnlyMyItemsChanged)
            {
                await SelectCategoryAsync(_currentViewItem).ConfigureAwait(true);
            }
        }

        internal void BuildNavigator()
        {
            // The categories are rebuilt first. Then both holders are emptied, so old click
            // handlers are detached before new buttons are added and entries are not duplicated.
            var categories = BuildMenuCategories();

            ClearItems(pmNav);
            ClearItems(barNav);

            AddCategoriesToMenu(pmNav, categories.Values);
            AddCategoriesToBar(barNav, categories.Values);
        }

        internal void SaveUserSettings()
        {
            // Only these four panels are asked to save their settings.
            uxMachineGroups.SaveUserSettings();
            uxPatchTemplatesAndGroups.SaveUserSettings();
            uxAssetTemplatesAndOperations.SaveUserSettings();
            uxNixPatchConfigurationsAndGroups.SaveUserSettings();
        }

        internal async Task ViewDefaultAsync()
        {
            // In this case, it makes far more sense to make things safe, as apposed to taking a chance on
            // performance because users just logged in. Race condition here could be bad.
            await RestrictNavigatorByLicenseAndRoleAsync().ConfigureAwait(true);
            // Restrictions are applied before selecting. If BuildNavigator has not run,
            // _categories is empty, FindViewItem returns null and nothing is shown.
            await SelectCategoryAsync(FindViewItem(_categories, Configuration.Protect.DefaultNavigatorPanel)).ConfigureAwait(true);
        }

        /// <summary>
        /// Bar buttons use 24×24 images and CaptionInMenu paint style, and the Results entry gets
        /// Ctrl+Shift+R. If a step fails, only the button being built is disposed before
        /// rethrowing; buttons already added stay in the bar.
        /// </summary>
        private static void AddCategoriesToBar(BarLinksHolder barRoot, IEnumerable<ViewItem> categories)
        {
            foreach (var cat in categories)
            {
                BarButtonItem bbi = null;
                try
                {
                    bbi = new BarButtonItem(null, cat.Text);
                    if (cat.SvgImage != null)
                    {
                        bbi.ImageOptions.SvgImageSize = new Size(24, 24);
                        bbi.SetImage(cat.SvgImage);
                    }
                    bbi.PaintStyle = BarItemPaintStyle.CaptionInMenu;
                    bbi.ItemClick += ItemClickHandler;

                    if (cat.ItemType == NamedItem.Results)
                    {
                        bbi.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.R);
                    }

                    barRoot.AddItem(bbi);
                }
                catch (Exception)
                {
                    bbi?.Dispose();
                    throw;
                }
            }
        }

        /// <summary>
        /// Menu entries show both caption and glyph at the default glyph size. The
        /// ConnectivityGroups and Results entries start a new group.
        /// </summary>
        private static void AddCategoriesToMenu(BarLinksHolder menuRoot, IEnumerable<ViewItem> categories)
        {
            foreach (var cat in categories)
            {
                BarButtonItem bbi = null;
                try
                {
                    // ReSharper disable once UseObjectOrCollectionInitializer
                    bbi = new BarButtonItem(null, cat.Text)
                    {
                        PaintStyle = BarItemPaintStyle.CaptionGlyph
                    };

                    if (cat.SvgImage != null)
                    {
                        bbi.ImageOptions.SvgImageSize = STUserLookAndFeel.DefaultGlyphSize;
                        bbi.SetImage(cat.SvgImage);
                    }

                    bbi.ItemClick += ItemClickHandler;

                    if (cat.ItemType == NamedItem.Results)
                    {
                        bbi.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.R);
                    }

                    var res = menuRoot.AddItem(bbi);
                    // BeginGroup on the returned link draws a separator above that entry.
                    var doGrouping = cat.ItemType == NamedItem.ConnectivityGroups || cat.ItemType == NamedItem.Results;
                    if (res != null && doGrouping)
                    {
                        res.BeginGroup = true;
                    }
                }
                catch (Exception)
                {
                    bbi?.Dispose();
                    throw;
                }
            }
        }

        private Dictionary<NamedItem, ViewItem> BuildMenuCategories()
        {
            // The factory is called only for visible sections, so hidden sections never get a
            // ViewItem and cannot be selected or refreshed.
            void addItem(bool isVisible, Func<ViewItem> makeItem)
            {
                if (isVisible)
                {
                    var item = makeItem();
                    _categories.Add(item.ItemType, item);
                }
            }

            // Clearing first lets a rebuild add the same ItemTypes again without Add throwing.
            _categories.Clear();

            addItem(PermittedViews.IsMachineGroupsSectionVisible, uxMachineGroups.CreateViewItem);
            addItem(PermittedViews.IsPoliciesSectionVisible, uxPoliciesAndSpGroups.CreateViewItem);
            addItem(PermittedViews.IsFavoritesSectionVisible, uxFavorites.CreateViewItem);
            addItem(PermittedViews.IsPatchTemplatesAndGroupsVisible, uxPatchTemplatesAndGroups.CreateViewItem);
            addItem(PermittedViews.IsNixPatchConfigurationsAndGroupsVisible, uxNixPatchConfigurationsAndGroups.CreateViewItem);
            addItem(PermittedViews.IsAppControlSectionVisible, uxAppControlConfigs.CreateViewItem);
            addItem(PermittedViews.IsTemplatesSectionVisible, uxAssetTemplatesAndOperations.CreateViewItem);
            addItem(PermittedViews.IsVirtualInventorySectionVisible, uxVirtualInfrastructure.CreateViewItem);
            addItem(PermittedViews.IsResultsSectionVisible, uxResults.CreateViewItem);

            // Returns the _categories field itself, so the caller's values and later lookups see
            // the same dictionary.
            return _categories;
        }

        private static void ClearItems(BarLinksHolder holder)
        {
            // Iterating backwards keeps the remaining indexes valid while links are removed. For
            // example, with three links the loop removes index 2, then 1, then 0.
            for (var i = holder.ItemLinks.Count - 1; i > -1; i--)
            {
                var link = holder.ItemLinks[i];
                if (link != null)
                {
                    // Detaches the shared static handler so a discarded item can no longer publish
                    // navigation messages.
                    link.Item.ItemClick -= ItemClickHandler;
                    link.Dispose();
                    holder.ItemLinks.Remove(link);
                }
            }
        }

        /// <summary>
        /// Falls back in order: exact match, then Results, then the first value, then null for an
        /// empty dictionary. For example, requesting Favorites while that section is hidden and
        /// Results is visible returns Results.
        /// </summary>
        private static ViewItem FindViewItem(Dictionary<NamedItem, ViewItem> categories, NamedItem namedItem)
        {
            if (categories == null)
            {
                Trace.Out().Verbose("{0} is null and it shouldn't be", nameof(categories));
                return null;
            }
            return
                categories.TryGetValue(namedItem, out var result) ||
                categories.TryGetValue(NamedItem.Results, out result) ? result : categories.Values.FirstOrDefault();
        }

        /// <summary>
        /// The handler is static, so ClearItems can detach it from any item. The published caption
        /// is the ViewItem.Text the button was created with.
        /// </summary>
        private static void ItemClickHandler(object sender, ItemClickEventArgs e)
        {
            if (e.Item is BarItem item)
            {
                StateEventAggregator.Publish(new NavigateToMessage(item.Caption));
            }
        }

        /// <summary>
        /// Reruns the section's OnClickAsync without changing visibility or _currentViewItem. A
        /// hidden section only logs an error and completes.
        /// </summary>
        private Task RefreshCategoryAsync(NamedItem namedItem)
        {
            if (_categories.TryGetValue(namedItem, out var viewItem))
            {
                return viewItem.OnClickAsync();
            }
            Trace.Out().Error("No item found for '{0}'", namedItem);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sub-items are mapped to their containing section, as in Receive(NavigateToMessage).
        /// Items that are already section keys fall through to the default case.
        /// </summary>
        private Task RefreshCategoryAsync(RefreshItemsMessage groupMessage)
        {
            switch (groupMessage.NamedItem)
            {
                case NamedItem.SecurityProfileGroups:
                case NamedItem.Policies:
                    return RefreshCategoryAsync(NamedItem.PoliciesAndSpGroups);
                case NamedItem.ServicePatchGroups:
                case NamedItem.CustomPatchGroups:
                case NamedItem.PatchGroups:
                    return RefreshCategoryAsync(NamedItem.PatchTemplatesAndGroups);


                case NamedItem.Hypervisor:
                case NamedItem.Network:
                case NamedItem.RemoteDesktop:
                    return RefreshCategoryAsync(NamedItem.ConnectivityGroups);

                case NamedItem.Results:
                    // Results is handled differently: the message's SummaryMessage goes to the
                    // results panel instead of rerunning its click.
                    return uxResults.RefreshEventItemsAsync(groupMessage.SummaryMessage);

                case NamedItem.DependencyTemplates:
                case NamedItem.OperatingSystem:
                case NamedItem.CommandTemplates:
                    return RefreshCategoryAsync(NamedItem.TemplatesAndOperations);
                case NamedItem.NixPatchConfigurations:
                case NamedItem.NixPatchScanConfigurations:
                case NamedItem.NixPatchDeploymentConfigurations:
                case NamedItem.NixPatchGroups:
                case NamedItem.NixPatchConfigurationsAndGroups:
                    return RefreshCategoryAsync(NamedItem.NixPatchConfigurationsAndGroups);
                default:
                    return RefreshCategoryAsync(groupMessage.NamedItem);
            }
        }

        /// <summary>
        ///     We have to restrict usage base on license because the permission
        ///     was made AFTER the grid was populated. Another option is to just not
        ///     status these items at startup.
        /// </summary>
        private async Task RestrictNavigatorByLicenseAndRoleAsync()
        {
            // Three panels are restricted synchronously, then the two asynchronous ones are
            // awaited one after the other.
            uxPatchTemplatesAndGroups.RestrictByLicenseAndRole();
            uxPoliciesAndSpGroups.RestrictByLicenseAndRole();
            uxNixPatchConfigurationsAndGroups.RestrictByLicenseAndRole();
            await uxAssetTemplatesAndOperations.RestrictByLicenseAndRoleAsync().ConfigureAwait(true);
            await uxAppControlConfigs.RestrictByLicenseAndRoleAsync().ConfigureAwait(true);
        }

        private Task SelectCategoryAsync(NamedItem namedItem)
        {
            // Lookup by NamedItem uses FindViewItem's fallback chain.
            return SelectCategoryAsync(FindViewItem(_categories, namedItem));
        }

        private Task SelectCategoryAsync(string text)
        {
            // Text is matched case-insensitively; with no match the first category is used, and an
            // empty dictionary gives null.
            return SelectCategoryAsync(_categories.Values.FirstOrDefault(c => string.Equals(c.Text, text, StringComparison.OrdinalIgnoreCase)) ?? _categories.Values.FirstOrDefault());
        }

        private Task SelectCategoryAsync(ViewItem match)
        {
            // A null match leaves the current section, the top button and the panels unchanged.
            if (match == null)
            {
                return Task.CompletedTask;
            }

            // The section is remembered before OnClickAsync runs, so refresh messages that arrive
            // meanwhile reselect this section.
            _currentViewItem = match;
            btnNavTop2.ImageOptions.SvgImage = match.SvgImage;
            btnNavTop2.Text = match.Text;

            // Other panels are not hidden here. BringToFront puts this owner panel on top of its
            // siblings in the container.
            match.Owner.Visible = true;
            match.Owner.BringToFront();

            // The returned task completes when the section's own click work completes.
            return match.OnClickAsync();
        }

        protected override void Dispose(bool disposing)
        {
            // SetCanceled runs before the disposing check, so it is called on both the Dispose and
            // the finalizer paths.
            SetCanceled();
            if (disposing)
            {
                StopListening();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
