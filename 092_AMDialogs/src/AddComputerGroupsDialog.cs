/*
 * Shows a modal dialog that collects one computer group or organizational unit path and an
 * include-subitems flag. The constructor flags pick the OU or group wording and the add or edit
 * title; Load binds the checkbox and applies that text. The text box button opens a directory
 * group picker or a container browser, and the returned path is trimmed of its prefix before it is
 * shown. OK stores the trimmed text and closes with OK only when validation passes. In edit mode,
 * callers set ComputerGroupOrOU and IncludeSubitems before showing the dialog so Load can prefill
 * them, and read both back after OK.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AM.Language;
using CommonDialogs;
using DevExpress.XtraEditors;

namespace AM.Dialogs
{
  public class AddComputerGroupsDialog : XtraForm
  {
    /// <summary>
    /// Shared by F1 help and the help button, since both end in
    /// AddComputerGroupsDialog_HelpRequested.
    /// </summary>
    private const int helpId = 620;

    #region Private fields

    /// <summary>
    /// Both flags are fixed at construction and only read during Load and when the browse button is
    /// clicked.
    /// </summary>
    private readonly bool _editMode;
    private readonly bool _ouMode;

    /// <summary>
    /// Seeded by the caller for edit mode and overwritten on every OK click. It starts empty, so an
    /// untouched dialog fails the empty check in ValidateData.
    /// </summary>
    private string _computerGroupOrOU = string.Empty;
    private bool _includeSubitems;

    #endregion Private fields

    /// <summary>
    /// Form Designer
    /// </summary>
    private IContainer components;

    private CheckEdit checkIncludeSubGroups;
    private ButtonEdit textComputerGroup;
    private SimpleButton btnComputerGroupOK;
    private SimpleButton btnComputerGroupCancel;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
    private DevExpress.XtraLayout.LayoutControl pnlDialogLayout;
    private LabelControl labelExample;
    private LabelControl labelIntroText;
    private LabelControl labelComputerGroups;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem lcCheckIncludeSubGroups;
    private DevExpress.XtraLayout.LayoutControlItem lcTextComputerGroup;
    private DevExpress.XtraLayout.LayoutControlItem lcLabelIntroText;
    private DevExpress.XtraLayout.LayoutControlItem lcLabelComputerGroups;
    private DevExpress.XtraLayout.LayoutControlItem lcLabelExample;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnComputerGroupOK;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnComputerGroupCancel;
    private AM.Controls.HelpButton helpButton;
    private DevExpress.XtraLayout.LayoutControlItem lcHelpButton;

    #region Constructor

    public AddComputerGroupsDialog(bool editMode, bool ouMode)
    {
      _editMode = editMode;
      _ouMode = ouMode;
      InitializeComponent();
      // The help button raises this same event through OnHelpRequested, so one handler serves both
      // routes.
      HelpRequested += AddComputerGroupsDialog_HelpRequested;
    }

    #endregion Constructor

    private void AddComputerGroupsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      AM.Utilities.HelpController.ShowHelp(helpId);
      // Marking the event handled stops it from being passed on to a parent control.
      hlpevent.Handled = true;
    }

    #region Public properties

    public string ComputerGroupOrOU
    {
      get { return _computerGroupOrOU; }
      set { _computerGroupOrOU = value; }
    }

    public bool IncludeSubitems
    {
      get { return _includeSubitems; }
      set { _includeSubitems = value; }
    }

    #endregion Public properties

    /// <summary>
    /// The OU check comes first so the OU edit case is handled inside SetTextFieldsForOU. Non-OU
    /// add mode keeps the designer text unchanged.
    /// </summary>
    private void AddComputerGroupsDialog_Load(object sender, EventArgs e)
    {
      // set up the initial data for the Include subitems check box
      checkIncludeSubGroups.DataBindings.Add("Checked", this, "IncludeSubitems");

      if (_ouMode)
      {
        SetTextFieldsForOU();
      }
      else if (_editMode)
      {
        SetTextForComputerGroupsEditMode();
      }

      SetResources();
    }

    private void BrowseForComputerGroup()
    {
      try
      {
        using (UserPicker userPicker = new UserPicker())
        {
          userPicker.MultipleSelection = false;
          userPicker.GroupsChecked = true;
          userPicker.UsersChecked = false;
          // We disable built-in security principles because we can only perform
          // operations on objects that exist within a domain.  There's no local
          // AD in Windows.  This keeps a user from selecting a domain when it doesn't
          // make any sense.
          userPicker.BuiltinSecurityPrinciples = false;
          // On any result other than OK, the text box keeps its current value.
          if (userPicker.DoModal(this) == DialogResult.OK)
          {
            // MultipleSelection is false, so index 0 is the single chosen group.
            string adsPath = userPicker.SelectedUsers[0].AdsPath;
            // Trim off the server prefix and, more importantly, the domain name.  We want to
            // avoid overspecifying restrictions on these computer groups.  Overspecifying
            // restrictions can be problematic when one wants to search a domain which has
            // multiple DNS names.  (A common AD scenario.)
            // If for some reason we can't find the second '/' then just use the whole path.
            int startIndex = adsPath.IndexOf("\u002f\u002f", StringComparison.Ordinal);
            if (startIndex > 0)
            {
              startIndex += 2;
              startIndex = adsPath.IndexOf('/', startIndex);
            }
            if (startIndex > 0)
            {
              startIndex++;
              adsPath = adsPath.Substring(startIndex);
            }
            textComputerGroup.Text = adsPath;
          }
        }
      }
      catch (Exception ex)
      {
        // Failures from the picker are reported, and the dialog stays open with its text
        // unchanged.
        XtraMessageBox.Show(Phrase.ComputerDomainDirectoryBrowserErrorMessage(ex.Message), DialogResources.ErrorMessageBoxCaption);
      }
    }

    private void BrowseforOU()
    {
      string computerGroup = null;
      try
      {
        // A null or empty result means nothing was chosen, and the text is left as it was.
        computerGroup = BrowseForContainer.DoModal(Handle);
        if (!string.IsNullOrEmpty(computerGroup))
        {
          const string ldap = "LDAP://";
          if (computerGroup.StartsWith(ldap, StringComparison.OrdinalIgnoreCase))
          {
            computerGroup = computerGroup.Remove(0, ldap.Length);
          }
          textComputerGroup.Text = computerGroup;
        }
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message);
      }
    }

    private void btnComputerGroupOK_Click(object sender, EventArgs e)
    {
      // The trimmed text is stored before validation, so the property holds it even when
      // validation fails. Leaving DialogResult unset keeps the dialog open with the error shown.
      _computerGroupOrOU = textComputerGroup.Text.Trim();
      if (ValidateData())
      {
        DialogResult = DialogResult.OK;
      }
    }

    private void helpButton_Click(object sender, EventArgs e)
    {
      OnHelpRequested(new HelpEventArgs(System.Drawing.Point.Empty));
    }

    /// <summary>
    /// Prefills only a non-empty value set by the caller, and swaps the OK button caption.
    /// </summary>
    private void SetEditFields()
    {
      btnComputerGroupOK.Text = Phrase.ComputerGroupsDlgOK;
      if (!string.IsNullOrEmpty(_computerGroupOrOU))
      {
        textComputerGroup.Text = _computerGroupOrOU;
      }
    }

    private void SetResources()
    {
      helpButton.SetImage(DialogResources.Active_help_16);
    }

    /// <summary>
    /// Replaces every group-oriented caption, prompt and icon with OU wording. Edit mode is handled
    /// here because Load skips its else-if branch when _ouMode is set.
    /// </summary>
    private void SetTextFieldsForOU()
    {
      labelComputerGroups.Text = Phrase.ComputerGroupsDlgOULabel;
      checkIncludeSubGroups.Text = Phrase.ComputerGroupsDlgIncludeSubOUs;
      textComputerGroup.Properties.NullValuePrompt = Phrase.ComputerGroupsDlgOUNullText;
      labelIntroText.Text = Phrase.ComputerGroupsDlgOUIntroText;
      labelExample.Text = Phrase.ComputerGroupsDlgOUExampleText;
      Icon = DialogResources.Active_organisational_unit_16_ico;
      if (_editMode)
      {
        Text = Phrase.ComputerGroupsDlgEditOUTitle;
        SetEditFields();
      }
      else
      {
        Text = Phrase.ComputerGroupsDlgAddOUTitle;
      }
    }

    private void SetTextForComputerGroupsEditMode()
    {
      Text = Phrase.ComputerGroupsDlgEditTitle;
      SetEditFields();
    }

    /// <summary>
    /// The single editor button browses for an OU or a group, depending on the mode chosen at
    /// construction.
    /// </summary>
    private void textComputerGroup_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      if (_ouMode)
      {
        BrowseforOU();
        return;
      }

      BrowseForComputerGroup();
    }

    /// <summary>
    /// Returns false at the first failed rule and shows that rule's message on the text box. Rules
    /// are checked in order: non-empty, no unescaped '*', no unescaped + " &lt; &gt; ; /.
    /// </summary>
    private bool ValidateData()
    {
      // Check if text field is empty
      if (string.IsNullOrEmpty(_computerGroupOrOU))
      {
        errorProvider.SetError(textComputerGroup, Phrase.ComputerGroupsDlgEmptyError);
        return false;
      }

      // Check for a wildcard in the text field
      if (_computerGroupOrOU.Contains('*'))
      {
        // A star counts as escaped only when a backslash comes right before it. The first
        // unescaped star fails the check, including one at index 0. "a\*b" passes; "a*b" fails at
        // index 1.
        int starFoundAt = -1;
        starFoundAt = _computerGroupOrOU.IndexOf('*');
        bool validateSuccess = false;
        while (starFoundAt != -1)
        {
          // If the character before '*' is '\', then save the star, but continue looking;
          // else this is an error
          if (starFoundAt != 0)
          {
            if (_computerGroupOrOU[starFoundAt - 1] != '\\')
            {
              validateSuccess = true;
              break;
            }
          }
          else
          {
            validateSuccess = true;
            break;
          }

          // See if there are any more '*'s
          starFoundAt = _computerGroupOrOU.IndexOf('*', starFoundAt + 1);
        }

        if (validateSuccess)
        {
          errorProvider.SetError(textComputerGroup, Phrase.ComputerGroupsDlgCannotContainWildcardError);
          return false;
        }
      }

      // Check for unescaped +"<>;/ characters (these are not supported by CustomSearcher)
      if (_computerGroupOrOU.IndexOfAny(new[] { '+', '\"', '<', '>', ';', '/' }) != -1)
      {
        // The same escape rule applies as for '*': "CN=x\;y" passes, while "OU=a/b" fails at the
        // '/'.
        int specialFoundAt = 0;
        // Look for the character, reset our found position
        specialFoundAt = _computerGroupOrOU.IndexOfAny(new[] { '+', '\"', '<', '>', ';', '/' }, specialFoundAt);
        bool validateSuccess = false;
        while (specialFoundAt != -1)
        {
          // If the character before '+"<>;/' is '\', then save the special character, but continue looking;
          // else this is an error
          if (specialFoundAt != 0)
          {
            if (_computerGroupOrOU[specialFoundAt - 1] != '\\')
            {
              validateSuccess = true;
              break;
            }
          }
          else
          {
            validateSuccess = true;
            break;
          }
          // The search restarts one past the escaped character, so each later special character is
          // checked in turn.
          specialFoundAt = _computerGroupOrOU.IndexOfAny(new[] { '+', '\"', '<', '>', ';', '/' }, specialFoundAt + 1);
        }
        if (validateSuccess)
        {
          errorProvider.SetError(textComputerGroup, Phrase.ComputerGroupsDlgUnescapedInvalidCharsError);
          return false;
        }
      }

      return true;
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit dispose, not during finalization.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Private methods

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddComputerGroupsDialog));
            this.checkIncludeSubGroups = new DevExpress.XtraEditors.CheckEdit();
            this.pnlDialogLayout = new DevExpress.XtraLayout.LayoutControl();
            this.labelExample = new DevExpress.XtraEditors.LabelControl();
            this.labelIntroText = new DevExpress.XtraEditors.LabelControl();
            this.labelComputerGroups = new DevExpress.XtraEditors.LabelControl();
            this.textComputerGroup = new DevExpress.XtraEditors.ButtonEdit();
            this.btnComputerGroupOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnComputerGroupCancel = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcCheckIncludeSubGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcTextComputerGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelIntroText = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelComputerGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcLabelExample = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBtnComputerGroupOK = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBtnComputerGroupCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.helpButton = new AM.Controls.HelpButton();
            this.lcHelpButton = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeSubGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).BeginInit();
            this.pnlDialogLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textComputerGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIncludeSubGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTextComputerGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelIntroText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelComputerGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerGroupOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerGroupCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).BeginInit();
            this.SuspendLayout();
            // 
            // checkIncludeSubGroups
            // 
            resources.ApplyResources(this.checkIncludeSubGroups, "checkIncludeSubGroups");
            this.checkIncludeSubGroups.Name = "checkIncludeSubGroups";
            this.checkIncludeSubGroups.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.checkIncludeSubGroups.Properties.Caption = resources.GetString("checkIncludeSubGroups.Properties.Caption");
            this.checkIncludeSubGroups.StyleController = this.pnlDialogLayout;
            // 
            // pnlDialogLayout
            // 
            this.pnlDialogLayout.AllowCustomization = false;
            resources.ApplyResources(this.pnlDialogLayout, "pnlDialogLayout");
            this.pnlDialogLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.pnlDialogLayout.Controls.Add(this.helpButton);
            this.pnlDialogLayout.Controls.Add(this.labelExample);
            this.pnlDialogLayout.Controls.Add(this.labelIntroText);
            this.pnlDialogLayout.Controls.Add(this.labelComputerGroups);
            this.pnlDialogLayout.Controls.Add(this.checkIncludeSubGroups);
            this.pnlDialogLayout.Controls.Add(this.textComputerGroup);
            this.pnlDialogLayout.Controls.Add(this.btnComputerGroupOK);
            this.pnlDialogLayout.Controls.Add(this.btnComputerGroupCancel);
            this.pnlDialogLayout.Name = "pnlDialogLayout";
            this.pnlDialogLayout.Root = this.layoutControlGroup1;
            // 
            // labelExample
            // 
            this.labelExample.AllowHtmlString = true;
            resources.ApplyResources(this.labelExample, "labelExample");
            this.labelExample.Name = "labelExample";
            this.labelExample.StyleController = this.pnlDialogLayout;
            // 
            // labelIntroText
            // 
            resources.ApplyResources(this.labelIntroText, "labelIntroText");
            this.labelIntroText.Name = "labelIntroText";
            this.labelIntroText.StyleController = this.pnlDialogLayout;
            // 
            // labelComputerGroups
            // 
            this.labelComputerGroups.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelComputerGroups.Appearance.Font")));
            this.labelComputerGroups.Appearance.Options.UseFont = true;
            this.labelComputerGroups.Appearance.Options.UseTextOptions = true;
            this.labelComputerGroups.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelComputerGroups.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(this.labelComputerGroups, "labelComputerGroups");
            this.labelComputerGroups.Name = "labelComputerGroups";
            this.labelComputerGroups.StyleController = this.pnlDialogLayout;
            // 
            // textComputerGroup
            // 
            resources.ApplyResources(this.textComputerGroup, "textComputerGroup");
            this.textComputerGroup.Name = "textComputerGroup";
            this.textComputerGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textComputerGroup.Properties.NullValuePrompt = resources.GetString("textComputerGroup.Properties.NullValuePrompt");
            this.textComputerGroup.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textComputerGroup.Properties.NullValuePromptShowForEmptyValue")));
            this.textComputerGroup.StyleController = this.pnlDialogLayout;
            this.textComputerGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textComputerGroup_ButtonClick);
            // 
            // btnComputerGroupOK
            // 
            this.btnComputerGroupOK.AutoWidthInLayoutControl = true;
            resources.ApplyResources(this.btnComputerGroupOK, "btnComputerGroupOK");
            this.btnComputerGroupOK.Name = "btnComputerGroupOK";
            this.btnComputerGroupOK.StyleController = this.pnlDialogLayout;
            this.btnComputerGroupOK.Click += new System.EventHandler(this.btnComputerGroupOK_Click);
            // 
            // btnComputerGroupCancel
            // 
            this.btnComputerGroupCancel.AutoWidthInLayoutControl = true;
            this.btnComputerGroupCancel.CausesValidation = false;
            this.btnComputerGroupCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnComputerGroupCancel, "btnComputerGroupCancel");
            this.btnComputerGroupCancel.Name = "btnComputerGroupCancel";
            this.btnComputerGroupCancel.StyleController = this.pnlDialogLayout;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcCheckIncludeSubGroups,
            this.lcTextComputerGroup,
            this.lcLabelIntroText,
            this.lcLabelComputerGroups,
            this.lcLabelExample,
            this.emptySpaceItem1,
            this.lcBtnComputerGroupOK,
            this.lcBtnComputerGroupCancel,
            this.lcHelpButton});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(607, 158);
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.TextVisible = false;
            // 
            // lcCheckIncludeSubGroups
            // 
            this.lcCheckIncludeSubGroups.Control = this.checkIncludeSubGroups;
            this.lcCheckIncludeSubGroups.Location = new System.Drawing.Point(0, 71);
            this.lcCheckIncludeSubGroups.Name = "lcCheckIncludeSubGroups";
            this.lcCheckIncludeSubGroups.Size = new System.Drawing.Size(587, 23);
            this.lcCheckIncludeSubGroups.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcCheckIncludeSubGroups, "lcCheckIncludeSubGroups");
            this.lcCheckIncludeSubGroups.TextSize = new System.Drawing.Size(0, 0);
            this.lcCheckIncludeSubGroups.TextVisible = false;
            // 
            // lcTextComputerGroup
            // 
            this.lcTextComputerGroup.Control = this.textComputerGroup;
            this.lcTextComputerGroup.Location = new System.Drawing.Point(0, 47);
            this.lcTextComputerGroup.Name = "lcTextComputerGroup";
            this.lcTextComputerGroup.Size = new System.Drawing.Size(587, 24);
            this.lcTextComputerGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcTextComputerGroup, "lcTextComputerGroup");
            this.lcTextComputerGroup.TextSize = new System.Drawing.Size(0, 0);
            this.lcTextComputerGroup.TextVisible = false;
            // 
            // lcLabelIntroText
            // 
            this.lcLabelIntroText.Control = this.labelIntroText;
            this.lcLabelIntroText.Location = new System.Drawing.Point(0, 0);
            this.lcLabelIntroText.Name = "lcLabelIntroText";
            this.lcLabelIntroText.Size = new System.Drawing.Size(339, 28);
            this.lcLabelIntroText.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            resources.ApplyResources(this.lcLabelIntroText, "lcLabelIntroText");
            this.lcLabelIntroText.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelIntroText.TextVisible = false;
            // 
            // lcLabelComputerGroups
            // 
            this.lcLabelComputerGroups.Control = this.labelComputerGroups;
            this.lcLabelComputerGroups.Location = new System.Drawing.Point(0, 28);
            this.lcLabelComputerGroups.Name = "lcLabelComputerGroups";
            this.lcLabelComputerGroups.Size = new System.Drawing.Size(587, 19);
            resources.ApplyResources(this.lcLabelComputerGroups, "lcLabelComputerGroups");
            this.lcLabelComputerGroups.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelComputerGroups.TextVisible = false;
            // 
            // lcLabelExample
            // 
            this.lcLabelExample.Control = this.labelExample;
            this.lcLabelExample.Location = new System.Drawing.Point(0, 94);
            this.lcLabelExample.Name = "lcLabelExample";
            this.lcLabelExample.Size = new System.Drawing.Size(587, 17);
            this.lcLabelExample.Spacing = new DevExpress.XtraLayout.Utils.Padding(11, 0, 0, 0);
            resources.ApplyResources(this.lcLabelExample, "lcLabelExample");
            this.lcLabelExample.TextSize = new System.Drawing.Size(0, 0);
            this.lcLabelExample.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 111);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(429, 27);
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // lcBtnComputerGroupOK
            // 
            this.lcBtnComputerGroupOK.Control = this.btnComputerGroupOK;
            this.lcBtnComputerGroupOK.Location = new System.Drawing.Point(429, 111);
            this.lcBtnComputerGroupOK.Name = "lcBtnComputerGroupOK";
            this.lcBtnComputerGroupOK.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcBtnComputerGroupOK, "lcBtnComputerGroupOK");
            this.lcBtnComputerGroupOK.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnComputerGroupOK.TextVisible = false;
            // 
            // lcBtnComputerGroupCancel
            // 
            this.lcBtnComputerGroupCancel.Control = this.btnComputerGroupCancel;
            this.lcBtnComputerGroupCancel.Location = new System.Drawing.Point(508, 111);
            this.lcBtnComputerGroupCancel.Name = "lcBtnComputerGroupCancel";
            this.lcBtnComputerGroupCancel.Size = new System.Drawing.Size(79, 27);
            resources.ApplyResources(this.lcBtnComputerGroupCancel, "lcBtnComputerGroupCancel");
            this.lcBtnComputerGroupCancel.TextSize = new System.Drawing.Size(0, 0);
            this.lcBtnComputerGroupCancel.TextVisible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.StyleController = this.pnlDialogLayout;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // lcHelpButton
            // 
            this.lcHelpButton.Control = this.helpButton;
            this.lcHelpButton.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.lcHelpButton.Location = new System.Drawing.Point(339, 0);
            this.lcHelpButton.Name = "lcHelpButton";
            this.lcHelpButton.Size = new System.Drawing.Size(248, 28);
            resources.ApplyResources(this.lcHelpButton, "lcHelpButton");
            this.lcHelpButton.TextSize = new System.Drawing.Size(0, 0);
            this.lcHelpButton.TextVisible = false;
            // 
            // AddComputerGroupsDialog
            // 
            this.AcceptButton = this.btnComputerGroupOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnComputerGroupCancel;
            this.Controls.Add(this.pnlDialogLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::AM.Dialogs.DialogResources.Active_computer_group_16;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddComputerGroupsDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.AddComputerGroupsDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeSubGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDialogLayout)).EndInit();
            this.pnlDialogLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textComputerGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcCheckIncludeSubGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcTextComputerGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelIntroText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelComputerGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcLabelExample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerGroupOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBtnComputerGroupCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcHelpButton)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion Windows Form Designer generated code

    #endregion Private methods
  }
}
