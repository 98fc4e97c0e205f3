/*
 * Lets the user pick an application control configuration and then either a specific version of it
 * or the "always use latest" option, and passes its button clicks and configuration changes on to
 * the owning form as internal events. Bind fills both lists and sets the selection, the checkbox
 * and which controls are enabled; the read-only properties then report the user's choice. Bind and
 * the checkbox handler keep Edit enabled only while "always use latest" is checked, and keep View
 * and the version list enabled only while it is unchecked.
 */
namespace MELRERO.Protect.Forms.AgentPolicy.ApplicationControl {
  using System;
  using System.Collections.Generic;
  using MELRERO.UI.Controllers;
  using MELRERO.UI.Controllers.Configuration;
  using MELRERO.UI.UserControls;

  public sealed class ACConfigurationChooser : STUserControl {
    private System.ComponentModel.IContainer components;
    private STSimpleButton btnNew;
    private STSimpleButton btnEdit;
    private STComboBox cboConfig;
    private STLayoutControl pnlPart;
    private STLayoutControlGroup grpRoot;
    private DevExpress.XtraLayout.LayoutControlItem lcCboConfig;
    private DevExpress.XtraLayout.LayoutControlItem lcNew;
    private DevExpress.XtraLayout.LayoutControlItem lcEdit;
    private STComboBox cboVersion;
    private STCheckBox stCheckBoxAlwaysUseLatest;
    private STLabel stLabelSelectVersion;
    private DevExpress.XtraLayout.LayoutControlItem lcLblSelectVersion;
    private DevExpress.XtraLayout.LayoutControlItem lcCheckBoxAlwaysUseLatest;
    private DevExpress.XtraLayout.LayoutControlItem lcCboVersion;
    private STSimpleButton btnView;
    private DevExpress.XtraLayout.LayoutControlItem lcBtnView;

    public ACConfigurationChooser() {
      InitializeComponent();
      btnEdit.Click      += BtnEditClick;
      btnNew.Click       += BtnNewClick;
      btnView.Click      += BtnView_Click;
      cboConfig.EnabledChanged += CboConfigEnabledChanged;
      cboConfig.SelectedIndexChanged += CboConfigSelectedIndexChanged;

      stCheckBoxAlwaysUseLatest.CheckedChanged += StCheckBoxAlwaysUseLatest_CheckedChanged;
    }

    /// <summary>
    /// Each event has this control as its sender, except SelectedConfigurationChanged, whose sender
    /// is the newly selected list item, which may be null.
    /// </summary>
    internal event EventHandler EditClicked;
    internal event EventHandler NewClicked;
    internal event EventHandler SelectedConfigurationChanged;
    internal event EventHandler ViewClicked;


    /// <summary>
    /// Null means "always use latest" or that no version is selected; otherwise it is the id of the
    /// version selected in the version list.
    /// </summary>
    internal int? AcConfigurationVersionId {
      get {
        if (stCheckBoxAlwaysUseLatest.Checked) {
          return null;
        }
        // For example, with the box unchecked and a selected item whose version Id is 7, this
        // gives 7; with the box unchecked and nothing selected, it also gives null.
        return (cboVersion.SelectedItem as ACConfigurationVersionListItem)?.Version.Id;
      }
    }

    internal MELRERO.Data.Protect.Policies.ApplicationControl.ACConfiguration SelectedConfiguration {
      get {
        return (cboConfig.SelectedItem as ConfigurationListItem)?.Configuration;
      }
    }

    internal bool AlwaysUseLatest {
      get { return stCheckBoxAlwaysUseLatest.Checked; }
    }

    protected override void SetResources() {
      lcCboConfig.Text = FormResources.ApplicationControlConfiguration;
    }

    /// <summary>
    /// A null list leaves that combo's items and selection as they were. A selected id that matches
    /// no item leaves the selection as Fill left it.
    /// </summary>
    internal void Bind(IReadOnlyList<ConfigurationListItem> configurationList, Guid? selectedConfigurationId,
                       IReadOnlyList<ACConfigurationVersionListItem> versionList, int? selectedVersionId) {
      Send(() => {
        // The handler is detached while items are loaded and the first selection is set, so that
        // doing so does not raise SelectedConfigurationChanged. It is attached again at the end of
        // the body.
        cboConfig.SelectedIndexChanged -= CboConfigSelectedIndexChanged;
        if (configurationList != null) {
          cboConfig.Fill(configurationList);
          foreach (var item in cboConfig.Items) {
            var config = item as ConfigurationListItem;
            if (config.Configuration.Uid == selectedConfigurationId) {
              cboConfig.SelectedItem = item;
              break;
            }
          }
        }
        if (versionList != null) {
          cboVersion.Fill(versionList);
          foreach (var item in cboVersion.Items) {
            var version = item as ACConfigurationVersionListItem;
            if (version.Version.Id == selectedVersionId) {
              cboVersion.SelectedItem = item;
              break;
            }
          }
        }
        // Setting Checked fires the checkbox handler, which sets enablement from the checkbox
        // alone. The lines after this one run later, so they override that with the item-count and
        // selection checks.
        stCheckBoxAlwaysUseLatest.Checked = selectedVersionId == null;
        // For example, three configurations with no selection (SelectedIndex -1) disable both the
        // configuration list and Edit.
        bool canEditSelect = cboConfig.ItemCount > 0 && cboConfig.SelectedIndex > -1;
        btnEdit.Enabled    = canEditSelect && stCheckBoxAlwaysUseLatest.Checked;
        cboConfig.Enabled  = canEditSelect;
        bool canViewSelect = cboVersion.ItemCount > 0 && cboVersion.SelectedIndex > -1;
        btnView.Enabled    = canViewSelect && !stCheckBoxAlwaysUseLatest.Checked;
        cboVersion.Enabled = canViewSelect && !stCheckBoxAlwaysUseLatest.Checked;
        cboConfig.SelectedIndexChanged += CboConfigSelectedIndexChanged;
      });
    }

    void BtnEditClick(object sender, EventArgs e) {
      EditClicked?.Invoke(this, e);
    }

    void BtnNewClick(object sender, EventArgs e) {
      NewClicked?.Invoke(this, e);
    }

    private void BtnView_Click(object sender, EventArgs e) {
      ViewClicked?.Invoke(this, e);
    }

    void CboConfigEnabledChanged(object sender, EventArgs e) {
      cboConfig.FindBestSelectedItem();
    }

    /// <summary>
    /// This runs only for user-driven changes, because Bind detaches it while it fills the list.
    /// </summary>
    void CboConfigSelectedIndexChanged(object sender, EventArgs e) {
      // Skipping in design mode keeps the designer from raising the event.
      if (IsActuallyDesignMode()) {
        return;
      }
      SelectedConfigurationChanged?.Invoke(cboConfig.SelectedItem, e);
    }

    private void StCheckBoxAlwaysUseLatest_CheckedChanged(object sender, EventArgs e) {
      cboVersion.Enabled = !stCheckBoxAlwaysUseLatest.Checked;
      btnView.Enabled    = !stCheckBoxAlwaysUseLatest.Checked;
      btnEdit.Enabled    = stCheckBoxAlwaysUseLatest.Checked;
      // Checking the box also moves the version list back to its first item.
      if (stCheckBoxAlwaysUseLatest.Checked) {
        cboVersion.SelectedIndex = 0;
      }
    }

    protected override void Dispose(bool disposing) {
      // The configuration list's items are disposed whatever the value of disposing; the container
      // is disposed only on explicit disposal.
      cboConfig.DisposeItems();
      if (disposing && components != null) { components.Dispose(); }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(ACConfigurationChooser));
      btnNew                    = new STSimpleButton();
      pnlPart                   = new STLayoutControl();
      btnView                   = new STSimpleButton();
      cboVersion                = new STComboBox();
      stCheckBoxAlwaysUseLatest = new STCheckBox();
      stLabelSelectVersion      = new STLabel();
      btnEdit                   = new STSimpleButton();
      cboConfig                 = new STComboBox();
      grpRoot                   = new STLayoutControlGroup();
      lcCboConfig               = new DevExpress.XtraLayout.LayoutControlItem();
      lcLblSelectVersion        = new DevExpress.XtraLayout.LayoutControlItem();
      lcCboVersion              = new DevExpress.XtraLayout.LayoutControlItem();
      lcNew                     = new DevExpress.XtraLayout.LayoutControlItem();
      lcEdit                    = new DevExpress.XtraLayout.LayoutControlItem();
      lcCheckBoxAlwaysUseLatest = new DevExpress.XtraLayout.LayoutControlItem();
      lcBtnView                 = new DevExpress.XtraLayout.LayoutControlItem();
      ((System.ComponentModel.ISupportInitialize)pnlPart).BeginInit();
      pnlPart.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)cboVersion.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)stCheckBoxAlwaysUseLatest.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)cboConfig.Properties).BeginInit();
      ((System.ComponentModel.ISupportInitialize)grpRoot).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcCboConfig).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcLblSelectVersion).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcCboVersion).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcNew).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcEdit).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcCheckBoxAlwaysUseLatest).BeginInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnView).BeginInit();
      SuspendLayout();
      // btnNew
      btnNew.AutoWidthInLayoutControl = true;
      resources.ApplyResources(btnNew, "btnNew");
      btnNew.Name            = "btnNew";
      btnNew.StyleController = pnlPart;
      // pnlPart
      pnlPart.AllowCustomization = false;
      pnlPart.Controls.Add(btnView);
      pnlPart.Controls.Add(cboVersion);
      pnlPart.Controls.Add(stCheckBoxAlwaysUseLatest);
      pnlPart.Controls.Add(stLabelSelectVersion);
      pnlPart.Controls.Add(btnEdit);
      pnlPart.Controls.Add(btnNew);
      pnlPart.Controls.Add(cboConfig);
      resources.ApplyResources(pnlPart, "pnlPart");
      pnlPart.Name = "pnlPart";
      pnlPart.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1013, 157, 250, 350);
      pnlPart.OptionsView.AutoSizeInLayoutControl        = DevExpress.XtraLayout.AutoSizeModes.ResizeToMinSize;
      pnlPart.OptionsView.FitControlsToDisplayAreaHeight = false;
      pnlPart.Root = grpRoot;
      // btnView
      resources.ApplyResources(btnView, "btnView");
      btnView.AutoWidthInLayoutControl = true;
      btnView.Name            = "btnView";
      btnView.StyleController = pnlPart;
      // cboVersion
      resources.ApplyResources(cboVersion, "cboVersion");
      cboVersion.Name = "cboVersion";
      cboVersion.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      cboVersion.Properties.Buttons.AddRange(new[] {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cboVersion.Properties.Buttons"))
      });
      cboVersion.Properties.PopupSizeable = true;
      cboVersion.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cboVersion.StyleController          = pnlPart;
      // stCheckBoxAlwaysUseLatest
      stCheckBoxAlwaysUseLatest.AutoSizeInLayoutControl = true;
      resources.ApplyResources(stCheckBoxAlwaysUseLatest, "stCheckBoxAlwaysUseLatest");
      stCheckBoxAlwaysUseLatest.Name = "stCheckBoxAlwaysUseLatest";
      stCheckBoxAlwaysUseLatest.Properties.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
      stCheckBoxAlwaysUseLatest.Properties.Caption        = resources.GetString("stCheckBoxAlwaysUseLatest.Properties.Caption");
      stCheckBoxAlwaysUseLatest.StyleController           = pnlPart;
      // stLabelSelectVersion
      stLabelSelectVersion.Appearance.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("stLabelSelectVersion.Appearance.FontStyleDelta");
      stLabelSelectVersion.Appearance.Options.UseFont = true;
      resources.ApplyResources(stLabelSelectVersion, "stLabelSelectVersion");
      stLabelSelectVersion.Name            = "stLabelSelectVersion";
      stLabelSelectVersion.StyleController = pnlPart;
      // btnEdit
      btnEdit.AutoWidthInLayoutControl = true;
      resources.ApplyResources(btnEdit, "btnEdit");
      btnEdit.Name            = "btnEdit";
      btnEdit.StyleController = pnlPart;
      // cboConfig
      resources.ApplyResources(cboConfig, "cboConfig");
      cboConfig.Name = "cboConfig";
      cboConfig.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      cboConfig.Properties.Buttons.AddRange(new[] {
        new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cboConfig.Properties.Buttons"))
      });
      cboConfig.Properties.PopupFormMinSize = new System.Drawing.Size(274, 40);
      cboConfig.Properties.TextEditStyle    = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      cboConfig.StyleController             = pnlPart;
      // grpRoot
      resources.ApplyResources(grpRoot, "grpRoot");
      grpRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      grpRoot.GroupBordersVisible         = false;
      grpRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        lcCboConfig, lcLblSelectVersion, lcCboVersion, lcNew, lcEdit, lcCheckBoxAlwaysUseLatest, lcBtnView
      });
      grpRoot.Name        = "grpRoot";
      grpRoot.Padding     = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      grpRoot.Size        = new System.Drawing.Size(598, 123);
      grpRoot.TextVisible = false;
      // lcCboConfig
      lcCboConfig.AppearanceItemCaption.FontStyleDelta = (System.Drawing.FontStyle)resources.GetObject("lcCboConfig.AppearanceItemCaption.FontStyleDelta");
      lcCboConfig.AppearanceItemCaption.Options.UseFont        = true;
      lcCboConfig.AppearanceItemCaption.Options.UseTextOptions = true;
      lcCboConfig.AppearanceItemCaption.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.None;
      lcCboConfig.Control = cboConfig;
      resources.ApplyResources(lcCboConfig, "lcCboConfig");
      lcCboConfig.Location     = new System.Drawing.Point(0, 0);
      lcCboConfig.Name         = "lcCboConfig";
      lcCboConfig.Size         = new System.Drawing.Size(440, 40);
      lcCboConfig.TextLocation = DevExpress.Utils.Locations.Top;
      lcCboConfig.TextSize     = new System.Drawing.Size(3, 13);
      // lcLblSelectVersion
      lcLblSelectVersion.Control     = stLabelSelectVersion;
      lcLblSelectVersion.Location    = new System.Drawing.Point(0, 40);
      lcLblSelectVersion.Name        = "lcLblSelectVersion";
      lcLblSelectVersion.Size        = new System.Drawing.Size(598, 32);
      lcLblSelectVersion.Spacing     = new DevExpress.XtraLayout.Utils.Padding(0, 0, 15, 0);
      lcLblSelectVersion.TextSize    = new System.Drawing.Size(0, 0);
      lcLblSelectVersion.TextVisible = false;
      // lcCboVersion
      lcCboVersion.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcCboVersion.Control = cboVersion;
      resources.ApplyResources(lcCboVersion, "lcCboVersion");
      lcCboVersion.Location    = new System.Drawing.Point(0, 96);
      lcCboVersion.Name        = "lcCboVersion";
      lcCboVersion.Size        = new System.Drawing.Size(519, 27);
      lcCboVersion.TextSize    = new System.Drawing.Size(0, 0);
      lcCboVersion.TextVisible = false;
      // lcNew
      lcNew.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcNew.Control = btnNew;
      resources.ApplyResources(lcNew, "lcNew");
      lcNew.Location    = new System.Drawing.Point(440, 0);
      lcNew.Name        = "lcNew";
      lcNew.Size        = new System.Drawing.Size(79, 40);
      lcNew.TextSize    = new System.Drawing.Size(0, 0);
      lcNew.TextVisible = false;
      // lcEdit
      lcEdit.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcEdit.Control = btnEdit;
      resources.ApplyResources(lcEdit, "lcEdit");
      lcEdit.Location    = new System.Drawing.Point(519, 0);
      lcEdit.Name        = "lcEdit";
      lcEdit.Size        = new System.Drawing.Size(79, 40);
      lcEdit.TextSize    = new System.Drawing.Size(0, 0);
      lcEdit.TextVisible = false;
      // lcCheckBoxAlwaysUseLatest
      lcCheckBoxAlwaysUseLatest.Control     = stCheckBoxAlwaysUseLatest;
      lcCheckBoxAlwaysUseLatest.Location    = new System.Drawing.Point(0, 72);
      lcCheckBoxAlwaysUseLatest.Name        = "lcCheckBoxAlwaysUseLatest";
      lcCheckBoxAlwaysUseLatest.Size        = new System.Drawing.Size(598, 24);
      lcCheckBoxAlwaysUseLatest.TextSize    = new System.Drawing.Size(0, 0);
      lcCheckBoxAlwaysUseLatest.TextVisible = false;
      // lcBtnView
      lcBtnView.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
      lcBtnView.Control = btnView;
      resources.ApplyResources(lcBtnView, "lcBtnView");
      lcBtnView.Location    = new System.Drawing.Point(519, 96);
      lcBtnView.Name        = "lcBtnView";
      lcBtnView.Size        = new System.Drawing.Size(79, 27);
      lcBtnView.TextSize    = new System.Drawing.Size(0, 0);
      lcBtnView.TextVisible = false;
      // ACConfigurationChooser
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(pnlPart);
      Name = "ACConfigurationChooser";
      ((System.ComponentModel.ISupportInitialize)pnlPart).EndInit();
      pnlPart.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)cboVersion.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)stCheckBoxAlwaysUseLatest.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)cboConfig.Properties).EndInit();
      ((System.ComponentModel.ISupportInitialize)grpRoot).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcCboConfig).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcLblSelectVersion).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcCboVersion).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcNew).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcEdit).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcCheckBoxAlwaysUseLatest).EndInit();
      ((System.ComponentModel.ISupportInitialize)lcBtnView).EndInit();
      ResumeLayout(false);
    }
  }  
}
