/*
 * Edits one UserGeneratedPatch through tabs for scan information (patch number, bulletin, type and
 * severity), three nested editors for file, registry and product checks, and deployment details
 * (install file, size, switches and languages). SetPatchEditorApplicationState must be called
 * before Bind, because Render throws without the state and the type, severity and language lists
 * are filled from its ModelWrapper. Bind hands the patch to the nested editors and calls Render,
 * which copies patch values into the controls while _isRendering is set. Each control's event
 * handler then writes its own field back to the patch, skipping any change raised while rendering.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELRERO.CustomPatch.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.UI.UserControls;

namespace MELRERO.CustomPatch
{
    internal sealed partial class PatchRenderer : STUserControl
    {
        /// <summary>
        /// Set once through SetPatchEditorApplicationState; Render, the list loaders and the
        /// bulletin dialog all read from it.
        /// </summary>
        PatchEditorApplicationState _appState = null;
        UserGeneratedPatch _patch;
        /// <summary>
        /// Callback supplied by Bind; the top-level tab handler calls it with a different fixed
        /// value for each tab.
        /// </summary>
        Action<int> _indexSetter;
        /// <summary>
        /// True while controls are filled in code; handlers that write to _patch return early on
        /// it, so filling a control does not echo the value back into the patch.
        /// </summary>
        bool _isRendering = false;

        public PatchRenderer()
        {
            InitializeComponent();
            // These two combo events are wired in code after InitializeComponent, so that
            // selecting an item stores it on the patch.
            cmbPatchType.SelectedIndexChanged += PatchTypeFieldSelectedIndexChanged;
            cmbSeverity.SelectedIndexChanged += SeverityFieldSelectedIndexChanged;
        }

        /// <summary>
        /// Needs the application state to be set already, since Render throws otherwise; the nested
        /// editors get the patch first because Render calls their own Render methods.
        /// </summary>
        internal void Bind(UserGeneratedPatch patch, Action<int> indexSetter)
        {
            _indexSetter = indexSetter;
            _patch = patch;
            uxPatchProductsEditor.SetPatch(patch);
            uxPatchFileCheckEditor.SetPatch(patch);
            uxPatchRegistryCheckEditor.SetPatch(patch);
            Render();
        }

        /// <summary>
        /// A second call throws whatever the argument is; a null argument leaves the field unset,
        /// so a later call is still accepted.
        /// </summary>
        internal void SetPatchEditorApplicationState(PatchEditorApplicationState state)
        {
            if (_appState != null)
                throw new InvalidOperationException(FormResources.AppStateSetMoreThanOnce);
            _appState = state;
        }

        /// <summary>
        /// Fills the list only once: if items already exist it returns, so later renders keep the
        /// same rows and only change their check marks. The first column grows to fit the widest
        /// name plus 20 pixels; for example, a name measuring 90 pixels widens it to 110.
        /// </summary>
        private void LoadDeploymentLanguages()
        {
            if (lvLanguages.Items.Count > 0)
                return;
            lvLanguages.BeginUpdate();
            lvLanguages.Items.Clear();
            if (_appState.ModelWrapper != null)
            {
                foreach(ContentLanguage lang in _appState.ModelWrapper.Languages)
                {
                    ListViewItem item = new ListViewItem(lang.Name);
                    item.SubItems.Add(string.Empty);
                    item.Tag = lang;
                    item.Name = lang.Name;
                    Size sizeRequired = TextRenderer.MeasureText(lang.Name, lvLanguages.Font);
                    if (sizeRequired.Width + 20 > lvLanguages.Columns[0].Width) //add a little extra width for the check box
                        lvLanguages.Columns[0].Width = sizeRequired.Width + 20;
                    lvLanguages.Items.Add(item);
                }
            }
            lvLanguages.EndUpdate();
        }

        /// <summary>
        /// The once-only guard checks only the patch type list, so the severity list is also
        /// skipped whenever the type list already has items.
        /// </summary>
        private void LoadPatchTypesAndSeverity()
        {
            if (cmbPatchType.Items.Count > 0)
                return;
            cmbPatchType.BeginUpdate();
            cmbPatchType.ClearItems();
            cmbSeverity.BeginUpdate();
            cmbSeverity.ClearItems();
            if (_appState.ModelWrapper != null)
            {
                foreach (PatchTypeItem patchType in _appState.ModelWrapper.Types)
                    cmbPatchType.Items.Add(patchType);
                foreach (MSSeverityItem patchSeverity in _appState.ModelWrapper.Severities)
                    cmbSeverity.Items.Add(patchSeverity);
            }
            cmbPatchType.EndUpdate();
            cmbSeverity.EndUpdate();
        }

        /// <summary>
        /// Moving to any other page sends nothing, and a missing callback is ignored.
        /// </summary>
        private void NavPatchSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (navPatch.SelectedTabPage == tpScan)
            {
                _indexSetter?.Invoke(522);
                return;
            }
            if (navPatch.SelectedTabPage == tpDeploy)
                _indexSetter?.Invoke(523);
        }

        /// <summary>
        /// Validated fires only when Validating did not cancel, so the error is cleared and the
        /// trimmed name is stored; the language view is then refreshed to show the new per-language
        /// file names.
        /// </summary>
        private void PatchInstallFileFieldValidated(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;
            ep.SetIconAlignment(txtFile, ErrorIconAlignment.MiddleLeft);
            ep.SetError(txtFile, string.Empty);
            _patch.BaseFileName = txtFile.Text;
            UpdateSupportedLanguagesView();
        }

        private void PatchInstallFileFieldValidating(object sender, CancelEventArgs e)
        {
            // The trimmed text is written back before checking. On the first invalid file-name
            // character, focus change is cancelled and that character is selected; for "a|b" index
            // 1 is selected.
            txtFile.Text = txtFile.Text.Trim();
            int iRet = txtFile.Text.IndexOfAny(Path.GetInvalidFileNameChars());
            if (0 <= iRet)
            {
                e.Cancel = true;
                ep.SetIconAlignment(txtFile, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtFile, FormResources.InvalidFileName);
                txtFile.Select(iRet, 1);
            }
        }

        private void PatchInstallFileSizeFieldValueChanged(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;
            ep.SetIconAlignment(numSize, ErrorIconAlignment.MiddleLeft);
            ep.SetError(numSize, string.Empty);
            // The editor allows whole numbers from 0 up to int.MaxValue, and the value is stored
            // as a long.
            _patch.FileSizeBytes = (long)numSize.Value;
        }

        private void PatchInstallSwitchesFieldValidated(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;
            // Switches are stored as typed, with no validation handler.
            _patch.InstallSwitches = txtCommandLine.Text;
        }

        /// <summary>
        /// ItemChecked also fires when rows are checked in code, so changes during rendering or
        /// while the deploy tab is not showing are ignored.
        /// </summary>
        private void PatchSupportedLanguagesViewItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_isRendering)
                return;
            if (navPatch.SelectedTabPage != tpDeploy)
                return;
            ContentLanguage lang = null;
            if (e?.Item?.Tag is ContentLanguage)
            	lang = (ContentLanguage)e.Item.Tag;
            if (lang == null)
                return;
            if (e.Item.Checked)
            {
                if (lang.LanguageId == 0) //"All Languages"
                {
                    // Checking each other row raises this handler again for every row whose state
                    // changes, and each of those calls adds its own language.
                    _patch.Languages.Add(lang);
                    foreach(ListViewItem item in lvLanguages.Items)
                        item.Checked = true;
                }
                else
                {
                    _patch.Languages.Add(lang);
                    UpdateSupportedLanguagesView();
                }
            }
            else
            {
                //unchecking a language removes it from "All Languages" always
                lvLanguages.Items[0].Checked = false;
                // Clearing the first row raises this handler for that row when it was checked,
                // which removes its language as well; the Contains check skips languages that are
                // not in the list.
                if (_patch.Languages.Contains(lang))
                    _patch.Languages.Remove(lang);
                UpdateSupportedLanguagesView();
            }
        }

        private void PatchTypeFieldSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;

            // With no selection, or an item of another type, the patch type becomes null.
            PatchTypeItem item = cmbPatchType.SelectedItem as PatchTypeItem;
            _patch.PatchType = item;
        }

        private void QNumberFieldValidated(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;
            ep.SetIconAlignment(txtPatchNumber, ErrorIconAlignment.MiddleLeft);
            ep.SetError(txtPatchNumber, string.Empty);
            _patch.Name = txtPatchNumber.Text;
        }

        /// <summary>
        /// Make sure that the text field remains non-empty, alphanumeric, and no more than 10 characters.
        /// </summary>
        private void QNumberFieldValidating(object sender, CancelEventArgs e)
        {
            // The trimmed text is written back, so surrounding spaces are dropped instead of
            // rejected.
            txtPatchNumber.Text = txtPatchNumber.Text.Trim();
            if (string.IsNullOrWhiteSpace(txtPatchNumber.Text))
            {
                e.Cancel = true;
                ep.SetIconAlignment(txtPatchNumber, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtPatchNumber, FormResources.PatchNumberMayNotBeEmpty);
                txtPatchNumber.Focus();
            }
            else if( txtPatchNumber.Text.Length > 10 )
            {
                e.Cancel = true;
                string sErrMsg = string.Format(CultureInfo.CurrentCulture, FormResources.FieldLengthError_2, FormResources.PatchNumber, 10);
                ep.SetIconAlignment(txtPatchNumber, ErrorIconAlignment.MiddleLeft);
                ep.SetError(txtPatchNumber, sErrMsg);
                // Selects the overflow; with 13 characters, indices 10 to 12 are highlighted.
                txtPatchNumber.Select(10, txtPatchNumber.Text.Length - 10);
            }
            else
            {
                for (int i = 0; i < txtPatchNumber.Text.Length; i++)
                {
                    // Char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII;
                    // only the first failing character is selected.
                    if (!Char.IsLetterOrDigit(txtPatchNumber.Text, i))
                    {
                        e.Cancel = true;
                        ep.SetIconAlignment(txtPatchNumber, ErrorIconAlignment.MiddleLeft);
                        ep.SetError(txtPatchNumber, FormResources.OnlyAlphaAndNumericAllowed);
                        txtPatchNumber.Select(i, 1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Throws when no application state is set. Every field is cleared before loading, so a
        /// null patch leaves a blank form.
        /// </summary>
        private void Render()
        {
            if (_appState == null)
                throw new InvalidOperationException(FormResources.AppStateMustBeSet);
            _isRendering = true;
            // Skin colors and font are applied only at run time, not in the designer.
            if (false == IsActuallyDesignMode())
            {
                DevExpress.Skins.SkinColors themeColors = DevExpress.Skins.CommonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel).Colors;
                lvLanguages.ForeColor = themeColors.GetColor(DevExpress.Skins.CommonColors.WindowText);
                lvLanguages.BackColor = themeColors.GetColor(DevExpress.Skins.CommonColors.Window);
                lvLanguages.Font = STUserLookAndFeel.CreateDefaultFontInstance();
            }
            txtPatchNumber.Clear();
            txtBulletin.Clear();
            txtCommandLine.Clear();
            txtFile.Clear();
            numSize.Value = 0;
            uxPatchProductsEditor.Render();
            uxPatchFileCheckEditor.Render();
            uxPatchRegistryCheckEditor.Render();
            LoadPatchTypesAndSeverity();
            LoadDeploymentLanguages();
            if (_patch != null)
            {
                SelectIndexWithValue(cmbSeverity, _patch.Severity);
                SelectIndexWithValue(cmbPatchType, _patch.PatchType);
                // A bulletin equal to "-1" leaves the bulletin box empty.
                if (_patch.Bulletin != "-1")
                    txtBulletin.Text = _patch.Bulletin;
                txtPatchNumber.Text = _patch.Name;
                txtCommandLine.Text = _patch.InstallSwitches;
                txtFile.Text = _patch.BaseFileName;
                numSize.Value = _patch.FileSizeBytes;
                UpdateSupportedLanguagesView();
            }
            _isRendering = false;
        }

        private void SelectBulletinBtnClick(object sender, EventArgs e)
        {
            // The dialog receives the same state and patch; after OK the whole form is rendered
            // again so it shows the patch as it now stands.
            using (var selectBulletinDialog = new SelectBulletinDialog(_appState, _patch))
            {
                if (DialogResult.OK == selectBulletinDialog.ShowDialog(this))
                {
                    Render();
                }
            }
        }

        /// <summary>
        /// Matches by Equals. With no match and nothing selected, the first item is chosen; during
        /// Render this choice is not written to the patch, because the change handler returns while
        /// rendering.
        /// </summary>
        private static void SelectIndexWithValue(STComboBox comboBox, MSSeverityItem value)
        {
            var matchingType = comboBox.Items.OfType<MSSeverityItem>().FirstOrDefault(t => t.Equals(value));
            if (matchingType != null)
                comboBox.SelectedIndex = comboBox.Items.IndexOf(matchingType);
            else if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        private static void SelectIndexWithValue(STComboBox comboBox, PatchTypeItem value)
        {
            var matchingType = comboBox.Items.OfType<PatchTypeItem>().FirstOrDefault(t => t.Equals(value));
            if (matchingType != null)
                comboBox.SelectedIndex = comboBox.Items.IndexOf(matchingType);
            else if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0)
                comboBox.SelectedIndex = 0;
        }

        private void SelectPatchFileBtnClick(object sender, EventArgs e)
        {
            string filePath = FileDialogExtensions.OpenFile(FormResources.PatchRendererOpenFileFilter);
            if (false == string.IsNullOrEmpty(filePath))
            {
                // Only the file name part is kept, not the folder.
                txtFile.Text = Path.GetFileName(filePath);

                // Setting Text in code raises neither Validating nor Validated, so both handlers
                // are called here in the same order the control would use.
                CancelEventArgs validationEvent = new CancelEventArgs();
                PatchInstallFileFieldValidating(txtFile, validationEvent);
                if (false == validationEvent.Cancel)
                    PatchInstallFileFieldValidated(txtFile, EventArgs.Empty);

                // The size is set even when the name failed validation, and its change handler
                // stores it on the patch.
                numSize.Value = new FileInfo(filePath).Length;
            }
        }

        private void SeverityFieldSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isRendering || _patch == null)
                return;

            MSSeverityItem item = cmbSeverity.SelectedItem as MSSeverityItem;
            _patch.Severity = item;
        }

        /// <summary>
        /// Saves and restores the flag, so a call from Render leaves it set and a call from a
        /// handler clears it again afterwards. Checking rows here raises ItemChecked, which returns
        /// because the flag is set.
        /// </summary>
        private void UpdateSupportedLanguagesView()
        {
            bool savedRenderingState = _isRendering;
            _isRendering = true;
            foreach (ListViewItem item in lvLanguages.Items)
            {
                ContentLanguage lang = null;
                if (item?.Tag is ContentLanguage)
                    lang = (ContentLanguage)item.Tag;
                if (lang != null)
                {
                    if (_patch.Languages.Contains(lang))
                    {
                        string langName = Path.GetFileName(_patch.BaseFileName);
                        // For LanguageId 1 the base name is shown as is; for other languages the
                        // first region derives the language-specific name.
                        if (lang.LanguageId != 1)
                            langName = lang.Regions.First().FindLanguageSpecificFileName(_patch.BaseFileName);
                        item.Checked = true;
                        item.SubItems[1].Text = langName;
                    }
                    else
                    {
                        item.Checked = false;
                        item.SubItems[1].Text = string.Empty;
                    }
                }
            }
            _isRendering = savedRenderingState;
        }
    }
}
