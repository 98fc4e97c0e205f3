using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AM;
using AM.Dialogs;
using AM.Language;
using AMConsole.Help;
using AMConsole.Helper_Classes;
using AMConsole.Views;
using ValroTro.Aom.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using UIFramework.Controllers;
using UIFramework.Ribbons.Command;

namespace AMConsole.Controllers
{
    /// <summary>
    /// Lists the user-defined policies from the configuration's full policy collection in a grid,
    /// adds and removes them inside undoable transactions, and validates inline edits of name and
    /// description.
    /// </summary>
    internal class AMConfigURMPolicyController : BaseGridViewController, IHelpTopicSource, IGridUpdateHelper
    {
        readonly LanguageSupport     m_language;            // Language Support
        readonly AMNavBarController  m_parent;              // the controller object holds this object
        /// <summary>
        /// Holds only policies of type UserDefined, rebuilt from the full collection whenever items
        /// are added or deleted there.
        /// </summary>
        readonly AomArray<URMPolicy> m_userDefinedPolicies; // the user defined policies shown in the grid

        SimpleCommand     m_addPolicy;                // the command to use to attempt to add a new policy
        URMPolicyDictionary  m_fullPolicyCollection;    // the complete list of privilege policies
        ContextCommandSet m_noPolicySelectedContextMenu;      // the command set for when no policy is selected
        ContextCommandSet m_policySelectedContextMenu;        // the command set for when one or more policy is selected
        LibraryReferenceInUseDialog m_refDialog;              // a dialog to display the rules that use the policy
        SimpleCommand     m_removePolicy;                     // the command to use to attempt to remove a policy
        AMConfigURMPolicyView m_view;                         // the view we will be showing

        /// <summary>
        /// Constructor
        /// </summary>
        public AMConfigURMPolicyController(AMNavBarController parent)
        {
            m_parent               = parent;
            m_language             = new LanguageSupport();
            m_userDefinedPolicies  = new AomArray<URMPolicy>(true);
        }

        /// <summary>
        /// Both grid-update hooks do nothing, so callers get no suspension of drawing from this
        /// controller.
        /// </summary>
        void IGridUpdateHelper.SuspendDraw()
        {
        }

        void IGridUpdateHelper.ResumeDraw()
        {
        }

        /// <summary>
        /// The help topic
        /// </summary>
        public string Topic => 600.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Get the view object behind this controller (the UI element)
        /// </summary>
        public override UserControl View => m_view;

        /// <summary>
        /// The name used by UI automation
        /// </summary>
        public override string AutomationName => "Polices";

        /// <summary>
        /// Creates the view object.  It is also at this point that we bind the controller actions
        /// to the events on the view. 
        /// </summary>
        /// <param name="obj">the main configuration object</param>
        /// <returns> the view for this controller </returns>
        public override object CreateView(object obj)
        {
            // Any argument that is not a Configuration, including null, is rejected with
            // ArgumentNullException.
            if (!(obj is Configuration config))
            {
                throw new ArgumentNullException(nameof(obj));
            }
            m_fullPolicyCollection = config.URMPolicies;
            // The filtered list is built before the view exists, so the grid binds to a populated
            // list in OnLoadView.
            SetupUserDefinedPolicyList();

            if (m_view == null)
            {
                m_view = new AMConfigURMPolicyView();

            }
            // These handlers are attached on every call, while DestroyView detaches only the
            // list-changed handler; a reused view would receive each event once per CreateView
            // call.
            m_view.OnGridMouseUp += m_view_OnMouseUp;
            m_view.OnGridMouseDoubleClick += m_view_OnMouseDoubleClick;
            m_view.OnPolicyNameEditClosed += m_view_OnPolicyNameEditClosed;
            m_view.OnDescriptionEditClosed += m_view_OnDescriptionEditClosed;
            m_view.HelpRequested += m_view_HelpRequested;
            m_view.GridControl.KeyUp += GridControl_KeyUp;

            // Grid refreshes are driven by this event, so adds, deletes and undo/redo in the full
            // collection reach the grid without direct calls from this controller.
            m_fullPolicyCollection.ArrayView.ListChanged += AMConfigURMPolicyController_FullPolicyListChanged;
            WireContextMenus();
            // WireRibbon must have run before this, since it creates m_removePolicy.
            UpdateRibbonStates();
            return m_view;
        }

        public override void DestroyView()
        {
            if (m_view != null)
            {
                // Detached before disposing so later changes to the collection do not touch a
                // disposed view.
                m_fullPolicyCollection.ArrayView.ListChanged -= AMConfigURMPolicyController_FullPolicyListChanged;
                m_view.Dispose();
                m_view = null;
            }
        }

        /// <summary>
        /// A new policy has been requested
        /// </summary>
        /// <param name="sender">navigation bar control</param>
        /// <param name="e">click evnt args - ignored</param>
        public void OnAddPolicy(object sender, EventArgs e)
        {
            string additionPhrase = (string)Phrase.InsertPrivilegePolicy;
            // The new policy, its default privileges and description go into one transaction, so
            // one undo removes all of them.
            m_fullPolicyCollection.TransactionManager.BeginTransaction(additionPhrase);

            // The item is added to the full collection, which raises ItemAdded and rebuilds the
            // grid list before the privileges are set.
            var newpolicy = m_fullPolicyCollection.New(true);
            LibraryReferenceHelper.BuildDefaultPrivileges(newpolicy);
            newpolicy.Description = m_language.GetString("DefaultPolicyDescription");

            m_fullPolicyCollection.TransactionManager.Commit();
        }

        /// <summary>
        /// The load action tells the parent that we have come into scope.
        /// </summary>
        /// <param name="sender">tree node</param>
        /// <param name="e">event args</param>
        public override void OnLoadView(object sender, EventArgs e)
        {
            m_parent.ControllerChanged(this);
            // The grid is bound here rather than in CreateView, so the data source is set each
            // time the view comes into scope.
            m_view.GridControl.DataSource = m_userDefinedPolicies;
        }

        // create context menus for this controller
        public void WireContextMenus()
        {
            // context menu used when nothing is selected
            m_noPolicySelectedContextMenu = new ContextCommandSet(GetType().Name + "noPolicySelected")
            {
                m_addPolicy
            };
            // context menu used when a policy is selected
            m_policySelectedContextMenu = new ContextCommandSet(GetType().Name + "policySelected")
            {
                m_addPolicy,
                m_removePolicy
            };
        }

        // create commands for this controller
        public override void WireRibbon()
        {
            // The commands are created here, so WireContextMenus called from CreateView before
            // WireRibbon would fill the menus with null commands.
            m_addPolicy    = new SimpleCommand("addPolicyButton",    OnAddPolicy);
            m_removePolicy = new SimpleCommand("removePolicyButton", OnRemovePolicy);

            commandSet = new SimpleCommandSet($"{GetType().Name}RibbonCommands")
            {
                m_addPolicy,
                m_removePolicy
            };

            ActiveRibbonPage = "userRightsPage";
            // wire policy specific context menu
            WireContextMenus();
        }

        private void AMConfigURMPolicyController_FullPolicyListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                switch (e.ListChangedType)
                {
                    // Adds and deletes change row positions, so the whole filtered list is rebuilt
                    // rather than patched.
                    case ListChangedType.ItemAdded:
                        SetupUserDefinedPolicyList();
                        break;
                    case ListChangedType.ItemDeleted:
                        SetupUserDefinedPolicyList();
                        break;
                    case ListChangedType.ItemChanged:
                        // e.NewIndex indexes the full collection; it is mapped to the filtered
                        // list, and a negative result means a built-in policy changed, which the
                        // grid does not show.
                        var idx = m_userDefinedPolicies.IndexOf(m_fullPolicyCollection.ArrayView[e.NewIndex]);
                        if (idx >= 0)
                        {
                            m_userDefinedPolicies.NotifyUIListeners(idx);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // On any failure the grid list is emptied, so the ribbon update below disables
                // removal.
                m_userDefinedPolicies.Clear();
            }
            UpdateRibbonStates();
        }

        /// <summary>
        /// Get the selected policies of this controller
        /// </summary>
        /// <returns></returns>
        List<URMPolicy> GetSelectedPolicies()
        {
            List<URMPolicy> list = new List<URMPolicy>();

            if (m_view.GridControl.MainView is ColumnView gridView)
            {
                foreach(int i in gridView.GetSelectedRows())
                {
                    try
                    {
                        // Visible row handles are converted to data source indexes, since sorting
                        // or filtering in the grid makes them differ; rows that fall outside the
                        // list are skipped.
                        list.Add(m_userDefinedPolicies[gridView.GetDataSourceRowIndex(i)]);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Swallow exception
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Get the selected policy of this controller
        /// </summary>
        /// <remarks> Since we do this only for the context menu, we don't need to go through a whole array </remarks>
        /// <returns></returns>
        URMPolicy GetSelectedPolicy()
        {
            URMPolicy policy = null;

            if (m_view.GridControl.MainView is ColumnView gridView)
            {
                int[] selectedrows = gridView.GetSelectedRows();

                if (selectedrows.Length > 0)
                {
                    try
                    {
                        // Only the first selected row is used; with no selection or a bad index
                        // the result stays null.
                        policy = m_userDefinedPolicies[gridView.GetDataSourceRowIndex(selectedrows[0])];
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // Swallow exception
                    }
                }
            }
            return policy;
        }

        private void OnRemovePolicy(object sender, EventArgs e)
        {
            List<URMPolicy> policies = GetSelectedPolicies();
            // With no selection, Delete and the ribbon command do nothing.
            if (policies.Count == 0)
            {
                return;
            }

            Configuration configuration = m_fullPolicyCollection.Owner as Configuration;
            if (configuration == null)
            {
                throw new InvalidOperationException("config");
            }

            List<Rule> referencingRules = new List<Rule>();

            foreach (URMPolicy policy in policies)
            {
                // build list of rules that this policy is referenced by
                LibraryReferenceHelper.CheckURMPolicyInUse(configuration, policy, ref referencingRules);
            }

            if (referencingRules.Count > 0)
            {
                // can't do this as some rule nodes reference this node
                if ((m_refDialog == null) || m_refDialog.IsDisposed)
                {
                    // show the dialog unless it is already open
                    m_refDialog = new LibraryReferenceInUseDialog(referencingRules);
                    // Modeless, so an open dialog is reused rather than stacked when removal is
                    // tried again.
                    m_refDialog.Show(m_view);
                }
            }
            else
            {
                string caption = m_language.GetString("ConfirmRemoveCaption");
                string msg = m_language.GetString("RemoveSelectedPolicies");
                 
                string descriptor = (string)Phrase.RemoveSelectedPoliciesTransaction;

                // A single policy gets a message and undo description naming it; several use the
                // generic wording.
                if (policies.Count == 1)
                {
                    msg = String.Format(System.Globalization.CultureInfo.CurrentCulture, m_language.GetString("RemoveURMPolicy"), policies[0].Name);
                    descriptor = (string)Phrase.RemoveSelectedPolicyTransaction(policies[0].Name);

                }
                if (XtraMessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // All removals share one transaction so a single undo restores the whole
                    // selection; each Remove raises ItemDeleted and rebuilds the grid list.
                    m_fullPolicyCollection.TransactionManager.BeginTransaction(descriptor);

                    foreach (URMPolicy policy in policies)
                    {
                        m_fullPolicyCollection.Remove(policy);
                    }

                    m_fullPolicyCollection.TransactionManager.Commit();
                }
            }
        }

        /// <summary>
        /// This will init or refresh the collection of user defined policies
        /// </summary>
        private void SetupUserDefinedPolicyList()
        {
            // we need to init the arraylist to what they are
            // loop through policy
            m_userDefinedPolicies.Clear();

            foreach (URMPolicy policy in m_fullPolicyCollection.ArrayView)
            {
                // filter out everything that is not user defined
                if (policy.PolicyType == URMPolicyType.UserDefined)
                {
                    m_userDefinedPolicies.Add(policy);
                }
            }
        }

        /// <summary>
        /// Provide the calling method an alternate set of commands that we only display
        /// when the context menu is popped.  This slightly nonstandard since this screen has 2 command sets
        /// depending on what in the grid is selected
        /// </summary>
        /// <param name="loc">the location (relative) to pop the context menu</param>
        void ShowContextMenu(System.Drawing.Point loc)
        {
            GridHitInfo hitinfo = m_view.GridControl.MainView.CalcHitInfo(loc) as GridHitInfo;

            // Outside any row only the add menu is offered; on a row the remove menu needs a
            // selected policy, otherwise no menu appears.
            if (hitinfo.RowHandle == GridControl.InvalidRowHandle)
            {
                // can't do anything because we are clicking outside of a row
                m_noPolicySelectedContextMenu.Show(m_view.GridControl, loc);
            }
            else
            {
                if (GetSelectedPolicy() != null)
                {
                    m_policySelectedContextMenu.Show(m_view.GridControl, loc);
                }
            }
        }

        /// <summary>
        /// Enables the remove command only when there are policies to remove.
        /// </summary>
        void UpdateRibbonStates()
        {
            // Enabled whenever any user-defined policy exists, whether or not one is selected;
            // OnRemovePolicy itself ignores an empty selection.
            m_removePolicy.Enabled = m_userDefinedPolicies.Count > 0;
        }

        /// <summary>
        /// Called when a key is lifted on the grid control
        /// </summary>
        private void GridControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                OnRemovePolicy(this, e);
            }
        }

        /// <summary>
        /// Called when help is requested from the view
        /// </summary>
        private void m_view_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(this);
        }

        private void m_view_OnDescriptionEditClosed(PolicyNamedEditedArgs e)
        {
            int maxNameLength = Settings.MAX_DESCRIPTION_LENGTH;
            // Only the length is checked; the description is not trimmed, so surrounding spaces
            // count toward the limit.
            if (e.BaseArgs.Value.ToString().Length > maxNameLength)
            {
                e.BaseArgs.Valid = false;
                e.BaseArgs.ErrorText = String.Format(System.Globalization.CultureInfo.CurrentCulture, m_language.GetString("GroupDescriptionTooLong"), maxNameLength);
            }
            else
            {
                e.BaseArgs.Valid = true;
            }
        }

        // invoked when the editor is closed - now we determine of the edit is valid
        private void m_view_OnPolicyNameEditClosed(PolicyNamedEditedArgs e)
        {
            int maxNameLength = Settings.MAX_RULE_LENGTH;
            string proposedName = e.BaseArgs.Value.ToString();
            // Leading and trailing spaces are removed before the checks, so a name of only spaces
            // counts as empty.
            proposedName = proposedName.Trim();

            // will this collid with another rule?
            ColumnView gridView = m_view.GridControl.MainView as ColumnView;

            if (String.IsNullOrEmpty(proposedName))
            {
                e.BaseArgs.ErrorText = m_language.GetString("EmptyLibraryGroupNameError");
                e.BaseArgs.Valid = false;
            }
            else if (proposedName.Length > maxNameLength)
            {
                // Too-long names reuse the description-too-long message, with the rule-length
                // limit filled in.
                e.BaseArgs.ErrorText = String.Format(System.Globalization.CultureInfo.CurrentCulture, m_language.GetString("GroupDescriptionTooLong"), maxNameLength);
                e.BaseArgs.Valid = false;
            }
            else
            {
                // look it up in the set
                URMPolicy sameNamedPolicy = m_fullPolicyCollection.Item(proposedName);

                if (sameNamedPolicy == null)
                {
                    e.BaseArgs.ErrorText = String.Empty;
                    e.BaseArgs.Valid = true;
                }
                else
                {
                    URMPolicy ourExistingPolicy = m_userDefinedPolicies[gridView.GetDataSourceRowIndex(e.RowID)];
                    // A match is valid only when it is the policy in the row being edited, so
                    // keeping its own name passes.
                    e.BaseArgs.Valid = sameNamedPolicy.Equals(ourExistingPolicy);
                }

                if (!e.BaseArgs.Valid)
                {
                    e.BaseArgs.ErrorText = m_language.GetString("PolicyAlreadyExists");
                }
            }
        }

        // Invoked when the mouse button has been lifted
        private void m_view_OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ShowContextMenu(new System.Drawing.Point(e.X, e.Y));
            }
        }

        void m_view_OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            GridHitInfo hitinfo = m_view.MainGrid.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (hitinfo.InColumnPanel)
            {
                // Double-clicking a column header fits that column's width instead of navigating.
                hitinfo.Column?.BestFit();
            }
            else
            {
                // Otherwise switch the tree to select the relevant node

                var selectedPolicy = GetSelectedPolicy();
                // Navigates the tree to the first selected policy; this can be null when nothing
                // is selected.
                m_parent.SelectParentNodeFor(selectedPolicy);
            }
        }
    }
}
