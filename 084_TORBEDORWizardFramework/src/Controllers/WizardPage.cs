namespace AM.WizardFramework.Controllers;

using System;
using System.Windows.Forms;
using AM.WizardFramework.Interfaces;

/// <summary>
/// Base for wizard pages; the same instance can be created and disposed repeatedly as the user
/// moves back and forth.
/// </summary>
public abstract class WizardPage : IWizardPage {
    private WizardController m_Controller;

    #region Private

    private bool m_Disposed;

    #endregion

    #region Abstract

    public abstract event EventHandler<EventArgs> PageBusyEvent;

    public abstract event EventHandler<PageValidEventArgs> PageValidEvent;

    public abstract UserControl Page { get; }

    public abstract UserControl CreatePage();

    public abstract void DestroyPage();

    #endregion

    #region Construction and Destruction

    ~WizardPage() {
        Dispose(false);
    }

    /// <summary>
    /// Resets the disposed flag because SetPage disposes a page when leaving it, and it must be
    /// creatable again on return.
    /// </summary>
    public UserControl Create(WizardController controller) {
        m_Disposed = false;
        m_Controller = controller;
        return CreatePage();
    }

    /// <summary>
    /// DestroyPage runs only on explicit disposal and at most once per Create.
    /// </summary>
    public void Dispose(bool disposing) {
        if (!m_Disposed) {
            if (disposing) {
                DestroyPage();
            }
        }
        m_Disposed = true;
    }

    #endregion

    #region IWizardPage Members

    /// <summary>
    ///     Property for setting what page should be displayed at the next
    ///     page. Null will be returned if the default order should be
    ///     used.
    /// </summary>
    public virtual Type NextPageIndex => null;

    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    ///     Title of the page. The title is returned to base class that control
    ///     MainPanelControl.
    ///     When a page does not have a title the title must return
    ///     string.Empty.
    /// </summary>
    public virtual string PageTitle => string.Empty;

    /// <summary>
    ///     Sub Title of the page. The title is returned to base class that control
    ///     MainPanelControl.
    ///     When a page does not have a subtitle the title must
    ///     return string.Empty.
    /// </summary>
    public virtual string PageSubTitle => string.Empty;

    /// <summary>
    ///     Method called from base when Finish button is clicked.
    /// </summary>
    public virtual void FinishButtonClick() {
    }

    /// <summary>
    ///     Method called from base when Cancel button is clicked.
    /// </summary>
    public virtual void CancelButtonClick() {
    }

    /// <summary>
    ///     Method called from base when Next button is clicked.
    /// </summary>
    public virtual void NextButtonClick() {
    }

    /// <summary>
    ///     Method called from base when Back button is clicked.
    /// </summary>
    public virtual void BackButtonClick() {
    }

    #endregion

    #region Wizard Framework

    /// <summary>
    ///     Allow access to a page controller.
    /// </summary>
    /// <param name="pageType">The type of the page.</param>
    /// <returns>A class implementing IWizardPage</returns>
    public IWizardPage FindPageObject(Type pageType) {
        // Only valid after Create has attached the controller; before that m_Controller is null.
        return m_Controller.FindPageObject(pageType);
    }

    #endregion
}
