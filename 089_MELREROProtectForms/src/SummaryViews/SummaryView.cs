/*
 * Serves as the base user control for summary views. Outside design mode it turns on verbose
 * tracing, creates a configured HelpProvider and subscribes to license and options refresh
 * messages. The handlers for those messages are empty here, and derived views override them.
 * Dispose unsubscribes and releases the help provider.
 */
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.Protect.SmartFilters;
using MELRERO.Protect.Forms.Main;
using MELRERO.UI.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELRERO.Protect.Forms.SummaryViews
{
    public class SummaryView : EmbeddedUserControl, IListener<RefreshLicenseMessage>, IListener<RefreshOptionsMessage>
    {
        private HelpProvider _helpProvider;

        public SummaryView()
        {
            InitializeComponent();
            // Design-time hosting skips the help provider and the subscription, so GetHelpProvider
            // returns null there.
            if (!IsActuallyDesignMode())
            {
                TraceVerbose = true;
                _helpProvider = new HelpProvider();
                _helpProvider.ConfigureSource();

                StateEventAggregator.Subscribe(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopListening();

                if (_helpProvider != null)
                {
                    _helpProvider.Dispose();
                    // Nulling the field makes a second dispose skip this block.
                    _helpProvider = null;
                }
            }

            base.Dispose(disposing);
        }

        public virtual void Receive(RefreshLicenseMessage receivedEvent)
        {
        }

        public virtual void Receive(RefreshOptionsMessage receivedEvent)
        {
        }

        /// <summary>
        /// Rebinds the view's saved smart filters; views without a search bar keep this empty handler.
        /// </summary>
        internal virtual void RefreshSmartFilters(IReadOnlyCollection<SmartFilterGroup> savedFilters, SmartFilterGroup groupToSelect)
        {
        }

        public void StopListening()
        {
            StateEventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Returns null after disposal as well.
        /// </summary>
        protected HelpProvider GetHelpProvider()
        {
            return _helpProvider;
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SummaryView));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            Name = "SummaryView";
            ResumeLayout(false);
        }
    }
}
