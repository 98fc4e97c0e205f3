/*
 * A dialog for building a list of activation keys and then activating them online, or creating and
 * loading offline request files. Keys reach the list view from the registry when the form is
 * shown, from the key text box, or from the clipboard (Ctrl+V, Shift+Insert, or a one-time
 * automatic paste). The list view is the shared state: CurrentItems, the duplicate check in paste
 * and the button-enabling rules all read its Items. Whenever the base class ends a loading phase
 * through ToggleUIWhileLoading(true), the busy indicator stops, an automatic paste may run, and
 * UpdateControlsEnabledState recomputes which buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;

using MELRERO.Activation.Properties;
using MELRERO.Licensing.Common;
using MELRERO.Protect.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.UserControls;

namespace MELRERO.Activation {
internal sealed class STActivationForm : STActivationFormBase {
/// <summary>
/// Starts true and is cleared only after an automatic paste actually adds from the clipboard; if
/// that paste returns false (busy or no keys), later loading completions try again.
/// </summary>
private bool _performOneTimeAutomaticPaste = true;

internal STActivationForm() {
InitializeComponent();
}

/// <summary>
/// Activation always works on a fresh snapshot of the list view's items, taken when this is called.
/// </summary>
protected override Task<STActivationResultWithMessage> ActivateStAsync() {
return ActivationController.ActivateStAsync(CurrentItems);
}

/// <summary>
/// The Current Set of items from the control and UI.
/// </summary>
protected override STActivationItem[] CurrentItems => uxActivationView.Items.ToArray();

protected override void RefreshActivationItems(STActivationItem[] activationItems) {
uxActivationView.Rebind(activationItems);
}

/// <summary>
/// Paste keys are handled for every message type and warn when the clipboard holds no keys; Return
/// and Ctrl+A act only on WM_KEYDOWN (0x100) or WM_SYSKEYDOWN (0x104), so other messages fall
/// through to the base handler.
/// </summary>
protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
switch (keyData) {
case Keys.Control | Keys.V:
case Keys.Shift | Keys.Insert:
PasteFromClipboard(true);
return true;

case Keys.Return:
if (msg.Msg == 0x100 || msg.Msg == 0x104) {
if (txtKey.IsEditorActive) {
AddKeyToListFromUI();
}
// Return true to a) Suppress the beep noise and b) Prevent the form shutting down (as we know and trust the form has one or more buttons on it
return true;
}
break;

// Ctrl+A moves focus to the key box instead of its default behaviour.
case Keys.A | Keys.Control:
if (msg.Msg == 0x100 || msg.Msg == 0x104) {
txtKey.Select();
return true;
}
break;
}//switch

return base.ProcessCmdKey(ref msg, keyData);
}

/// <summary>
/// The handlers are attached before Bind, so any selection or row-count events raised while binding
/// the registry items already update the buttons.
/// </summary>
protected override Task OnShownAsync() {
uxActivationView.SelectionChanged += UxActivationViewSelectionChanged;
uxActivationView.RowCountChanged += UxActivationViewRowCountChanged;
var itemsInRegistry = ReadActivationItemsFromRegistry();
uxActivationView.Bind(itemsInRegistry);
ClearStatus();            
ToggleUIWhileLoading(true);
BringToFront();

return Task.CompletedTask;
}

/// <summary>
/// Giving both radio buttons RadioGroupIndex 1 makes them mutually exclusive; help id 107 is the
/// same id BtnHelpClick shows.
/// </summary>
protected override void SetResources() {
lblSupportIntro.Text = ActivationPresenter.GetHtmlFormattedActivationAssistanceString();

rbOnline.Properties.RadioGroupIndex = 1;
rbOffline.Properties.RadioGroupIndex = 1;            
btnHelp.SetImage(SvgImages.Help);
SetHelpId(107);
}

/// <summary>
/// Canceled is set at the start of Dispose, so a loading phase that finishes after the form closes
/// leaves the controls untouched.
/// </summary>
protected override void ToggleUIWhileLoading(bool enabled) {
if (Canceled) {
return;
}
if (enabled) {
StopBusyIndicator();
// Only a single attempt per run so only call if the clipboard contains valid Keys
if (ActivationController.FindKeys(Clipboard.GetText()).Count > 0) {
AttemptOneTimeAutomaticPaste();
}
UpdateControlsEnabledState();
} else {
StartBusyIndicator();
}
}

protected override STSimpleButton CloseButton => btnClose;

protected override STSimpleButton ProxyButton => btnProxy;

protected override STLabel StatusLabel => lblStatus;

private void ActivationMethodChanged(object sender, EventArgs e) {
UpdateControlsEnabledState();
}

/// <summary>
/// On success the text box is emptied, which fires TxtKeyValueChanged and so recomputes the button
/// states; on failure the text stays so the user can correct it.
/// </summary>
private void AddKeyToListFromUI() {
var candidate = txtKey.Text;
if (STActivationKey.IsWellFormed(candidate)) {
errorProvider.SetError(txtKey, null);
uxActivationView.AddOrUpdate(STActivationItem.Create(candidate));                
txtKey.Text = string.Empty;                
} else {
errorProvider.SetError(txtKey, Resources.KeyMalformed);                
}
}

private void AttemptOneTimeAutomaticPaste() {
if (_performOneTimeAutomaticPaste) {
if (PasteFromClipboard(warnIfNoKeysFound: false)) {
_performOneTimeAutomaticPaste = false;
}
}
}

private void BtnAddToList(object sender, EventArgs e) {
AddKeyToListFromUI();
}

/// <summary>
/// ConfigureAwait(true) resumes on the UI thread, so the grid refresh after activation touches
/// controls on the right thread.
/// </summary>
private async void BtnApplyClick(object sender, EventArgs e) {
ClearStatus();
await ActivateAsync(CancellationToken.None).ConfigureAwait(true);
uxActivationView.RefreshDataSource();
}

private void BtnChangeActivationTypeClick(object sender, EventArgs e) {
SetChangeActivationType();
}

private void BtnCloseClick(object sender, EventArgs e) {
Close();
}

private void BtnCreateRequestClick(object sender, EventArgs e) {
CreateOfflineActivationRequest(trial: false);
}

private void BtnEditKeyClicked(object sender, EventArgs e) {
RemoveKeyFromList(moveKeyToEditor: true);
}

private void BtnHelpClick(object sender, EventArgs e) {
HelpProviderPresenter.ShowHelp(107);
}

private async void BtnProxyClick(object sender, EventArgs e) {
await ActivationPresenter.EditProxySettingsAsync(this, CancellationToken.None).ConfigureAwait(true);
}

private void BtnRemoveFromList(object sender, EventArgs e) {
RemoveKeyFromList(moveKeyToEditor: false);
}

private async void BtnSelectRequestFile(object sender, EventArgs e) {
await LoadOfflineLicenseAsync(CancellationToken.None).ConfigureAwait(true);
}

private void LblSupportIntroHyperlinkClick(object sender, HyperlinkClickEventArgs e) {
// Click on the support link opens the linked page
System.Diagnostics.Process.Start(e.Link);
}

/// <summary>
/// Paste from a the Clipboard.
/// </summary>
/// <param name="warnIfNoKeysFound">If it there are are no <see cref="STActivationKey"/> on the clipboard then
/// post a warning Status message</param>
/// <returns><value><c>true</c></value> if there were any keys to paste from</returns>
/// <remarks>
/// We cannot paste while the Form is busy.
/// </remarks>
private bool PasteFromClipboard(bool warnIfNoKeysFound) {
// Returning false while busy leaves _performOneTimeAutomaticPaste set, so the automatic paste is
// retried at the next loading completion.
if (IsBusy) {
return false;
}
var keysToPaste = ActivationController.FindKeys(Clipboard.GetText());
if (keysToPaste.Count == 0) {
if (warnIfNoKeysFound) {
SetStatus(Resources.NoKeysOnClipboard, Operation.None);
}
return false;
}
foreach (var newKey in keysToPaste) {
// Keys already in the list are skipped, ignoring case, so "ab" and "AB" count as one; a key
// repeated on the clipboard is added once, because the second copy finds the first.
var existingKey = uxActivationView.Items.FirstOrDefault(item => string.Equals(item.Key, newKey, StringComparison.OrdinalIgnoreCase));
if (existingKey == null) {
uxActivationView.AddOrUpdate(STActivationItem.Create(newKey));
}
}
// Returns true even when every clipboard key was already present, which still ends the one-time
// automatic paste.
ClearStatus();
return true;
}

/// <summary>
/// RemoveSelectedItem yields null when nothing is selected; editing then copies the removed key
/// back into the text box so it can be changed and added again.
/// </summary>
private void RemoveKeyFromList(bool moveKeyToEditor) {
var selectedKey = uxActivationView.RemoveSelectedItem();
if (selectedKey == null) {
return;
}
if (moveKeyToEditor) {
txtKey.Text = selectedKey.Key;
UpdateControlsEnabledState();
}
}

private void TxtKeyValueChanged(object sender, EventArgs e) {
UpdateControlsEnabledState();
}

/// <summary>
/// The list is capped at 100 keys, and Add needs exactly 25 characters, the text box's MaxLength.
/// For example, 99 items with 25 typed characters enables Add, but 100 items does not. Online mode
/// enables Apply when the list has at least one item and turns off both file buttons; offline mode
/// turns off Apply, always enables Select Request File, and enables Create Request only when the
/// list has at least one item.
/// </summary>
private void UpdateControlsEnabledState() {
var size = uxActivationView.Items.Count;
var mustNotAdd = size >= 100;
var mustNotApply = size < 1;
lcBtnAddKeyToList.Enabled = !mustNotAdd && (txtKey.Text.Length == 25);
if (rbOnline.Checked) {
// Online -> enable add key and request activation
lcBtnApplyAll.Enabled = !mustNotApply;
lcBtnCreateRequest.Enabled = lcBtnSelectRequestFile.Enabled = false;
} else {
// Offline -> enable add key and the file commands
lcBtnApplyAll.Enabled = false;
lcBtnSelectRequestFile.Enabled = true;
lcBtnCreateRequest.Enabled = !mustNotApply;
}
}

private void UxActivationViewRowCountChanged(object sender, EventArgs e) {
UpdateControlsEnabledState();
}

/// <summary>
/// Remove and Edit are enabled together whenever at least one row is selected.
/// </summary>
private void UxActivationViewSelectionChanged(object sender, EventArgs e) {
(btnRemoveKeyFromList.Enabled, btnEditKey.Enabled) =
uxActivationView.GetSelectedItems().Count > 0
? (true, true)
: (false, false);
}

/// <summary>
/// SetCanceled runs before anything is disposed, so base-class work that completes during or after
/// disposal sees the form as canceled.
/// </summary>
protected override void Dispose(bool disposing) {
SetCanceled();
if (components != null) {
components.Dispose();
}
base.Dispose(disposing);
}

#region Component Designer generated code
/// <summary>
/// Required method for Designer support - do not modify
/// the contents of this method with the code editor.
/// </summary>
// SO DELICATE - TAKE CARE WITH DESIGNER CHANGES AND ALWAYS REGENERATE AFTER ANY CHANGE
[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code")]
[SuppressMessage("Microsoft.Usage", "CA1801:UnusedParameter", Justification = "(Refers to generated code)Signature required by interface - cannot change")]
private void InitializeComponent() {
components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STActivationForm));
lblStatus = new STLabel();
pnlActivation = new STLayoutControl();
lblEnterKeyInstructions = new STLabel();
uxActivationView = new STLicenseActivationView();
lblSupportIntro = new DevExpress.XtraEditors.HyperlinkLabelControl();
btnProxy = new STSimpleButton();
btnChangeActivationType = new STSimpleButton();
btnSelectRequestFile = new STSimpleButton();
rbOffline = new STRadioButton();
btnCreateRequest = new STSimpleButton();
rbOnline = new STRadioButton();
btnEditKey = new STSimpleButton();
lblActivationMethod = new STLabel();
btnAddKeyToList = new STSimpleButton();
btnRemoveKeyFromList = new STSimpleButton();
txtKey = new STTextBox();
btnApplyAll = new STSimpleButton();
btnClose = new STSimpleButton();
btnHelp = new STHelpButton();
lblIntro = new STLabel();
grpRoot = new STLayoutControlGroup();
lcLblIntro = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnHelp = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnCancel = new DevExpress.XtraLayout.LayoutControlItem();
emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
lcBtnApplyAll = new DevExpress.XtraLayout.LayoutControlItem();
lcLblStatus = new DevExpress.XtraLayout.LayoutControlItem();
lcTxtKey = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnAddKeyToList = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnRemoveKeyFromList = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnEditKey = new DevExpress.XtraLayout.LayoutControlItem();
lcLblActivationMethod = new DevExpress.XtraLayout.LayoutControlItem();
lcRbOnline = new DevExpress.XtraLayout.LayoutControlItem();
lcRbOffline = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnCreateRequest = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnSelectRequestFile = new DevExpress.XtraLayout.LayoutControlItem();
emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
lcBtnChangeActivationType = new DevExpress.XtraLayout.LayoutControlItem();
lcLblSupportIntro = new DevExpress.XtraLayout.LayoutControlItem();
lcBtnProxy = new DevExpress.XtraLayout.LayoutControlItem();
lcUxActivationView = new DevExpress.XtraLayout.LayoutControlItem();
lcLblEnterKeyInstructions = new DevExpress.XtraLayout.LayoutControlItem();
ttc = new DefaultToolTipController(components);
errorProvider = new DXErrorProvider(components);
emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
((System.ComponentModel.ISupportInitialize)pnlActivation).BeginInit();
pnlActivation.SuspendLayout();
((System.ComponentModel.ISupportInitialize)rbOffline.Properties).BeginInit();
((System.ComponentModel.ISupportInitialize)rbOnline.Properties).BeginInit();
((System.ComponentModel.ISupportInitialize)txtKey.Properties).BeginInit();
((System.ComponentModel.ISupportInitialize)grpRoot).BeginInit();
((System.ComponentModel.ISupportInitialize)lcLblIntro).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnHelp).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnCancel).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem4).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnApplyAll).BeginInit();
((System.ComponentModel.ISupportInitialize)lcLblStatus).BeginInit();
((System.ComponentModel.ISupportInitialize)lcTxtKey).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnAddKeyToList).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnRemoveKeyFromList).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnEditKey).BeginInit();
((System.ComponentModel.ISupportInitialize)lcLblActivationMethod).BeginInit();
((System.ComponentModel.ISupportInitialize)lcRbOnline).BeginInit();
((System.ComponentModel.ISupportInitialize)lcRbOffline).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnCreateRequest).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnSelectRequestFile).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem1).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem2).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnChangeActivationType).BeginInit();
((System.ComponentModel.ISupportInitialize)lcLblSupportIntro).BeginInit();
((System.ComponentModel.ISupportInitialize)lcBtnProxy).BeginInit();
((System.ComponentModel.ISupportInitialize)lcUxActivationView).BeginInit();
((System.ComponentModel.ISupportInitialize)lcLblEnterKeyInstructions).BeginInit();
((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem11).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem9).BeginInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem10).BeginInit();
SuspendLayout();
// 
// lblStatus
// 
resources.ApplyResources(lblStatus, "lblStatus");
lblStatus.Name = "lblStatus";
lblStatus.StyleController = pnlActivation;
// 
// pnlActivation
// 
pnlActivation.AllowCustomization = false;
resources.ApplyResources(pnlActivation, "pnlActivation");
pnlActivation.Controls.Add(lblEnterKeyInstructions);
pnlActivation.Controls.Add(uxActivationView);
pnlActivation.Controls.Add(lblSupportIntro);
pnlActivation.Controls.Add(btnProxy);
pnlActivation.Controls.Add(btnChangeActivationType);
pnlActivation.Controls.Add(btnSelectRequestFile);
pnlActivation.Controls.Add(rbOffline);
pnlActivation.Controls.Add(btnCreateRequest);
pnlActivation.Controls.Add(rbOnline);
pnlActivation.Controls.Add(btnEditKey);
pnlActivation.Controls.Add(lblActivationMethod);
pnlActivation.Controls.Add(btnAddKeyToList);
pnlActivation.Controls.Add(btnRemoveKeyFromList);
pnlActivation.Controls.Add(txtKey);
pnlActivation.Controls.Add(lblStatus);
pnlActivation.Controls.Add(btnApplyAll);
pnlActivation.Controls.Add(btnClose);
pnlActivation.Controls.Add(btnHelp);
pnlActivation.Controls.Add(lblIntro);
pnlActivation.Name = "pnlActivation";
pnlActivation.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(-1454, 359, 570, 350);
pnlActivation.Root = grpRoot;
// 
// lblEnterKeyInstructions
// 
resources.ApplyResources(lblEnterKeyInstructions, "lblEnterKeyInstructions");
lblEnterKeyInstructions.Name = "lblEnterKeyInstructions";
lblEnterKeyInstructions.StyleController = pnlActivation;
// 
// uxActivationView
// 
ttc.SetAllowHtmlText(uxActivationView, ((DefaultBoolean)(resources.GetObject("uxActivationView.AllowHtmlText"))));
resources.ApplyResources(uxActivationView, "uxActivationView");
uxActivationView.Name = "uxActivationView";
// 
// lblSupportIntro
// 
resources.ApplyResources(lblSupportIntro, "lblSupportIntro");
lblSupportIntro.Name = "lblSupportIntro";
lblSupportIntro.StyleController = pnlActivation;
lblSupportIntro.HyperlinkClick += LblSupportIntroHyperlinkClick;
// 
// btnProxy
// 
resources.ApplyResources(btnProxy, "btnProxy");
btnProxy.AutoWidthInLayoutControl = true;
btnProxy.Name = "btnProxy";
btnProxy.StyleController = pnlActivation;
btnProxy.Click += BtnProxyClick;
// 
// btnChangeActivationType
// 
btnChangeActivationType.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnChangeActivationType, "btnChangeActivationType");
btnChangeActivationType.Name = "btnChangeActivationType";
btnChangeActivationType.StyleController = pnlActivation;
btnChangeActivationType.Click += BtnChangeActivationTypeClick;
// 
// btnSelectRequestFile
// 
btnSelectRequestFile.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnSelectRequestFile, "btnSelectRequestFile");
btnSelectRequestFile.Name = "btnSelectRequestFile";
btnSelectRequestFile.StyleController = pnlActivation;
btnSelectRequestFile.Click += BtnSelectRequestFile;
// 
// rbOffline
// 
rbOffline.AutoSizeInLayoutControl = true;
resources.ApplyResources(rbOffline, "rbOffline");
rbOffline.Name = "rbOffline";
// 
// rbOffline.Properties
// 
rbOffline.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
rbOffline.Properties.Caption = resources.GetString("rbOffline.Properties.Caption");
rbOffline.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
rbOffline.StyleController = pnlActivation;
rbOffline.CheckedChanged += ActivationMethodChanged;
// 
// btnCreateRequest
// 
btnCreateRequest.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnCreateRequest, "btnCreateRequest");
btnCreateRequest.Name = "btnCreateRequest";
btnCreateRequest.StyleController = pnlActivation;
btnCreateRequest.Click += BtnCreateRequestClick;
// 
// rbOnline
// 
rbOnline.AutoSizeInLayoutControl = true;
resources.ApplyResources(rbOnline, "rbOnline");
rbOnline.Name = "rbOnline";
// 
// rbOnline.Properties
// 
rbOnline.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
rbOnline.Properties.Caption = resources.GetString("rbOnline.Properties.Caption");
rbOnline.Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)(-1);
rbOnline.StyleController = pnlActivation;
rbOnline.CheckedChanged += ActivationMethodChanged;
// 
// btnEditKey
// 
btnEditKey.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnEditKey, "btnEditKey");
btnEditKey.Name = "btnEditKey";
btnEditKey.StyleController = pnlActivation;
btnEditKey.Click += BtnEditKeyClicked;
// 
// lblActivationMethod
// 
lblActivationMethod.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblActivationMethod.Appearance.Font")));
lblActivationMethod.Appearance.Options.UseFont = true;
resources.ApplyResources(lblActivationMethod, "lblActivationMethod");
lblActivationMethod.Name = "lblActivationMethod";
lblActivationMethod.StyleController = pnlActivation;
// 
// btnAddKeyToList
// 
btnAddKeyToList.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnAddKeyToList, "btnAddKeyToList");
btnAddKeyToList.Name = "btnAddKeyToList";
btnAddKeyToList.StyleController = pnlActivation;
btnAddKeyToList.Click += BtnAddToList;
// 
// btnRemoveKeyFromList
// 
btnRemoveKeyFromList.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnRemoveKeyFromList, "btnRemoveKeyFromList");
btnRemoveKeyFromList.Name = "btnRemoveKeyFromList";
btnRemoveKeyFromList.StyleController = pnlActivation;
btnRemoveKeyFromList.Click += BtnRemoveFromList;
// 
// txtKey
// 
resources.ApplyResources(txtKey, "txtKey");
txtKey.MaxLength = 25;
txtKey.Name = "txtKey";
txtKey.Properties.MaxLength = 25;
txtKey.StyleController = pnlActivation;
txtKey.UseSystemPasswordChar = false;
txtKey.EditValueChanged += TxtKeyValueChanged;
// 
// btnApplyAll
// 
btnApplyAll.AutoWidthInLayoutControl = true;
resources.ApplyResources(btnApplyAll, "btnApplyAll");
btnApplyAll.Name = "btnApplyAll";
btnApplyAll.StyleController = pnlActivation;
btnApplyAll.Click += BtnApplyClick;
// 
// btnClose
// 
resources.ApplyResources(btnClose, "btnClose");
btnClose.AutoWidthInLayoutControl = true;
btnClose.Name = "btnClose";
btnClose.StyleController = pnlActivation;
btnClose.Click += BtnCloseClick;
// 
// btnHelp
// 
btnHelp.AllowFocus = false;
resources.ApplyResources(btnHelp, "btnHelp");
btnHelp.Name = "btnHelp";
btnHelp.StyleController = pnlActivation;
btnHelp.Click += BtnHelpClick;
// 
// lblIntro
// 
resources.ApplyResources(lblIntro, "lblIntro");
lblIntro.Name = "lblIntro";
lblIntro.StyleController = pnlActivation;
// 
// grpRoot
// 
resources.ApplyResources(grpRoot, "grpRoot");
grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
grpRoot.GroupBordersVisible = false;
grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
lcLblIntro,
lcBtnHelp,
lcBtnCancel,
emptySpaceItem4,
lcBtnApplyAll,
lcLblStatus,
lcTxtKey,
lcBtnAddKeyToList,
lcBtnRemoveKeyFromList,
lcBtnEditKey,
lcLblActivationMethod,
lcRbOnline,
lcRbOffline,
lcBtnCreateRequest,
lcBtnSelectRequestFile,
emptySpaceItem1,
emptySpaceItem2,
lcBtnChangeActivationType,
lcLblSupportIntro,
lcBtnProxy,
lcUxActivationView,
lcLblEnterKeyInstructions});
grpRoot.Name = "Root";
grpRoot.Size = new System.Drawing.Size(553, 410);
grpRoot.TextVisible = false;
// 
// lcLblIntro
// 
lcLblIntro.Control = lblIntro;
lcLblIntro.Location = new System.Drawing.Point(0, 0);
lcLblIntro.Name = "lcLblIntro";
lcLblIntro.Size = new System.Drawing.Size(422, 34);
lcLblIntro.TextSize = new System.Drawing.Size(0, 0);
lcLblIntro.TextVisible = false;
// 
// lcBtnHelp
// 
lcBtnHelp.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
lcBtnHelp.ContentVertAlignment = DevExpress.Utils.VertAlignment.Top;
lcBtnHelp.Control = btnHelp;
resources.ApplyResources(lcBtnHelp, "lcBtnHelp");
lcBtnHelp.Location = new System.Drawing.Point(422, 0);
lcBtnHelp.Name = "lcBtnHelp";
lcBtnHelp.Size = new System.Drawing.Size(111, 34);
lcBtnHelp.TextSize = new System.Drawing.Size(0, 0);
lcBtnHelp.TextVisible = false;
// 
// lcBtnCancel
// 
lcBtnCancel.Control = btnClose;
lcBtnCancel.Location = new System.Drawing.Point(454, 363);
lcBtnCancel.Name = "lcBtnCancel";
lcBtnCancel.Size = new System.Drawing.Size(79, 27);
lcBtnCancel.TextSize = new System.Drawing.Size(0, 0);
lcBtnCancel.TextVisible = false;
// 
// emptySpaceItem4
// 
emptySpaceItem4.AllowHotTrack = false;
emptySpaceItem4.Location = new System.Drawing.Point(226, 363);
emptySpaceItem4.Name = "emptySpaceItem4";
emptySpaceItem4.Size = new System.Drawing.Size(149, 27);
emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
// 
// lcBtnApplyAll
// 
lcBtnApplyAll.Control = btnApplyAll;
lcBtnApplyAll.Location = new System.Drawing.Point(375, 363);
lcBtnApplyAll.Name = "lcBtnApplyAll";
lcBtnApplyAll.Size = new System.Drawing.Size(79, 27);
lcBtnApplyAll.TextSize = new System.Drawing.Size(0, 0);
lcBtnApplyAll.TextVisible = false;
// 
// lcLblStatus
// 
lcLblStatus.Control = lblStatus;
lcLblStatus.Location = new System.Drawing.Point(0, 346);
lcLblStatus.Name = "lcLblStatus";
lcLblStatus.Size = new System.Drawing.Size(533, 17);
lcLblStatus.TextSize = new System.Drawing.Size(0, 0);
lcLblStatus.TextVisible = false;
// 
// lcTxtKey
// 
lcTxtKey.Control = txtKey;
lcTxtKey.Location = new System.Drawing.Point(0, 118);
lcTxtKey.Name = "lcTxtKey";
lcTxtKey.Size = new System.Drawing.Size(454, 24);
lcTxtKey.TextSize = new System.Drawing.Size(0, 0);
lcTxtKey.TextVisible = false;
// 
// lcBtnAddKeyToList
// 
lcBtnAddKeyToList.Control = btnAddKeyToList;
lcBtnAddKeyToList.Location = new System.Drawing.Point(454, 118);
lcBtnAddKeyToList.Name = "lcBtnAddKeyToList";
lcBtnAddKeyToList.Size = new System.Drawing.Size(79, 27);
lcBtnAddKeyToList.TextSize = new System.Drawing.Size(0, 0);
lcBtnAddKeyToList.TextVisible = false;
// 
// lcBtnRemoveKeyFromList
// 
lcBtnRemoveKeyFromList.Control = btnRemoveKeyFromList;
lcBtnRemoveKeyFromList.Location = new System.Drawing.Point(454, 292);
lcBtnRemoveKeyFromList.Name = "lcBtnRemoveKeyFromList";
lcBtnRemoveKeyFromList.Size = new System.Drawing.Size(79, 27);
lcBtnRemoveKeyFromList.TextSize = new System.Drawing.Size(0, 0);
lcBtnRemoveKeyFromList.TextVisible = false;
// 
// lcBtnEditKey
// 
lcBtnEditKey.Control = btnEditKey;
lcBtnEditKey.Location = new System.Drawing.Point(454, 319);
lcBtnEditKey.Name = "lcBtnEditKey";
lcBtnEditKey.Size = new System.Drawing.Size(79, 27);
lcBtnEditKey.TextSize = new System.Drawing.Size(0, 0);
lcBtnEditKey.TextVisible = false;
// 
// lcLblActivationMethod
// 
lcLblActivationMethod.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
lcLblActivationMethod.Control = lblActivationMethod;
lcLblActivationMethod.Location = new System.Drawing.Point(0, 74);
lcLblActivationMethod.Name = "lcLblActivationMethod";
lcLblActivationMethod.Size = new System.Drawing.Size(166, 27);
lcLblActivationMethod.TextSize = new System.Drawing.Size(0, 0);
lcLblActivationMethod.TextVisible = false;
// 
// lcRbOnline
// 
lcRbOnline.Control = rbOnline;
lcRbOnline.Location = new System.Drawing.Point(166, 74);
lcRbOnline.Name = "lcRbOnline";
lcRbOnline.Size = new System.Drawing.Size(57, 27);
lcRbOnline.TextSize = new System.Drawing.Size(0, 0);
lcRbOnline.TextVisible = false;
// 
// lcRbOffline
// 
lcRbOffline.Control = rbOffline;
lcRbOffline.Location = new System.Drawing.Point(223, 74);
lcRbOffline.Name = "lcRbOffline";
lcRbOffline.Size = new System.Drawing.Size(59, 27);
lcRbOffline.TextSize = new System.Drawing.Size(0, 0);
lcRbOffline.TextVisible = false;
// 
// lcBtnCreateRequest
// 
lcBtnCreateRequest.Control = btnCreateRequest;
lcBtnCreateRequest.Location = new System.Drawing.Point(352, 74);
lcBtnCreateRequest.Name = "lcBtnCreateRequest";
lcBtnCreateRequest.Size = new System.Drawing.Size(84, 27);
lcBtnCreateRequest.TextSize = new System.Drawing.Size(0, 0);
lcBtnCreateRequest.TextVisible = false;
// 
// lcBtnSelectRequestFile
// 
lcBtnSelectRequestFile.Control = btnSelectRequestFile;
lcBtnSelectRequestFile.Location = new System.Drawing.Point(436, 74);
lcBtnSelectRequestFile.Name = "lcBtnSelectRequestFile";
lcBtnSelectRequestFile.Size = new System.Drawing.Size(97, 27);
lcBtnSelectRequestFile.TextSize = new System.Drawing.Size(0, 0);
lcBtnSelectRequestFile.TextVisible = false;
// 
// emptySpaceItem1
// 
emptySpaceItem1.AllowHotTrack = false;
emptySpaceItem1.Location = new System.Drawing.Point(282, 74);
emptySpaceItem1.Name = "emptySpaceItem1";
emptySpaceItem1.Size = new System.Drawing.Size(70, 27);
emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
// 
// emptySpaceItem2
// 
emptySpaceItem2.AllowHotTrack = false;
emptySpaceItem2.Location = new System.Drawing.Point(454, 145);
emptySpaceItem2.Name = "emptySpaceItem2";
emptySpaceItem2.Size = new System.Drawing.Size(79, 147);
emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
// 
// lcBtnChangeActivationType
// 
lcBtnChangeActivationType.Control = btnChangeActivationType;
lcBtnChangeActivationType.Location = new System.Drawing.Point(0, 363);
lcBtnChangeActivationType.Name = "lcBtnChangeActivationType";
lcBtnChangeActivationType.Size = new System.Drawing.Size(137, 27);
lcBtnChangeActivationType.TextSize = new System.Drawing.Size(0, 0);
lcBtnChangeActivationType.TextVisible = false;
// 
// lcLblSupportIntro
// 
lcLblSupportIntro.Control = lblSupportIntro;
lcLblSupportIntro.Location = new System.Drawing.Point(0, 34);
lcLblSupportIntro.Name = "lcLblSupportIntro";
lcLblSupportIntro.Size = new System.Drawing.Size(533, 40);
lcLblSupportIntro.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
lcLblSupportIntro.TextSize = new System.Drawing.Size(0, 0);
lcLblSupportIntro.TextVisible = false;
// 
// lcBtnProxy
// 
lcBtnProxy.Control = btnProxy;
lcBtnProxy.Location = new System.Drawing.Point(137, 363);
lcBtnProxy.Name = "lcBtnProxy";
lcBtnProxy.Size = new System.Drawing.Size(89, 27);
lcBtnProxy.TextSize = new System.Drawing.Size(0, 0);
lcBtnProxy.TextVisible = false;
// 
// lcUxActivationView
// 
lcUxActivationView.Control = uxActivationView;
lcUxActivationView.Location = new System.Drawing.Point(0, 142);
lcUxActivationView.Name = "lcUxActivationView";
lcUxActivationView.Size = new System.Drawing.Size(454, 204);
lcUxActivationView.TextSize = new System.Drawing.Size(0, 0);
lcUxActivationView.TextVisible = false;
// 
// lcLblEnterKeyInstructions
// 
lcLblEnterKeyInstructions.Control = lblEnterKeyInstructions;
lcLblEnterKeyInstructions.Location = new System.Drawing.Point(0, 101);
lcLblEnterKeyInstructions.Name = "lcLblEnterKeyInstructions";
lcLblEnterKeyInstructions.Size = new System.Drawing.Size(533, 17);
lcLblEnterKeyInstructions.TextSize = new System.Drawing.Size(0, 0);
lcLblEnterKeyInstructions.TextVisible = false;
// 
// errorProvider
// 
errorProvider.ContainerControl = this;
// 
// emptySpaceItem11
// 
emptySpaceItem11.AllowHotTrack = false;
emptySpaceItem11.Location = new System.Drawing.Point(619, 0);
emptySpaceItem11.Name = "emptySpaceItem11";
emptySpaceItem11.Size = new System.Drawing.Size(10, 48);
emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
// 
// emptySpaceItem9
// 
emptySpaceItem9.AllowHotTrack = false;
emptySpaceItem9.Location = new System.Drawing.Point(0, 72);
emptySpaceItem9.Name = "emptySpaceItem9";
emptySpaceItem9.Size = new System.Drawing.Size(380, 10);
emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
// 
// emptySpaceItem10
// 
emptySpaceItem10.AllowHotTrack = false;
emptySpaceItem10.Location = new System.Drawing.Point(380, 72);
emptySpaceItem10.Name = "emptySpaceItem10";
emptySpaceItem10.Size = new System.Drawing.Size(236, 10);
emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
// 
// STActivationForm
// 
ttc.SetAllowHtmlText(this, ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("$this.AllowHtmlText"))));
resources.ApplyResources(this, "$this");
AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
ControlBox = false;
Controls.Add(pnlActivation);
FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
IconOptions.ShowIcon = false;
MaximizeBox = false;
MinimizeBox = false;
Name = "STActivationForm";
SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
((System.ComponentModel.ISupportInitialize)pnlActivation).EndInit();
pnlActivation.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)rbOffline.Properties).EndInit();
((System.ComponentModel.ISupportInitialize)rbOnline.Properties).EndInit();
((System.ComponentModel.ISupportInitialize)txtKey.Properties).EndInit();
((System.ComponentModel.ISupportInitialize)grpRoot).EndInit();
((System.ComponentModel.ISupportInitialize)lcLblIntro).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnHelp).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnCancel).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem4).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnApplyAll).EndInit();
((System.ComponentModel.ISupportInitialize)lcLblStatus).EndInit();
((System.ComponentModel.ISupportInitialize)lcTxtKey).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnAddKeyToList).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnRemoveKeyFromList).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnEditKey).EndInit();
((System.ComponentModel.ISupportInitialize)lcLblActivationMethod).EndInit();
((System.ComponentModel.ISupportInitialize)lcRbOnline).EndInit();
((System.ComponentModel.ISupportInitialize)lcRbOffline).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnCreateRequest).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnSelectRequestFile).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem1).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem2).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnChangeActivationType).EndInit();
((System.ComponentModel.ISupportInitialize)lcLblSupportIntro).EndInit();
((System.ComponentModel.ISupportInitialize)lcBtnProxy).EndInit();
((System.ComponentModel.ISupportInitialize)lcUxActivationView).EndInit();
((System.ComponentModel.ISupportInitialize)lcLblEnterKeyInstructions).EndInit();
((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem11).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem9).EndInit();
((System.ComponentModel.ISupportInitialize)emptySpaceItem10).EndInit();
ResumeLayout(false);
PerformLayout();

}

private STLabel lblStatus;
private STLabel lblIntro;
private STHelpButton btnHelp;
private STSimpleButton btnClose;
private STSimpleButton btnProxy;
private STLayoutControl pnlActivation;
private STLayoutControlGroup grpRoot;
private DevExpress.XtraLayout.LayoutControlItem lcLblIntro;
private DevExpress.XtraLayout.LayoutControlItem lcBtnHelp;
private DevExpress.XtraLayout.LayoutControlItem lcBtnCancel;
private DefaultToolTipController ttc;
private System.ComponentModel.IContainer components;
private STSimpleButton btnSelectRequestFile;
private STSimpleButton btnCreateRequest;
/// <summary>
/// Limited to 25 characters in the designer, matching the length UpdateControlsEnabledState
/// requires before Add is enabled.
/// </summary>
private STTextBox txtKey;
private STSimpleButton btnAddKeyToList;
private STSimpleButton btnApplyAll;
private STSimpleButton btnRemoveKeyFromList;
private DevExpress.XtraLayout.LayoutControlItem lcBtnApplyAll;
private DevExpress.XtraLayout.LayoutControlItem lcLblStatus;
private STLabel lblActivationMethod;
/// <summary>
/// Shows the malformed-key message beside txtKey; AddKeyToListFromUI clears it after a well-formed
/// key is added.
/// </summary>
private DXErrorProvider errorProvider;
private STRadioButton rbOffline;
private STRadioButton rbOnline;
private STSimpleButton btnEditKey;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
private DevExpress.XtraLayout.LayoutControlItem lcTxtKey;
private DevExpress.XtraLayout.LayoutControlItem lcBtnAddKeyToList;
private DevExpress.XtraLayout.LayoutControlItem lcBtnRemoveKeyFromList;
private DevExpress.XtraLayout.LayoutControlItem lcBtnEditKey;
private DevExpress.XtraLayout.LayoutControlItem lcLblActivationMethod;
private DevExpress.XtraLayout.LayoutControlItem lcRbOnline;
private DevExpress.XtraLayout.LayoutControlItem lcRbOffline;
private DevExpress.XtraLayout.LayoutControlItem lcBtnCreateRequest;
private DevExpress.XtraLayout.LayoutControlItem lcBtnSelectRequestFile;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
private STSimpleButton btnChangeActivationType;
private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
private DevExpress.XtraLayout.LayoutControlItem lcBtnChangeActivationType;
private DevExpress.XtraEditors.HyperlinkLabelControl lblSupportIntro;
private DevExpress.XtraLayout.LayoutControlItem lcLblSupportIntro;
private DevExpress.XtraLayout.LayoutControlItem lcBtnProxy;
/// <summary>
/// The key list whose Items drive activation, the paste duplicate check and the 100-item cap; its
/// SelectionChanged and RowCountChanged events are hooked in OnShownAsync.
/// </summary>
private STLicenseActivationView uxActivationView;
private DevExpress.XtraLayout.LayoutControlItem lcUxActivationView;
private STLabel lblEnterKeyInstructions;
private DevExpress.XtraLayout.LayoutControlItem lcLblEnterKeyInstructions;
#endregion
}
}
