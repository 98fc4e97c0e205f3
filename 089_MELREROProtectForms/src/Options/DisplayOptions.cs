/*
 * Loads display settings from configuration and user-registry values into the page's controls,
 * lets the user edit them, and writes them back on save. OnLoadAsync fills each control first and
 * attaches most change handlers only afterwards, so the fills are not reported as edits. SaveAsync
 * copies every control back to its setting and sets flags on the OptionsContainerResult handed
 * over by Bind, which tells the caller what needs refreshing. Skin and compact mode take effect as
 * soon as they are changed, and Undo reverts them using values captured at load. A new UI language
 * is stored only if it was changed after load and the page was not canceled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DevExpress.Customization;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MELRERO.Branding;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.CatalogData;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.BrandingResources;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;
using UserLookAndFeel = MELRERO.UI.UserControls.STUserLookAndFeel;
using MELRERO.Telemetry.Protect;
using MELRERO.UI;
using Configuration = MELRERO.UI.Controllers.Configuration;
using System.Threading.Tasks;

namespace MELRERO.Protect.Forms.Options
{
    public sealed partial class DisplayOptions : OptionsPageBase
    {
        /// <summary>
        /// Compact-mode setting as read at load; Undo compares it with the toggle to decide whether
        /// to switch the live UI back.
        /// </summary>
        private bool _initialCompactMode;
        /// <summary>
        /// Skin alias read in LoadStyles; Undo reapplies the saved style only when the current
        /// selection differs from it.
        /// </summary>
        private SkinAlias _initialStyle;
        /// <summary>
        /// Set only by the language combo handler, which is attached at the end of load; while
        /// false, SaveAsync skips all culture handling.
        /// </summary>
        private bool _languageChangeMade;
        /// <summary>
        /// Result object supplied through Bind; SaveAsync and NavigatorCheckChanged write change
        /// flags into it.
        /// </summary>
        private OptionsContainerResult _result;

        public DisplayOptions()
        {
            InitializeComponent();
            // These three combos are wired before any items exist, unlike the other controls,
            // which are wired at the end of OnLoadAsync.
            cmbDefaultPatchLanguage.SelectedIndexChanged += OnChangeMade;
            cmbDefaultMain.SelectedIndexChanged += OnChangeMade;
            cmbDefaultNavigator.SelectedIndexChanged += OnChangeMade;
        }

        public Task<bool> SaveAsync()
        {
            void SavePanels()
            {
                NamedItem newNavigatorPanel = ((ComboBoxItem<NamedItem>)cmbDefaultNavigator.SelectedItem).Value;
                NamedItem newMainPanel = ((ComboBoxItem<NamedItem>)cmbDefaultMain.SelectedItem).Value;
                // Old and new panels are compared before being overwritten, so the telemetry
                // message is published only when at least one panel really changed.
                bool isChanged = Configuration.Protect.DefaultNavigatorPanel != newNavigatorPanel
                                 || Configuration.Protect.DefaultMainPanel != newMainPanel;
                Configuration.Protect.DefaultNavigatorPanel = newNavigatorPanel;
                Configuration.Protect.DefaultMainPanel = newMainPanel;
                if (isChanged)
                {
                    StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Views,
                        "default.ViewsChanged: {0}, {1}", Configuration.Protect.DefaultNavigatorPanel, Configuration.Protect.DefaultMainPanel));
                }
            }

            // Skin, compact mode and both day counts are written on every save; the designer
            // limits numRecentItemsLast to 1..10000 and numRecentErrors to 1..180, so the int
            // casts stay in range.
            SaveStyle();
            PropertiesController.CompactUIMode = tglCompactMode.IsOn;
            Configuration.Protect.DaysInRecentEvents = (int)numRecentItemsLast.Value;
            Configuration.Protect.DaysInRecentErrors = (int)numRecentErrors.Value;

            // Each *Changed flag compares the stored value with the control before the setting is
            // overwritten, so each comparison must stay above its assignment.
            _result.ShowOnlyMyItemsChanged = Configuration.Protect.MyItemsOnly != chkMyScansOnly.Checked;
            Configuration.Protect.MyItemsOnly = chkMyScansOnly.Checked;
            _result.NewsfeedChanged = Configuration.Protect.ShowNewsfeed != chkShowNewsFeedColumn.Checked;
            Configuration.Protect.ShowNewsfeed = chkShowNewsFeedColumn.Checked;
            Configuration.Protect.ShowPatchInformationalItems = chkShowPatchInformationalItems.Checked;
            Configuration.Protect.ShowMissingProductLevelItems = chkShowPatchMissingProductLevelItems.Checked;
            _result.ServicePacksInPatchViewChanged =
                Configuration.Protect.PatchViewShowServicePacks != chkPatchViewServicePacks.Checked;
            Configuration.Protect.PatchViewShowServicePacks = chkPatchViewServicePacks.Checked;

            // SelectedIndex stays -1 when LoadPatchLanguagesAsync found no language whose regions
            // contain the stored LCID; the stored LCID is then left as it was.
            if (cmbDefaultPatchLanguage.SelectedIndex > -1)
            {
                int previous = UserRegistryConfigurationSettings.DefaultPatchLanguageLcid;
                UserRegistryConfigurationSettings.DefaultPatchLanguageLcid = ((ContentCultureInfoItem)cmbDefaultPatchLanguage.SelectedItem).Culture.RegionId;

                // The compound assignment keeps the flag true if it was already set, and sets it
                // when the LCID changed.
                _result.FileDownloadStatusChanged |= previous != UserRegistryConfigurationSettings.DefaultPatchLanguageLcid;
            }

            HelpSource helpSource = ((ComboBoxItem<HelpSource>)cmbHelpTopics.SelectedItem).Value;
            // Same pattern: a changed help source adds a UI refresh request but never clears an
            // existing one.
            _result.NeedUiRefresh |= PropertiesController.HelpSource != helpSource;
            PropertiesController.HelpSource = helpSource;
            SavePanels();

            // Without a language change since load, or after cancel, the save finishes here with a
            // completed true result.
            if (!_languageChangeMade || Canceled)
            {
                return Task.FromResult(true);
            }

            CultureInfo language = GetSelectedUiCulture();
            // Nothing is stored when the chosen culture equals the current one, for example when
            // the user changed the combo and then picked the original language again; otherwise
            // the warning is shown after storing.
            if (!UserRegistryConfigurationSettings.CurrentCulture.Equals(language))
            {
                UserRegistryConfigurationSettings.CurrentCulture = language;
                string message = string.Format(CultureInfo.CurrentCulture, FormResources.ChangeXLanguage, Branded.ProductNameBase);
                STMessageBox.ShowWarning(this, message, string.Format(CultureInfo.CurrentCulture, FormResources.XLanguage_1, Branded.ProductNameBase));
            }

            return Task.FromResult(true);
        }

        protected override void RestrictViewByLicense()
        {
            // The newsfeed checkbox's layout item is shown or hidden according to the licensed
            // Newsfeed feature.
            lcChkShowNewsFeedColumn.SetVisibility(Features.Newsfeed);
        }

        protected override Task OnLoadAsync()
        {
            // The patch-language load starts first and its task is returned at the end, so this
            // combo may finish filling after the rest of the page is set up.
            Task task = LoadPatchLanguagesAsync();
            numRecentErrors.UpgradeValue(Configuration.Protect.DaysInRecentErrors);
            numRecentItemsLast.UpgradeValue(Configuration.Protect.DaysInRecentEvents);
            chkMyScansOnly.Checked = Configuration.Protect.MyItemsOnly;
            chkShowNewsFeedColumn.Checked = Configuration.Protect.ShowNewsfeed;
            chkShowPatchInformationalItems.Checked = Configuration.Protect.ShowPatchInformationalItems;
            chkShowPatchMissingProductLevelItems.Checked = Configuration.Protect.ShowMissingProductLevelItems;
            chkPatchViewServicePacks.Checked = Configuration.Protect.PatchViewShowServicePacks;

            // Captures the starting value for Undo at the same moment the toggle is set.
            tglCompactMode.IsOn = _initialCompactMode = PropertiesController.CompactUIMode;
            LoadHelpSource();
            LoadLanguageComboBox();
            // Runs after the help and language combos are filled because it reads the selected
            // culture and may force the help source to Web.
            ToggleHelpSources(GetSelectedUiCulture());
            LoadNavigatorItems();
            LoadMainPanelItems();
            // Cleared before the language handler is attached below, so only later user selections
            // set it.
            _languageChangeMade = false;

            numRecentErrors.ValueChanged += OnChangeMade;
            numRecentItemsLast.ValueChanged += OnChangeMade;
            chkMyScansOnly.CheckedChanged += OnChangeMade;
            chkShowNewsFeedColumn.CheckedChanged += NavigatorCheckChanged;
            chkShowPatchInformationalItems.CheckedChanged += NavigatorCheckChanged;
            cmbLanguage.SelectedIndexChanged += LanguageSelectionChangeCommitted;
            cmbHelpTopics.EditValueChanged += OnChangeMade;
            tglCompactMode.Toggled += TglCompactModeToggled;
            // LoadStyles attaches its own skin handler after selecting the saved skin, so the
            // initial selection does not reapply the style.
            LoadStyles();
            return task;
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
        }

        internal void Bind(OptionsContainerResult result)
        {
            _result = result;
        }

        internal void Undo()
        {
            // Reverts the live preview: the style reapplied comes from the saved settings, because
            // SaveStyle has not run.
            if (_initialStyle != GetSelectedStyle().SkinStyle)
            {
                UserLookAndFeel.ApplyVisualStyle(ViewExtensions.SelectSavedStyle());
            }

            if (_initialCompactMode != tglCompactMode.IsOn)
            {
                UserLookAndFeel.ToggleCompactMode(_initialCompactMode);
            }
        }

        private void BtnHelpDisplayClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(424);
        }

        private void BtnVectorPaletteClick(object sender, EventArgs e)
        {
            // The palette selector is shown modally, owned by the containing form, and disposed
            // when it closes.
            using (SvgSkinPaletteSelector frm = new SvgSkinPaletteSelector(FindForm()))
            {
                frm.ShowDialog();
            }
        }

        private void CmbSkinSelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the chosen skin to the running UI immediately as a preview; SaveStyle
            // persists it and Undo reverts it.
            VisualStyle style = VisualStyleController.GetStyle(((ImageComboBoxEdit)sender).Text);
            ToggleVectorPaletteButtonVisible(style);
            UserLookAndFeel.ApplyVisualStyle(style);
        }

        private VisualStyle GetSelectedStyle()
        {
            // When no skin item is selected, the null-conditional passes null text to GetStyle.
            return VisualStyleController.GetStyle((cmbSkin.EditValue as SkinImageComboBoxItem)?.Text);
        }

        private CultureInfo GetSelectedUiCulture()
        {
            // Assumes cmbLanguage has a CultureInfoItem selected; FillInstalledCultures supplies
            // the items.
            return ((CultureInfoItem)cmbLanguage.SelectedItem).Culture;
        }

        private void LanguageSelectionChangeCommitted(object sender, EventArgs e)
        {
            // Marks the language as changed so SaveAsync goes on to the culture step, then
            // re-evaluates which help sources are allowed for the new culture.
            _languageChangeMade = true;
            ToggleHelpSources(GetSelectedUiCulture());
            OnChangeMade(sender, e);
        }

        private void LoadHelpSource()
        {
            cmbHelpTopics.BeginUpdate();
            // Offers the two help sources and selects the stored one inside Begin/EndUpdate.
            cmbHelpTopics.Fill<ComboBoxItem<HelpSource>>(new ComboBoxItem<HelpSource>[]
            {
                new ComboBoxItem<HelpSource>(FormResources.OnTheWeb, HelpSource.Web),
                new ComboBoxItem<HelpSource>(FormResources.LocalHelpViewer, HelpSource.MicrosoftHelpViewer)
            });
            cmbHelpTopics.SelectIndexWithValue(PropertiesController.HelpSource);
            cmbHelpTopics.EndUpdate();
        }

        private void LoadLanguageComboBox()
        {
            cmbLanguage.FillInstalledCultures();
        }

        private void LoadMainPanelItems()
        {
            cmbDefaultMain.BeginUpdate();
            IEnumerable<Tuple<NamedItem, string>> mainPanels = VisibilityExtensions.SelectPermittedMainPanels();
            foreach (Tuple<NamedItem, string> item in mainPanels)
            {
                // Each tuple supplies the display text in Item2 and the panel value in Item1; only
                // permitted panels are listed, then the stored default is selected.
                cmbDefaultMain.Items.Add(new ComboBoxItem<NamedItem>(item.Item2, item.Item1));
            }
            cmbDefaultMain.SelectIndexWithValue(Configuration.Protect.DefaultMainPanel);
            cmbDefaultMain.EndUpdate();
        }

        private void LoadNavigatorItems()
        {
            cmbDefaultNavigator.BeginUpdate();
            IEnumerable<Tuple<NamedItem, string>> navigatorCategories = VisibilityExtensions.SelectPermittedNavigatorCategories();
            foreach (Tuple<NamedItem, string> category in navigatorCategories)
            {
                cmbDefaultNavigator.Items.Add(new ComboBoxItem<NamedItem>(category.Item2, category.Item1));
            }
            cmbDefaultNavigator.SelectIndexWithValue(Configuration.Protect.DefaultNavigatorPanel);
            cmbDefaultNavigator.EndUpdate();
        }

        private async Task LoadPatchLanguagesAsync()
        {
            cmbDefaultPatchLanguage.BeginUpdate();
            cmbDefaultPatchLanguage.ClearItems();
            // ConfigureAwait(true) resumes on the UI thread, which the combo updates after the
            // await require; languages are sorted by name with LogicalStringComparer.
            var languages = (await CatalogDataController.SelectSupportedPatchLanguagesAsync(StateEventAggregator.Default).ConfigureAwait(true))
                .OrderBy(n => n.Name, LogicalStringComparer.Default)
                .ToList();
            foreach (var item in languages)
            {
                // Each combo item keeps only the first region of its language, so saving writes
                // that region's id even when the stored LCID matched a later region of the same
                // language.
                var language = item.Regions.First<ContentCultureInfo>();
                cmbDefaultPatchLanguage.Items.Add(new ContentCultureInfoItem(item.Name, language));
            }

            int previous = UserRegistryConfigurationSettings.DefaultPatchLanguageLcid;
            foreach (var item in languages)
            {
                if (item.Regions.Any<ContentCultureInfo>(culture => previous == culture.RegionId))
                {
                    // Combo items were added in the same sorted order, so an index in languages is
                    // also the combo index; the first language containing the stored LCID wins.
                    int regionIndex = languages.IndexOf(item);
                    cmbDefaultPatchLanguage.SelectedIndex = regionIndex;
                    break;
                }
            }

            cmbDefaultPatchLanguage.EndUpdate();
        }

        private void LoadStyles()
        {
            _initialStyle = PropertiesController.Style;
            IReadOnlyList<SkinImageComboBoxItem> skins = UserLookAndFeel.SelectSupportedSkins();
            cmbSkin.BeginUpdate();
            foreach (SkinImageComboBoxItem skin in skins)
            {
                cmbSkin.Add(skin);
            }

            VisualStyle current = VisualStyleController.GetStyle(_initialStyle);
            // The saved skin is matched by its visible skin name; if no item matches, the combo is
            // left without a selection.
            ImageComboBoxItem selected = cmbSkin.FindByVisibleText(current.SkinName);
            if (selected != null)
            {
                cmbSkin.EditValue = cmbSkin.Items[cmbSkin.Items.IndexOf(selected)];
            }

            ToggleVectorPaletteButtonVisible(GetSelectedStyle());
            cmbSkin.SelectedIndexChanged += CmbSkinSelectedIndexChanged;
            cmbSkin.EndUpdate();
        }

        private void LocalHelpDownloadInstructionsOpenLink(object sender, OpenLinkEventArgs e)
        {
            // Formats the instructions with the help download URI for the current culture and the
            // folder that holds the configured help file.
            string message = string.Format(CultureInfo.CurrentCulture, FormResources.DownloadHelpChmInstructions_2,
                WebHelpController.GetHelpChmUri(CultureInfo.CurrentCulture),
                System.IO.Path.GetDirectoryName(PropertiesController.HelpFilePath));

            Errors.Display(this, message, FormResources.DownloadLocalHelpInstructionsTitle);
        }

        private void NavigatorCheckChanged(object sender, EventArgs e)
        {
            OnChangeMade(sender, e);
            // Any change to the newsfeed or informational-items checkbox requests a UI refresh,
            // even when the box is toggled back.
            _result.NeedUiRefresh = true;
        }

        private void SaveStyle()
        {
            VisualStyle style = GetSelectedStyle();
            PropertiesController.Style = style.SkinStyle;
            if (style.AllowCustomPaletteSelector)
            {
                // DevExpressDark stores the SVG palette currently active in DevExpress's default
                // look and feel, which the palette selector may have changed; other
                // palette-capable styles store their own Palette, and all other styles store an
                // empty string.
                PropertiesController.StylePalette = style.SkinStyle == SkinAlias.DevExpressDark
                    ? DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveSvgPaletteName : style.Palette;
            }
            else
            {
                PropertiesController.StylePalette = string.Empty;
            }

            // Published on every save, whether or not the skin changed.
            StateEventAggregator.Publish(new TelemetryMessage(TelemetryCategory.Views,
                "default.ViewSkinChanged: {0}, {1}", PropertiesController.Style, PropertiesController.StylePalette));
        }

        private void TglCompactModeToggled(object sender, EventArgs e)
        {
            // Applies compact mode live; Undo switches it back to _initialCompactMode.
            UserLookAndFeel.ToggleCompactMode(tglCompactMode.IsOn);
        }

        private void ToggleHelpSources(CultureInfo cultureInfo)
        {
            // Only en-US, compared case-insensitively, keeps the help-source choice and the
            // download-instructions link. For de-DE the help source is forced to Web, the combo is
            // disabled and the link is hidden; switching back to en-US re-enables the combo, but
            // Web stays selected.
            if (string.Equals(cultureInfo.Name, "en-US", StringComparison.OrdinalIgnoreCase))
            {
                cmbHelpTopics.Enabled = true;
                lcLnkDownloadHelpInstructions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                cmbHelpTopics.Enabled = true;
                cmbHelpTopics.SelectIndexWithValue(HelpSource.Web);
                cmbHelpTopics.Enabled = false;
                lcLnkDownloadHelpInstructions.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void ToggleVectorPaletteButtonVisible(VisualStyle style)
        {
            // The palette button is shown only for styles that allow a custom palette selector.
            lcBtnVectorPalette.SetVisibility(style.AllowCustomPaletteSelector);
        }
    }
}
