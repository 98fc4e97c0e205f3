/*
 * Supplies the last wizard page: it builds and disposes the completion page on request, gives its
 * localized title and subtitle, and reports the page valid. Validity is reported only when a
 * handler subscribes to PageValidEvent.
 */
using System;
using System.Windows.Forms;
using AM.Language;
using AM.WizardFramework.Controllers;

namespace AM.Dialogs.Wizards
{
   class SignatureGroupWizardCompletePageController : WizardPage
   {
      private readonly LanguageSupport language = new LanguageSupport();

      private SignatureGroupWizardCompletePage page;

      private EventHandler<EventArgs> pageBusyEventHandler;
      private EventHandler<PageValidEventArgs> pageValidEventHandler;

      #region WizardPage members

      public override event EventHandler<EventArgs> PageBusyEvent
      {
         add { this.pageBusyEventHandler += value; }
         remove { this.pageBusyEventHandler -= value; }
      }

      /// <summary>
      /// Adding a handler raises PageValid(true) at once, calling every handler attached so far, so
      /// the end page counts as valid as soon as the wizard listens.
      /// </summary>
      public override event EventHandler<PageValidEventArgs> PageValidEvent
      {
         add
         {
            this.pageValidEventHandler += value;
            this.PageValid();
         }
         remove { this.pageValidEventHandler -= value; }
      }

      public override UserControl Page
      {
         get { return this.page; }
      }

      public override string PageSubTitle
      {
         get { return this.language.GetString("SignatureWizardCompleteSubTitle"); }
      }

      public override string PageTitle
      {
         get { return this.language.GetString("SignatureWizardCompleteTitle"); }
      }

      /// <summary>
      /// Creates the page once; DestroyPage disposes it and clears the field, so the next call
      /// builds a new one.
      /// </summary>
      public override UserControl CreatePage()
      {
         if (this.page == null)
            this.page = new SignatureGroupWizardCompletePage();

         return this.page;
      }


      public override void DestroyPage()
      {
         if (this.page != null)
         {
            this.page.Dispose();
            this.page = null;
         }
      }

      #endregion

      #region Private methods

      private void PageValid()
      {
         var eventHandler = this.pageValidEventHandler;
         if (eventHandler != null)
            eventHandler(this, new PageValidEventArgs(true));
      }

      #endregion
   }
}
