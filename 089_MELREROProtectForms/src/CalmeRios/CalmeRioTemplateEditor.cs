/*
 * A dialog for editing one template details object. It has name and description boxes and a script
 * configuration control. Once the form is shown it loads the approved items; if there are none it
 * tells the user and closes, and otherwise it fills the controls from the template and enables the
 * panel. Save checks the name, the selected script and the execution type, copies every control
 * value into the template, and saves through a multi-user helper. The name and description
 * handlers also write into the template as the user types.
 */
namespace MELRERO.Protect.Forms.CalmeRios
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Threading.Tasks;
  using System.Windows.Forms;
  using DevExpress.Utils;
  using DevExpress.XtraLayout;
  using MELRERO.Core;
  using MELRERO.Data.Protect.PowerShell;
  using MELRERO.Protect.Forms.Workflow;
  using MELRERO.UI.Controllers.CalmeRios;
  using MELRERO.UI.UserControls;

  /// <summary>
  /// Defines the <see cref="CalmeRioTemplateEditor " /> form.
  /// </summary>
  public sealed class CalmeRioTemplateEditor : STForm
  {
    /// <summary>
    /// Contains the IT script object being edited.
    /// </summary>
    private readonly CalmeRioTemplateDetails _template;

    private IContainer components;
    private STSimpleButton btnCancel;
    private STSimpleButton btnSave;
    private STTextBox txtName;
    private STTextBox txtDescription;
    private ScriptConfiguration uxScriptConfiguration;
    private STLayoutControl pnlScriptTemplateEditor;
    private STLayoutControlGroup grpScriptTemplateEditor;
    private LayoutControlItem lcName;
    private LayoutControlItem lcDescription;
    private LayoutControlItem lcUxScriptConfiguration;
    private LayoutControlItem lcBtnCancel;
    private LayoutControlItem lcBtnSave;
    private EmptySpaceItem emptySpaceItem1;
    private STHelpButton btnHelp;
    private LayoutControlItem lcBtnHelp;

    /// <summary>
    /// Initializes a new instance of the <see cref="CalmeRioTemplateEditor "/> class.
    /// </summary>
    internal CalmeRioTemplateEditor(CalmeRioTemplateDetails details)
      : this()
    {
      // Only this constructor sets the template; LoadSettings and the save path read it, so the
      // form must be built through this overload before it is shown.
      _template = details;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CalmeRioTemplateEditor "/> class.
    /// </summary>
    public CalmeRioTemplateEditor()
    {
      InitializeComponent();
      // These limits match the Chop lengths applied when the text is copied into the template.
      txtName.MaxLength = 100;
      txtDescription.MaxLength = 400;
    }

    /// <summary>
    /// Set object resources.
    /// </summary>
    protected override void SetResources()
    {
      btnHelp.SetImage(SvgImages.Help);
      GetHelpProvider().Register(this, HelpTopicIds.ConfigureCALMERIOsTemplate);
    }

    /// <summary>
    /// Toggle the state of the UI while loading.
    /// Allows for calls to be made without updating the UI.
    /// </summary>
    /// <param name="enabled">Indicates the state that the UI will be set to.</param>
    protected override void ToggleUIWhileLoading(bool enabled)
    {
      // The panel holds every input and button, so disabling it blocks both editing and saving.
      pnlScriptTemplateEditor.Enabled = enabled;
    }

    /// <summary>
    /// Confirm that the object is ready to be saved.
    /// </summary>
    /// <param name="errorMessage">Return error messages for display.</param>
    /// <returns>True if object is ready for save otherwise returns false.</returns>
    protected override bool ValidForSave(out string errorMessage)
    {
      // The checks run in order and the first failure sets the message; a name of only spaces
      // counts as empty.
      if (string.IsNullOrWhiteSpace(txtName.Text))
      {
        errorMessage = FormResources.ANameMustBeEntered;
        return false;
      }

      if (uxScriptConfiguration.SelectedScript == null)
      {
        errorMessage = FormResources.MustSelectAScript;
        return false;
      }

      // None means no target type has been chosen yet.
      if (uxScriptConfiguration.ExecutionType == ScriptExecutionTypes.None)
      {
        errorMessage = FormResources.SelectTargetType;
        return false;
      }

      errorMessage = string.Empty;
      return true;
    }

    /// <summary>
    /// Carry out any actions required once the form has been shown.
    /// </summary>
    /// <returns>Task.</returns>
    protected override async Task OnShownAsync()
    {
      // ConfigureAwait(true) keeps the continuation on the UI thread, because the code that
      // follows touches controls and may close the form.
      var scripts = await CalmeRioController
        .FindAllApprovedAsync()
        .ConfigureAwait(true);

      if (scripts.Count > 0)
      {
        LoadSettings(scripts);
      }
      else
      {
        // With zero approved items there is nothing to pick, so the user is told and the form
        // closes without enabling the panel.
        _ = STMessageBox.ShowInformation(this, FormResources.CalmeRios, FormResources.NeedToApproveCalmeRios);
        this.Close();
        return;
      }

      // The panel is enabled only after the controls hold the template's values.
      ToggleUIWhileLoading(true);

      txtName.Focus();
    }

    /// <summary>
    /// Loads the scripts in the drop-down menu and finds the existing selected script, if any.
    /// Initializes the controls to the correct parameters.
    /// </summary>
    /// <param name="scripts">IT Scripts List.</param>
    private void LoadSettings(System.Collections.Generic.IReadOnlyList<CalmeRioItem> scripts)
    {
      // The configuration control gets both the template and the list so it can mark the script
      // the template already uses.
      uxScriptConfiguration.LoadSettings(_template, scripts);

      txtName.Text = _template.Name;
      // The handler is attached after the initial text is set, so loading the value does not write
      // it straight back into the template.
      txtName.TextChanged += TxtNameTextChanged;

      txtDescription.Text = _template.Description;
      txtDescription.TextChanged += TxtDescriptionTextChanged;
    }

    /// <summary>
    /// Handle click event of the btnCancel control.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnCancelClick(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Handle click event of the btnHelp control.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnHelpClick(object sender, EventArgs e)
    {
      HelpController.ShowHelp(HelpTopicIds.ConfigureCALMERIOsTemplate);
    }

    /// <summary>
    /// Handle Click event of the btnSave control.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arguments.</param>
    private void BtnSaveClick(object sender, EventArgs e)
    {
      // No field is copied into the template unless validation passes.
      if (ValidForSaveWithErrorMessage())
      {
        _template.ExecutionType = uxScriptConfiguration.ExecutionType;
        _template.Name = txtName.Text.Trim().Chop(100);
        _template.Description = txtDescription.Text.Trim().Chop(400);
        _template.MaximumThreadCount = uxScriptConfiguration.MaximumThreadCount;
        _template.ScriptId = uxScriptConfiguration.SelectedScript.UniqueId;
        // The parameters are stored on the template in serialized form rather than as the
        // control's collection.
        _template.Parameters = CalmeRioTemplatePresenter.SerializeParameters(uxScriptConfiguration.Parameters);
        _template.UseSsl = uxScriptConfiguration.UseSsl;
        _template.Port = uxScriptConfiguration.Port;
        // The form closes only when TrySave reports success; otherwise it stays open with the
        // edits still in the controls.
        if (MultiUserPresenter.TrySave(this, () => { _template.Save(); }, FormResources.CalmeRiosTemplateTitle, _template.Name))
        {
          Close();
        }
      }
    }

    /// <summary>
    /// Sets the description in the template.
    /// </summary>
    /// <param name="sender">The Text Box sending the event.</param>
    /// <param name="e">Event Argumnents.</param>
    private void TxtDescriptionTextChanged(object sender, EventArgs e)
    {
      // Trim runs before Chop, so "  notes  " is stored as "notes" and only the trimmed text
      // counts toward the 400 limit.
      _template.Description = txtDescription.Text.Trim().Chop(400);
    }

    /// <summary>
    /// Sets the name in the template.
    /// </summary>
    /// <param name="sender">The Text Box sending the event.</param>
    /// <param name="e">Event Argumnents.</param>
    private void TxtNameTextChanged(object sender, EventArgs e)
    {
      // Same Trim-then-Chop rule as the description, capped at 100 characters.
      _template.Name = txtName.Text.Trim().Chop(100);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components may be null, so it is disposed only when disposing managed resources and it
      // exists.
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for designer support.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(CalmeRioTemplateEditor));
      btnCancel = new STSimpleButton();
      pnlScriptTemplateEditor = new STLayoutControl();
      btnHelp = new STHelpButton();
      btnSave = new STSimpleButton();
      uxScriptConfiguration = new ScriptConfiguration();
      txtDescription = new STTextBox();
      txtName = new STTextBox();
      grpScriptTemplateEditor = new STLayoutControlGroup();
      lcName = new LayoutControlItem();
      lcDescription = new LayoutControlItem();
      lcUxScriptConfiguration = new LayoutControlItem();
      lcBtnCancel = new LayoutControlItem();
      lcBtnSave = new LayoutControlItem();
      emptySpaceItem1 = new EmptySpaceItem();
      lcBtnHelp = new LayoutControlItem();
      ((ISupportInitialize)pnlScriptTemplateEditor).BeginInit();
      pnlScriptTemplateEditor.SuspendLayout();
      ((ISupportInitialize)txtDescription.Properties).BeginInit();
      ((ISupportInitialize)txtName.Properties).BeginInit();
      ((ISupportInitialize)grpScriptTemplateEditor).BeginInit();
      ((ISupportInitialize)lcName).BeginInit();
      ((ISupportInitialize)lcDescription).BeginInit();
      ((ISupportInitialize)lcUxScriptConfiguration).BeginInit();
      ((ISupportInitialize)lcBtnCancel).BeginInit();
      ((ISupportInitialize)lcBtnSave).BeginInit();
      ((ISupportInitialize)emptySpaceItem1).BeginInit();
      ((ISupportInitialize)lcBtnHelp).BeginInit();
      SuspendLayout();

      // btnCancel
      btnCancel.AutoWidthInLayoutControl = true;
      btnCancel.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.Name = "btnCancel";
      btnCancel.StyleController = pnlScriptTemplateEditor;
      btnCancel.Click += BtnCancelClick;

      // pnlScriptTemplateEditor
      pnlScriptTemplateEditor.AllowCustomization = false;
      pnlScriptTemplateEditor.Controls.Add(btnHelp);
      pnlScriptTemplateEditor.Controls.Add(btnSave);
      pnlScriptTemplateEditor.Controls.Add(btnCancel);
      pnlScriptTemplateEditor.Controls.Add(uxScriptConfiguration);
      pnlScriptTemplateEditor.Controls.Add(txtDescription);
      pnlScriptTemplateEditor.Controls.Add(txtName);
      resources.ApplyResources(pnlScriptTemplateEditor, "pnlScriptTemplateEditor");
      pnlScriptTemplateEditor.Name = "pnlScriptTemplateEditor";
      pnlScriptTemplateEditor.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1085, 206, 250, 350);
      pnlScriptTemplateEditor.Root = grpScriptTemplateEditor;

      // btnHelp
      btnHelp.AllowFocus = false;
      resources.ApplyResources(btnHelp, "btnHelp");
      btnHelp.Name = "btnHelp";
      btnHelp.StyleController = pnlScriptTemplateEditor;
      btnHelp.Click += BtnHelpClick;

      // btnSave
      btnSave.AutoWidthInLayoutControl = true;
      resources.ApplyResources(btnSave, "btnSave");
      btnSave.Name = "btnSave";
      btnSave.StyleController = pnlScriptTemplateEditor;
      btnSave.Click += BtnSaveClick;

      // uxScriptConfiguration
      resources.ApplyResources(uxScriptConfiguration, "uxScriptConfiguration");
      uxScriptConfiguration.Name = "uxScriptConfiguration";

      // txtDescription
      resources.ApplyResources(txtDescription, "txtDescription");
      txtDescription.MaxLength = 400;
      txtDescription.Name = "txtDescription";
      txtDescription.Properties.MaxLength = 400;
      txtDescription.StyleController = pnlScriptTemplateEditor;
      txtDescription.UseSystemPasswordChar = false;

      // txtName
      resources.ApplyResources(txtName, "txtName");
      txtName.MaxLength = 100;
      txtName.Name = "txtName";
      txtName.Properties.MaxLength = 100;
      txtName.StyleController = pnlScriptTemplateEditor;
      txtName.UseSystemPasswordChar = false;

      // grpScriptTemplateEditor
      resources.ApplyResources(grpScriptTemplateEditor, "grpScriptTemplateEditor");
      grpScriptTemplateEditor.EnableIndentsWithoutBorders = DefaultBoolean.True;
      grpScriptTemplateEditor.GroupBordersVisible = false;
      grpScriptTemplateEditor.Items.AddRange(new BaseLayoutItem[]
      {
        lcName,
        lcDescription,
        lcUxScriptConfiguration,
        lcBtnCancel,
        lcBtnSave,
        emptySpaceItem1,
        lcBtnHelp,
      });
      grpScriptTemplateEditor.Name = "grpScriptTemplateEditor";
      grpScriptTemplateEditor.Size = new Size(587, 560);
      grpScriptTemplateEditor.TextVisible = false;

      // lcName
      lcName.ContentVertAlignment = VertAlignment.Center;
      lcName.Control = txtName;
      resources.ApplyResources(lcName, "lcName");
      lcName.Location = new Point(0, 0);
      lcName.Name = "lcName";
      lcName.Size = new Size(542, 24);
      lcName.TextSize = new Size(57, 13);

      // lcDescription
      lcDescription.ContentVertAlignment = VertAlignment.Center;
      lcDescription.Control = txtDescription;
      lcDescription.Location = new Point(0, 24);
      lcDescription.Name = "lcDescription";
      lcDescription.Size = new Size(542, 24);
      resources.ApplyResources(lcDescription, "lcDescription");
      lcDescription.TextSize = new Size(57, 13);

      // lcUxScriptConfiguration
      lcUxScriptConfiguration.Control = uxScriptConfiguration;
      lcUxScriptConfiguration.Location = new Point(0, 48);
      lcUxScriptConfiguration.Name = "lcUxScriptConfiguration";
      lcUxScriptConfiguration.Size = new Size(567, 465);
      lcUxScriptConfiguration.TextSize = new Size(0, 0);
      lcUxScriptConfiguration.TextVisible = false;

      // lcBtnCancel
      lcBtnCancel.Control = btnCancel;
      lcBtnCancel.Location = new Point(488, 513);
      lcBtnCancel.Name = "lcBtnCancel";
      lcBtnCancel.Size = new Size(79, 27);
      lcBtnCancel.TextSize = new Size(0, 0);
      lcBtnCancel.TextVisible = false;

      // lcBtnSave
      lcBtnSave.Control = btnSave;
      lcBtnSave.Location = new Point(409, 513);
      lcBtnSave.Name = "lcBtnSave";
      lcBtnSave.Size = new Size(79, 27);
      lcBtnSave.TextSize = new Size(0, 0);
      lcBtnSave.TextVisible = false;

      // emptySpaceItem1
      emptySpaceItem1.AllowHotTrack = false;
      emptySpaceItem1.Location = new Point(0, 513);
      emptySpaceItem1.Name = "emptySpaceItem1";
      emptySpaceItem1.Size = new Size(409, 27);
      emptySpaceItem1.TextSize = new Size(0, 0);

      // lcBtnHelp
      lcBtnHelp.ContentHorzAlignment = HorzAlignment.Far;
      lcBtnHelp.ContentVertAlignment = VertAlignment.Top;
      lcBtnHelp.Control = btnHelp;
      resources.ApplyResources(lcBtnHelp, "lcBtnHelp");
      lcBtnHelp.Location = new Point(542, 0);
      lcBtnHelp.Name = "lcBtnHelp";
      lcBtnHelp.Size = new Size(25, 48);
      lcBtnHelp.TextSize = new Size(0, 0);
      lcBtnHelp.TextVisible = false;

      // CalmeRioTemplateEditor
      AcceptButton = btnSave;
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      CancelButton = btnCancel;
      Controls.Add(pnlScriptTemplateEditor);
      IconOptions.ShowIcon = false;
      MinimizeBox = false;
      Name = "CalmeRioTemplateEditor";
      ShowInTaskbar = false;
      ((ISupportInitialize)pnlScriptTemplateEditor).EndInit();
      pnlScriptTemplateEditor.ResumeLayout(false);
      ((ISupportInitialize)txtDescription.Properties).EndInit();
      ((ISupportInitialize)txtName.Properties).EndInit();
      ((ISupportInitialize)grpScriptTemplateEditor).EndInit();
      ((ISupportInitialize)lcName).EndInit();
      ((ISupportInitialize)lcDescription).EndInit();
      ((ISupportInitialize)lcUxScriptConfiguration).EndInit();
      ((ISupportInitialize)lcBtnCancel).EndInit();
      ((ISupportInitialize)lcBtnSave).EndInit();
      ((ISupportInitialize)emptySpaceItem1).EndInit();
      ((ISupportInitialize)lcBtnHelp).EndInit();
      ResumeLayout(false);
    }
  }
}
