/*
 * Base class for plug-in action editors. ShowDialog passes the parameter to the subclass through
 * Properties and clones it when it is an Action. It then builds the page list from GetDlgPages,
 * putting any default, run-as and override pages in front, and runs the dialog through
 * ActionDialogController. After an OK result from the classic console with change tracking on, it
 * compares the clone with the edited parameter and stores ChangeSummary entries in LogStatements.
 * Whenever ShowDialog exits, its finally block clears the per-dialog state and calls Cleanup, so
 * that state lasts for one call only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ChangeTracking;
using ChangeTracking.HistoryLogging;
using ChangeTracking.Interfaces;
using UEM;
using PlugInActions.Controllers;
using PlugInActions.Extensions;
using PlugInActions.HelpLinks;
using PlugInActions.Interfaces;
using UIFramework.Help;
using Action = UEM.Action;

namespace PlugInActions
{
    [HelpLink("\\Default")]
    public abstract class PlugInAction : IPlugInAction, IBasePlugInAction
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// shared default help link is set before any dialog opens.
        /// </summary>
        static PlugInAction()
        {
            HelpLink.DefaultLink = "\\Default";
        }

        #region Plugin Action Type

        private object m_ActionType;
        /// <summary>
        /// These handlers back the two events through explicit add and remove accessors. They are
        /// raised only by DisplayBlockedMessageLibraryDialog and DisplayBlockedTextLibraryDialog.
        /// </summary>
        private EventHandler<EventArgs> m_BlockedMessageLibraryDialogEventHandler;
        private EventHandler<EventArgs> m_BlockedTextLibraryDialogEventHandler;

        public event EventHandler<EventArgs> BlockedMessageLibraryDialogEvent
        {
            add { m_BlockedMessageLibraryDialogEventHandler += value; }
            remove { m_BlockedMessageLibraryDialogEventHandler -= value; }
        }

        public event EventHandler<EventArgs> BlockedTextLibraryDialogEvent
        {
            add { m_BlockedTextLibraryDialogEventHandler += value; }
            remove { m_BlockedTextLibraryDialogEventHandler -= value; }
        }

        public abstract string ActionName { get; }

        public virtual PlugInActionDisplayOptions DisplayOptions { get; set; }

        public abstract Image ActionImage { get; }

        public abstract string ActionCaption { get; }

        public abstract string ActionDescription { get; }

        #endregion

        #region IPlugInAction Implementation

        private string m_ActionId = string.Empty;
        private int m_MenuOrder;
        private bool m_SupportsOverride;

        public string ActionId
        {
            get { return m_ActionId; }
            set { m_ActionId = value; }
        }

        // This is used to tell each action their type.
        public System.Object ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }

        public int MenuOrder
        {
            get { return m_MenuOrder; }
            set { m_MenuOrder = value; }
        }

        public abstract object Properties { set; }

        /// <summary>
        /// ShowDialog does not read this value. It gives the controller the position of the
        /// subclass's first page instead.
        /// </summary>
        protected int m_DefaultPageIndex = 1;

        public int DefaultPageIndex
        {
            get { return m_DefaultPageIndex; }
            set { m_DefaultPageIndex = value; }
        }

        protected InvokeReason m_InvokeReason;

        public InvokeReason InvokedReason
        {
            get { return m_InvokeReason; }
            set { m_InvokeReason = value; }
        }

        public ConfigurationContext ConfigurationContext { get; set; }

        protected IWin32Window m_Owner;

        protected IWin32Window m_Dlg;

        /// <summary>
        /// Holds the console passed to the most recent ShowDialog call. It starts as
        /// Personalization, and the finally block does not reset it.
        /// </summary>
        public ParentConsole ParentConsole { get { return m_parentConsole; } }

        bool m_ConditionRegExSupport = true;

        bool m_ShowRunAs = true;

        public bool ShowRunAs
        {
            get { return m_ShowRunAs; }
            set { m_ShowRunAs = value; }
        }

        public PlugInOriginType PlugInOrigin { get; set; }

        /// <summary>
        /// Shows no run-as or override page, and turns regex support for conditions on.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, object parameter, ParentConsole parentConsole, IPlugInActionPage defaultPage, bool readOnly)
        {
            return this.ShowDialog(owner, parameter, parentConsole, defaultPage, null, null, readOnly);
        }

        /// <summary>
        /// Regex support for conditions is always passed as true here.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, object parameter, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly)
        {
            return ShowDialog(owner, parameter, parentConsole, defaultPage, runAsPage, overridePage, readOnly, true);
        }

        private string m_HelpLink = "\\Default";

        private ParentConsole m_parentConsole = ParentConsole.Personalization;

        public DialogResult ShowDialog(IWin32Window owner, object parameter, ParentConsole parentConsole, IPlugInActionPage defaultPage, IPlugInActionPage runAsPage, IPlugInActionPage overridePage, bool readOnly, bool conditionRegExSupport)
        {
            try
            {
                // Properties is set before GetDlgPages runs, so the subclass already holds the
                // parameter when its pages are requested.
                Properties = parameter;

                Action action = null;
                if (parameter is Action)
                {
                    // The clone is taken before the dialog can change the parameter, and
                    // DetermineChanges later uses it as the old state. It stays null for any
                    // parameter that is not an Action.
                    action = parameter.Clone<Action>();
                }

                m_Owner = owner;
                m_parentConsole = parentConsole;
                m_ConditionRegExSupport = conditionRegExSupport;

                IList<IPlugInActionPage> pages = this.GetDlgPages();

                // Captured before any insert, so it still points to the subclass's own first page.
                // If GetDlgPages returns an empty list, this indexer throws.
                IPlugInActionPage firstPage = pages[0]; // The default first page

                // pageCount makes each extra page go into the next front slot. With a default page
                // and a run-as page, pages becomes [default, runAs, first, ...], and
                // IndexOf(firstPage) later gives 2.
                var pageCount = 0;
                if (defaultPage != null)
                    pages.Insert(pageCount++, defaultPage);

                if (runAsPage != null)
                    pages.Insert(pageCount++, runAsPage);

                if (overridePage != null)
                {
                    pages.Insert(pageCount++, overridePage);
                }

                return ActuallyShowTheDialog(readOnly, pages, parameter, firstPage, owner, action);
            }
            finally
            {
                // Runs on success and on exception. Setting Properties to null lets the subclass
                // drop the parameter, and Cleanup signals that the action may be unloaded.
                Properties = null;
                m_Owner = null;
                m_Dlg = null;
                m_HelpLink = "\\Default";
                Cleanup();
            }
        }

        public virtual void BlockedTextLibraries(BlockTextLibraryItemCollection blockedTextLibrary, BlockMessageLibraryCollection blockedMessageLibrary)
        {
        }

        public virtual void HelpButtonClick(Control owner)
        {
            // m_HelpLink changes from the default only when ActuallyShowTheDialog found the
            // attribute link in the help lookup.
            HelpLink.DisplayHelpByLink(owner, m_HelpLink);
        }

        public virtual bool FormClosing(Controllers.CloseReason closeReason)
        {
            return false;
        }


        public virtual bool TabPageChanging(IPlugInActionPage page)
        {
            // By default ValidateForm returns false, so the answer for a page change depends on
            // overrides.
            return ValidateForm(page);
        }

        public virtual Image DisabledActionImage { get { return null; } }

        #endregion

        #region ReportAction Implementation

        public IEnumerable<ChangeSummary> LogStatements { get; protected set; }

        #endregion

        #region IPlugInAction Callbacks

        public virtual void CustomLoad(Control control)
        {
        }
        public virtual void CustomSave(Control control, DialogResult result)
        {
        }

        public bool ConditionRegExSupport
        {
            get { return m_ConditionRegExSupport; }
            set { m_ConditionRegExSupport = value; }
        }

        public bool SupportsOverride
        {
            get { return m_SupportsOverride; }
            set { m_SupportsOverride = value; }
        }

        public abstract IList<IPlugInActionPage> GetDlgPages();

        public virtual void ActionComplete(DialogResult result)
        {
        }


        public virtual bool Overriddeable()
        {
            return false;
        }

        protected void DisplayBlockedMessageLibraryDialog()
        {
            // Copying the delegate to a local first means that an unsubscribe between the null
            // check and the call cannot null the delegate being invoked.
            var eventHandler = m_BlockedMessageLibraryDialogEventHandler;
            if (eventHandler != null)
                eventHandler(this, new EventArgs());
        }

        protected void DisplayBlockedTextLibraryDialog()
        {
            var eventHandler = m_BlockedTextLibraryDialogEventHandler;
            if (eventHandler != null)
                eventHandler(this, new EventArgs());
        }

        #endregion

        #region Other stuff

        // Used to notice when an action has done its clean-up and can be safely unloaded.
        protected abstract void Cleanup();

        protected virtual string GetHelpLink()
        {
            return string.Empty;
        }

        protected virtual IEnumerable<string> GetHistoryStatements()
        {
            return new List<string>();
        }

        protected virtual bool ValidateForm(IPlugInActionPage page)
        {
            return false;
        }

        private DialogResult ActuallyShowTheDialog(bool readOnly, IList<IPlugInActionPage> pages, object parameter, IPlugInActionPage firstPage, IWin32Window owner, Action oldAction)
        {
            using (ActionDialogController controller = new ActionDialogController(this))
            {
                // The dialog handle is stored so that subclass code can reach the dialog while it
                // is open. The finally block in ShowDialog clears it.
                m_Dlg = controller.DialogWindowHandle;
                controller.IsReadOnly = readOnly;
                // Uses the position after the inserts, so the controller opens on the subclass's
                // first page rather than on an inserted page.
                controller.DefaultPageIndex = pages.IndexOf(firstPage);
                controller.AddPages(pages, parameter);

                // The help button is shown only when the HelpLink attribute gives a non-empty link
                // that LookUpLink can resolve.
                string helpLink = HelpLink.LinkFromAttribute(this);
                string page;
                string anchor;
                if (!string.Equals(helpLink, string.Empty) && HelpLink.LookUpLink(helpLink, out page, out anchor))
                {
                    m_HelpLink = helpLink;
                    controller.ShowHelpButton();
                }

                DialogResult result = controller.ShowDialog(owner, !(parameter is Action));
                // ActionComplete gets every result, including Cancel, before any change tracking.
                // Only OK goes on to DetermineChanges.
                ActionComplete(result);
                if (result == DialogResult.OK)
                {
                    DetermineChanges(parameter, oldAction, m_parentConsole);
                }
                return result;
            }
        }

        private IEnumerable<string> _extraStatements;
        /// <summary>
        /// When the console is not Classic or tracking is disabled, LogStatements becomes an empty
        /// list and not null. _extraStatements is kept in a field because GetLogStatements reads it
        /// for each summary.
        /// </summary>
        private void DetermineChanges(object parameter, Action oldAction, ParentConsole parentConsole = ParentConsole.Classic)
        {
            if (parentConsole == ParentConsole.Classic && ChangeTracking.ChangeTracking.IsEnabled)
            {
                // Empty or null history statements are dropped. ToList fixes the sequence so
                // GetHistoryStatements is not run again on each read.
                _extraStatements = this.GetHistoryStatements().Where(stattement => !string.IsNullOrEmpty(stattement)).ToList();

                if (parameter is Action)
                {
                    var logStatementsTemp = new List<ChangeSummary>();
                    // A single edited Action is logged as Edit. A null summary, meaning nothing to
                    // report, leaves LogStatements empty.
                    var logStatementSummary = this.GenerateLogStatements(oldAction, (Action)parameter, HistoryStatement.Edit);

                    if (logStatementSummary != null)
                    {
                        logStatementsTemp.Add(logStatementSummary);
                    }

                    LogStatements = logStatementsTemp;
                }
                else if (parameter is ActionBaseCollection)
                {
                    // Each collection item is logged as Add against oldAction, which is null here
                    // because the clone is taken only for an Action parameter. The query is not
                    // materialized, so the summaries are built each time LogStatements is
                    // enumerated. Cast throws if an item is not an Action.
                    this.LogStatements = ((ActionBaseCollection)parameter).Cast<Action>()
                        .Select(a => this.GenerateLogStatements(oldAction, a, HistoryStatement.Add))
                        .Where(summary => summary != null);
                }
            }
            else
            {
                this.LogStatements = new List<ChangeSummary>();
            }
        }

        private ChangeSummary GenerateLogStatements(Action oldAction, Action newAction, HistoryStatement statement)
        {
            return GetLogStatements(GetDifferenceMaps(oldAction, newAction), statement);
        }

        private List<ChangeSet> GetDifferenceMaps(Action oldAction, Action newAction)
        {
            // This is the base difference map for the two actions. It is copied into a list so
            // entries can be replaced and added.
            List<ChangeSet> map = ChangeSetHelper.GetDifferencesMapForAction(oldAction, newAction)
                .ToList();

            if (this is IProvideAdditionalValuesForTracking)
            {
                var trackingValues = ((IProvideAdditionalValuesForTracking)this).AddUpdateTrackingValues(oldAction, newAction).ToArray();

                // ChangeSetComparer decides which subclass-supplied change sets match base
                // entries. Matching ones replace the base entry with the same name, ignoring case,
                // and the rest are appended, so the subclass values win.
                var commonActions = trackingValues.Intersect(map, new ChangeSetComparer());
                var newOnlyActions = trackingValues.Except(map, new ChangeSetComparer());

                foreach (var replacement in commonActions)
                {
                    var index = map.FindIndex(changeSet => changeSet.Name.Equals(replacement.Name, StringComparison.InvariantCultureIgnoreCase));
                    map[index] = replacement;
                }

                map.AddRange(newOnlyActions);
            }

            return map;
        }

        private ChangeSummary GetLogStatements(IEnumerable<ChangeSet> map, HistoryStatement defaultStatement)
        {
            // Runs when at least one entry changed. An Action-Name-Long entry makes the overview
            // use the new Action-Name value, for example "Copy action added" for Add and "Copy
            // action edited" for Edit.
            if (!map.All(item => item.Operation == Operation.ValueNotChanged))
            {
                string statement;

                if (map.Any(c => c.Name == "Action-Name-Long"))
                {
                    var actionDataItem = map.First(c => c.Name == "Action-Name");

                    statement = defaultStatement == HistoryStatement.Add ? $"{actionDataItem.NewValue} action added" : $"{actionDataItem.NewValue} action edited";
                }
                else
                {
                    statement = LogStatementManager.GetStatement(this.ActionId, defaultStatement, map);
                }

                // Union merges the manager's non-empty statements with the extra history
                // statements and drops duplicates.
                return new ChangeSummary
                    {
                        Overview = statement,
                        Detail = LogStatementManager.GetStatements(this.ActionId, defaultStatement, map)
                                                             .Where(stattement => !string.IsNullOrEmpty(stattement)).Union(_extraStatements)
                    };
            }
            else if (_extraStatements.Any())
            {
                // No field changed, but the subclass supplied history statements, so the summary
                // carries only those as detail.
                return new ChangeSummary { Overview = LogStatementManager.GetStatement(this.ActionId, defaultStatement, map), Detail = _extraStatements };
            }
            else
            {
                // Null tells DetermineChanges there is nothing to log, and it drops the entry.
                return null;
            }
        }

        #endregion Other stuff
    }
}
