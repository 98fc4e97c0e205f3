/*
 * Shows two application-control configuration versions side by side so the user can compare them.
 * When the form is shown, UpdateConfigurationListAsync loads every configuration and caches each
 * one's version list in _configItems, then resolves any versions passed to the constructor into
 * list items. Picking a configuration fills the matching version combo from that cache. The
 * Compare button is enabled only while both version combos hold a version. BeginComparison sends
 * both version blobs to configCompareControl, and it runs on its own when two versions were
 * preselected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.Protect.Policies.ApplicationControl;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl
{
    public partial class ACComparisonTool : STForm
    {
        /// <summary>
        /// Version lists keyed by configuration Uid, filled once after the form is shown. The
        /// selection handlers index this directly, so every configuration in the combos must have
        /// an entry. Add throws if a Uid repeats.
        /// </summary>
        private readonly Dictionary<Guid, IReadOnlyList<ACConfigurationVersionListItem>> _configItems;

        /// <summary>
        /// Versions to preselect. They may be swapped during loading so that the lower
        /// ConfigurationVersion ends up on the left.
        /// </summary>
        private ACConfigurationVersion _version1Selected;
        private ACConfigurationVersion _version2Selected;

        /// <summary>
        /// Combo entries matching the preselected versions, found by Id while loading. They stay
        /// null when no loaded configuration contains that version.
        /// </summary>
        private ACConfigurationVersionListItem _selectedVersionListItem1;
        private ACConfigurationVersionListItem _selectedVersionListItem2;

        public ACComparisonTool()
        {
            InitializeComponent();
            SetEvents();
            _configItems = new Dictionary<Guid, IReadOnlyList<ACConfigurationVersionListItem>>();
        }

        /// <summary>
        /// When versionTwo is null, only the left side is preselected and the right side starts
        /// empty.
        /// </summary>
        public ACComparisonTool(ACConfigurationVersion versionOne, ACConfigurationVersion versionTwo = null)
        {
            InitializeComponent();
            SetEvents();
            _configItems = new Dictionary<Guid, IReadOnlyList<ACConfigurationVersionListItem>>();

            _version1Selected = versionOne;
            _version2Selected = versionTwo;
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            _selectedVersionListItem1 = null;
            _selectedVersionListItem2 = null;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Loading waits until the form is shown, so the combos stay empty until the asynchronous
        /// lookups finish.
        /// </summary>
        protected override Task OnShownAsync()
        {
            return UpdateConfigurationListAsync();
        }

        protected override void SetResources()
        {
            btnHelp.SetImage(SvgImages.Help);
            base.SetResources();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            configCompareControl.Dispose();
            base.OnClosing(e);
        }

        private void SetEvents()
        {
            btnCompare.Click += CompareButtonClick;
            cmbConfigurationOne.SelectedValueChanged += CmbConfigurationOneSelectedValueChanged;
            cmbConfigurationTwo.SelectedValueChanged += CmbConfigurationTwoSelectedValueChanged;
            AllowBuiltInCloseOnEscapeKey = true;
        }

        /// <summary>
        /// Returns without any message unless all four combos hold a selection of the expected
        /// type.
        /// </summary>
        private void BeginComparison()
        {
            if (!(cmbConfigurationOne.SelectedItem is ConfigurationListItem configOne)) return;
            if (!(cmbConfigurationTwo.SelectedItem is ConfigurationListItem configTwo)) return;

            if (!(cmbVersionOne.SelectedItem is ACConfigurationVersionListItem firstConfigurationListItem)) return;
            if (!(cmbVersionTwo.SelectedItem is ACConfigurationVersionListItem secondConfigurationListItem)) return;
        
            // An error is raised only when both configuration and version number match. The same
            // version number in two different configurations is still compared.
            if (configOne.Equals(configTwo))
            {
                if (firstConfigurationListItem.ConfigurationVersion.Equals(secondConfigurationListItem.ConfigurationVersion))
                {
                    STMessageBox.ShowError(this, FormResources.ACConfigurationComparerNotUnique, Text);
                    return;
                }
            }
            
            var textOne = firstConfigurationListItem.Version.GetBlob();
            var textTwo = secondConfigurationListItem.Version.GetBlob();
            // Titles combine the combo texts, so configuration "A" with version "2" gives "A : 2".
            var title1 = $"{cmbConfigurationOne.Text} : {cmbVersionOne.Text}";
            var title2 = $"{cmbConfigurationTwo.Text} : {cmbVersionTwo.Text}";
            configCompareControl.BeginCompare(textOne, title1, textTwo, title2);
        }

        private void CmbConfigurationOneSelectedValueChanged(object sender, EventArgs e)
        {
            if (!(cmbConfigurationOne.SelectedItem is ConfigurationListItem acConfiguration)) { return; }

            // Looks up the cached list, so no request is made here.
            var versions = _configItems[acConfiguration.Configuration.Uid];

            cmbVersionOne.Fill(versions.ToList());
            // Always starts from the first version, which replaces any earlier version choice on
            // this side.
            cmbVersionOne.SelectedIndex = 0;

            CheckEnableCompare();
        }

        private void CmbConfigurationTwoSelectedValueChanged(object sender, EventArgs e)
        {
            if (!(cmbConfigurationTwo.SelectedItem is ConfigurationListItem acConfiguration)) { return; }

            var versions = _configItems[acConfiguration.Configuration.Uid];

            cmbVersionTwo.Fill(versions.ToList());
            cmbVersionTwo.SelectedIndex = 0;

            CheckEnableCompare();
        }

        private void CompareButtonClick(object sender, EventArgs e)
        {
            BeginComparison();
        }

        private void BtnHelpClick(object sender, EventArgs e)
        {
            HelpController.ShowHelp(HelpTopicIds.ACConfigurationComparisonTool);
        }

        /// <summary>
        /// Selects each configuration before its version, because the configuration's change
        /// handler refills the version combo and selects index 0. First throws if the configuration
        /// is not in the loaded list.
        /// </summary>
        private void PopulateSelectedVersions(IReadOnlyList<ConfigurationListItem> configurationList)
        {
            if (_version1Selected != null)
            {
                var config1Id = _version1Selected.ACConfigurationId;
                cmbConfigurationOne.SelectedItem = configurationList.First(a => a.Configuration.Uid.Equals(config1Id));
                cmbVersionOne.SelectedItem = _selectedVersionListItem1;
                // Clears the right side so that a stale selection is not left over when only one
                // version was given.
                cmbConfigurationTwo.SelectedIndex = -1;
                cmbVersionTwo.SelectedIndex = -1;
            }

            // Without a second version, the right side is emptied and no comparison starts.
            if (_version2Selected == null)
            {
                cmbConfigurationTwo.SelectedItem = null;
                cmbVersionTwo.ClearItems();
                return;
            }

            var config2Id = _version2Selected.ACConfigurationId;
            cmbConfigurationTwo.SelectedItem = configurationList.First(a => a.Configuration.Uid.Equals(config2Id));
            cmbVersionTwo.SelectedItem = _selectedVersionListItem2;
            // Both sides are preselected, so the comparison opens without a click.
            BeginComparison();
        }

        private async Task UpdateConfigurationListAsync()
        {
            lciConfiguration1.ImageOptions.SvgImage = SvgImages.ApplicationControlComparisonOne;
            lciConfiguration2.ImageOptions.SvgImage = SvgImages.ApplicationControlComparisonTwo;   
        
            var configurationList = await AppControlConfigurationController.FindConfigurationsAsync(CancellationToken.None).ConfigureAwait(true);

            // The swap puts the lower version on the left. For example, versions 5 and 3 become 3
            // on the left and 5 on the right.
            if (_version1Selected != null && _version2Selected != null &&
                _version1Selected.ConfigurationVersion > _version2Selected.ConfigurationVersion)
            {
                var temp = _version1Selected;
                _version1Selected = _version2Selected;
                _version2Selected = temp;
            }
            
            foreach (var configuration in configurationList)
            {
                var acUid = configuration.Configuration.Uid;

                // Versions are fetched once per configuration, one at a time. ConfigureAwait(true)
                // returns to the UI thread, which the later combo updates need.
                var acVersions = await AppControlConfigurationController.FindAllVersionsByConfigurationIdAsync(acUid, CancellationToken.None).ConfigureAwait(true);

                // Matches are searched by version Id in every configuration. If several lists
                // contain the Id, the last one processed is kept.
                if (_version1Selected != null && acVersions.Any(a => a.Version.Id.Equals(_version1Selected.Id)))
                {
                    _selectedVersionListItem1 = acVersions.First(a => a.Version.Id.Equals(_version1Selected.Id));
                }

                if (_version2Selected != null && acVersions.Any(a => a.Version.Id.Equals(_version2Selected.Id)))
                {
                    _selectedVersionListItem2 = acVersions.First(a => a.Version.Id.Equals(_version2Selected.Id));
                }

                _configItems.Add(acUid, acVersions);
            }
            
            cmbConfigurationOne.Fill(configurationList);
            cmbConfigurationTwo.Fill(configurationList);

            // With no preselection, the right side is cleared so that the user must pick it.
            if (_version1Selected != null || _version2Selected != null)
            {
                PopulateSelectedVersions(configurationList);
            }
            else
            {
                cmbConfigurationTwo.SelectedIndex = -1;
                cmbVersionTwo.SelectedItem = null;
                cmbVersionTwo.ClearItems();
            }
            
            CheckEnableCompare();
        }

        /// <summary>
        /// Called after every configuration change and after loading, so the button tracks whether
        /// both versions are chosen.
        /// </summary>
        private void CheckEnableCompare()
        {
            btnCompare.Enabled = cmbVersionOne.SelectedItem is ACConfigurationVersionListItem &&
                                 cmbVersionTwo.SelectedItem is ACConfigurationVersionListItem;
        }
    }
}
