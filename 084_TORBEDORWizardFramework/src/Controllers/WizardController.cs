/*
 * Runs a modal WinForms wizard over an ordered list of page objects. ShowWizard builds the view,
 * wires its Back, Next, Cancel and Ok buttons, shows the first added page and blocks in ShowDialog
 * until the dialog closes. SetPage swaps the active page: it detaches the old page's events,
 * disposes it, clears the panel, then creates and docks the new page's control. Next picks the
 * following page by the page's NextPageIndex type or by list order and records it in a navigation
 * history. Each history item raises NavigateToEventHandler, which OnNavigateToEventHandler turns
 * back into a SetPage call. Page busy and validity events toggle the buttons' enabled state.
 */
namespace AM.WizardFramework.Controllers;

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AM.WizardFramework.Interfaces;
using UIFramework.Controllers;
using Views;

public class WizardController : IDisposable {
    /// <summary>
    /// Insertion order is the default page order, and index 0 is the page ShowWizard opens with.
    /// </summary>
    private readonly IList<IWizardPage> m_Pages = new List<IWizardPage>();
    private IWizardPage m_CurrentPageController;
    /// <summary>
    /// Kept so that UpdateTitles can fall back to the wizard-level header when a page supplies an
    /// empty title.
    /// </summary>
    private string m_headerSubtitle = string.Empty;
    private string m_HeaderTitle = string.Empty;
    private bool m_Disposed;

    #region Private

    /// <summary>
    /// Stays null until the first Next click and is then sized to the page count.
    /// </summary>
    private NavigationController<IWizardPage, IWizardPage> m_NavigationHistory;
    private Wizard m_View;

    #endregion

    #region Construction and Destruction

    ~WizardController() {
        Dispose(false);
    }

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
    #region Public Methods

    public void AddPage(IWizardPage page) {
        m_Pages.Add(page);
    }

    /// <summary>
    /// Matches the exact runtime type only, so subclasses do not match; returns the first match or
    /// null.
    /// </summary>
    public IWizardPage FindPageObject(Type pageType) {
        foreach (var page in m_Pages) {
            if (page.GetType()
                .Equals(pageType))
            {
                return page;
            }
        }
        return null;
    }

    public DialogResult ShowWizard(string wizardTitle, string headerTitle, string headerSubtitle) {
        m_View = new Wizard {
            Text = wizardTitle
        };
        AddHeaderData(headerTitle, headerSubtitle);
        RegisterNotifications();
        // Reads m_Pages[0], so at least one AddPage call must come first or the list indexer
        // throws.
        SetPage(m_Pages[0]); // initial page
        // Back starts disabled because no history exists yet.
        m_View.ButtonBack.Enabled = false;
        return m_View.ShowDialog();
    }

    #endregion
    #region Control notifications

    private void AddHeaderData(string title, string subTitle) {
        // The chained assignments both show the text and keep it as the fallback header.
        m_HeaderTitle = m_View.TitleControl.Text = title;
        m_headerSubtitle = m_View.SubtitleControl.Text = subTitle;
    }

    private void BackButton_Click(object sender, EventArgs e) {
        m_CurrentPageController.BackButtonClick();
        m_NavigationHistory.NavigateBack(this, new EventArgs());
    }

    private void CancelButton_Click(object sender, EventArgs e) {
        m_CurrentPageController.CancelButtonClick();
    }

    /// <summary>
    /// The finalizer path passes false and so leaves the view untouched; m_Disposed is set either
    /// way.
    /// </summary>
    private void Dispose(bool disposing) {
        if (!m_Disposed) {
            if (disposing && m_View is not null) {
                UnRegisterNotifications();
                m_View.Dispose();
                m_View = null;
            }
        }
        m_Disposed = true;
    }

    /// <summary>
    /// With pages A, B and C and A current, a null NextPageIndex gives 0 + 1 = 1 (B), while
    /// NextPageIndex typeof(C) gives 2.
    /// </summary>
    private int GetNextPageIndex() {
        return m_CurrentPageController.NextPageIndex != null
            ? m_Pages.IndexOf(FindPageObject(m_CurrentPageController.NextPageIndex))
            : m_Pages.IndexOf(m_CurrentPageController) + 1;
    }

    private void NextButton_Click(object sender, EventArgs e) {
        m_CurrentPageController.NextButtonClick();
        // The first Next records the starting page as the first history item, so Back can return
        // to it. It also lets the history drive Back's enabled state.
        if (m_NavigationHistory is null) {
            m_NavigationHistory = new NavigationController<IWizardPage, IWizardPage>(m_Pages.Count);
            var navigateTo = new NavigateTo<IWizardPage, IWizardPage>(m_CurrentPageController, m_CurrentPageController);
            m_NavigationHistory.AddItem(navigateTo);
            navigateTo.NavigateToEventHandler += OnNavigateToEventHandler;
            m_NavigationHistory.SetButtonStatusEventHandler += (obj, args) =>
                m_View.ButtonBack.Enabled = args.BackState;
        }
        var index = GetNextPageIndex();
        if (index < m_Pages.Count) {
            SetPage(m_Pages[index]);
            // The newly shown page fills both type slots of the history item.
            var navigateTo = new NavigateTo<IWizardPage, IWizardPage>(m_CurrentPageController, m_CurrentPageController);
            m_NavigationHistory.AddItem(navigateTo);
            navigateTo.NavigateToEventHandler += OnNavigateToEventHandler;
            // With 3 pages, reaching index 2 gives 2 + 1 == 3, so Next is hidden and Ok takes its
            // place.
            if (m_Pages.IndexOf(m_CurrentPageController) + 1 == m_Pages.Count) {
                m_View.SetButtonNextVisible(false);
                m_View.SetButtonOkVisible(true);
            }
        }
    }

    private void OkButton_Click(object sender, EventArgs e) {
        m_CurrentPageController.FinishButtonClick();
    }

    private void OnNavigateToEventHandler(object sender, NavigateHistoryEventArgs<IWizardPage, IWizardPage> e) {
        // The page is located by the runtime type of e.Item. Next is restored because the target
        // page is shown through the non-final path.
        var index = m_Pages.IndexOf(FindPageObject(e.Item.GetType()));
        if (index >= 0) {
            m_View.SetButtonNextVisible(true);
            m_View.SetButtonOkVisible(false);
            SetPage(m_Pages[index]);
        }
    }

    /// <summary>
    /// Disables every navigation button but Cancel, and does nothing once the view is null.
    /// </summary>
    private void PageBusyEvent(object sender, EventArgs e) {
        if (m_View is not null) {
            m_View.ButtonOk.Enabled = false;
            m_View.ButtonBack.Enabled = false;
            m_View.ButtonNext.Enabled = false;
        }
    }

    /// <summary>
    /// Validity moves Ok and Next together and leaves Back to the history.
    /// </summary>
    private void PageValidEvent(object sender, PageValidEventArgs e) {
        if (e.PageValid) {
            m_View.ButtonOk.Enabled = true;
            m_View.ButtonNext.Enabled = true;
        }
        else {
            m_View.ButtonOk.Enabled = false;
            m_View.ButtonNext.Enabled = false;
        }
    }

    private void RegisterNotifications() {
        m_View.ButtonBack.Click += BackButton_Click;
        m_View.ButtonNext.Click += NextButton_Click;
        m_View.ButtonCancel.Click += CancelButton_Click;
        m_View.ButtonOk.Click += OkButton_Click;
    }

    /// <summary>
    /// Unsubscribing before Dispose keeps the outgoing page from changing the buttons again.
    /// </summary>
    private void SetPage(IWizardPage page) {
        if (m_CurrentPageController is not null) {
            m_CurrentPageController.PageValidEvent -= PageValidEvent;
            m_CurrentPageController.PageBusyEvent -= PageBusyEvent;
            m_CurrentPageController.Dispose();
            m_View.MainPanelControl.Controls.Clear();
        }

        m_CurrentPageController = page;
        m_CurrentPageController.PageBusyEvent += PageBusyEvent;
        m_CurrentPageController.PageValidEvent += PageValidEvent;
        // A revisited page is the same object; Create takes this controller so the page can reach
        // FindPageObject.
        var pageControl = page.Create(this);

        // Must follow the assignment because UpdateTitles reads m_CurrentPageController.
        UpdateTitles();
        pageControl.Parent = m_View;
        m_View.MainPanelControl.Controls.Add(pageControl);
        pageControl.Dock = DockStyle.Fill;
        pageControl.Visible = true;
    }

    private void UnRegisterNotifications() {
        m_View.ButtonBack.Click -= BackButton_Click;
        m_View.ButtonNext.Click -= NextButton_Click;
        m_View.ButtonCancel.Click -= CancelButton_Click;
        m_View.ButtonOk.Click -= OkButton_Click;
    }

    /// <summary>
    /// Each line falls back to the ShowWizard header text when the page returns null or empty.
    /// </summary>
    private void UpdateTitles() {
        if (!string.IsNullOrEmpty(m_CurrentPageController.PageTitle)) {
            m_View.TitleControl.Text = m_CurrentPageController.PageTitle;
        }
        else {
            m_View.TitleControl.Text = m_HeaderTitle;
        }
        if (!string.IsNullOrEmpty(m_CurrentPageController.PageSubTitle)) {
            m_View.SubtitleControl.Text = m_CurrentPageController.PageSubTitle;
        }
        else {
            m_View.SubtitleControl.Text = m_headerSubtitle;
        }
    }

    #endregion
}
