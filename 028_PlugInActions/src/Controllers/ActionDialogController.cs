/*
 * Wraps a modal ActionDialog for one plug-in action. The constructor sizes and labels the dialog
 * from the action and hooks up its help, button and closing events. AddPages then turns each page
 * into a tab, or into the header area for header pages, and selects the default tab. A page's view
 * is created the first time its tab is selected. Closing with OK validates the pages whose views
 * exist and then asks the plug-in, which can also veto tab changes. Dispose destroys the created
 * page views before it disposes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraTab;

using PlugInActions.HelpLinks;
using PlugInActions.Interfaces;
using PlugInActions.Views;


namespace PlugInActions.Controllers
{

  /// <summary>
  /// Controller object that handles the display of an action's properties.
  /// </summary>
  public class ActionDialogController : IDisposable
  {

    #region Constructors

    /// <summary>
    /// Creates a controller for the specified plug-in.
    /// </summary>
    /// <param name="plugInAction">
    /// The plug-in that this controller is working with.
    /// </param>
    public ActionDialogController(IPlugInAction plugInAction)
    {
      m_PlugInAction = plugInAction;
      m_ActionDialog = new ActionDialog();
      // SetDisplayItems reads the display options, caption, image and description from the
      // plug-in, so these must be ready before the controller is built.
      SetDisplayItems();
      RegisterEventHandlers();
    }

    ~ActionDialogController()
    {
      // The finalizer path only marks the object as disposed; the dialog and the page views are
      // released only through Dispose().
      Dispose(false);
    }

    #endregion

    #region IDisposable Methods


    /// <summary>
    /// Releases the dialog and the views of its pages.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets or sets the index of the default page to show when the
    /// action is initially displayed.
    /// </summary>
    public int DefaultPageIndex
    {
      set {
        // Raises a flag so that the page change AddPages causes when it selects this index is not
        // offered to the plug-in for cancelling.
        m_SettingDeafultPageIndex = true;
        m_DefaultPageIndex = value;
      }
      get {
        return m_DefaultPageIndex;
      }
    }

    /// <summary>
    /// Gets the window handle of the dialog.
    /// </summary>
    public IWin32Window DialogWindowHandle
    {
      get { return m_ActionDialog; }
    }


    /// <summary>
    /// Sets the read only status of the dialog OK button.
    /// </summary>
    public bool IsReadOnly
    {
      // Only OK is disabled, so Cancel still closes the dialog, and the page validation in
      // OnFormClosing is never reached.
      set { m_ActionDialog.ButtonOk.Enabled = !value; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Add the tab pages to the action dialog.
    /// </summary>
    /// <param name="pages">
    /// List of type IPlugInActionPage.
    /// </param>
    /// <param name="properties">
    /// Properties that are passed along to the tab pages.
    /// </param>
    public void AddPages(
      IList<IPlugInActionPage> pages,
      object                   properties)
    {
      // Clears any existing tabs, so a repeated call rebuilds the tab list instead of appending to
      // it.
      m_ActionDialog.TabControl.TabPages.Clear();

      m_ActionDialog.TabControl.Dock = DockStyle.Fill;
      m_ActionDialog.TabControl.Visible = true;

      foreach (IPlugInActionPage page in pages) {

        // Every page, header or tab, receives the same properties object before any view is
        // created.
        page.Properties = properties;

        // Header pages get no tab and don't count toward tab indices: with the pages [header,
        // general, builder], general becomes tab 0 and builder becomes tab 1.
        if (page is IHeaderPlugInAction headerPage)
        {
          ConfigureHeaderControl(headerPage);
          continue;
        }

        // Tag keeps the page so that the selection, closing and cleanup handlers can reach it from
        // the tab.
        var tabPage = new XtraTabPage()
        {
          TabStop = true,
          Text = page.PageName,
          BackColor = Color.Transparent,
          Tag = page,
          PageVisible = true
        };

        m_ActionDialog.TabControl.TabPages.Add(tabPage);

        if (page is IHiddenPlugInAction plugInAction)
        {
          // Each lambda captures this iteration's tabPage, so a hidden page toggles only its own
          // tab.
          plugInAction.ShowMe += (sender, e) =>
          {
            tabPage.PageVisible = true;
          };

          plugInAction.HideMe += (sender, e) =>
          {
            tabPage.PageVisible = false;
          };
        }
      }

      // The handlers are attached after all tabs exist, so selection changes caused by adding tabs
      // reach neither handler.
      m_ActionDialog.TabControl.SelectedPageChanged +=
        OnSelectedPageChanged;

      m_ActionDialog.TabControl.SelectedPageChanging +=
        OnSelectedPageChanging;

      // When this changes the selection, the handlers above create the chosen page's view; with
      // the default value 1, the second tab opens first.
      m_ActionDialog.TabControl.SelectedTabPageIndex = m_DefaultPageIndex;
    }

    /// <summary>
    /// Display the modal Action Properties dialog.
    /// </summary>
    public DialogResult ShowDialog(IWin32Window owner, bool isNewAction)
    {
      return m_ActionDialog.ShowDialog(owner);
    }

    /// <summary>
    /// Set the control to show the help button.
    /// </summary>
    public void ShowHelpButton()
    {
      m_ActionDialog.EnableHelp = true;
    }
    #endregion

    #region Private Methods

    private void CleanUpDialog()
    {
      // The handlers are detached before disposal and the field is nulled, so the controller keeps
      // no reference to the dialog.
      m_ActionDialog.HelpRequested -= m_ActionDialog_HelpRequested;
      m_ActionDialog.FormClosing -= OnFormClosing;
      m_ActionDialog.ButtonCancel.Click -= OnButtonCancelClick;
      m_ActionDialog.ButtonOk.Click -= OnButtonOkClick;
      m_ActionDialog.Dispose();
      m_ActionDialog = null;
    }

    private void CleanUpDialogPages()
    {
      // Validation cleanup runs for every validating tab, but DestroyView is called only for pages
      // whose view was created by a visit.
      foreach (XtraTabPage tabPage in m_ActionDialog.TabControl.TabPages) {
        if (tabPage.Tag is IValidPage)
        {
          ((IValidPage)tabPage.Tag).CleanUpValidation();
        }

        if (tabPage.Tag is IPlugInActionPage page)
        {
          if (page.View != null)
          {
            page.DestroyView();
          }
        }
      }
    }

    private void ConfigureHeaderControl(IHeaderPlugInAction headerPage)
    {
      // A header view is created at once rather than lazily, because no tab selection will ever
      // create it.
      headerPage.CreateView();
      headerPage.View.Dock = DockStyle.Fill;
      headerPage.View.Visible = true;

      m_ActionDialog.ExtraLayoutControl.Controls.Add(headerPage.View);
    }

    private void Dispose(bool disposing)
    {
      if (!m_Disposed) {
        if (disposing) {
          // Pages are cleaned first because they are reached through the dialog's tab control,
          // which CleanUpDialog disposes and nulls.
          CleanUpDialogPages();
          CleanUpDialog();
        }
      }

      // This is set on both paths, so any later Dispose call does nothing.
      m_Disposed = true;
    }

    private void m_ActionDialog_HelpRequested(
      object               sender,
      HelpEventArgs        hlpevent)
    {
      m_PlugInAction.HelpButtonClick(m_ActionDialog);
    }

    /// <summary>
    ///  Hand off the close reason.
    /// </summary>
    private void OnButtonCancelClick(
      object                               sender,
      EventArgs                            e)
    {
      // OnFormClosing reads this reason, so it relies on the button click running before the form
      // starts closing.
      m_FormCloseReasons = CloseReason.UserCancel;
    }

    /// <summary>
    ///  Hand off the close reason.
    /// </summary>
    private void OnButtonOkClick(
      object                               sender,
      EventArgs                            e)
    {
      m_FormCloseReasons = CloseReason.UserOK;
    }

    private void OnFormClosing(
      object                         sender,
      FormClosingEventArgs           e)
    {
      // Any close not started by OK, such as Cancel or the window's close box, goes through
      // without validation.
      if (m_FormCloseReasons != CloseReason.UserOK)
      {
        e.Cancel = false;
        return;
      }

      bool isPageInvalid = false;

      // Tabs are checked in order. The first page with a created view that fails Valid() is
      // brought to the front and ends the loop. Pages never visited have no view and are skipped.
      foreach (XtraTabPage tabPage in m_ActionDialog.TabControl.TabPages)
      {
        if (tabPage.Tag is IPlugInActionPage page)
        {
          if (page.View != null && tabPage.Tag is IValidPage testPage)
          {
            if (!testPage.Valid())
            {
              m_ActionDialog.TabControl.SelectedTabPage = tabPage;
              isPageInvalid = true;
              break;
            }
          }
        }
      }

      if (!isPageInvalid)
      {
        // The plug-in decides last: returning true keeps the dialog open even when every page is
        // valid.
        e.Cancel = m_PlugInAction.FormClosing(m_FormCloseReasons);
      }
      else
      {
        e.Cancel = true;
      }

      // The reason is reset so that a later close which skips the buttons is not taken for OK.
      m_FormCloseReasons = CloseReason.None;
    }

    /// <summary>
    /// Displays the view if necessary.
    /// </summary>
    private void OnSelectedPageChanged(
      object                               sender,
      TabPageChangedEventArgs              e)
    {

      // Tag holds the page set in AddPages, so its view is created on the first visit and reused
      // on later ones.
      m_CurrentView = (IPlugInActionPage)e.Page.Tag;

      if (m_CurrentView != null)
      {
        if (m_CurrentView.View == null)
        {
          m_CurrentView.CreateView();
          e.Page.Controls.Add(m_CurrentView.View);
          m_CurrentView.View.Dock = DockStyle.Fill;
          m_CurrentView.View.Visible = true;
        }
      }

      // Focus moves to the tab first and then into its view.
      e.Page.Select();

      if (m_CurrentView != null)
      {
        m_CurrentView.View.Select();
      }
    }

    /// <summary>
    /// Lets the plug-in action cancel the page change.
    /// </summary>
    private void OnSelectedPageChanging(
      object                               sender,
      TabPageChangingEventArgs             e)
    {
      if (m_SettingDeafultPageIndex)
      {
        m_SettingDeafultPageIndex = false;
        return;
      }
      // The index still refers to the page being left, so leaving the first tab is never offered
      // to the plug-in; m_CurrentView is the page shown last.
      if (m_ActionDialog.TabControl.SelectedTabPageIndex > 0)
      {
        e.Cancel = m_PlugInAction.TabPageChanging(m_CurrentView);
      }
    }

    private void RegisterEventHandlers()
    {
      m_ActionDialog.HelpRequested += m_ActionDialog_HelpRequested;
      m_ActionDialog.FormClosing += OnFormClosing;
      m_ActionDialog.ButtonCancel.Click += OnButtonCancelClick;
      m_ActionDialog.ButtonOk.Click += OnButtonOkClick;
    }

    private void SetDisplayItems()
    {
      m_ActionDialog.MinimumSize = m_PlugInAction.DisplayOptions.GetDialogSize();
      // The minimum size equals the starting size, so the dialog can grow but never shrink below
      // its first dimensions.
      m_ActionDialog.Size = m_PlugInAction.DisplayOptions.GetDialogSize();
      m_ActionDialog.TipVisible = m_PlugInAction.DisplayOptions.ShowExpandVarTip;
      m_ActionDialog.Text = m_PlugInAction.ActionCaption;
      m_ActionDialog.Icon = Icon.FromHandle(new Bitmap(m_PlugInAction.ActionImage).GetHicon()); ;
      m_ActionDialog.ActionLabel = m_PlugInAction.ActionDescription;
      m_ActionDialog.ShowMaximize = true;

      if (m_PlugInAction.ParentConsole == ParentConsole.ApplicationManager)
      {
        // The tip text is replaced only for ApplicationManager; other consoles keep the dialog's
        // own tip.
        m_ActionDialog._tipLabel.Text = AMResources.TipLabelText;
      }
    }

    private readonly IPlugInAction m_PlugInAction;
    private ActionDialog m_ActionDialog;
    private IPlugInActionPage m_CurrentView;
    private int m_DefaultPageIndex = 1;
    private bool m_Disposed;
    private CloseReason m_FormCloseReasons;
    private bool m_SettingDeafultPageIndex;


    #endregion

  }
}
