/*
 * Contract that WizardController drives: page lifecycle, titles, button callbacks, busy and
 * validity events, and an optional next-page type.
 */
namespace AM.WizardFramework.Interfaces;

using System;
using System.Windows.Forms;
using AM.WizardFramework.Controllers;

public interface IWizardPage : IDisposable {
    event EventHandler<EventArgs> PageBusyEvent;
    event EventHandler<PageValidEventArgs> PageValidEvent;
    /// <summary>
    /// A page type to jump to, or null for list order.
    /// </summary>
    Type NextPageIndex { get; }
    UserControl Page { get; }
    string PageSubTitle { get; }
    string PageTitle { get; }
    void BackButtonClick();
    void CancelButtonClick();
    UserControl Create(WizardController controller);
    void Dispose(bool disposing);
    void FinishButtonClick();
    void NextButtonClick();
}
