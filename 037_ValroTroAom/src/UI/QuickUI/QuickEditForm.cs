using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using ValroTro.Aom.BranchManagement;
using ValroTro.Aom.BranchManagement.ApplicationOperations;
using ValroTro.Aom.Events;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Serialization;
using ValroTro.Aom.Tasks;
using ValroTro.Aom.UI.Binding.Forms;

using ValroTro.Aom.Schema.Structures;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.Transactions.Debugging;

using Application = ValroTro.Aom.BranchManagement.Application;
using AomObject = ValroTro.Aom.Schema.Structures.AomObject;


namespace ValroTro.Aom.UI.QuickUI
{
    /// <summary>
    /// Summary description for QuickEditForm.
    /// </summary>
    public class QuickEditForm : 
        System.Windows.Forms.Form
    {
        /// <summary>
        /// The managed application.
        /// </summary>
        public Application					ManagedApplication;

        /// <summary>
        /// The live managed application.
        /// </summary>
        public LiveApplication				LiveManagedApplication;

        /// <summary>
        /// Whether the property grid is read only.
        /// </summary>
        private bool						PropertyGridIsReadOnly;

        /// <summary>
        /// The automation assembly.
        /// </summary>
        public System.Reflection.Assembly	AutomationAssembly;

        /// <summary>
        /// Is this forn connected?
        /// </summary>
        public bool							IsConnected;

        /// <summary>
        /// The connection manager.
        /// </summary>
        public ILiveConnectionManager		ConnectionManager;

        /// <summary>
        /// The debug form.
        /// </summary>
        public QuickDebugForm				DebugForm;

        /// <summary>
        /// The com connection string builder
        /// </summary>
        public ComConnectionStringBuilder	ComBuilder;

        /// <summary>
        /// The pipe connection string builder
        /// </summary>
        public PipeConnectionStringBuilder	PipeBuilder;

        /// <summary>
        /// The last selected node tag.
        /// </summary>
        private TagRecord					LastSelectedNodeTag;

        /// <summary>
        /// The quick undo redo form.
        /// </summary>
        private QuickUndoRedoForm			QuickUndoRedoForm;

        /// <summary>
        /// The quick macro form.
        /// </summary>
        private QuickMacroForm				QuickMacroForm;

        /// <summary>
        /// The was started with application.
        /// </summary>
        private bool						WasStartedWithApplication;

        /// <summary>
        /// The handle transaction navigation events.
        /// </summary>
        private bool						HandleTransactionNavigationEvents;

        /// <summary>
        /// The is downloading.
        /// </summary>
        private bool						IsDownloading;

        /// <summary>
        /// The connection manager type.
        /// </summary>
        private ConnectionManagerType		m_connectionManagerType;

        #region Designer Stuff

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The group box 1.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;

        /// <summary>
        /// The group box 2.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;

        /// <summary>
        /// The split container 1.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;

        /// <summary>
        /// The hierarchical data structure tree view.
        /// </summary>
        private System.Windows.Forms.TreeView DataStructureTreeView;

        /// <summary>
        /// The instance information.
        /// </summary>
        private System.Windows.Forms.TabControl InstanceInformation;

        /// <summary>
        /// The tab page 1.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;

        /// <summary>
        /// The tab page elements.
        /// </summary>
        private System.Windows.Forms.TabPage TabPageElements;

        /// <summary>
        /// The attributes grid view.
        /// </summary>
        private System.Windows.Forms.PropertyGrid PropertiesGridView;

        /// <summary>
        /// The split container 2.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer2;

        /// <summary>
        /// The data grid view elements.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridViewElements;

        /// <summary>
        /// The property grid element.
        /// </summary>
        private System.Windows.Forms.PropertyGrid PropertyGridElement;

        /// <summary>
        /// The connection information.
        /// </summary>
        private System.Windows.Forms.TabControl ConnectionInformation;

        /// <summary>
        /// The connection page.
        /// </summary>
        private System.Windows.Forms.TabPage ConnectionPage;

        /// <summary>
        /// The connection parameters box.
        /// </summary>
        private System.Windows.Forms.GroupBox ConnectionParametersBox;

        /// <summary>
        /// The panel 1.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// The radio button connect remote.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonConnectRemote;

        /// <summary>
        /// The radio button work locally.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonWorkLocally;

        /// <summary>
        /// The combo box sync mode.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSyncMode;

        /// <summary>
        /// The label synchronization mode.
        /// </summary>
        private System.Windows.Forms.Label labelSynchronizationMode;

        /// <summary>
        /// The radio button connect local.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonConnectLocal;

        /// <summary>
        /// The button disconnect.
        /// </summary>
        private System.Windows.Forms.Button buttonDisconnect;

        /// <summary>
        /// The button connect local.
        /// </summary>
        private System.Windows.Forms.Button buttonConnect;

        /// <summary>
        /// The tool strip container.
        /// </summary>
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;

        /// <summary>
        /// The label add element.
        /// </summary>
        private System.Windows.Forms.Label labelAddElement;

        /// <summary>
        /// The button add element.
        /// </summary>
        private System.Windows.Forms.Button buttonAddElement;

        /// <summary>
        /// The label propagation mode.
        /// </summary>
        private System.Windows.Forms.Label labelPropagationMode;

        /// <summary>
        /// The combo box propagation mode.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPropagationMode;

        /// <summary>
        /// The status strip 1.
        /// </summary>
        private System.Windows.Forms.StatusStrip statusStrip1;

        /// <summary>
        /// The tool strip connected.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripConnected;

        /// <summary>
        /// The list box business rule violations.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxBusinessRuleViolations;

        /// <summary>
        /// The copy tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;

        /// <summary>
        /// The paste tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;

        /// <summary>
        /// The tool strip separator 1.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// The import xml tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem importXmlToolStripMenuItem;

        /// <summary>
        /// The export xml tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem exportXmlToolStripMenuItem;

        /// <summary>
        /// The tool strip separator 2.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// The download tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;

        /// <summary>
        /// The upload tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem uploadToolStripMenuItem;

        /// <summary>
        /// The tool strip separator 3.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

        /// <summary>
        /// The view xml window tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem viewXmlWindowToolStripMenuItem;

        /// <summary>
        /// The button 1.
        /// </summary>
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// The button 2.
        /// </summary>
        private System.Windows.Forms.Button button2;

        /// <summary>
        /// The tab page tasks.
        /// </summary>
        private System.Windows.Forms.TabPage tabPageTasks;

        /// <summary>
        /// The combo box methods.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxMethods;

        /// <summary>
        /// The label 1.
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// The data grid view parameters.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewParameters;

        /// <summary>
        /// The label cell edit.
        /// </summary>
        private System.Windows.Forms.Label labelCellEdit;

        /// <summary>
        /// The button invoke.
        /// </summary>
        private System.Windows.Forms.Button buttonInvoke;

        /// <summary>
        /// The button invoke no dialog.
        /// </summary>
        private System.Windows.Forms.Button buttonInvokeNoDialog;

        /// <summary>
        /// The property grid DCOM.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propertyGridDcom;

        /// <summary>
        /// The tool strip status state.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusState;

        /// <summary>
        /// The tool strip status ping.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusPing;

        /// <summary>
        /// The tool strip status comment.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusComment;

        /// <summary>
        /// The label 2.
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// The text box password.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxPassword;

        /// <summary>
        /// The button debug dump.
        /// </summary>
        private System.Windows.Forms.Button buttonDebugDump;

        /// <summary>
        /// The button toggle undo redo.
        /// </summary>
        private System.Windows.Forms.Button buttonToggleUndoRedo;

        /// <summary>
        /// The redo button.
        /// </summary>
        private System.Windows.Forms.Button redoButton;

        /// <summary>
        /// The button toggle macro.
        /// </summary>
        private System.Windows.Forms.Button buttonToggleMacro;

        /// <summary>
        /// The combo box class to add.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxClassToAdd;

        /// <summary>
        /// The tool strip add related object.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripAddRelatedObject;

        /// <summary>
        /// The tool strip separator 4.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// The tool strip reparse menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripReparseMenuItem;

        /// <summary>
        /// The consumer context menu.
        /// </summary>
        public ContextMenuStrip ConsumerContextMenu;

        /// <summary>
        /// The reparse and paste menu item.
        /// </summary>
        public System.Windows.Forms.ToolStripMenuItem reparseAndPasteMenuItem;

        /// <summary>
        /// The label connection type.
        /// </summary>
        private System.Windows.Forms.Label labelConnectionType;

        /// <summary>
        /// The combo box supported connections.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSupportedConnections;

        /// <summary>
        /// The label grid parameters.
        /// </summary>
        private System.Windows.Forms.Label labelGridParameters;

        /// <summary>
        /// The property grid parameters.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propertyGridParameters;

        /// <summary>
        /// The button paste parameters.
        /// </summary>
        private System.Windows.Forms.Button buttonPasteParameters;

        /// <summary>
        /// The button copy parameters.
        /// </summary>
        private System.Windows.Forms.Button buttonCopyParameters;

        /// <summary>
        /// The button nullify password.
        /// </summary>
        private System.Windows.Forms.Button buttonNullifyPassword;

        /// <summary>
        /// The merge tool strip menu item.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mergeToolStripMenuItem;

        #endregion

        /// <summary>
        /// Gets the tree view showing the data structure.
        /// </summary>
        protected System.Windows.Forms.TreeView TreeView
        {
            // Derived forms reach the designer tree through this accessor; it hands back the very
            // control that every handler here populates and reads, so changes made through it are
            // seen by AfterSelect, MouseDown and the transaction handlers.
            get
            {
                return DataStructureTreeView;
            }
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickEditForm"/> class.
        /// </summary>
        /// <param name="automationAssembly">The automation assembly.</param>
        public QuickEditForm(System.Reflection.Assembly automationAssembly)
        {
            // The assembly constructor always enables the navigation handlers, so
            // SetupTreeViewForApplication attaches RollingBack, RolledBack, Redoing, Redone,
            // Committing and Committed for every consumer branch. The flag is only read at Load,
            // so its value here is what counts.
            HandleTransactionNavigationEvents = true;

            // Creates every control and wires the designer events; it has to run before any field
            // below is used because Load and the handlers assume these controls exist.
            InitializeComponent();

            // ManagedApplication stays null with this constructor, which is what makes Load create
            // the application from this assembly. The assembly is also used later to resolve enum
            // types by name for grid columns and method parameters.
            AutomationAssembly		= automationAssembly;

            // The debug form is created hidden; mgr_Changing appends path text to its rich text
            // box and the ToggleDebug button flips its visibility.
            DebugForm				= new QuickDebugForm();

            // The COM builder is shown in propertyGridDcom when "Dcom" is chosen, and its
            // ConnectionString is what buttonConnect passes to the connection form for that type.
            ComBuilder				= new ComConnectionStringBuilder();

            // The pipe builder receives PIPENAME entries from the live application's pipe
            // identities in InitializeConnectionPage and supplies the connection string when
            // "Pipe" is chosen.
            PipeBuilder				= new PipeConnectionStringBuilder();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickEditForm"/> class.
        /// </summary>
        /// <param name="app">The app.</param>
        public QuickEditForm(Application app)
            : this(app, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickEditForm"/> class.
        /// </summary>
        /// <param name="app">The app.</param>
        /// <param name="handleTransactionNavigationEvents">if set to <c>true</c> [handle transaction navigation events].</param>
        public QuickEditForm(Application app, bool handleTransactionNavigationEvents)
        {
            // Passing false here means SetupTreeViewForApplication never attaches the six
            // transaction navigation handlers, so commits are not stamped with UI state and undo
            // or redo does not reselect nodes or refresh grids through them.
            HandleTransactionNavigationEvents = handleTransactionNavigationEvents;

            InitializeComponent();

            // This flag makes QuickEditForm_FormClosing cancel every close attempt for forms built
            // around an existing application.
            WasStartedWithApplication = true;
            // The assembly is taken from the application's runtime type so that enum types
            // declared beside it can later be resolved with AutomationAssembly.GetType.
            AutomationAssembly		= app.GetType().Assembly;

            // Having ManagedApplication set already makes Load take the branch that reuses this
            // instance instead of creating one from the assembly.
            ManagedApplication		= app;

            DebugForm = new QuickDebugForm();

            ComBuilder = new ComConnectionStringBuilder();
            // Only this constructor clears the COM password explicitly; the assembly constructor
            // leaves whatever default the builder starts with.
            ComBuilder.Password = null;

            PipeBuilder = new PipeConnectionStringBuilder();
        }
        #endregion

        #region Form Initialization Code

        /// <summary>
        /// Handles the Load event of the QuickEditForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void QuickEditForm_Load(object sender, System.EventArgs e)
        {
            // Work Locally is the starting mode; its CheckedChanged event is wired to
            // RefreshConnectionPage, so the connection controls are re-evaluated immediately.
            radioButtonWorkLocally.Checked		= true;
            // The designer item lists are "Download", "Upload", "None" for sync and "Automatic",
            // "Manual", "BruteForce" for propagation, so these indices start at no initial
            // synchronisation and manual propagation; buttonConnect maps the indices back to enum
            // values.
            comboBoxSyncMode.SelectedIndex		= 2;
            comboBoxPropagationMode.SelectedIndex = 1;

            // Grid binding errors are routed to DataGridViewElements_DataError, which shows the
            // exception instead of letting the grid raise its default error dialog.
            DataGridViewElements.DataError		+= new DataGridViewDataErrorEventHandler(DataGridViewElements_DataError);
            // Full-row selection makes SelectedRows meaningful; both the SelectionChanged handler
            // and mgr_RolledBack rely on it to find the bound item of the one selected row.
            DataGridViewElements.SelectionMode	= DataGridViewSelectionMode.FullRowSelect;
            DataGridViewElements.SelectionChanged += new EventHandler(DataGridViewElements_SelectionChanged);

            // Without an application, one is created reflectively from AutomationAssembly; that
            // call throws ArgumentException when the assembly holds no type deriving from
            // Application.
            if(ManagedApplication == null)
            {
                ManagedApplication		= SetupTreeViewForApplication(this.DataStructureTreeView, AutomationAssembly);
            }
            else
            {
                SetupTreeViewForApplication(this.DataStructureTreeView, ManagedApplication);
            }

            // The connection page must be set up after ManagedApplication is known, because it
            // casts that object to LiveApplication to decide which connection controls are live.
            InitializeConnectionPage(sender, e);

            // BuildTreeViewFromScratch always adds the "Application" root first, so Nodes[0]
            // exists; selecting it raises AfterSelect, which shows the connection page and hides
            // the instance tabs.
            DataStructureTreeView.SelectedNode					= DataStructureTreeView.Nodes[0];
        }

        /// <summary>
        /// Initializes the connection page.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void InitializeConnectionPage(object sender, System.EventArgs e)
        {
            // The as-cast leaves LiveManagedApplication null for an application that is not live,
            // and RefreshConnectionPage, PopulateSupportedConnections and buttonConnect all branch
            // on that null.
            LiveManagedApplication		= ManagedApplication as LiveApplication;

            // The combo is filled before RefreshConnectionPage so its enabled state is computed
            // against the final item list.
            PopulateSupportedConnections();

            RefreshConnectionPage(sender, e);

            propertyGridDcom.PropertySort = PropertySort.CategorizedAlphabetical;

            // For a live application, each pipe identity's name is parsed into PipeBuilder as a
            // PIPENAME entry, so the pipe property grid starts with the agent's pipe already
            // filled in.
            if (LiveManagedApplication != null)
            {
                foreach (AgentIdentity o in LiveManagedApplication.Identities)
                {
                    if (o is PipeIdentity)
                    {
                        PipeIdentity tempPipeIdentity = o as PipeIdentity;
                        PipeBuilder.Parse("PIPENAME="+tempPipeIdentity.PipeName, true);
                    }
                }

                // State notifications may arrive on a worker thread; the subscribed handler
                // marshals them to the UI thread before touching the status strip.
                LiveManagedApplication.ConnectionStateNotification += new onConnectionStateNotificationDelegate(LiveManagedApplication_ConnectionStateNotification);

                // Selecting index 0 raises SelectedIndexChanged, which picks the builder shown in
                // the grid and sets m_connectionManagerType. This assumes the live application
                // exposes at least one DCOM or pipe identity, since only those add combo items.
                comboBoxSupportedConnections.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Occurs when [debugging callout].
        /// </summary>
        public event DebuggingCallout DebuggingCallout;

        /// <summary>
        /// Handles the ConnectionStateNotification event of the LiveManagedApplication control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ValroTro.Aom.BranchManagement.ConnectionStateNotificationArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private bool LiveManagedApplication_ConnectionStateNotification(
            object sender,
            ValroTro.Aom.BranchManagement.ConnectionStateNotificationArgs args)
        {
            // When called off the UI thread, Invoke re-enters this same method on the UI thread,
            // blocks until it finishes and returns its bool, so UpdateStatusBars only ever runs on
            // the thread that owns the labels.
            if( this.InvokeRequired)
            {
                object[] parameters = new object[2]{sender,args};
                return (bool)this.Invoke(new onConnectionStateNotificationDelegate(this.LiveManagedApplication_ConnectionStateNotification), parameters);
            }
            // Reached only on the UI thread, either directly or through the Invoke above.
            return UpdateStatusBars(sender,args);
        }

        /// <summary>
        /// Updates the status bars.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ValroTro.Aom.BranchManagement.ConnectionStateNotificationArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        private bool UpdateStatusBars(object sender, ConnectionStateNotificationArgs args)
        {
            // The first chain sets the overall status text; states it does not list, such as None,
            // Pinged, OperationStarting or the upload and download states, leave
            // toolStripConnected showing its previous text.
            if (args.State == ConnectionManagerState.Connected)
            {
                toolStripConnected.Text = "Status: CONNECTED";
            }
            else if (args.State == ConnectionManagerState.Disconnecting)
            {
                toolStripConnected.Text = "Status: DISCONNECTING...";
            }
            else if (args.State == ConnectionManagerState.Disconnected)
            {
                toolStripConnected.Text = "Status: DISCONNECTED";
            }
            else if (args.State == ConnectionManagerState.Connecting)
            {
                toolStripConnected.Text = "Status: CONNECTING...";
            }
            else if (args.State == ConnectionManagerState.Error)
            {
                // The Error text combines the well-known error code and the exception message, so
                // it relies on the notification carrying a non-null Exception in this state.
                toolStripConnected.Text = "Status: CONNECTED, but Error. WellKnownError: (" + args.WellKnownError.ToString()
                    + "), " + args.Exception.Message;
            }

            // The enum name of the state goes into toolStripStatusState, while the switch below
            // only chooses the comment shown beside it.
            string stateString = args.State.ToString();
            string comment = "";
            switch (args.State)
            {
                case ConnectionManagerState.None:
                    break;

                case ConnectionManagerState.Pinged:
                    // Each ping flips the ping label using its current colour as the toggle: a
                    // colour whose ARGB value is zero switches to "(Ping)" with a non-zero colour,
                    // any other colour switches to "(Pong)" with colour zero, so consecutive pings
                    // alternate.
                    if (toolStripStatusPing.ForeColor.ToArgb() == 0)
                    {
                        toolStripStatusPing.Text		= "(Ping)";
                        toolStripStatusPing.ForeColor	= Color.FromArgb(0xFF0000);
                    }
                    else
                    {
                        toolStripStatusPing.Text		= "(Pong)";
                        toolStripStatusPing.ForeColor	= Color.FromArgb(0);
                    }
                    toolStripStatusPing.Invalidate();
                    // An asterisk in the comment slot marks that the last notification was a ping
                    // rather than a state change.
                    comment		= "*";
                    break;

                case ConnectionManagerState.Connected:
                    comment		= "";
                    break;

                case ConnectionManagerState.Disconnected:
                    comment		= "";
                    break;

                case ConnectionManagerState.Connecting:
                    comment		= "";
                    break;

                case ConnectionManagerState.Disconnecting:
                    comment		= "";
                    break;

                // Both operation states show the path of the property being set, but only when the
                // operation is a PropertySetOperation; any other operation leaves the comment
                // empty.
                case ConnectionManagerState.OperationStarting:
                case ConnectionManagerState.OperationCompleted:
                    PropertySetOperation operation = args.Operation as PropertySetOperation;

                    if (operation != null)
                    {
                        comment = operation.Path;
                    }
                    break;

                // Transfer states show which branch is moving, taken from the notification's
                // BranchName.
                case ConnectionManagerState.Uploading:
                case ConnectionManagerState.Uploaded:
                case ConnectionManagerState.Downloading:
                case ConnectionManagerState.Downloaded:
                    comment		= args.BranchName;
                    break;
                case ConnectionManagerState.Error:
                    comment		= "";
                    break;
            }

            // State and comment labels are updated together, so a comment never sits next to the
            // name of a different state.
            if (stateString.Length > 0)
            {
                toolStripStatusState.Text			= stateString;
                toolStripStatusComment.Text			= comment;
            }

            // Invalidating every label forces a repaint even when the status strip would not
            // otherwise redraw between rapid notifications.
            toolStripConnected.Invalidate();
            toolStripStatusComment.Invalidate();
            toolStripStatusState.Invalidate();
            toolStripStatusPing.Invalidate();

            // The handler reports true on every path; the marshalled call above returns that same
            // value.
            return true;
        }

        /// <summary>
        /// Setups the tree view for application.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="automationAssembly">The automation assembly.</param>
        /// <returns></returns>
        public Application SetupTreeViewForApplication(TreeView tv, System.Reflection.Assembly automationAssembly)
        {
            // Walk the top of our inheritance tree and find the class which derives from Application.
            Application managedApp = null;
            // FindApplicationInAssembly returns the first matching type in GetTypes order, or
            // null; a null result falls through to the exception below.
            Type t = FindApplicationInAssembly(automationAssembly);

            if (t != null)
            {
                // CreateInstance makes InvokeMember run the type's parameterless constructor; the
                // member name string plays no part in choosing it. The as-cast yields null if the
                // created object is not an Application.
                managedApp			= t.InvokeMember("ValroTro.Aom.BranchManagement.Application", BindingFlags.CreateInstance, null, t, null) as Application;
            }
            // This single check covers both a missing type and an instance that failed the cast,
            // so callers get one ArgumentException naming the parameter.
            if (managedApp == null)
            {
                throw new ArgumentException("ERROR: The assembly does not contain a class that derives from ValroTro.Aom.BranchManagement.Application", "automationAssembly");
            }

            // After creation the assembly path joins the same wiring and tree building used for a
            // supplied application, and the new instance is returned so Load can store it.
            SetupTreeViewForApplication(tv, managedApp);
            return managedApp;
        }

        /// <summary>
        /// Setups the tree view for application.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="theApplication">The application.</param>
        public void SetupTreeViewForApplication(TreeView tv, Application theApplication)
        {
            // Start listening in to changes.
            foreach (BranchRecord br in theApplication.Branches)
            {
                // Only consumer branches get transaction handlers; provider branches appear in the
                // tree but raise nothing into this form.
                if (br.BranchType == BranchType.Consumer)
                {
                    Manager mgr				= br.BranchValue.TransactionManager;
                    // PerformedBusinessLogic refreshes the violations list and the undo and redo
                    // buttons after each round of business checks.
                    mgr.PerformedBusinessLogic += new Manager.onPerformedBusinessLogicDelegate(mgr_PerformedBusinessLogic);
                    // Changing writes the changed path and derived regex patterns into the debug
                    // form, which helps when writing path-based handlers.
                    mgr.Changing			+= new AomObjectBase.onChangeDelegate(mgr_Changing);
                    mgr.RegistrationNotification	+= new Manager.onRegistryNotification(mgr_RegistrationNotification);
                    mgr.CustomRedo			+= new Manager.onCustomEventDelegate(mgr_CustomRedo);
                    mgr.CustomRollback		+= new Manager.onCustomEventDelegate(mgr_CustomRollback);

                    // Navigation handlers are optional so a host that drives its own undo UI can
                    // build the form without them.
                    if (HandleTransactionNavigationEvents == true)
                    {
                        mgr.RollingBack		+= new Manager.onTransactionHistoryModificationDelegate(mgr_RollingBack);
                        mgr.RolledBack		+= new Manager.onTransactionHistoryModificationDelegate(mgr_RolledBack);
                        mgr.Redoing			+= new Manager.onTransactionHistoryModificationDelegate(mgr_Redoing);
                        mgr.Redone			+= new Manager.onTransactionHistoryModificationDelegate(mgr_Redone);

                        // Committing stamps each new transaction with the current selection and
                        // tab; RollingBack and Redoing later read that stamp back to restore the
                        // view.
                        mgr.Committing		+= new Manager.onTransactionHistoryModificationDelegate(mgr_Committing);
                        mgr.Committed		+= new Manager.onTransactionHistoryModificationDelegate(mgr_Committed);
                    }

                    mgr.Resumed				+= new Manager.onResumedSuspended(mgr_Resumed);
                    mgr.Suspended			+= new Manager.onResumedSuspended(mgr_Suspended);
                    mgr.TranslateUndoRedoDescription += new Manager.onTranslateUndoRedoDescriptionDelegate(mgr_TranslateUndoRedoDescription);
                }
            }

            // Form Tree...
            BuildTreeViewFromScratch(DataStructureTreeView, theApplication);
        }


        #endregion

        #region Tree View Browsing

        /// <summary>
        /// Handles the CustomRollback event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="customArgs">The <see cref="ValroTro.Aom.Events.CustomArgs"/> instance containing the event data.</param>
        void mgr_CustomRollback(object sender, ValroTro.Aom.Events.CustomArgs customArgs)
        {
        }

        /// <summary>
        /// Handles the CustomRedo event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="customArgs">The <see cref="ValroTro.Aom.Events.CustomArgs"/> instance containing the event data.</param>
        void mgr_CustomRedo(object sender, ValroTro.Aom.Events.CustomArgs customArgs)
        {
        }

        /// <summary>
        /// Handles the TranslateUndoRedoDescription event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="ValroTro.Aom.Transactions.UndoRedo.TranslateUndoRedoDescriptionArgs"/> instance containing the event data.</param>
        void mgr_TranslateUndoRedoDescription(object sender, ValroTro.Aom.Transactions.UndoRedo.TranslateUndoRedoDescriptionArgs args)
        {
        }

        /// <summary>
        /// Handles the Redoing event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        void mgr_Redoing(object sender, CompletionEventArgs eventArgs)
        {
            // While a connection is being made, IsDownloading is true and the flood of transaction
            // events must not move the selection.
            if (this.IsDownloading == true)
            {
                return;
            }

            // Only the notification whose Current equals Maximum proceeds; every intermediate
            // notification returns here, so the selection is restored once per run.
            if (eventArgs.Maximum != eventArgs.Current)
            {
                return;
            }
            
            // The TMUIState was attached by mgr_Committing; transactions committed without that
            // handler carry no such Tag and are skipped.
            TMUIState uiState = (eventArgs.TransactionRecord.Tag as TMUIState);
            
            if(uiState == null)
            {
                return;
            }

            TagRecord tr = uiState.TagRecord;

            if (tr != null)
            {
                // The node holding the object recorded at commit time is found by a recursive
                // search; if it no longer exists the lookup gives null and the tree selection is
                // cleared.
                TreeNode tn = LookupNodeFromTag(DataStructureTreeView.Nodes, tr.Tag, true);
                DataStructureTreeView.SelectedNode = tn;
                // The tab index captured at commit brings back the Properties, Elements or Methods
                // page the user was on when the change was made.
                this.InstanceInformation.SelectedIndex = uiState.TabNumber;
            }
        }

        /// <summary>
        /// Handles the RollingBack event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        void mgr_RollingBack(object sender, CompletionEventArgs eventArgs)
        {
            // Rollback ignores events during a connect for the same reason as redo:
            // synchronisation traffic must not change what the user sees.
            if (this.IsDownloading == true)
            {
                return;
            }

            // A multi-step rollback notifies once per step; only the last step, where Current
            // equals Maximum, restores the view.
            if (eventArgs.Maximum != eventArgs.Current)
            {
                return;
            }

            // The UI state comes from the committed record's Tag, written by mgr_Committing; other
            // tags make the as-cast null.
            TMUIState uiState = (eventArgs.TransactionRecord.Tag as TMUIState);

            if(uiState == null)
            {
                return;
            }
            
            TagRecord tr = uiState.TagRecord;

            if (tr != null)
            {
                // Reselecting the stored node raises AfterSelect, which rebuilds the grids for
                // that object before the tab index is restored below.
                TreeNode tn = LookupNodeFromTag(DataStructureTreeView.Nodes, tr.Tag, true);
                DataStructureTreeView.SelectedNode = tn;
                this.InstanceInformation.SelectedIndex = uiState.TabNumber;
            }
        }

        /// <summary>
        /// Handles the Committing event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        private void mgr_Committing(object sender, CompletionEventArgs eventArgs)
        {
            // The record being committed receives the UI snapshot as its Tag, replacing whatever
            // Tag it carried.
            Record br = eventArgs.TransactionRecord;
            TMUIState uiState = new TMUIState();

            // LastSelectedNodeTag is refreshed by every AfterSelect, so it names the node selected
            // when the edit was committed.
            uiState.TagRecord	= this.LastSelectedNodeTag;
            uiState.TabNumber	= this.InstanceInformation.SelectedIndex;

            // Storing the snapshot on the record is what lets a later rollback or redo of this
            // exact transaction return to the same node and tab.
            br.Tag				= uiState;
        }

        /// <summary>
        /// Handles the Redone event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        void mgr_Redone(object sender, CompletionEventArgs eventArgs)
        {
            // A completed redo is handled exactly like a completed rollback: buttons, element
            // property grid and object property grid are refreshed from the manager's state.
            this.mgr_RolledBack(sender, eventArgs);
        }

        /// <summary>
        /// Handles the Suspended event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void mgr_Suspended(object sender)
        {
        }

        /// <summary>
        /// Handles the Resumed event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        private void mgr_Resumed(object sender)
        {
        }

        /// <summary>
        /// Handles the Committed event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        void mgr_Committed(object sender, CompletionEventArgs eventArgs)
        {
        }

        /// <summary>
        /// Handles the RolledBack event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Transactions.CompletionEventArgs"/> instance containing the event data.</param>
        void mgr_RolledBack(object sender, CompletionEventArgs eventArgs)
        {
            // Refreshing is skipped while IsDownloading is set, leaving the grids as they are
            // until the connect finishes.
            if (this.IsDownloading == true)
            {
                return;
            }
            
            // Only the final notification of a batch refreshes the view, so a long undo run
            // redraws once.
            if (eventArgs.Maximum != eventArgs.Current)
            {
                return;
            }

            // The sender is expected to be the transaction manager; any other sender ends the
            // handler.
            Manager txManager = sender as Manager;

            if (txManager == null)
            {
                return;
            }

            // Undo and redo buttons follow the manager's stack sizes, e.g. two undo entries and no
            // redo entries enable Undo only.
            this.button1.Enabled		= txManager.UndoTransactions.Count != 0;
            this.redoButton.Enabled		= txManager.RedoTransactions.Count != 0;

            // Update property grid.
            DataGridView dgv			= DataGridViewElements;

            // The element property grid is refreshed only while visible, using the same
            // one-selected-row rule as DataGridViewElements_SelectionChanged.
            if (this.PropertyGridElement.Visible == true)
            {
                if (dgv.SelectedRows.Count == 1)
                {
                    PropertyGridElement.SelectedObject = dgv.Rows[dgv.SelectedRows[0].Index].DataBoundItem;
                }
                else
                {
                    PropertyGridElement.SelectedObject = null;
                }
            }

            TreeView tv					= DataStructureTreeView;

            // Reassigning the selected node's object makes the property grid reread values changed
            // by the undo or redo; AssignObjectToPropertyGrid keeps the read-only wrapping when a
            // provider node is selected.
            if (tv.SelectedNode != null)
            {
                TagRecord tagRecord		= tv.SelectedNode.Tag as TagRecord;
                AomObjectBase foundObj	= tagRecord.Tag;
                AssignObjectToPropertyGrid(foundObj);
            }
        }

        /// <summary>
        /// Handles the RegistrationNotification event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="record">The <see cref="ValroTro.Aom.Transactions.Debugging.AomObjectRegistrationRecord"/> instance containing the event data.</param>
        void mgr_RegistrationNotification(object sender, AomObjectRegistrationRecord record)
        {
            // Registrations and unregistrations are written to the trace output with object
            // identifier and timestamp; only registrations also carry the path.
            if(record.RegistrationType == RegistrationType.Register)
            {
                System.Diagnostics.Trace.WriteLine("Register   : " + record.AomObject.AomObjectIdentifier 
                                                    + ", " 
                                                    + AomDateTime.WriteTime(record.TimeStamp)
                                                    + ", " + record.Path);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("Unregister : " + record.AomObject.AomObjectIdentifier 
                                                    + ", " 
                                                    + AomDateTime.WriteTime(record.TimeStamp));
            }
        }

        /// <summary>
        /// Handles the Changing event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="ValroTro.Aom.Events.AomEventArgsBase"/> instance containing the event data.</param>
        void mgr_Changing(AomObjectBase sender, AomEventArgsBase eventArgs)
        {
            // Debug path logging is suppressed during a connect, when every synchronised change
            // would otherwise append three lines.
            if (this.IsDownloading == true)
            {
                return;
            }

            // Parentheses and asterisks in the pattern path are escaped so the logged text can be
            // used as a regular expression, e.g. a pattern "Root.Items(*)" is logged as
            // "^Root.Items\(\)\*\)$" with each of those characters preceded by a backslash.
            string s = AomPathParser.ConvertToPatternPath(eventArgs.Path);
            s = s.Replace("(", "\\(");
            s = s.Replace(")", "\\)");
            s = s.Replace("*", "\\*");

            // Each change appends three lines to the debug form's text box: the raw path, its
            // pattern form and the anchored regex built above.
            this.DebugForm.rtbPathBox.Text += "Path: " + eventArgs.Path + "\r\n";
            this.DebugForm.rtbPathBox.Text += "Path Pattern: " + AomPathParser.ConvertToPatternPath(eventArgs.Path) + "\r\n";
            this.DebugForm.rtbPathBox.Text += "RegHandler Pattern: ^" + s + "$\r\n";
        }

        /// <summary>
        /// Midlayer between a sent thread and the forms' thread.
        /// </summary>
        /// <param name="violations">The violations.</param>
        /// <returns>
        /// 	<c>true</c> if [mgr_ performed business logic] [the specified violations]; otherwise, <c>false</c>.
        /// </returns>
        delegate bool mgr_PerformedBusinessLogicDelegate(object sender, BusinessRuleViolations violations);

        /// <summary>
        /// Handles the PerformedBusinessLogic event of the mgr control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="violations">The violations.</param>
        /// <returns></returns>
        private bool mgr_PerformedBusinessLogic(object sender, BusinessRuleViolations violations)
        {
            // Business-rule results can be raised off the UI thread; Invoke re-runs this method on
            // the UI thread and returns its result.
            if(this.InvokeRequired)
            {
                return (bool) this.Invoke(new mgr_PerformedBusinessLogicDelegate(mgr_PerformedBusinessLogic), new object[]{sender, violations});
            }

            // During a connect the violations list is left untouched.
            if (this.IsDownloading == true)
            {
                return false;
            }

            // The list is rebuilt from scratch each time, so it always shows only the violations
            // of the latest check.
            this.listBoxBusinessRuleViolations.Items.Clear();

            foreach (BusinessRuleViolation v in violations)
            {
                listBoxBusinessRuleViolations.Items.Add(v.ToString());
            }

            // The rest of the method syncs the undo and redo buttons for the selected consumer
            // node; every path after the marshalling returns false.
            TreeNode tNode	= DataStructureTreeView.SelectedNode;

            if (tNode == null)
            {
                return false;
            }
            // Every node built by PopulateTreeViewWithObject and BuildTreeViewFromScratch carries
            // a TagRecord, so the as-cast is expected to succeed for any selected node.
            TagRecord tag	= tNode.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return false;
            }
            
            AomObjectBase tnObj	= tag.Tag;

            if (tnObj == null)
            {
                return false;
            }

            //If the transaction is empty, do not allow Undo (otherwise invalid transaction messages can occur)
            Manager mgr		= tnObj.TransactionManager;

            if (mgr == null)
            {
                return false;
            }
            // Buttons follow the selected object's own manager, which may differ from the manager
            // that raised the check.
            this.button1.Enabled = mgr.UndoTransactions.Count > 0;
            this.redoButton.Enabled = mgr.RedoTransactions.Count > 0;

            return false;
        }

        /// <summary>
        /// Builds the tree view from scratch.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="theApplication">The the application.</param>
        public void BuildTreeViewFromScratch(TreeView tv, Application theApplication)
        {
            // Clearing first makes the build idempotent; it is called again after a connect with
            // download to reflect the replaced objects.
            tv.Nodes.Clear();

            // Sweet, now attack the tree.
            TreeNode parentNode			= new TreeNode();
            parentNode.Text				= "Application";
            // The root carries a TagRecord with a null object; LookupNodeFromTag skips null
            // objects, so the root never matches a search.
            parentNode.Tag				= new TagRecord(null, ApplicationNodeType.Application);
            tv.Nodes.Add(parentNode);

            foreach (BranchRecord br in theApplication.Branches)
            {
                // Each branch becomes a child of the root labelled with its branch name, and the
                // branch type decides whether its subtree is editable or read-only.
                PopulateTreeViewWithObject(tv, br.BranchValue, br.BranchName, parentNode, br.BranchType, true);
            }
        }

        /// <summary>
        /// Finds the application in assembly.
        /// </summary>
        /// <param name="automationAssembly">The automation assembly.</param>
        /// <returns></returns>
        public Type FindApplicationInAssembly(Assembly automationAssembly)
        {
            // GetTypes lists every type of the assembly; the loop below takes the first whose
            // base-type chain reaches Application.
            Type[] t					= automationAssembly.GetTypes();
            int nRoot					= t.GetLength(0);
            Type TypeToFind				= typeof(Application);

            // Check each type in myAssembly and see if it derives from the 'Application' (ValroTro).
            for (int nType = 0; nType < nRoot; nType++)
            {
                // The first qualifying type in array order wins, even if the assembly holds
                // several application classes.
                if (IsTypeInInheritanceHierarchy(t[nType], TypeToFind) == true)
                {
                    return t[nType];
                }
            }

            // Null signals that no type qualified; SetupTreeViewForApplication turns that into an
            // ArgumentException.
            return null;
        }

        /// <summary>
        /// Determines whether [is type in inheritance hierarchy] [the specified t].
        /// </summary>
        /// <param name="t">The t.</param>
        /// <param name="typeToFind">The type to find.</param>
        /// <returns></returns>
        public bool IsTypeInInheritanceHierarchy(Type t, Type typeToFind)
        {
            // The check walks from the type up through BaseType, comparing full names; for MyApp
            // deriving from Base deriving from Application it tests MyApp, then Base, then matches
            // at Application.
            Type currentType					= t;

            while (currentType != null)
            {
                // Matching is by full name rather than by Type identity, so a type of the same
                // name loaded from a different assembly also counts.
                if (typeToFind.FullName.CompareTo(currentType.FullName) == 0)
                {
                    break;
                }

                currentType					= currentType.BaseType;
            }

            // If we don't find it, return false.
            if (currentType == null)
            {
                // Running off the top of the chain leaves currentType null, which means no
                // ancestor matched.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles the SelectionChanged event of the DataGridViewElements control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void DataGridViewElements_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dgv			= sender as DataGridView;

            // Exactly one selected row shows its bound object in the element property grid; zero
            // rows or several rows clear it.
            if (dgv.SelectedRows.Count == 1)
            {
                PropertyGridElement.SelectedObject = dgv.Rows[dgv.SelectedRows[0].Index].DataBoundItem;
            }
            else
            {
                PropertyGridElement.SelectedObject = null;
            }
        }
        
        /// <summary>
        /// Handles the DataError event of the DataGridViewElements control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewDataErrorEventArgs"/> instance containing the event data.</param>
        void DataGridViewElements_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Binding errors show the exception text; ThrowException false stops the grid from
            // raising its own dialog and Cancel abandons the failed operation.
            if (e.Exception != null)
            {
                MessageBox.Show(e.Exception.ToString());
                e.Cancel			= true;
                e.ThrowException	= false;
            }
        }

        /// <summary>
        /// Populates the tree view with object.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="rootObject">The root object.</param>
        /// <param name="rootObjectName">The name of the root object.</param>
        /// <param name="tn">The tn.</param>
        /// <param name="branchType">The branch type.</param>
        /// <param name="bAddNode">if set to <c>true</c> [add node].</param>
        protected void PopulateTreeViewWithObject(
            TreeView tv,
            AomObjectBase rootObject, 
            string rootObjectName,
            TreeNode tn,
            BranchType branchType,
            bool bAddNode)
        {
            TreeNode newNode;

            // With bAddNode false the given node is reused instead of a child being created;
            // paste, import, merge, reparse and download use that to rebuild an existing node's
            // children in place.
            if (bAddNode == true)
            {
                newNode					= new TreeNode(rootObjectName);
                // A null parent node adds the new node at the top level of the tree.
                if (tn == null)
                {
                    tv.Nodes.Add(newNode);
                }
                else
                {
                    tn.Nodes.Add(newNode);
                }
            }
            else
            {
                newNode					= tn;
            }

            // Branch type maps to node type; anything other than consumer or provider becomes
            // None, which AfterSelect treats as neither editable nor read-only.
            ApplicationNodeType appNodeType = ApplicationNodeType.None;
            
            if (branchType == BranchType.Consumer)
            {
                appNodeType				= ApplicationNodeType.Consumer;
            }

            if (branchType == BranchType.Provider)
            {
                appNodeType				= ApplicationNodeType.Provider;
            }
            
            // The Tag is replaced on every call, so a reused node always points at the object it
            // was rebuilt from.
            newNode.Tag					= new TagRecord(rootObject, appNodeType);

            // Check if it has subobjects. If it doesn't return here. It may have collections, so continue.
            IAomMap objMap				= rootObject as IAomMap;
            IAomArray objArray			= rootObject as IAomArray;


            // Unsubscribing before subscribing keeps one ListChanged handler per list even when
            // the same object is populated many times, so each list change rebuilds its node once.
            if (objMap != null)
            {
                ((objMap.ArrayView as IBindingList)).ListChanged -= new ListChangedEventHandler(BoundTreeViewArray_ListChanged);
                ((objMap.ArrayView as IBindingList)).ListChanged += new ListChangedEventHandler(BoundTreeViewArray_ListChanged);
            }

            if (objArray != null)
            {
                ((objArray as IBindingList)).ListChanged -= new ListChangedEventHandler(BoundTreeViewArray_ListChanged);
                ((objArray as IBindingList)).ListChanged += new ListChangedEventHandler(BoundTreeViewArray_ListChanged);
            }

            // className starts at the object's own schema class; the loop below replaces it with
            // each ancestor in turn.
            string className			= rootObject.AomSchemaClassName;

            // Enumerate all of the classes,objects,collections that rootobject can see, including its ancestors.
            Definition aomSchemaDefinition = rootObject.AomSchemaDefinition;

            // The loop adds a node for each child object declared on the class, then moves to
            // ExtendsNamespaceName + "." + ExtendsClassName, and stops at the first name that is
            // not a key in the static schema, so inherited child objects appear too.
            while (aomSchemaDefinition.GetStaticSchema().Classes.ContainsKey(className))
            {
                foreach (KeyValuePair<string, AomObject> myObjectPair in aomSchemaDefinition.GetStaticSchema().Classes[className].Objects)
                {
                    // Each child object is fetched with QueryObject and recursed into, so the tree
                    // mirrors the full nesting of objects under the branch.
                    PopulateTreeViewWithObject(
                        tv,
                        rootObject.QueryObject(myObjectPair.Key),
                        myObjectPair.Key,
                        newNode,
                        branchType,
                        true);
                }

                // Among objects, no need to enumerate collections.

                className			= aomSchemaDefinition.GetStaticSchema().Classes[className].ExtendsNamespaceName + "." + aomSchemaDefinition.GetStaticSchema().Classes[className].ExtendsClassName ;
            }

            // handle keyedcollection
            if (objMap != null)
            {
                // Keyed collections list their elements under this node, each labelled with its
                // key value.
                PopulateTreeViewWithKeyedElements(tv,
                    (rootObject as IAomMap),
                    newNode,
                    branchType);
            }

            // Handle array (non-keyed)
            if (objArray != null)
            {
                // Plain arrays list their elements under this node with positional labels.
                PopulateTreeViewWithElements(tv,
                    (rootObject as IAomArray),
                    newNode,
                    branchType);
            }
        }

        /// <summary>
        /// Populates the tree view with keyed elements.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="rootObjectCollection">The root object collection.</param>
        /// <param name="tn">The tn.</param>
        /// <param name="branchType">The branch type.</param>
        public void PopulateTreeViewWithKeyedElements(TreeView tv,
            IAomMap rootObjectCollection,
            TreeNode tn,
            BranchType branchType)
        {
            // The map's Key names the element property that holds each element's key; it is read
            // by reflection below.
            string key					= rootObjectCollection.Key ;
            IAomArray coll				= rootObjectCollection.ArrayView as IAomArray;

            // Elements are walked through the map's ArrayView, so node order follows the array
            // order rather than key order.
            for (int i=0; i<coll.Count; i++ )
            {
                AomObjectBase o			= coll.GetAt(i) as AomObjectBase;
                // The key property is read by reflection and its ToString becomes the label, e.g.
                // a map keyed on "Name" whose element has Name "Pump1" produces a node labelled
                // "Pump1".
                object attribValue		= o.GetType().InvokeMember(key, BindingFlags.GetProperty, 
                    null, o, null);
                
                // Each element is recursed into, so its own child objects and collections appear
                // beneath its key node.
                PopulateTreeViewWithObject(tv, o, attribValue.ToString(), tn, branchType, true);
            }

        }

        /// <summary>
        /// Populates the tree view with elements.
        /// </summary>
        /// <param name="tv">The tv.</param>
        /// <param name="rootObjectCollection">The root object collection.</param>
        /// <param name="tn">The tn.</param>
        /// <param name="branchType">The branch type.</param>
        public void PopulateTreeViewWithElements(TreeView tv,
            IAomArray rootObjectCollection,
            TreeNode tn,
            BranchType branchType)
        {
            // Array elements are added in index order.
            for (int i=0; i<rootObjectCollection.Count; i++ )
            {
                AomObjectBase o			= rootObjectCollection.GetAt(i) as AomObjectBase;
                // Labels are zero-based positions, e.g. the third element becomes "Item (2)".
                string itemNumberName	= String.Format("Item ({0})",i.ToString());
                PopulateTreeViewWithObject(tv, o, itemNumberName, tn, branchType, true);
            }

        }

        /// <summary>
        /// Callouts for changes from array to tree view
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.ListChangedEventArgs"/> instance containing the event data.</param>
        private void BoundTreeViewArray_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // List changes during a connect are ignored so the tree is not rebuilt for every
            // synchronised element.
            if (this.IsDownloading == true)
            {
                return;
            }

            // The sender is an array, either standalone or a map's ArrayView; BoundMap is non-null
            // in the map case.
            IAomArray objArray			= sender as IAomArray;
            IAomMap objMap				= objArray.BoundMap;
            
            // Map nodes are tagged with the map object, not its array view, so the search target
            // is the map when there is one and the array itself otherwise.
            AomObjectBase objToLookFor	= objMap as AomObjectBase;
            
            if (objToLookFor == null)
            {
                objToLookFor			= sender as AomObjectBase;
            }

            // Find this parent object in the tree.
            TreeNode parentTreeNode		= LookupNodeFromTag(DataStructureTreeView.Nodes, objToLookFor, true);

            // Special case, if we're removing an item.
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Remove via NewIndex since ItemDeleted
                if (e.NewIndex < parentTreeNode.Nodes.Count)
                {
                    // A deletion removes only the child node at the deleted index, bounded by the
                    // node count, instead of rebuilding the whole list.
                    parentTreeNode.Nodes.RemoveAt(e.NewIndex);
                }
            }
            else
            {
                // Rebuild the children of this node.
                parentTreeNode.Nodes.Clear();
                // Any other change clears the node's children and repopulates them; only the
                // consumer node type is carried back into the branch type used for the rebuild.
                TagRecord tr			= parentTreeNode.Tag as TagRecord;
                BranchType branchType	= BranchType.None;
                
                if (tr.ApplicationNodeType == ApplicationNodeType.Consumer)
                {
                    branchType			= BranchType.Consumer;
                }

                // Handle map
                if (objMap != null)
                {
                    // A map rebuild relabels every element by its key value.
                    PopulateTreeViewWithKeyedElements(parentTreeNode.TreeView, objMap, parentTreeNode, branchType);
                }
                else
                {
                    // An array rebuild relabels every element by position, so indices shift after
                    // an insert.
                    PopulateTreeViewWithElements(parentTreeNode.TreeView, objArray, parentTreeNode, branchType);
                }
            }
        }

        /// <summary>
        /// Looks up node from tag.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="aomObjectToFind">The aom object to find.</param>
        /// <param name="bIsRecursive">if set to <c>true</c> [b is recursive].</param>
        public TreeNode LookupNodeFromTag(TreeNodeCollection nodes, object aomObjectToFind, bool bIsRecursive)
        {
            // Loop over elements
            foreach (TreeNode node in nodes)
            {
                // Nodes with a null object, such as the root, are skipped; the rest are compared
                // with Equals against the target.
                if( ( node.Tag as TagRecord).Tag != null)
                {
                    // The whole level is checked before any descent, so a match among siblings is
                    // returned ahead of one nested deeper under an earlier sibling.
                    if( ( node.Tag as TagRecord).Tag.Equals(aomObjectToFind))
                    {
                        return node;
                    }
                }
            }

            // Loop over children if recursive
            if (bIsRecursive)
            {
                // Each child collection is searched in turn, depth first, and the first hit is
                // passed straight back.
                foreach (TreeNode node in nodes)
                {
                    TreeNode treeNode = LookupNodeFromTag(node.Nodes, aomObjectToFind, true);
                    if (treeNode != null)
                    {
                        return treeNode;
                    }
                }
            }

            // Null means the object has no node; callers that assign SelectedNode then clear the
            // selection.
            return null;
        }

        /// <summary>
        /// Assigns the object to property grid.
        /// </summary>
        /// <param name="o">The o.</param>
        private void AssignObjectToPropertyGrid(object o)
        {
            // Consumer objects are shown directly and stay editable; provider objects are wrapped
            // in ReadOnlyTypeDescriptor before being shown.
            if(!PropertyGridIsReadOnly)
            {
                this.PropertiesGridView.SelectedObject	= o;
            }
            else
            {
                this.PropertiesGridView.SelectedObject	= new ValroTro.Aom.UI.Binding.Forms.ReadOnlyTypeDescriptor(o);
            }
        }

        /// <summary>
        /// Handles the AfterSelect event of the DataStructureTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void DataStructureTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // AfterSelect is the hub that rebuilds the right-hand panels for whichever node became
            // selected.
            TreeView tv					= sender as TreeView;
            TreeNode tn					= e.Node;
            TagRecord tr				= tn.Tag as TagRecord;
            // Recording the selection here is what mgr_Committing copies into each new
            // transaction.
            LastSelectedNodeTag			= tr;

            // The root shows the connection page instead of instance tabs, clears the element tab
            // and disables undo and redo, then returns before any grid is touched.
            if (tr.ApplicationNodeType == ApplicationNodeType.Application)
            {
                this.InstanceInformation.Visible = false;
                this.ConnectionInformation.Visible = true;
                this.ConnectionInformation.Dock = DockStyle.Fill;
                this.SetupElementTab(null);
                button1.Enabled			= false;
                redoButton.Enabled		= false;
                return;
            }

            // Consumer
            if (tr.ApplicationNodeType == ApplicationNodeType.Consumer)
            {
                // Consumer nodes get editable grids; the element tab is set up for this object so
                // collections can add elements.
                this.ConnectionInformation.Visible	= false;
                this.InstanceInformation.Visible	= true;
                this.InstanceInformation.Dock		= DockStyle.Fill;
                PropertyGridIsReadOnly				= false;
                this.SetupElementTab(tr.Tag);

                // Plain objects jump to the first tab, Properties; collections keep whichever tab
                // is open, usually Elements.
                if ((tr.Tag is IAomArray) == false)
                {
                    if ((tr.Tag is IAomMap) == false)
                    {
                        this.InstanceInformation.SelectedTab = this.InstanceInformation.TabPages[0];
                    }
                }
                // Undo and redo follow the selected object's transaction manager.
                this.UpdateUndoButtonState();
            }

            // Provider
            if (tr.ApplicationNodeType == ApplicationNodeType.Provider)
            {
                // Provider nodes show the same tabs but read-only, with adding disabled and undo
                // and redo off.
                this.ConnectionInformation.Visible	= false;
                this.InstanceInformation.Visible	= true;
                this.InstanceInformation.Dock		= DockStyle.Fill;
                this.buttonAddElement.Enabled		= false;

                PropertyGridIsReadOnly				= true;
                this.SetupElementTab(null);

                if ((tr.Tag is IAomArray) == false)
                {
                    if ((tr.Tag is IAomMap) == false)
                    {
                        this.InstanceInformation.SelectedTab = this.InstanceInformation.TabPages[0];
                    }
                }
                button1.Enabled			= false;
                redoButton.Enabled		= false;
            }

            // The selected object, editable or wrapped read-only as decided above, is shown in the
            // property grid.
            AomObjectBase foundObj		= (e.Node.Tag as TagRecord).Tag;
            AssignObjectToPropertyGrid(foundObj);

            // kill existing columns because of type changes.
            this.DataGridViewElements.Columns.Clear();

            // Update our elements....
            
            IAomArray rootObjectCollection = foundObj as IAomArray;
            // Either an array or a map makes the element grid show one row per element with
            // columns built from the schema.
            IAomMap rootObjectKeyedCollection = foundObj as IAomMap;
            if( rootObjectCollection != null ||rootObjectKeyedCollection != null)
            {
                // Automatic column generation is off so only the schema-derived columns built
                // below appear.
                this.DataGridViewElements.AutoGenerateColumns = false;

                // Grab the collection object for more information
                string className = foundObj.AomSchemaClassName;
                // o1 is the collection's own class and its ElemType names the element class o2
                // whose attributes become columns.
                AomClass o1 = foundObj.AomSchemaDefinition.GetStaticSchema().Classes[className] as AomClass;
                AomClass o2 = foundObj.AomSchemaDefinition.GetStaticSchema().Classes[o1.ElemType] as AomClass;

                if (tr.ApplicationNodeType == ApplicationNodeType.Consumer)
                {
                    // For consumer collections, adding is allowed only when every reference of the
                    // element class can be filled; when it cannot, the method returns before
                    // columns, data source and the methods tab are set up.
                    bool bResult		= AreThereValidReferencesFor(foundObj.TransactionManager, o2);
                    this.buttonAddElement.Enabled = bResult;
                    PropertyGridIsReadOnly = false;
                    AssignObjectToPropertyGrid(foundObj);
                    if (bResult == false)
                    {
                        return;
                    }
                }

                string classToLookFor	= o2.FullyQualifiedName;
                AomClass o				= null;

                // Walk the inheritance hierachy and add columns for all of the attributes.
                while (foundObj.AomSchemaDefinition.GetStaticSchema().Classes.ContainsKey(classToLookFor) == true)
                {
                    // Each pass adds columns for the attributes declared on one class of the
                    // element's inheritance chain, starting with the element class.
                    o					= foundObj.AomSchemaDefinition.GetStaticSchema().Classes[classToLookFor];

                    // Add columns for the attributes...
                    foreach (KeyValuePair<string, AomAttribute> attribPair in o.Attributes)
                    {
                        DataGridViewColumn newcol;

                        // Boolean attributes get check boxes bound to the attribute property
                        // itself.
                        if (attribPair.Value.Type == "boolean")
                        {
                            newcol = new DataGridViewCheckBoxColumn();
                            newcol.DataPropertyName = attribPair.Value.Name;
                            newcol.Name	= attribPair.Value.Name;
                        }
                        else if (attribPair.Value.Type == "time")
                        {
                            // Time values bind to a companion string property, e.g. attribute
                            // "Start" binds to "StartAsString" while the column keeps the name
                            // "Start".
                            newcol = new DataGridViewTextBoxColumn();
                            newcol.DataPropertyName		= attribPair.Value.Name + "AsString";
                            newcol.Name	= attribPair.Value.Name;
                        }
                        else if (attribPair.Value.Type == "datetime")
                        {
                            // Date-time values use the same companion "AsString" property as time
                            // values.
                            newcol = new DataGridViewTextBoxColumn();
                            newcol.DataPropertyName		= attribPair.Value.Name + "AsString";
                            newcol.Name	= attribPair.Value.Name;
                        }
                        else if(attribPair.Value.Properties.ContainsKey("referencetype")
                            && attribPair.Value.Properties.ContainsKey("referencename")
                            && attribPair.Value.Properties.ContainsKey("referenceresolver"))
                        {
                            // An attribute with a reference type, name and resolver gets a combo
                            // whose items come from the resolver's collection, so only existing
                            // targets can be chosen.
                            IAomMap resolveReference	= tr.Tag.TransactionManager.GetResolveReferenceCollection(attribPair.Value.Properties["referenceresolver"]);

                            newcol				= new DataGridViewComboBoxColumn();
                            DataGridViewComboBoxColumn newcolc	= newcol as DataGridViewComboBoxColumn;
                            IAomArray arrTest			= resolveReference.ArrayView as IAomArray;

                            // Display and value both use the target collection's key, and the
                            // column is named after that key rather than the attribute.
                            newcolc.DisplayMember		= resolveReference.Key;
                            newcolc.ValueMember			= resolveReference.Key;
                            newcolc.DataSource			= arrTest;
                            newcolc.Name				= resolveReference.Key;
                            newcolc.DataPropertyName	= attribPair.Value.Name;
                        }
                        else
                        {
                            // Any other attribute is shown and edited as text bound directly to
                            // the property.
                            newcol = new DataGridViewTextBoxColumn();
                            newcol.DataPropertyName		= attribPair.Value.Name;
                            newcol.Name	= attribPair.Value.Name;
                        }

                        DataGridViewElements.Columns.Add(newcol);
                    }

                    // Continue with the base class.
                    classToLookFor		= o.ExtendsNamespaceName + "." + o.ExtendsClassName;
                }

                // A second walk over the same chain adds enum columns, so every attribute column
                // precedes every enum column.
                classToLookFor			= o2.FullyQualifiedName;

                // Walk the inheritance hierachy and add columns for any enums.
                while (foundObj.AomSchemaDefinition.GetStaticSchema().Classes.ContainsKey(classToLookFor))
                {
                    o					= foundObj.AomSchemaDefinition.GetStaticSchema().Classes[classToLookFor];

                    foreach (KeyValuePair<string, AomEnum> enumPair in o.Enums)
                    {
                        // The enum definition is looked up by its fully qualified type name to
                        // learn whether it is an integer or string enumeration.
                        AomEnumeration myEnum = foundObj.AomSchemaDefinition.GetStaticSchema().Enumerations[enumPair.Value.FullyQualifiedTypeName];

                        // Integer enums = bitmask enumeration, display combobox multiselect.
                        if (myEnum.Type == AomEnumerationType.Integer)
                        {
                            DataGridViewComboBoxColumn newcol	= new DataGridViewComboBoxColumn();

                            // Bind the combo box data.
                            string enumClampDownName =  "";
                            // The CLR name is the root namespace plus the enum name, e.g. root
                            // "Root" and enum "Pumps.Mode" give "Root.Pumps.Mode"; an empty root
                            // namespace uses the enum name alone.
                            enumClampDownName					+=  foundObj.AomSchemaDefinition.RootNamespaceName + "." + myEnum.FullyQualifiedName;
                            
                            if(foundObj.AomSchemaDefinition.RootNamespaceName.Length == 0)
                            {
                                enumClampDownName				= myEnum.FullyQualifiedName;
                            }

                            // The type is looked up in AutomationAssembly, so enums must live in
                            // the same assembly as the application.
                            Type theEnum						= AutomationAssembly.GetType(enumClampDownName);
                            TreeViewColumnComboBox.BindDataSourceToIntegerEnumerationHelper(foundObj.AomSchemaDefinition, myEnum.FullyQualifiedName, theEnum, newcol);
                            newcol.Name	= enumPair.Value.Name;
                            newcol.DataPropertyName				= enumPair.Value.Name;

                            DataGridViewElements.Columns.Add(newcol);
                        }
                        else if (myEnum.Type == AomEnumerationType.String)
                        {
                            DataGridViewComboBoxColumn newcol = new DataGridViewComboBoxColumn();

                            // Bind the combo box data.
                            TreeViewColumnComboBox.BindDataSourceToStringEnumerationHelper(foundObj.AomSchemaDefinition, enumPair.Value.FullyQualifiedTypeName, newcol);
                            newcol.Name	= enumPair.Value.Name;
                            newcol.DataPropertyName = enumPair.Value.Name;
                            DataGridViewElements.Columns.Add(newcol);
                        }
                    }

                    // Continue with the base class.
                    classToLookFor		= o.ExtendsNamespaceName + "." + o.ExtendsClassName;
                }

                // Maps bind through their ArrayView, arrays bind directly, and both raise
                // ListChanged back into the tree.
                if(rootObjectKeyedCollection != null)
                {
                    DataGridViewElements.DataSource	= rootObjectKeyedCollection.ArrayView ;
                }
                else
                {
                    DataGridViewElements.DataSource	= rootObjectCollection;
                }
            }
            else
            {
                // Non-collections show an empty element grid.
                DataGridViewElements.DataSource = null;
            }

            // Let's add parameters as well, but we could only have clicked on a class that has methods.
            this.dataGridViewParameters.Columns.Clear();
            // The methods list is rebuilt for every selected object, collection or not.
            this.comboBoxMethods.Items.Clear();
            // The combo's Tag carries the object whose methods are listed; SelectedValueChanged
            // and InvokeAomMethod read it back.
            this.comboBoxMethods.Tag = foundObj;

            // List every method of the class, by name and alias.
            foreach (KeyValuePair<string, AomMethod> methodPair in foundObj.AomSchemaDefinition.GetStaticSchema().Classes[foundObj.AomSchemaClassName].AllMethods)
            {
                // Entries have the form "Name|Alias": the name is split off for schema lookups and
                // the alias builds the invoked method, e.g. "Start|Start2" invokes "BeginStart2".
                this.comboBoxMethods.Items.Add(methodPair.Value.Name + "|" + methodPair.Value.Alias);
            }

            // Enable or gray out based on the number of methods.
            if (this.comboBoxMethods.Items.Count > 0)
            {
                this.comboBoxMethods.Enabled = true;
                // Selecting the first entry raises SelectedValueChanged, which builds the
                // parameter grid and parameter object for that method.
                this.comboBoxMethods.SelectedIndex = 0;
            }
            else
            {
                this.comboBoxMethods.Enabled = false;
            }

            // Both invoke buttons follow the combo, so they are usable only when at least one
            // method exists.
            this.buttonInvoke.Enabled = this.comboBoxMethods.Enabled;
            this.buttonInvokeNoDialog.Enabled = this.comboBoxMethods.Enabled;
        }


        /// <summary>
        /// Setups the element tab.
        /// </summary>
        /// <param name="o">The o.</param>
        public void SetupElementTab(AomObjectBase o)
        {
            // Controls are reset first so every early return leaves adding disabled with an empty
            // class list.
            this.buttonAddElement.Enabled			= false;
            this.comboBoxClassToAdd.Enabled			= false;

            this.comboBoxClassToAdd.Items.Clear();

            // A null object is how the root and provider nodes request a cleared element tab.
            if (o == null)
            {
                return;
            }

            IAomArray rootObjectCollection			= o as IAomArray;
            IAomMap rootObjectKeyedCollection		= o as IAomMap;

            // Only arrays and maps can add elements.
            if (rootObjectCollection != null || rootObjectKeyedCollection != null)
            {
                this.buttonAddElement.Enabled		= true;
                this.comboBoxClassToAdd.Enabled		= true;

                // ElemType is the declared element class; every schema class is tested against it
                // below.
                string ClassToAdd					= o.AomSchemaDefinition.GetStaticSchema().Classes[o.AomSchemaClassName].ElemType;

                foreach (KeyValuePair<string, AomClass> classPair in o.AomSchemaDefinition.GetStaticSchema().Classes)
                { 
                    // Iterate through all classes defined in AomSchemaDefinition. If they are the same or are inherited from 
                    // the element type use it.
                    ClassInheritanceAncestory result = ClassInheritanceAncestory.None;
                    string baseChain = "";
                    bool fallsInIgnoredAncestryList = false;
                    // DetermineAncestry compares each schema class with the element type; classes
                    // reported as Self or Ancestor are offered, so derived element classes can be
                    // added too.
                    o.AomSchemaDefinition.DetermineAncestry(ClassToAdd, classPair.Value.FullyQualifiedName, out result, out baseChain, out fallsInIgnoredAncestryList);

                    if (result == ClassInheritanceAncestory.Ancestor
                        || result == ClassInheritanceAncestory.Self)
                    {
                        this.comboBoxClassToAdd.Items.Add(classPair.Value.FullyQualifiedName);
                    }
                }

                // Force new item to ElemType.
                if (this.comboBoxClassToAdd.Items.Count > 0)
                {
                    // The first listed class is preselected so Add always has a selection when the
                    // list is non-empty.
                    this.comboBoxClassToAdd.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Ares the there valid references for.
        /// </summary>
        /// <param name="mgr">The mgr.</param>
        /// <param name="classDefinition">The class definition.</param>
        /// <returns></returns>
        public bool AreThereValidReferencesFor(Manager mgr, AomClass classDefinition)
        {
            // Check for refs.
            foreach (KeyValuePair<string, AomReference> refPair in classDefinition.AllReferences)
            {
                // One reference whose resolver finds no valid target makes the whole class
                // unaddable; a class with no references always passes.
                if (mgr.GetAnyValidReferenceFor(refPair.Value.ReferenceResolver) == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the valid object.
        /// </summary>
        /// <param name="mgr">The mgr.</param>
        /// <param name="theObject">The the object.</param>
        /// <returns></returns>
        public bool BuildValidObject(Manager mgr, AomObjectBase theObject)
        {
            // Every reference attribute of the new object is filled before it is added, so new
            // elements start valid.
            foreach (KeyValuePair<string, AomReference> refPair in theObject.AomSchemaDefinition.GetStaticSchema().Classes[theObject.AomSchemaClassName].AllReferences)
            {
                // Any valid target found by the resolver is used; if none exists the object is
                // left partly filled and false is returned.
                AomObjectBase refObj		= mgr.GetAnyValidReferenceFor(refPair.Value.ReferenceResolver);

                if (refObj == null)
                {
                    return false;
                }

                // The key name comes from the map that owns the target, or from the IndexMap of an
                // internal array that owns it.
                IAomMap m					= refObj.Owner as IAomMap;

                if (m == null)
                {
                    IAomInternalArray arr	= refObj.Owner as IAomInternalArray;
                    if (arr != null)
                    {
                        m					= arr.IndexMap;
                    }
                }
                // The attribute receives the target's key value, e.g. a target in a map keyed on
                // "Id" with Id 7 sets the reference attribute to 7.
                theObject.SetAttributeQuickly(refPair.Value.AttributeName, refObj.QueryAttribute(m.Key));
            }

            // True means every reference was resolved and set.
            return true;
        }

        #endregion

        #region Event Methods, Helper Methods


        /// <summary>
        /// Refreshes the connection page.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void RefreshConnectionPage(object sender, EventArgs e)
        {
            // With a live application, every connection input is locked while connected and the
            // remaining rules refine what is usable while disconnected.
            if (this.LiveManagedApplication != null)
            {
                this.comboBoxSupportedConnections.Enabled = true;
                this.radioButtonConnectLocal.Enabled	= !IsConnected;
                this.radioButtonConnectRemote.Enabled	= !IsConnected;
                this.radioButtonWorkLocally.Enabled		= !IsConnected;
                this.textBoxPassword.Enabled			= !IsConnected;
                this.buttonNullifyPassword.Enabled		= !IsConnected;
            
                if (!IsConnected)
                {
                    // Pipe connections take no password and have no remote mode; a checked remote
                    // option is switched to local, which raises CheckedChanged and re-enters this
                    // method.
                    if (m_connectionManagerType == ConnectionManagerType.Pipe)
                    {
                        this.textBoxPassword.Enabled			= false;
                        this.buttonNullifyPassword.Enabled		= false;

                        if (this.radioButtonConnectRemote.Checked == true)
                        {
                            this.radioButtonConnectLocal.Checked = true;
                            this.radioButtonConnectRemote.Enabled = false;
                        }
                    }
                    // DCOM re-enables the remote option that a previous pipe selection may have
                    // disabled.
                    if (m_connectionManagerType == ConnectionManagerType.Dcom)
                    {
                        this.radioButtonConnectRemote.Enabled = true;
                    }
                }

                // Synchronisation mode only matters for a connection, so it is enabled when a
                // connect option is chosen and nothing is connected yet.
                this.labelSynchronizationMode.Enabled	= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) 
                    && !IsConnected;
                
                this.comboBoxSyncMode.Enabled			= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) 
                    && !IsConnected;

                // Propagation mode additionally requires the application to support automatic
                // propagation.
                this.comboBoxPropagationMode.Enabled	= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) 
                    && LiveManagedApplication.SupportsAutomaticPropagation 
                    && !IsConnected;

                this.labelPropagationMode.Enabled		= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) 
                    && LiveManagedApplication.SupportsAutomaticPropagation 
                    && !IsConnected;

                // Connecting needs a connect option and no current connection; disconnecting needs
                // a connection.
                buttonConnect.Enabled					= (radioButtonConnectLocal.Checked | radioButtonConnectRemote.Checked) 
                    && !IsConnected;

                buttonDisconnect.Enabled				= IsConnected;

                // The builder grid and password label are locked while connected so the connection
                // parameters cannot change under a live session.
                this.propertyGridDcom.Enabled			= !IsConnected;
                this.label2.Enabled						= !IsConnected;

                this.comboBoxSupportedConnections.Enabled = !IsConnected;

                // Working locally overrides the status text regardless of earlier notifications.
                if (radioButtonWorkLocally.Checked == true)
                {
                    toolStripConnected.Text				= "Status: Working Locally";
                }
            }
            else
            {
                // Without a live application, connecting is impossible, so selection, buttons,
                // password and builder grid are all turned off.
                this.comboBoxSupportedConnections.Enabled = false;
                this.radioButtonConnectLocal.Enabled	= false;
                this.radioButtonConnectRemote.Enabled	= false;
                this.radioButtonWorkLocally.Enabled		= false;

                this.buttonNullifyPassword.Enabled		= false;

                this.labelSynchronizationMode.Enabled	= radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked;
                this.comboBoxSyncMode.Enabled			= radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked;
                this.comboBoxPropagationMode.Enabled	= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) && LiveManagedApplication.SupportsAutomaticPropagation;
                this.labelPropagationMode.Enabled		= (radioButtonConnectRemote.Checked | radioButtonConnectLocal.Checked) && LiveManagedApplication.SupportsAutomaticPropagation;
                buttonConnect.Enabled					= false;
                buttonDisconnect.Enabled				= false;

                this.propertyGridDcom.Enabled			= false;  
                this.label2.Enabled						= false;

                this.textBoxPassword.Enabled			= false;

                if (radioButtonWorkLocally.Checked == true)
                {
                    toolStripConnected.Text				= "Status: Working Locally";
                }
            }
        }

        /// <summary>
        /// Populates the supported connections.
        /// </summary>
        private void PopulateSupportedConnections()
        {
            // The combo is filled only once; later refreshes leave the existing items alone.
            if (this.comboBoxSupportedConnections.Items.Count == 0)
            {
                if (LiveManagedApplication != null)
                {
                    foreach (AgentIdentity o in LiveManagedApplication.Identities)
                    {
                        // Each identity adds an entry for its kind, in the order the application
                        // lists its identities.
                        if (o is AgentDComIdentity)
                        {
                            this.comboBoxSupportedConnections.Items.Add("Dcom");
                        }
                        if (o is PipeIdentity)
                        {
                            this.comboBoxSupportedConnections.Items.Add("Pipe");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Buttons the add element_ click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonAddElement_Click(object sender, EventArgs e)
        {
            // The grid's data source is the collection being shown; a map shows its ArrayView,
            // which is also an IAomArray.
            IAomArray hookToTreeNode	= DataGridViewElements.DataSource as IAomArray;

            if (hookToTreeNode == null)
            {
                return;
            }

            // The class comes from the combo filled by SetupElementTab, which must have a selected
            // item.
            string classToAdd			= this.comboBoxClassToAdd.SelectedItem.ToString();

            AddNewInstanceToCollection(hookToTreeNode as AomObjectBase, classToAdd);
        }

        /// <summary>
        /// Adds the new instance to collection.
        /// </summary>
        /// <param name="coll">The coll.</param>
        /// <param name="classToManufacture">The class to manufacture.</param>
        protected void AddNewInstanceToCollection(AomObjectBase coll, string 
            classToManufacture)
        {
            // A null collection, e.g. from a menu item whose Tag was not an AomObjectBase, does
            // nothing.
            if (coll == null)
            {
                return;
            }

            // The grid's current data source takes precedence; the passed object is used only when
            // the grid shows nothing.
            IAomArray hookToTreeNode	= DataGridViewElements.DataSource as IAomArray;

            if(hookToTreeNode == null)
            {
                // Falling back to the passed object, an array is used directly and a map through
                // its ArrayView; anything else returns.
                hookToTreeNode			= coll as IAomArray;
                
                if (hookToTreeNode == null)
                {
                    IAomMap hookToTreeNodeMap		= coll as IAomMap;
                    if (hookToTreeNodeMap != null)
                    {
                        hookToTreeNode				= hookToTreeNodeMap.ArrayView as IAomArray;
                    }

                    if (hookToTreeNode == null)
                    {
                        return;
                    }
                }
            }

            // A non-null BoundMap means the array is a map's view, and new elements then have to
            // go through the map.
            IAomMap hookToDataSourceMap	= hookToTreeNode.BoundMap;

            if(hookToDataSourceMap == null)
            {
                AomObjectBase dest		= hookToTreeNode as AomObjectBase;
                AomObjectBase ob		= null;

                // Indexed arrays hand out the next key, which is written into the new instance's
                // IndexProperty by reflection before it is added.
                if (hookToTreeNode.IndexMap != null)
                {
                    ob					= dest.AomSchemaDefinition.ManufactureInstance(classToManufacture);
                    object key			= hookToTreeNode.NextKey();
                    object[] methodArgs = new object[1]{key};
                    ob.GetType().InvokeMember(hookToTreeNode.IndexProperty, BindingFlags.SetProperty, null, ob, methodArgs);
                }
                else
                {
                    ob					= dest.AomSchemaDefinition.ManufactureInstance(classToManufacture);
                }

                // References are filled before the add; if any cannot be resolved the new instance
                // is dropped and nothing changes.
                if (BuildValidObject(dest.TransactionManager, ob) == false)
                {
                    return;
                }

                // Adding raises ListChanged, so the tree node for this collection is rebuilt by
                // BoundTreeViewArray_ListChanged.
                hookToTreeNode.Add(ob);

                // When the collection has just gone from empty to one element, resetting
                // DataSource to null and back makes the grid rebind and show the row.
                if (hookToTreeNode.Count == 1)
                {
                    DataGridViewElements.DataSource = null;
                    DataGridViewElements.DataSource = hookToTreeNode;
                }
            }
            else
            {
                // For maps, the map's schema manufactures the instance of the chosen class.
                AomObjectBase dest		= hookToDataSourceMap as AomObjectBase;

                AomObjectBase ob			= dest.AomSchemaDefinition.ManufactureInstance(classToManufacture);

                /* HACK FOR NOW: We're going to manufacture an AomObjectBase - we have to
                 * decide what type of object to create: if we're looking after a map to a 
                 * an array component we don't necessarily know which object we will be looking
                 * at - e.g. a device could be USB, PCMCIA, ZIP etc so we get a 'dummy' object
                 * to look up the key the new object will get
                 */
                AomObjectBase dummyObject	= hookToDataSourceMap.New(false);  

                // The key the map would give a new element is read from a throwaway element
                // created by New(false), then written into the real instance as a field or
                // property.
                object[] methodArgs			= new object[1] {dummyObject.QueryAttribute(hookToDataSourceMap.Key)};

                ob.GetType().InvokeMember(hookToDataSourceMap.Key,
                    BindingFlags.SetField | BindingFlags.SetProperty,
                    null, ob, methodArgs);

                // As for arrays, an instance whose references cannot be resolved is not added.
                if (BuildValidObject(dest.TransactionManager, ob) == false)
                {
                    return;
                }

                // Adding through the map keeps its key index and array view in step.
                hookToDataSourceMap.Add(ob);

                // The same empty-to-one rebind as for arrays, done through the map's ArrayView.
                if (hookToDataSourceMap.Count == 1)
                {
                    DataGridViewElements.DataSource = null;
                    DataGridViewElements.DataSource	= hookToDataSourceMap.ArrayView ;                
                }
            }
        }

        #region TreeView Column Edit Event Handlers

        /// <summary>
        /// Handles the MouseDown event of the DataStructureTreeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void DataStructureTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            // Only a right click builds the context menu; other buttons leave it as it was.
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeNode nc = tv.GetNodeAt(e.X, e.Y);
            if (nc == null)
            {
                return;
            }

            // The clicked node is selected first, which runs AfterSelect, so every menu command
            // acting on SelectedNode works on the node under the mouse.
            if (nc != tv.SelectedNode)
            {
                this.DataStructureTreeView.SelectedNode = nc;
            }

            TagRecord tr = nc.Tag as TagRecord;

            if (tr == null)
            {
                return;
            }

            // All dynamic parts of the menu are reset and disabled first; each node type then
            // enables only what applies.
            uploadToolStripMenuItem.Enabled				= false;
            downloadToolStripMenuItem.Enabled			= false;
            
            toolStripAddRelatedObject.DropDownItems.Clear();
            toolStripReparseMenuItem.DropDownItems.Clear();
            reparseAndPasteMenuItem.DropDownItems.Clear();

            toolStripAddRelatedObject.Enabled			= false;
            toolStripReparseMenuItem.Enabled			= false;
            reparseAndPasteMenuItem.Enabled				= false;

            switch(tr.ApplicationNodeType)
            {
                // The root has no context menu.
                case ApplicationNodeType.Application:
                    tv.ContextMenuStrip = null;
                    break;

                case ApplicationNodeType.Consumer:
                    tv.ContextMenuStrip = this.ConsumerContextMenu;
                   
                    importXmlToolStripMenuItem.Enabled = true;
                    mergeToolStripMenuItem.Enabled = true;
                    exportXmlToolStripMenuItem.Enabled = true;
                    // Paste and reparse-and-paste need Unicode text on the clipboard, which is
                    // expected to be object XML.
                    pasteToolStripMenuItem.Enabled = Clipboard.ContainsText(TextDataFormat.UnicodeText);
                    reparseAndPasteMenuItem.Enabled = pasteToolStripMenuItem.Enabled;

                    // Download and upload are offered only while connected, and only on consumer
                    // branches directly under the root.
                    if(IsConnected == true)
                    {
                        if ((nc.Parent.Tag as TagRecord).ApplicationNodeType == ApplicationNodeType.Application)
                        {
                            // Only activate this for top-level consumer branches.
                            downloadToolStripMenuItem.Enabled = true;
                            AomObjectBase o		= tr.Tag;

                            // Can we also upload?
                            if (o.TransactionManager != null)
                            {
                                // Upload is enabled only if the branch named by the node text
                                // passes its business checks with no violations.
                                BusinessRuleViolations violations = new BusinessRuleViolations();
                                o.TransactionManager.PerformBusinessLogicChecks(nc.Text, violations);
                                if (violations.Count == 0)
                                {
                                    uploadToolStripMenuItem.Enabled = true;
                                }
                            }
                        }
                    }
                    
                    // Get a list of all childreferences.
                    bool isCollection		= tr.Tag.AomSchemaDefinition.GetStaticSchema().Classes[tr.Tag.AomSchemaClassName].IsCollection;  

                    // Collection nodes get an Add submenu with one entry per compatible class;
                    // each entry's Tag is the collection and its click ends in
                    // AddNewInstanceToCollection.
                    if (isCollection)
                    {
                        this.toolStripAddRelatedObject.Enabled = true;
                        string elemTypeName	= tr.Tag.AomSchemaDefinition.GetStaticSchema().Classes[tr.Tag.AomSchemaClassName].ElemType;
                        
                        foreach (KeyValuePair<string, AomClass> classPair in tr.Tag.AomSchemaDefinition.GetStaticSchema().Classes)
                        {
                            // Iterate through all classes defined in AomSchemaDefinition. If they are the same or are inherited from 
                            // the element type use it.
                            ClassInheritanceAncestory result	= ClassInheritanceAncestory.None;
                            string baseChain					= "";
                            bool fallsInIgnoredAncestryList		= false;
                            // The same Self-or-Ancestor test as SetupElementTab decides which
                            // classes can be added to this collection.
                            tr.Tag.AomSchemaDefinition.DetermineAncestry(elemTypeName, classPair.Value.FullyQualifiedName, out result, out baseChain, out fallsInIgnoredAncestryList);

                            if (result == ClassInheritanceAncestory.Ancestor
                                || result == ClassInheritanceAncestory.Self)
                            {
                                ToolStripButton item	= new ToolStripButton();
                                item.Text				= classPair.Value.FullyQualifiedName;
                                item.Click				+= new EventHandler(item_Click);
                                item.Width				= 300;

                                item.Tag				= tr.Tag ;		// Parent object.

                                this.toolStripAddRelatedObject.DropDownItems.Add(item);
                            }
                        }
                    }
                    else
                    {
                        // Siblings.
                        
                        this.toolStripAddRelatedObject.Enabled = false;
                        // Non-collection nodes get reparse menus offering the classes compatible
                        // with the declared type of the slot this object occupies.
                        string myClassName				= tr.Tag.AomSchemaClassName;
                        string className				= "";
   
                        AomObjectBase parent			= tr.Tag.Owner;

                        // probably not an aom object.
                        if (parent == null)
                        {
                            // Without an owner there is no slot to replace, and the method returns
                            // with every dynamic menu left disabled.
                            return;
                        }

                        // An owner that is the transaction manager marks a branch root, which gets
                        // no reparse entries.
                        if ((parent is Manager) == false)
                        {
                            IAomArray parentArray			= parent as IAomArray;

                            if (parentArray == null)
                            {
                                IAomMap parentMap			= parent as IAomMap;
                                if (parentMap != null)
                                {
                                    parentArray				= parentMap.ArrayView as IAomArray;
                                }
                            }

                            // The object's position in its parent's array is searched by
                            // reference; -1 means it is not an element.
                            int currOffset					= -1;

                            if (parentArray != null)
                            {
                                for (int i = 0; i < parentArray.Count; i++)
                                {
                                    if (parentArray.GetAt(i) == tr.Tag)
                                    {
                                        currOffset = i;
                                        break;
                                    }
                                }
                            }

                            if (currOffset == -1)
                            {
                                // For a child-object slot, the declared type is found by matching
                                // the parent's objects by reference.
                                foreach (KeyValuePair<string, AomObject> kvPair in parent.AomSchemaDefinition.GetStaticSchema().Classes[parent.AomSchemaClassName].AllObjects)
                                {
                                    if (parent.QueryObject(kvPair.Value.Name) == tr.Tag)
                                    {
                                        className				= parent.AomSchemaDefinition.GetStaticSchema().Classes[parent.AomSchemaClassName].AllObjects[kvPair.Value.Name].FullyQualifiedTypeName;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // For an element, the declared type is the parent collection's
                                // ElemType.
                                className				= parent.AomSchemaDefinition.GetStaticSchema().Classes[parent.AomSchemaClassName].ElemType;
                            }

                            List<string> names			= new List<string>();

                            foreach(KeyValuePair<string, AomClass> classPair in tr.Tag.AomSchemaDefinition.GetStaticSchema().Classes)
                            {
                                // Iterate through all classes defined in AomSchemaDefinition. If they are the same or are inherited from 
                                // the declared type use it.
                                ClassInheritanceAncestory result	= ClassInheritanceAncestory.None;
                                string baseChain					= "";
                                bool fallsInIgnoredAncestryList		= false;
                                // Classes reported as Self or Ancestor relative to the declared
                                // type become reparse targets.
                                tr.Tag.AomSchemaDefinition.DetermineAncestry(className, classPair.Value.FullyQualifiedName, out result, out baseChain, out fallsInIgnoredAncestryList);

                                if (result == ClassInheritanceAncestory.Ancestor
                                    || result == ClassInheritanceAncestory.Self)
                                {
                                    names.Add(classPair.Value.FullyQualifiedName);
                                }
                            }

                            // The reparse menus appear only when more than one class fits, i.e.
                            // when there is an alternative to the current one.
                            if (names.Count > 1)
                            {
                                this.toolStripAddRelatedObject.Enabled = true;
                                this.toolStripReparseMenuItem.DropDownItems.Clear();
                                this.reparseAndPasteMenuItem.DropDownItems.Clear();

                                // One payload of object and node is shared by all entries so each
                                // click knows what to replace and where to redraw.
                                object[] args			=new object[2]{tr.Tag, nc} ;

                                // The "(auto)" entry takes the target class from the clipboard XML
                                // instead of from the menu text.
                                ToolStripButton autoitem		= new ToolStripButton();
                                autoitem.Text					= "(auto)";
                                autoitem.Click					+= new EventHandler(reparseAndPasteItem_Click);
                                autoitem.Width					= 300;
                                autoitem.Tag					= args;		//contents

                                this.reparseAndPasteMenuItem.DropDownItems.Add(autoitem);

                                foreach (string s in names)
                                {
                                    ToolStripButton item	= new ToolStripButton();
                                    item.Text				= s;
                                    item.Click				+= new EventHandler(reparseItem_Click);
                                    item.Width				= 300;
                                    item.Tag				= args;		//contents
                                    // The object's current class is shown but disabled, since
                                    // reparsing to it would change nothing.
                                    if (item.Text == myClassName)
                                    {
                                        item.Enabled		= false;
                                    }

                                    this.toolStripReparseMenuItem.DropDownItems.Add(item);

                                    ToolStripButton item2	= new ToolStripButton();
                                    item2.Text				= s;
                                    item2.Click				+= new EventHandler(reparseAndPasteItem_Click);
                                    item2.Width				= 300;
                                    item2.Tag				= args;		//contents
                                    if (item2.Text == myClassName)
                                    {
                                        item2.Enabled		= false;
                                    }

                                    this.reparseAndPasteMenuItem.DropDownItems.Add(item2);
                                }
                            }
                            else
                            {
                                this.toolStripAddRelatedObject.Enabled = false;
                            }
                        }
                    }
                    break;

                case ApplicationNodeType.Provider:
                    // Provider nodes reuse the consumer menu but only allow export, plus download
                    // while connected.
                    tv.ContextMenuStrip								= ConsumerContextMenu;
                    toolStripAddRelatedObject.DropDownItems.Clear();
                    this.toolStripAddRelatedObject.Enabled			= false;
                    pasteToolStripMenuItem.Enabled					= false;
                    reparseAndPasteMenuItem.Enabled					= false;
                    this.downloadToolStripMenuItem.Enabled			= IsConnected;
                    this.uploadToolStripMenuItem.Enabled			= false;
                    this.importXmlToolStripMenuItem.Enabled			= false;
                    this.mergeToolStripMenuItem.Enabled				= false;
                    this.exportXmlToolStripMenuItem.Enabled			= true;
                    break;
                default:
                    tv.ContextMenuStrip = null;
                    break;
            }

            // The submenus end up enabled exactly when they received entries, overriding the
            // earlier assignments.
            this.toolStripAddRelatedObject.Enabled					= this.toolStripAddRelatedObject.DropDownItems.Count != 0;
            toolStripReparseMenuItem.Enabled						= toolStripReparseMenuItem.DropDownItems.Count != 0;
            reparseAndPasteMenuItem.Enabled							= reparseAndPasteMenuItem.DropDownItems.Count != 0;
        }


        /// <summary>
        /// Handles the Click event of the item control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void item_Click(object sender, EventArgs e)
        {
            // The guards make the handler a no-op for any sender other than a tagged menu button.
            if (sender == null || e == null)
            {
                return;
            }

            ToolStripButton item = sender as ToolStripButton;

            if (item == null)
            {
                return;
            }

            if (item.Tag == null)
            {
                return;
            }

            // Tag is the parent object.
            string text						= item.Text;
            // The Tag is the collection the menu was built for and the button text is the class to
            // create.
            AddNewInstanceToCollection(item.Tag as AomObjectBase, text);
        }

        /// <summary>
        /// Handles the Click event of the reparseItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void reparseItem_Click(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            ToolStripButton item = sender as ToolStripButton;

            if (item == null)
            {
                return;
            }

            if (item.Tag == null)
            {
                return;
            }

            // Unpack our payload.
            object[] args					= item.Tag as object[];

            string text						= item.Text;
            // The payload's first item is the object and the second its tree node; the button text
            // names the target class and the object's own XML is reparsed into it.
            ReparseItemAs(args[0] as AomObjectBase, args[1] as TreeNode, text);
        }
        
        /// <summary>
        /// Handles the Click event of the reparseAndPasteItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void reparseAndPasteItem_Click(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            // Without Unicode text on the clipboard there is nothing to parse.
            if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                return;
            }

            ToolStripButton item = sender as ToolStripButton;

            if (item == null)
            {
                return;
            }

            if (item.Tag == null)
            {
                return;
            }

            // Unpack our payload.
            object[] args					= item.Tag as object[];

            string text						= item.Text;

            // Auto. Instantiate the generic object from xml and figure out what class it is.
            if (text == "(auto)")
            {
                // Parse failures in the auto path are caught and shown as a message, leaving the
                // tree as it was.
                try
                {
                    // The reader gets a null XmlResolver so parsing the clipboard text does not
                    // fetch external DTDs or entities.
                    XmlTextReader r			= new XmlTextReader(new StringReader(Clipboard.GetText()));
                    r.XmlResolver			= null;
                    SimpleElement obj		= new SimpleElement();
                    // The clipboard XML is read into a generic element first, whose NodeType
                    // supplies the class name for the real instance.
                    Serializer.Read(r, obj);
                    ReparseItemAs(args[0] as AomObjectBase, args[1] as TreeNode, obj.NodeType, Clipboard.GetText());
                }
                catch (Exception ee)
                {
                    MessageBox.Show(ee.Message);
                    return;
                }
            }
            else
            {
                // A named entry reparses the clipboard XML into the class chosen from the menu.
                ReparseItemAs(args[0] as AomObjectBase, args[1] as TreeNode, text, Clipboard.GetText());
            }
        }
        
        
        /// <summary>
        /// Reparses the item as.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="treeNode">The tree node.</param>
        /// <param name="newClassName">The new name of the class.</param>
        private void ReparseItemAs(AomObjectBase sourceObject, TreeNode treeNode, string newClassName)
        {
            if (sourceObject == null)
            {
                throw new ArgumentNullException("sourceObject");
            }
            
            // This overload keeps the object's data and changes only its class by reparsing its
            // own XML.
            ReparseItemAs(sourceObject, treeNode, newClassName, sourceObject.Xml);
        }
        
        /// <summary>
        /// Reparses the item as.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <param name="treeNode">The tree node.</param>
        /// <param name="newClassName">The name of the new class.</param>
        /// <param name="xml">The XML.</param>
        private void ReparseItemAs(AomObjectBase sourceObject, TreeNode treeNode, string newClassName, string xml)
        {
            // The four-argument form requires all inputs and throws ArgumentNullException naming
            // the first missing one.
            if (sourceObject == null)
            {
                throw new ArgumentNullException("sourceObject");
            }
            if (treeNode == null)
            {
                throw new ArgumentNullException("treeNode");
            }
            if (newClassName == null)
            {
                throw new ArgumentNullException("newClassName");
            }
            if (xml == null)
            {
                throw new ArgumentNullException("xml");
            }
            AomObjectBase parent				= sourceObject.Owner;

            // probably not an aom object.
            if (parent == null)
            {
                // An object without an owner cannot be replaced and is left as is.
                return;
            }
        
            // Where am I?
            IAomArray parentArray				= parent as IAomArray;
            // The parent may be an array, or a map reached through its ArrayView; other parents
            // leave parentArray null.
            if (parentArray == null)
            {
                IAomMap parentMap				= parent as IAomMap;
                if (parentMap != null)
                {
                    parentArray					= parentMap.ArrayView as IAomArray;
                }
            }
            
            int currOffset						= -1;

            // Found the index item.
            if (parentArray != null)
            {
                // Elements are found by reference, so the slot is the exact position the old
                // object holds.
                for (int i = 0; i < parentArray.Count; i++)
                {
                    if (parentArray.GetAt(i) == sourceObject)
                    {
                        currOffset				= i;
                        break;
                    }
                }
            }

            // Not being an element means the object sits in a named child-object slot of its
            // parent.
            if (currOffset == -1)
            {
                // OK check the item.
                foreach (KeyValuePair<string, AomObject> kvPair in parent.AomSchemaDefinition.GetStaticSchema().Classes[parent.AomSchemaClassName].AllObjects)
                {
                    if (parent.QueryObject(kvPair.Value.Name) == sourceObject)
                    {
                        string tempXml		= xml;

                        // recreate the object.
                        AomObjectBase ob	= parent.AomSchemaDefinition.ManufactureInstance(newClassName);

                        // The new instance is parsed before anything is replaced, so a parse
                        // failure shows a message and leaves parent and tree untouched.
                        try
                        {
                            ob.ParseXml(tempXml);
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return;
                        }

                        // set the object's sibling to be of this value.
                        object[] args	= new object[1]{ob};
                        // The parent's member named after the slot is set by reflection, as a
                        // field or a property, to the new instance.
                        parent.GetType().InvokeMember(kvPair.Value.Name, BindingFlags.SetField | BindingFlags.SetProperty, null, parent, args);

                        // Update the representation of this item in the tree.
                        (treeNode.Tag as TagRecord).Tag				= ob;
                        treeNode.Nodes.Clear();
                        // The node's children are rebuilt from the new object in place; reparse is
                        // only offered on consumer nodes, hence the fixed consumer branch type.
                        PopulateTreeViewWithObject(this.DataStructureTreeView, ob, "", treeNode, BranchType.Consumer, false);
                        AssignObjectToPropertyGrid(ob);

                        // ResetStack is applied on the new object's transaction manager once the
                        // replacement is visible.
                        ob.TransactionManager.ResetStack();
                        break;
                    }
                }
            }
            else
            {
                string tempXml		= xml;

                // recreate the object.
                AomObjectBase ob	= parent.AomSchemaDefinition.ManufactureInstance(newClassName);

                try
                {
                    // As in the slot case, parsing happens before the array is changed.
                    ob.ParseXml(tempXml);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return;
                }

                // SetAt replaces the element at the same index, so the old object's position is
                // kept.
                parentArray.SetAt(currOffset, ob);
        
                // Update the representation of this item in the tree.
                (treeNode.Tag as TagRecord).Tag			= ob;
                treeNode.Nodes.Clear();
                PopulateTreeViewWithObject(this.DataStructureTreeView, ob, "", treeNode, BranchType.Consumer, false);
                AssignObjectToPropertyGrid(ob);

                ob.TransactionManager.ResetStack();
            }
        }

        /// <summary>
        /// Handles the Click event of the copyToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode nc					= this.DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tr				= nc.Tag as TagRecord;
            if (tr == null)
            {
                return;
            }

            AomObjectBase o				= tr.Tag;
            if (o == null)
            {
                return;
            }

            // The selected object's XML goes onto the clipboard as text, ready for Paste or
            // Reparse and Paste.
            Clipboard.SetText(o.Xml);
        }

        /// <summary>
        /// Handles the Click event of the pasteToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeView tv					= DataStructureTreeView;
            TreeNode nc					= tv.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tr				= nc.Tag as TagRecord;
            if (tr == null)
            {
                return;
            }

            AomObjectBase o				= tr.Tag;
            if (o == null)
            {
                return;
            }

            try
            {
                // The clipboard XML is parsed into the existing object in place; the node's
                // children are rebuilt only when parsing succeeds.
                o.ParseXml(Clipboard.GetText());
                nc.Nodes.Clear();
                PopulateTreeViewWithObject(tv, o, "", nc, BranchType.Consumer, false);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
        
        /// <summary>
        /// Handles the Click event of the importXmlToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void importXmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog whichever way the handler exits.
            using(OpenFileDialog openFile = new OpenFileDialog())
            {
                // Set filter options and filter index.
                openFile.AddExtension		= true;
                openFile.CheckFileExists	= true;
                openFile.CheckPathExists	= true;
                openFile.DefaultExt			= ".xml";

                openFile.Title				= "Select Xml file to import";

                openFile.Multiselect		= false;
                openFile.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

                // The selected node is read after the dialog closes, so the import targets
                // whatever is selected then.
                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    TreeView tv				= DataStructureTreeView;
                    TreeNode nc				= tv.SelectedNode;
                    if (nc == null)
                    {
                        return;
                    }

                    TagRecord tr			= nc.Tag as TagRecord;
                    if (tr == null)
                    {
                        return;
                    }

                    AomObjectBase ob		= tr.Tag;
                    if (ob == null)
                    {
                        return;
                    }

                    try
                    {
                        // The chosen file replaces the object's contents by parsing it from its
                        // path; on failure the message is shown and the tree is not rebuilt.
                        ob.ParseXmlFromUrl(openFile.FileName);
                        nc.Nodes.Clear();

                        PopulateTreeViewWithObject(tv, ob, "", nc, BranchType.Consumer, false);
                    }
                    catch(Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }

                }
            }
        }
        
        /// <summary>
        /// Handles the Click event of the exportXmlToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void exportXmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(SaveFileDialog saveFile = new SaveFileDialog())
            {
                // Set filter options and filter index.
                saveFile.AddExtension		= true;
                saveFile.CheckPathExists	= true;
                saveFile.DefaultExt			= ".xml";

                saveFile.Title				= "Select Xml file to export";

                saveFile.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // An existing file is deleted before CreateText writes the new one.
                        if (File.Exists(saveFile.FileName))
                        {
                            File.Delete(saveFile.FileName);
                        }

                        using (StreamWriter sw = File.CreateText(saveFile.FileName))
                        {
                            // Get currently selected item.
                            TreeView tv		= DataStructureTreeView;
                            TreeNode nc		= tv.SelectedNode;

                            if (nc == null)
                            {
                                return;
                            }

                            TagRecord tr	= nc.Tag as TagRecord;
                            if (tr == null)
                            {
                                return;
                            }

                            AomObjectBase ob = tr.Tag;
                            if (ob == null)
                            {
                                return;
                            }

                            // The selected object's XML is written as is, so a file exported here
                            // can be imported or merged back.
                            sw.Write(ob.Xml);
                            sw.Close();
                        }
                    }
                    catch(Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Handles the Click event of the buttonConnect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // Connecting needs a live application; otherwise the click does nothing.
            if (LiveManagedApplication == null)
            {
                return;
            }

            // Sync combo indices map to Download 0, Upload 1 and None 2; no selection also means
            // None.
            Byte bResultType			= (byte) InitialSynchronizationMode.None;
            if (this.comboBoxSyncMode.SelectedIndex == 0)
            {
                bResultType				= (byte) InitialSynchronizationMode.Download;
            }
            if (this.comboBoxSyncMode.SelectedIndex == 1)
            {
                bResultType				= (byte) InitialSynchronizationMode.Upload;
            }
            if (this.comboBoxSyncMode.SelectedIndex == 2)
            {
                bResultType				= (byte) InitialSynchronizationMode.None;
            }

            // Propagation indices map to Automatic 0, Manual 1 and BruteForce 2; no selection
            // means None.
            Byte bPropagateType			= (byte) ConnectionUpdateMode.None;
            if (this.comboBoxPropagationMode.SelectedIndex == 0)
            {
                bPropagateType			= (byte) ConnectionUpdateMode.Automatic;
            }
            if (this.comboBoxPropagationMode.SelectedIndex == 1)
            {
                bPropagateType			= (byte) ConnectionUpdateMode.Manual;
            }
            if (this.comboBoxPropagationMode.SelectedIndex == 2)
            {
                bPropagateType			= (byte) ConnectionUpdateMode.BruteForce;
            }
            // The manager type chosen in the connection-type combo is applied before connecting.
            this.LiveManagedApplication.DefaultConnectionManager.Type			= m_connectionManagerType;

            string connectionString = "";
            // The connection string comes from the builder of the chosen type; any other type
            // sends an empty string.
            if (m_connectionManagerType == ConnectionManagerType.Dcom)
            {
                connectionString = this.ComBuilder.ConnectionString;
            }
            else if (m_connectionManagerType == ConnectionManagerType.Pipe)
            {
                connectionString = this.PipeBuilder.ConnectionString;
            }

            // The cancel form drives the connection on the default manager and is disposed when
            // the block ends.
            using (QuickConnectCancelForm form = new QuickConnectCancelForm(LiveManagedApplication.DefaultConnectionManager))
            {
                if (m_connectionManagerType == ConnectionManagerType.Dcom)
                {
                    // Local and remote DCOM connections pass identical arguments; the difference
                    // lies in the builder's properties.
                    if (radioButtonConnectLocal.Checked == true)
                    {
                        form.SetupConnectionParameters(null, (InitialSynchronizationMode) bResultType, (ConnectionUpdateMode) bPropagateType, connectionString);
                    }


                    if (radioButtonConnectRemote.Checked == true)
                    {
                        form.SetupConnectionParameters(null, (InitialSynchronizationMode) bResultType, (ConnectionUpdateMode) bPropagateType, connectionString);
                    }
                }
                else if (m_connectionManagerType == ConnectionManagerType.Pipe)
                {
                    form.SetupConnectionParameters(null, (InitialSynchronizationMode) bResultType, (ConnectionUpdateMode) bPropagateType, connectionString);
                }
 
                // The whole form is disabled while connecting so no edit can race the initial
                // synchronisation.
                this.Enabled			= false;

                try
                {
                    // IsDownloading makes the tree, debug, violation and navigation handlers
                    // ignore the flood of events during the connect; the finally block clears it
                    // on every exit.
                    IsDownloading			= true;
                    // The wait blocks until the connection finishes or is cancelled; an exception
                    // stored by the form is rethrown so the catch below reports it.
                    form.WaitUntilConnectionDone();
                    if (form.Exception != null)
                    {
                        throw form.Exception;
                    }
                }
                catch (Exception ee)
                {
                    // On failure the form is re-enabled and brought back while IsConnected stays
                    // false.
                    MessageBox.Show(ee.Message);

                    this.Enabled		= true;
                    this.BringToFront();
                    return;
                }
                finally
                {
                    IsDownloading		= false;
                }
            }

            this.Enabled				= true;
            this.BringToFront();

            // Only a successful connect records the manager and marks the form connected, which
            // unlocks Disconnect, download and upload.
            ConnectionManager			= LiveManagedApplication.DefaultConnectionManager;
            IsConnected					= true;
            
            
            // A download replaces branch contents, so the whole tree is rebuilt from the live
            // application.
            if (bResultType == (byte) InitialSynchronizationMode.Download)
            {
                BuildTreeViewFromScratch(DataStructureTreeView, LiveManagedApplication);
            }

            // Refreshing locks the connection inputs now that IsConnected is true.
            RefreshConnectionPage(sender, e);
        }
        
        /// <summary>
        /// Handles the Click event of the buttonDisconnect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            // Disconnect does nothing without a recorded manager.
            if (ConnectionManager == null)
            {
                return;
            }

            // The manager is disconnected, forgotten and the page refreshed so the connect
            // controls are usable again.
            ConnectionManager.Disconnect();
            ConnectionManager			= null;
            IsConnected					= false;
            RefreshConnectionPage(sender, e);
        }

        #region Toolstrip Menu Item Handlers

        /// <summary>
        /// Handles the Click event of the downloadToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsConnected == false)
            {
                return;
            }
            if (this.ConnectionManager == null)
            {
                return;
            }
            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tr				= nc.Tag as TagRecord;

            // The node text is the branch name for top-level nodes, the only ones where the menu
            // enables download while connected.
            this.ConnectionManager.Download(nc.Text);


            // After downloading, the node's children are rebuilt in place with the branch type
            // matching the node.
            nc.Nodes.Clear();
            BranchType elemType			= BranchType.None;
            
            if (tr.ApplicationNodeType == ApplicationNodeType.Consumer)
            {
                elemType				= BranchType.Consumer;
            }
            if (tr.ApplicationNodeType == ApplicationNodeType.Provider)
            {
                elemType				= BranchType.Provider;
            }
            PopulateTreeViewWithObject(DataStructureTreeView, tr.Tag, "", nc, elemType, false);
        }

        /// <summary>
        /// Handles the Click event of the uploadToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsConnected == false)
            {
                return;
            }
            if (this.ConnectionManager == null)
            {
                return;
            }
            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            // Upload sends the branch named by the node text; the menu enables it only when that
            // branch passed its business checks.
            this.ConnectionManager.Upload(nc.Text);
        }

        /// <summary>
        /// Handles the Click event of the viewXmlWindowToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void viewXmlWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode nc					= DataStructureTreeView.SelectedNode;

            if (nc == null)
            {
                return;
            }

            TagRecord tr				= nc.Tag as TagRecord;

            // The XML window is toggled and placed at the form's right edge; the TagRecord is
            // expected on every node.
            tr.ShowXmlWindow(!tr.IsXmlWindowVisible(), new Point(this.Left + this.Width, this.Top));
        }

        #endregion


        /// <summary>
        /// Updates the undo button state.
        /// </summary>
        public void UpdateUndoButtonState()
        {
            // Both buttons start disabled, so every early return leaves them off.
            this.button1.Enabled		= false;
            this.redoButton.Enabled		= false;

            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }

            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }

            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // Buttons reflect the selected consumer object's manager stacks, e.g. an empty redo
            // stack disables Redo.
            this.button1.Enabled		= tagMgr.UndoTransactions.Count > 0;
            this.redoButton.Enabled		= tagMgr.RedoTransactions.Count > 0;
        }

        /// <summary>
        /// Handles the Click event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button1_Click(object sender, EventArgs e)
        {
            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }
            
            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }
            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // After undoing, the buttons are recomputed from the new stack sizes.
            tagMgr.Undo();
            UpdateUndoButtonState();
        }

        /// <summary>
        /// Handles the Click event of the button2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button2_Click_1(object sender, EventArgs e)
        {
            // The debug form is shown or hidden without being recreated, so its logged text is
            // kept.
            DebugForm.Visible			= !DebugForm.Visible;
        }
        
        /// <summary>
        /// Handles the SelectedValueChanged event of the comboBoxMethods control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxMethods_SelectedValueChanged(object sender, EventArgs e)
        {
            //  Grab the method name
            AomObjectBase foundObj		= this.comboBoxMethods.Tag as AomObjectBase;
            this.dataGridViewParameters.Columns.Clear();

            this.dataGridViewParameters.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridViewParameters_CellValidating);

            // The method name before the bar is used for schema lookups; the alias after it is
            // only used when invoking.
            string methodName						= this.comboBoxMethods.Text.Split('|')[0];
            
            // Add a column for each parameter of the method.
            foreach (string methodArgName in foundObj.AomSchemaDefinition.GetStaticSchema().Classes[foundObj.AomSchemaClassName].AllMethods[methodName].ParameterList)
            {
                // Columns follow ParameterList order, which InvokeAomMethod relies on when filling
                // the argument array by column.
                AomParameter paramPair	= foundObj.AomSchemaDefinition.GetStaticSchema().Classes[foundObj.AomSchemaClassName].AllMethods[methodName].Parameters[methodArgName];
                
                // Build data column...
                DataGridViewColumn newcol;

                // Boolean parameters get check boxes.
                if (paramPair.AomType == "boolean")
                {
                    newcol					= new DataGridViewCheckBoxColumn();
                }
                else if (paramPair.DotNetType == "System.Enum")
                {
                    Type enumType			= AutomationAssembly.GetType(paramPair.AomType);

                    AomEnumeration myEnum	= foundObj.AomSchemaDefinition.GetStaticSchema().Enumerations[paramPair.AomType];
                    if (myEnum.Type == AomEnumerationType.Integer)
                    {
                        newcol				= new DataGridViewComboBoxColumn();
                        
                        // Bind the combo box data.
                        AutomationAssembly.GetType(paramPair.AomType);
                        TreeViewColumnComboBox.BindDataSourceToIntegerEnumerationHelper(foundObj.AomSchemaDefinition, myEnum.FullyQualifiedName, enumType, newcol as DataGridViewComboBoxColumn);
                    }
                    else if (myEnum.Type == AomEnumerationType.String)
                    {
                        newcol				= new DataGridViewComboBoxColumn();

                        // Bind the combo box data.
                        TreeViewColumnComboBox.BindDataSourceToStringEnumerationHelper(foundObj.AomSchemaDefinition, paramPair.AomType, newcol as DataGridViewComboBoxColumn);
                    }
                    else
                    {
                        newcol				= new DataGridViewCheckBoxColumn();
                    }
                    
                }
                else
                {
                    // All other parameter types are edited as text and checked in CellValidating.
                    newcol					= new DataGridViewTextBoxColumn();
                }

                newcol.HeaderText			= paramPair.Name;
                // The column Tag keeps the parameter definition so validation, the type label and
                // invocation can find it from a column index.
                newcol.Tag					=  paramPair;

                this.dataGridViewParameters.Columns.Add(newcol);
            }

            // Set it to invisible for now. 
            bool enableCreateObjectForm		= false;

            // The grid is kept hidden; values are entered through the parameter object's property
            // grid instead.
            this.dataGridViewParameters.Visible = false;

            if (this.dataGridViewParameters.Columns.Count > 0)
            {
                enableCreateObjectForm		= true;
            }

            // The parameter panel and its copy and paste buttons appear only when the method has
            // parameters.
            this.propertyGridParameters.Visible = enableCreateObjectForm;
            this.labelGridParameters.Visible = enableCreateObjectForm;
            this.buttonCopyParameters.Visible = enableCreateObjectForm;
            this.buttonPasteParameters.Visible = enableCreateObjectForm;

            if (this.dataGridViewParameters.Columns.Count > 0)
            {
                // Ah... Let's put something in the cells. One row.
                this.dataGridViewParameters.Rows.Add();

                // One row gets a type-appropriate default per column: "*" for guid, empty string,
                // zero for reals and integers, true for boolean, the first enum value, and "0"
                // otherwise.
                foreach(DataGridViewCell dgvc in this.dataGridViewParameters.Rows[0].Cells)
                {
                    AomParameter paramPair		= this.dataGridViewParameters.Columns[dgvc.ColumnIndex].Tag as AomParameter;
                    
                    if(paramPair.AomType == "guid")
                    {
                        dgvc.Value				= "*";
                    }
                    else if(paramPair.AomType == "string")
                    {
                        dgvc.Value				= "";
                    }
                    else if(paramPair.AomType == "real32")
                    {
                        dgvc.Value				= Convert.ToSingle("0.0");
                    }
                    else if(paramPair.AomType == "real64")
                    {
                        dgvc.Value				= Convert.ToDouble("0.0");
                    }
                    else if(paramPair.AomType == "boolean")
                    {
                        dgvc.Value				= Convert.ToBoolean("True");
                    }
                    else if(paramPair.DotNetType == "System.Enum")
                    {
                        // Integer. Take first. String. Take first.
                        Type t					= AutomationAssembly.GetType(paramPair.AomType);
                        // Enum.GetValues lists values in ascending order of their underlying
                        // value, so the default is the lowest one.
                        Array values			= Enum.GetValues(t);
                        dgvc.Value				= values.GetValue(0);
                    }
                    else if(paramPair.AomType == "integer8")
                    {
                        dgvc.Value				= Convert.ToSByte("0");
                    }
                    else if(paramPair.AomType == "uinteger8")
                    {
                        dgvc.Value				= Convert.ToByte("0");
                    }
                    else if(paramPair.AomType == "integer16")
                    {
                        dgvc.Value				= Convert.ToInt16("0");
                    }
                    else if(paramPair.AomType == "uinteger16")
                    {
                        dgvc.Value				= Convert.ToUInt16("0");
                    }
                    else if(paramPair.AomType == "integer32")
                    {
                        dgvc.Value				= Convert.ToInt32("0");
                    }
                    else if(paramPair.AomType == "uinteger32")
                    {
                        dgvc.Value				= Convert.ToUInt32("0");
                    }
                    else if(paramPair.AomType == "integer64")
                    {
                        dgvc.Value				= Convert.ToInt64("0");
                    }
                    else if(paramPair.AomType == "uinteger64")
                    {
                        dgvc.Value				= Convert.ToUInt64("0");
                    }
                    else
                    {
                        dgvc.Value				= "0";
                    }
                }
            }
            // Generate a name...

            string[] splitName		= foundObj.AomSchemaClassName.Split('.');
            // The parameter class name is the class's namespace plus ".ParameterClasses." plus
            // short class name and method name, e.g. "Plant.Pump" with "Start" gives
            // "Plant.ParameterClasses.PumpStart"; a class without dots yields
            // ".ParameterClasses.PumpStart".
            string generateMethodClassName = string.Join(".", splitName,0,splitName.Length-1) + ".ParameterClasses." + splitName[splitName.Length-1] + methodName;

            // If the schema defines that parameter class, a fresh instance becomes the editable
            // parameter object.
            if (foundObj.AomSchemaDefinition.GetStaticSchema().Classes.ContainsKey(generateMethodClassName))
            {
                AomObjectBase tempObj		= foundObj.AomSchemaDefinition.ManufactureInstance(generateMethodClassName);
                this.propertyGridParameters.SelectedObject	= tempObj;

                // Copy and paste are offered only when the parameter class has attributes or enums
                // to carry.
                if (foundObj.AomSchemaDefinition.GetStaticSchema().Classes[generateMethodClassName].AllAttributes.Count > 0
                    || foundObj.AomSchemaDefinition.GetStaticSchema().Classes[generateMethodClassName].AllEnums.Count > 0)
                {
                    this.propertyGridParameters.Enabled = true;
                    this.propertyGridParameters.Visible = true;
                    this.buttonCopyParameters.Visible = true;
                    this.buttonPasteParameters.Visible = true;
                }
                else
                {
                    this.buttonCopyParameters.Visible = false;
                    this.buttonPasteParameters.Visible = false;
                }
            }
            else
            {
                // Without a parameter class the grid holds no object, and InvokeAomMethod then
                // returns without calling anything.
                this.propertyGridParameters.SelectedObject	= null;
                this.propertyGridParameters.Enabled = false;
                this.propertyGridParameters.Visible = false;
            }

        }


        /// <summary>
        /// Handles the CellValidating event of the dataGridViewParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellValidatingEventArgs"/> instance containing the event data.</param>
        private void dataGridViewParameters_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns without a parameter definition are not validated.
            AomParameter paramPair			= this.dataGridViewParameters.Columns[e.ColumnIndex].Tag as AomParameter;

            if (paramPair == null)
            {
                return;
            }

            try
            {
                // Each conversion's result is discarded; only a thrown exception matters, e.g.
                // "300" for integer8 overflows the signed byte range of -128 to 127 and fails.
                if(paramPair.AomType == "integer8")
                {
                    Convert.ToSByte(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "uinteger8")
                {
                    Convert.ToByte(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "integer16")
                {
                    Convert.ToInt16(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "uinteger16")
                {
                    Convert.ToUInt16(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "integer32")
                {
                    Convert.ToInt32(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "uinteger32")
                {
                    Convert.ToUInt32(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "integer64")
                {
                    Convert.ToInt64(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "uinteger64")
                {
                    Convert.ToUInt64(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "guid")
                {
                    string convertedString;
                    // Guid text is accepted when the GUID helper converts it without throwing.
                    GUID.CreateGUIDStringFromString(e.FormattedValue.ToString(), out convertedString);
                }
                else if(paramPair.AomType == "real32")
                {
                    Convert.ToSingle(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "real64")
                {
                    Convert.ToDouble(e.FormattedValue.ToString());
                }
                else if(paramPair.AomType == "boolean")
                {
                    Convert.ToBoolean(e.FormattedValue.ToString());
                }

                // clear errors.
                this.dataGridViewParameters.Rows[e.RowIndex].ErrorText = "";
                this.labelCellEdit.Text			= "";
            }
            catch (Exception)
            {
                // Cancelling keeps the user in the cell until the value converts, and the row
                // shows the expected type.
                e.Cancel						= true;
                this.dataGridViewParameters.Rows[e.RowIndex].ErrorText = "ERROR: The value is out of range. The type of this cell is " + paramPair.AomType;
            }

        }
        
        /// <summary>
        /// Handles the CellBeginEdit event of the dataGridViewParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellCancelEventArgs"/> instance containing the event data.</param>
        private void dataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            AomParameter paramPair			= this.dataGridViewParameters.Columns[e.ColumnIndex].Tag as AomParameter;
        }

        /// <summary>
        /// Handles the CellStateChanged event of the dataGridViewParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellStateChangedEventArgs"/> instance containing the event data.</param>
        private void dataGridViewParameters_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            AomParameter paramPair			= this.dataGridViewParameters.Columns[e.Cell.ColumnIndex].Tag as AomParameter;

            if (paramPair == null)
            {
                return;
            }

            if (e.StateChanged == DataGridViewElementStates.Selected)
            {
                // Selecting a cell shows its parameter's Aom type below the grid.
                this.labelCellEdit.Text		= "Aom Parameter Type: " + paramPair.AomType;
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonInvoke control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonInvoke_Click(object sender, EventArgs e)
        {
            // The dialog variant waits on the started task in a modal monitor.
            InvokeAomMethod(sender, e, true);
        }
        
        /// <summary>
        /// Invokes the aom method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <param name="DisplayDialog">if set to <c>true</c> [display dialog].</param>
        private void InvokeAomMethod(object sender, EventArgs e, bool DisplayDialog)
        {
            AomObjectBase foundObj		= this.comboBoxMethods.Tag as AomObjectBase;

            // The combo text splits on the bar into name and alias, as written by AfterSelect.
            string[] methName			= this.comboBoxMethods.Text.Split('|');

            string numberedMethodName	= methName[1];
            string unNumberedMethodName	= methName[0];

            // The argument array is sized from the schema's parameter count for the named method.
            object[] convertedParams	= new object[foundObj.AomSchemaDefinition.GetStaticSchema().Classes[foundObj.AomSchemaClassName].AllMethods[unNumberedMethodName].Parameters.Count];

            AomObjectBase propertyGridParam	= this.propertyGridParameters.SelectedObject as AomObjectBase;

            // Without a parameter object nothing is invoked.
            if (propertyGridParam == null)
            {
                return;
            }

            // If we have parameters....
            if (convertedParams.Length > 0)
            {
                // Take each value from the parameter object.
                for (int i = 0; i < this.dataGridViewParameters.Rows[0].Cells.Count; i++)
                {
                    // Arguments are read from the parameter object by column header, which holds
                    // the parameter name; enums use QueryEnum and all others QueryAttribute.
                    if ((this.dataGridViewParameters.Columns[this.dataGridViewParameters.Rows[0].Cells[i].ColumnIndex].Tag as AomParameter).DotNetType == "System.Enum")
                    {
                        convertedParams[i]	= propertyGridParam.QueryEnum(this.dataGridViewParameters.Columns[this.dataGridViewParameters.Rows[0].Cells[i].ColumnIndex].HeaderText );
                    }
                    else
                    {
                        convertedParams[i]	= propertyGridParam.QueryAttribute(this.dataGridViewParameters.Columns[this.dataGridViewParameters.Rows[0].Cells[i].ColumnIndex].HeaderText );
                    }
                }
            }

            // Now invoke the Begin method...
            try
            {
                // The generated "Begin" method for the alias is called by reflection with the
                // collected arguments, e.g. alias "Start2" calls "BeginStart2".
                object compChk							= foundObj.GetType().InvokeMember("Begin" + numberedMethodName,
                                                                                            BindingFlags.InvokeMethod,
                                                                                            null, 
                                                                                            foundObj,
                                                                                            convertedParams);
                // The no-dialog variant returns right after starting and ignores the returned
                // object.
                if (DisplayDialog == false)
                {
                    return;
                }

                // Once invoked, the monitor can be displayed.
                if (compChk == null)
                {
                    // A null result is turned into an exception so the catch below reports it.
                    throw new Exception("ERROR: Unable to invoke method. Is the connection still valid?");
                }

                // The result is shown as a TaskMonitor in a modal window until the user closes it.
                QuickTaskMonitorForm mon		= new QuickTaskMonitorForm();
                mon.Initialize(compChk as TaskMonitor);
                mon.ShowDialog();
            }
            catch (Exception ee)
            {
                // Reflection wraps exceptions thrown by the called method, so the inner
                // exception's message is shown when present.
                if (ee.InnerException != null)
                {
                    MessageBox.Show(ee.InnerException.Message);
                }
                else
                {
                    MessageBox.Show(ee.Message);
                }
            }
        }
        
        /// <summary>
        /// Handles the Click event of the button3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button3_Click(object sender, EventArgs e)
        {
            // The no-dialog variant starts the method and returns without a monitor.
            InvokeAomMethod(sender, e, false);
        }

        #endregion
        /// <summary>
        /// Handles the FormClosing event of the QuickEditForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void QuickEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A form built around an existing application never closes; each attempt shows a
            // message and is cancelled.
            if (WasStartedWithApplication == true)
            {
                MessageBox.Show("You cannot close the GenericUI if you started it in an application. This is because I do not (yet) unwire any event listeners. ");
                e.Cancel				= true;
                return;
            }

            if (LiveManagedApplication != null)
            {
                // A form that created its own application disposes the live application when it
                // closes.
                LiveManagedApplication.Dispose();
            }
        }

        /// <summary>
        /// Handles the Click event of the buttonDebugDump control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonDebugDump_Click(object sender, EventArgs e)
        {
            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }
            
            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }
            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // The dump covers the selected consumer object's transaction manager.
            tagMgr.DebugDump();
        }

        /// <summary>
        /// Handles the Click event of the button3 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button3_Click_1(object sender, EventArgs e)
        {
            Manager tagMgr = null;
            
            // The undo/redo window is created lazily for the first branch that has a transaction
            // manager.
            if(this.QuickUndoRedoForm == null)
            {
                // Clinch manager.
                foreach(BranchRecord br in this.ManagedApplication.Branches)
                {
                    if(br.BranchValue.TransactionManager != null)
                    {
                        tagMgr				= br.BranchValue.TransactionManager;
                        break;
                    }
                }

                if (tagMgr != null)
                {
                    this.QuickUndoRedoForm	= new QuickUndoRedoForm(tagMgr);
                    // Its Disposed event clears the field, so the next click creates a new window.
                    this.QuickUndoRedoForm.Disposed += new EventHandler(QuickUndoRedoForm_Disposed);
                }
            }

            // No branch with a manager means no window and nothing to toggle.
            if(this.QuickUndoRedoForm == null)
            {
                return;
            }

            // Each click flips visibility and moves the window to the form's right edge.
            this.QuickUndoRedoForm.Visible = !this.QuickUndoRedoForm.Visible;
            this.QuickUndoRedoForm.Location	= new System.Drawing.Point(this.Left + this.Width, this.Top);
        }

        /// <summary>
        /// Handles the Disposed event of the QuickUndoRedoForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void QuickUndoRedoForm_Disposed(object sender, EventArgs e)
        {
            // Unhooking and nulling the field lets a later click build a fresh window instead of
            // using the disposed one.
            this.QuickUndoRedoForm.Disposed -= new EventHandler(QuickUndoRedoForm_Disposed);
            this.QuickUndoRedoForm			= null;
        }

        /// <summary>
        /// Handles the Click event of the redoButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void redoButton_Click(object sender, EventArgs e)
        {
            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }
            
            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }
            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // After redoing, the buttons are recomputed from the new stack sizes.
            tagMgr.Redo();
            UpdateUndoButtonState();
        }

        /// <summary>
        /// Handles the KeyDown event of the button1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void button1_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing a digit key while the Undo button has focus passes that number to
            // Undo(int); other keys map to zero and are ignored.
            int keyNumber				= this.GetNumberFromKeyCode(e.KeyCode);

            if (keyNumber == 0)
            {
                return;
            }

            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }
            
            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }
            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // The digit goes straight to the manager's Undo overload for the selected consumer
            // object.
            tagMgr.Undo(keyNumber);
        }

        /// <summary>
        /// Gets the number from key code.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private int GetNumberFromKeyCode(System.Windows.Forms.Keys key)
        {
            // Only the top-row digits 1 to 9 map to numbers; D0, keypad digits and every other key
            // return zero.
            int number					= 0;

            switch (key)
            {
                case Keys.D1:
                    number = 1;
                    break;
                case Keys.D2:
                    number = 2;
                    break;
                case Keys.D3:
                    number = 3;
                    break;
                case Keys.D4:
                    number = 4;
                    break;
                case Keys.D5:
                    number = 5;
                    break;
                case Keys.D6:
                    number = 6;
                    break;
                case Keys.D7:
                    number = 7;
                    break;
                case Keys.D8:
                    number = 8;
                    break;
                case Keys.D9:
                    number = 9;
                    break;
                default:
                    number = 0;
                    break;
            }

            return number;
        }

        /// <summary>
        /// Handles the KeyPress event of the redoButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void redoButton_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Handles the KeyDown event of the redoButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void redoButton_KeyDown(object sender, KeyEventArgs e)
        {
            // The Redo button mirrors the Undo button's digit handling.
            int keyNumber				= this.GetNumberFromKeyCode(e.KeyCode);

            if (keyNumber == 0)
            {
                return;
            }

            TreeNode nc					= DataStructureTreeView.SelectedNode;
            if (nc == null)
            {
                return;
            }

            TagRecord tag				= nc.Tag as TagRecord;

            if (tag.ApplicationNodeType != ApplicationNodeType.Consumer)
            {
                return;
            }
            
            AomObjectBase tnObj			= tag.Tag;

            if (tnObj == null)
            {
                return;
            }
            Manager tagMgr				= tnObj.TransactionManager;

            if (tagMgr == null)
            {
                return;
            }

            // The digit goes straight to the manager's Redo overload for the selected consumer
            // object.
            tagMgr.Redo(keyNumber);
        }
        /// <summary>
        /// Handles the Click event of the buttonToggleMacro control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonToggleMacro_Click_1(object sender, EventArgs e)
        {
            // The macro window is created lazily, and its FormClosing handler clears the field so
            // a later click recreates it.
            if(this.QuickMacroForm == null)
            {
                this.QuickMacroForm			= new QuickMacroForm();
                this.QuickMacroForm.FormClosing += new FormClosingEventHandler(QuickMacroForm_FormClosing);
            }

            this.QuickMacroForm.Visible		= !this.QuickMacroForm.Visible;
            this.QuickMacroForm.Location	= new System.Drawing.Point(this.Left + this.Width, this.Top);
            
            // Any subscriber to DebuggingCallout receives the managed application each time the
            // macro window is toggled.
            if (this.DebuggingCallout != null)
            {
                DebuggingCallout(this.ManagedApplication);
            }
        }

        /// <summary>
        /// Handles the FormClosing event of the QuickMacroForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        void QuickMacroForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unhooking and nulling the field means the next toggle builds a new window.
            this.QuickMacroForm.FormClosing -= new FormClosingEventHandler(QuickMacroForm_FormClosing);
            this.QuickMacroForm				= null;
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the comboBoxSupportedConnections control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxSupportedConnections_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBox comboBox			= sender as ComboBox;
            // An empty combo has nothing to select.
            if (comboBox.Items.Count == 0)
            {
                return;
            }

            // The selection chooses which builder the grid edits and which manager type
            // buttonConnect applies; other text leaves both unchanged.
            if (comboBox.SelectedItem.ToString() == "Dcom")
            {
                this.propertyGridDcom.SelectedObject	= ComBuilder;
                m_connectionManagerType					= ConnectionManagerType.Dcom;
            }
            else if (comboBox.SelectedItem.ToString() == "Pipe")
            {
                this.propertyGridDcom.SelectedObject	= PipeBuilder;
                m_connectionManagerType					= ConnectionManagerType.Pipe;
            }
            
            // Refreshing applies the pipe and DCOM rules for password and remote options.
            RefreshConnectionPage(sender, e);
        }
        
        /// <summary>
        /// Handles the Click event of the propertyGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void propertyGrid1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the propertyGrid1 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void propertyGrid1_Click_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the Click event of the buttonCopyParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonCopyParameters_Click(object sender, EventArgs e)
        {
            AomObjectBase paramObj			= this.propertyGridParameters.SelectedObject as AomObjectBase;

            if (paramObj == null)
            {
                return;
            }

            // The parameter object is copied as XML so a set of arguments can be reused.
            Clipboard.SetText(paramObj.GetXml("", true));
        }

        /// <summary>
        /// Handles the Click event of the buttonPasteParameters control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonPasteParameters_Click(object sender, EventArgs e)
        {
            if (!Clipboard.ContainsText(TextDataFormat.UnicodeText))
            {
                return;
            }

            AomObjectBase paramObj			= this.propertyGridParameters.SelectedObject as AomObjectBase;

            if (paramObj == null)
            {
                return;
            }

            try
            {
                // A new parameter object of the same class is built from the clipboard text and
                // shown; on failure the previous object stays in the grid.
                AomObjectBase pastedObject		= paramObj.AomSchemaDefinition.InstantiateObject(paramObj.AomSchemaClassName, Clipboard.GetText());

                this.propertyGridParameters.SelectedObject = pastedObject;
            }
            catch (Exception ee)
            {
                MessageBox.Show("ERROR: Unable to parse text: " + ee.Message);
            }

        }

        /// <summary>
        /// Handles the Click event of the buttonNullifyPassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonNullifyPassword_Click(object sender, EventArgs e)
        {
            // Setting the text box to null empties it and may raise TextChanged, which writes an
            // empty password; the next line then leaves the builder's password null.
            this.textBoxPassword.Text		= null;
            this.ComBuilder.Password		= null;
        }

        /// <summary>
        /// Handles the TextChanged event of the textBoxPassword control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            // Every edit copies the text into the COM builder; the pipe builder has no password.
            this.ComBuilder.Password		= this.textBoxPassword.Text;
        }

        /// <summary>
        /// Handles the Click event of the mergeToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mergeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using(OpenFileDialog openFile = new OpenFileDialog())
            {
                // Set filter options and filter index.
                openFile.AddExtension		= true;
                openFile.CheckFileExists	= true;
                openFile.CheckPathExists	= true;
                openFile.DefaultExt			= ".xml";

                openFile.Title				= "Select Xml file to merge";

                openFile.Multiselect		= false;
                openFile.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";

                if (openFile.ShowDialog() == DialogResult.OK)
                {
                    TreeView tv				= DataStructureTreeView;
                    TreeNode nc				= tv.SelectedNode;
                    if (nc == null)
                    {
                        return;
                    }

                    TagRecord tr			= nc.Tag as TagRecord;
                    if (tr == null)
                    {
                        return;
                    }

                    AomObjectBase ob		= tr.Tag;
                    if (ob == null)
                    {
                        return;
                    }

                    try
                    {
                        // Merge parses the file into the existing object with the Merge verb
                        // instead of replacing its contents; the node is rebuilt only when that
                        // succeeds.
                        ob.ParseXmlFromUrl(openFile.FileName, AomParseVerb.Merge, true);
                        nc.Nodes.Clear();

                        PopulateTreeViewWithObject(tv, ob, "", nc, BranchType.Consumer, false);
                    }
                    catch(Exception ee)
                    {
                        MessageBox.Show(ee.Message);
                    }

                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are disposed with the form when disposing is
            // true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxBusinessRuleViolations = new System.Windows.Forms.ListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.DataStructureTreeView = new System.Windows.Forms.TreeView();
            this.ConsumerContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reparseAndPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripAddRelatedObject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripReparseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.importXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportXmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.viewXmlWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ConnectionInformation = new System.Windows.Forms.TabControl();
            this.ConnectionPage = new System.Windows.Forms.TabPage();
            this.ConnectionParametersBox = new System.Windows.Forms.GroupBox();
            this.propertyGridDcom = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonNullifyPassword = new System.Windows.Forms.Button();
            this.labelConnectionType = new System.Windows.Forms.Label();
            this.comboBoxSupportedConnections = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.comboBoxPropagationMode = new System.Windows.Forms.ComboBox();
            this.labelPropagationMode = new System.Windows.Forms.Label();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.labelSynchronizationMode = new System.Windows.Forms.Label();
            this.radioButtonConnectLocal = new System.Windows.Forms.RadioButton();
            this.comboBoxSyncMode = new System.Windows.Forms.ComboBox();
            this.radioButtonConnectRemote = new System.Windows.Forms.RadioButton();
            this.radioButtonWorkLocally = new System.Windows.Forms.RadioButton();
            this.InstanceInformation = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.PropertiesGridView = new System.Windows.Forms.PropertyGrid();
            this.TabPageElements = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelAddElement = new System.Windows.Forms.Label();
            this.DataGridViewElements = new System.Windows.Forms.DataGridView();
            this.comboBoxClassToAdd = new System.Windows.Forms.ComboBox();
            this.buttonAddElement = new System.Windows.Forms.Button();
            this.PropertyGridElement = new System.Windows.Forms.PropertyGrid();
            this.tabPageTasks = new System.Windows.Forms.TabPage();
            this.buttonPasteParameters = new System.Windows.Forms.Button();
            this.buttonCopyParameters = new System.Windows.Forms.Button();
            this.labelGridParameters = new System.Windows.Forms.Label();
            this.propertyGridParameters = new System.Windows.Forms.PropertyGrid();
            this.buttonInvokeNoDialog = new System.Windows.Forms.Button();
            this.buttonInvoke = new System.Windows.Forms.Button();
            this.dataGridViewParameters = new System.Windows.Forms.DataGridView();
            this.labelCellEdit = new System.Windows.Forms.Label();
            this.comboBoxMethods = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonToggleUndoRedo = new System.Windows.Forms.Button();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.buttonToggleMacro = new System.Windows.Forms.Button();
            this.redoButton = new System.Windows.Forms.Button();
            this.buttonDebugDump = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripConnected = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusState = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusPing = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusComment = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.ConsumerContextMenu.SuspendLayout();
            this.ConnectionInformation.SuspendLayout();
            this.ConnectionPage.SuspendLayout();
            this.ConnectionParametersBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.InstanceInformation.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.TabPageElements.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewElements)).BeginInit();
            this.tabPageTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).BeginInit();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.listBoxBusinessRuleViolations);
            this.groupBox1.Location = new System.Drawing.Point(9, 422);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(767, 75);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Business Rule Violations";
            // 
            // listBoxBusinessRuleViolations
            // 
            this.listBoxBusinessRuleViolations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxBusinessRuleViolations.FormattingEnabled = true;
            this.listBoxBusinessRuleViolations.Location = new System.Drawing.Point(13, 21);
            this.listBoxBusinessRuleViolations.Name = "listBoxBusinessRuleViolations";
            this.listBoxBusinessRuleViolations.Size = new System.Drawing.Size(740, 43);
            this.listBoxBusinessRuleViolations.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.splitContainer1);
            this.groupBox2.Location = new System.Drawing.Point(10, 28);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(766, 416);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Configuration";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.DataStructureTreeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ConnectionInformation);
            this.splitContainer1.Panel2.Controls.Add(this.InstanceInformation);
            this.splitContainer1.Panel2.Margin = new System.Windows.Forms.Padding(0, 30, 0, 0);
            this.splitContainer1.Size = new System.Drawing.Size(760, 397);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 0;
            // 
            // DataStructureTreeView
            // 
            this.DataStructureTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataStructureTreeView.ContextMenuStrip = this.ConsumerContextMenu;
            this.DataStructureTreeView.Location = new System.Drawing.Point(5, 3);
            this.DataStructureTreeView.Name = "DataStructureTreeView";
            this.DataStructureTreeView.Size = new System.Drawing.Size(242, 391);
            this.DataStructureTreeView.TabIndex = 0;
            this.DataStructureTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DataStructureTreeView_AfterSelect);
            this.DataStructureTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataStructureTreeView_MouseDown);
            // 
            // ConsumerContextMenu
            // 
            this.ConsumerContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.reparseAndPasteMenuItem,
            this.toolStripSeparator1,
            this.toolStripAddRelatedObject,
            this.toolStripReparseMenuItem,
            this.toolStripSeparator4,
            this.importXmlToolStripMenuItem,
            this.mergeToolStripMenuItem,
            this.exportXmlToolStripMenuItem,
            this.toolStripSeparator2,
            this.downloadToolStripMenuItem,
            this.uploadToolStripMenuItem,
            this.toolStripSeparator3,
            this.viewXmlWindowToolStripMenuItem});
            this.ConsumerContextMenu.Name = "ConsumerContextMenu";
            this.ConsumerContextMenu.Size = new System.Drawing.Size(211, 292);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // reparseAndPasteMenuItem
            // 
            this.reparseAndPasteMenuItem.Name = "reparseAndPasteMenuItem";
            this.reparseAndPasteMenuItem.Size = new System.Drawing.Size(210, 22);
            this.reparseAndPasteMenuItem.Text = "Reparse and Paste";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(207, 6);
            // 
            // toolStripAddRelatedObject
            // 
            this.toolStripAddRelatedObject.Name = "toolStripAddRelatedObject";
            this.toolStripAddRelatedObject.Size = new System.Drawing.Size(210, 22);
            this.toolStripAddRelatedObject.Text = "Add";
            // 
            // toolStripReparseMenuItem
            // 
            this.toolStripReparseMenuItem.Name = "toolStripReparseMenuItem";
            this.toolStripReparseMenuItem.Size = new System.Drawing.Size(210, 22);
            this.toolStripReparseMenuItem.Text = "Reparse As";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(207, 6);
            // 
            // importXmlToolStripMenuItem
            // 
            this.importXmlToolStripMenuItem.Name = "importXmlToolStripMenuItem";
            this.importXmlToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.importXmlToolStripMenuItem.Text = "Import Xml...";
            this.importXmlToolStripMenuItem.Click += new System.EventHandler(this.importXmlToolStripMenuItem_Click);
            // 
            // mergeToolStripMenuItem
            // 
            this.mergeToolStripMenuItem.Name = "mergeToolStripMenuItem";
            this.mergeToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.mergeToolStripMenuItem.Text = "Merge Xml...";
            this.mergeToolStripMenuItem.Click += new System.EventHandler(this.mergeToolStripMenuItem_Click);
            // 
            // exportXmlToolStripMenuItem
            // 
            this.exportXmlToolStripMenuItem.Name = "exportXmlToolStripMenuItem";
            this.exportXmlToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.exportXmlToolStripMenuItem.Text = "Export Xml...";
            this.exportXmlToolStripMenuItem.Click += new System.EventHandler(this.exportXmlToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(207, 6);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.downloadToolStripMenuItem.Text = "Download";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // uploadToolStripMenuItem
            // 
            this.uploadToolStripMenuItem.Name = "uploadToolStripMenuItem";
            this.uploadToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.uploadToolStripMenuItem.Text = "Upload";
            this.uploadToolStripMenuItem.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(207, 6);
            // 
            // viewXmlWindowToolStripMenuItem
            // 
            this.viewXmlWindowToolStripMenuItem.Name = "viewXmlWindowToolStripMenuItem";
            this.viewXmlWindowToolStripMenuItem.Size = new System.Drawing.Size(210, 22);
            this.viewXmlWindowToolStripMenuItem.Text = "Toggle Xml Window View";
            this.viewXmlWindowToolStripMenuItem.Click += new System.EventHandler(this.viewXmlWindowToolStripMenuItem_Click);
            // 
            // ConnectionInformation
            // 
            this.ConnectionInformation.Controls.Add(this.ConnectionPage);
            this.ConnectionInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ConnectionInformation.Location = new System.Drawing.Point(0, 274);
            this.ConnectionInformation.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.ConnectionInformation.Name = "ConnectionInformation";
            this.ConnectionInformation.SelectedIndex = 0;
            this.ConnectionInformation.Size = new System.Drawing.Size(505, 123);
            this.ConnectionInformation.TabIndex = 1;
            // 
            // ConnectionPage
            // 
            this.ConnectionPage.Controls.Add(this.ConnectionParametersBox);
            this.ConnectionPage.Location = new System.Drawing.Point(4, 22);
            this.ConnectionPage.Name = "ConnectionPage";
            this.ConnectionPage.Padding = new System.Windows.Forms.Padding(3);
            this.ConnectionPage.Size = new System.Drawing.Size(497, 97);
            this.ConnectionPage.TabIndex = 1;
            this.ConnectionPage.Text = "Connection";
            this.ConnectionPage.UseVisualStyleBackColor = true;
            // 
            // ConnectionParametersBox
            // 
            this.ConnectionParametersBox.Controls.Add(this.propertyGridDcom);
            this.ConnectionParametersBox.Controls.Add(this.panel1);
            this.ConnectionParametersBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectionParametersBox.Location = new System.Drawing.Point(3, 3);
            this.ConnectionParametersBox.Name = "ConnectionParametersBox";
            this.ConnectionParametersBox.Size = new System.Drawing.Size(491, 91);
            this.ConnectionParametersBox.TabIndex = 0;
            this.ConnectionParametersBox.TabStop = false;
            this.ConnectionParametersBox.Text = "Parameters";
            // 
            // propertyGridDcom
            // 
            this.propertyGridDcom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridDcom.Location = new System.Drawing.Point(6, 188);
            this.propertyGridDcom.Name = "propertyGridDcom";
            this.propertyGridDcom.Size = new System.Drawing.Size(481, 4);
            this.propertyGridDcom.TabIndex = 1;
            this.propertyGridDcom.ToolbarVisible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonNullifyPassword);
            this.panel1.Controls.Add(this.labelConnectionType);
            this.panel1.Controls.Add(this.comboBoxSupportedConnections);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxPassword);
            this.panel1.Controls.Add(this.comboBoxPropagationMode);
            this.panel1.Controls.Add(this.labelPropagationMode);
            this.panel1.Controls.Add(this.buttonDisconnect);
            this.panel1.Controls.Add(this.buttonConnect);
            this.panel1.Controls.Add(this.labelSynchronizationMode);
            this.panel1.Controls.Add(this.radioButtonConnectLocal);
            this.panel1.Controls.Add(this.comboBoxSyncMode);
            this.panel1.Controls.Add(this.radioButtonConnectRemote);
            this.panel1.Controls.Add(this.radioButtonWorkLocally);
            this.panel1.Location = new System.Drawing.Point(6, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(481, 163);
            this.panel1.TabIndex = 0;
            // 
            // buttonNullifyPassword
            // 
            this.buttonNullifyPassword.Location = new System.Drawing.Point(389, 136);
            this.buttonNullifyPassword.Name = "buttonNullifyPassword";
            this.buttonNullifyPassword.Size = new System.Drawing.Size(75, 23);
            this.buttonNullifyPassword.TabIndex = 14;
            this.buttonNullifyPassword.Text = "(nullify pwd)";
            this.buttonNullifyPassword.UseVisualStyleBackColor = true;
            this.buttonNullifyPassword.Click += new System.EventHandler(this.buttonNullifyPassword_Click);
            // 
            // labelConnectionType
            // 
            this.labelConnectionType.AutoSize = true;
            this.labelConnectionType.Location = new System.Drawing.Point(13, 10);
            this.labelConnectionType.Name = "labelConnectionType";
            this.labelConnectionType.Size = new System.Drawing.Size(91, 13);
            this.labelConnectionType.TabIndex = 13;
            this.labelConnectionType.Text = "Connection Type:";
            // 
            // comboBoxSupportedConnections
            // 
            this.comboBoxSupportedConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSupportedConnections.FormattingEnabled = true;
            this.comboBoxSupportedConnections.Location = new System.Drawing.Point(110, 7);
            this.comboBoxSupportedConnections.Name = "comboBoxSupportedConnections";
            this.comboBoxSupportedConnections.Size = new System.Drawing.Size(182, 21);
            this.comboBoxSupportedConnections.TabIndex = 12;
            this.comboBoxSupportedConnections.SelectedIndexChanged += new System.EventHandler(this.comboBoxSupportedConnections_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(310, 114);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "pwd:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(346, 111);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(118, 20);
            this.textBoxPassword.TabIndex = 10;
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // comboBoxPropagationMode
            // 
            this.comboBoxPropagationMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPropagationMode.FormattingEnabled = true;
            this.comboBoxPropagationMode.Items.AddRange(new object[] {
            "Automatic",
            "Manual",
            "BruteForce"});
            this.comboBoxPropagationMode.Location = new System.Drawing.Point(150, 139);
            this.comboBoxPropagationMode.Name = "comboBoxPropagationMode";
            this.comboBoxPropagationMode.Size = new System.Drawing.Size(141, 21);
            this.comboBoxPropagationMode.TabIndex = 9;
            // 
            // labelPropagationMode
            // 
            this.labelPropagationMode.AutoSize = true;
            this.labelPropagationMode.Location = new System.Drawing.Point(29, 141);
            this.labelPropagationMode.Name = "labelPropagationMode";
            this.labelPropagationMode.Size = new System.Drawing.Size(97, 13);
            this.labelPropagationMode.TabIndex = 8;
            this.labelPropagationMode.Text = "Propagation Mode:";
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDisconnect.Location = new System.Drawing.Point(362, 65);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(102, 37);
            this.buttonDisconnect.TabIndex = 7;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = true;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // buttonConnect
            // 
            this.buttonConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConnect.Location = new System.Drawing.Point(362, 22);
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Size = new System.Drawing.Size(102, 37);
            this.buttonConnect.TabIndex = 6;
            this.buttonConnect.Text = "Connect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // labelSynchronizationMode
            // 
            this.labelSynchronizationMode.AutoSize = true;
            this.labelSynchronizationMode.Location = new System.Drawing.Point(27, 114);
            this.labelSynchronizationMode.Name = "labelSynchronizationMode";
            this.labelSynchronizationMode.Size = new System.Drawing.Size(115, 13);
            this.labelSynchronizationMode.TabIndex = 5;
            this.labelSynchronizationMode.Text = "Synchronization Mode:";
            // 
            // radioButtonConnectLocal
            // 
            this.radioButtonConnectLocal.AutoSize = true;
            this.radioButtonConnectLocal.Checked = true;
            this.radioButtonConnectLocal.Enabled = false;
            this.radioButtonConnectLocal.Location = new System.Drawing.Point(13, 62);
            this.radioButtonConnectLocal.Name = "radioButtonConnectLocal";
            this.radioButtonConnectLocal.Size = new System.Drawing.Size(141, 17);
            this.radioButtonConnectLocal.TabIndex = 4;
            this.radioButtonConnectLocal.TabStop = true;
            this.radioButtonConnectLocal.Text = "Connect To Local Agent";
            this.radioButtonConnectLocal.UseVisualStyleBackColor = true;
            this.radioButtonConnectLocal.CheckedChanged += new System.EventHandler(this.RefreshConnectionPage);
            // 
            // comboBoxSyncMode
            // 
            this.comboBoxSyncMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSyncMode.FormattingEnabled = true;
            this.comboBoxSyncMode.Items.AddRange(new object[] {
            "Download",
            "Upload",
            "None"});
            this.comboBoxSyncMode.Location = new System.Drawing.Point(148, 111);
            this.comboBoxSyncMode.Name = "comboBoxSyncMode";
            this.comboBoxSyncMode.Size = new System.Drawing.Size(144, 21);
            this.comboBoxSyncMode.TabIndex = 3;
            // 
            // radioButtonConnectRemote
            // 
            this.radioButtonConnectRemote.AutoSize = true;
            this.radioButtonConnectRemote.Enabled = false;
            this.radioButtonConnectRemote.Location = new System.Drawing.Point(13, 85);
            this.radioButtonConnectRemote.Name = "radioButtonConnectRemote";
            this.radioButtonConnectRemote.Size = new System.Drawing.Size(336, 17);
            this.radioButtonConnectRemote.TabIndex = 1;
            this.radioButtonConnectRemote.Text = "Connect To Remote Machine or Local  Machine As Different User";
            this.radioButtonConnectRemote.UseVisualStyleBackColor = true;
            this.radioButtonConnectRemote.CheckedChanged += new System.EventHandler(this.RefreshConnectionPage);
            // 
            // radioButtonWorkLocally
            // 
            this.radioButtonWorkLocally.AutoSize = true;
            this.radioButtonWorkLocally.Enabled = false;
            this.radioButtonWorkLocally.Location = new System.Drawing.Point(13, 39);
            this.radioButtonWorkLocally.Name = "radioButtonWorkLocally";
            this.radioButtonWorkLocally.Size = new System.Drawing.Size(87, 17);
            this.radioButtonWorkLocally.TabIndex = 0;
            this.radioButtonWorkLocally.Text = "Work Locally";
            this.radioButtonWorkLocally.UseVisualStyleBackColor = true;
            this.radioButtonWorkLocally.CheckedChanged += new System.EventHandler(this.RefreshConnectionPage);
            // 
            // InstanceInformation
            // 
            this.InstanceInformation.Controls.Add(this.tabPage1);
            this.InstanceInformation.Controls.Add(this.TabPageElements);
            this.InstanceInformation.Controls.Add(this.tabPageTasks);
            this.InstanceInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.InstanceInformation.Location = new System.Drawing.Point(0, 0);
            this.InstanceInformation.Name = "InstanceInformation";
            this.InstanceInformation.SelectedIndex = 0;
            this.InstanceInformation.Size = new System.Drawing.Size(505, 268);
            this.InstanceInformation.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.PropertiesGridView);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(497, 242);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Properties";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // PropertiesGridView
            // 
            this.PropertiesGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertiesGridView.Location = new System.Drawing.Point(3, 3);
            this.PropertiesGridView.Name = "PropertiesGridView";
            this.PropertiesGridView.Size = new System.Drawing.Size(491, 236);
            this.PropertiesGridView.TabIndex = 0;
            this.PropertiesGridView.ToolbarVisible = false;
            // 
            // TabPageElements
            // 
            this.TabPageElements.Controls.Add(this.splitContainer2);
            this.TabPageElements.Location = new System.Drawing.Point(4, 22);
            this.TabPageElements.Name = "TabPageElements";
            this.TabPageElements.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageElements.Size = new System.Drawing.Size(497, 242);
            this.TabPageElements.TabIndex = 1;
            this.TabPageElements.Text = "Elements";
            this.TabPageElements.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.labelAddElement);
            this.splitContainer2.Panel1.Controls.Add(this.DataGridViewElements);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.comboBoxClassToAdd);
            this.splitContainer2.Panel2.Controls.Add(this.buttonAddElement);
            this.splitContainer2.Panel2.Controls.Add(this.PropertyGridElement);
            this.splitContainer2.Size = new System.Drawing.Size(491, 236);
            this.splitContainer2.SplitterDistance = 101;
            this.splitContainer2.TabIndex = 0;
            // 
            // labelAddElement
            // 
            this.labelAddElement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAddElement.AutoSize = true;
            this.labelAddElement.Location = new System.Drawing.Point(123, 212);
            this.labelAddElement.Name = "labelAddElement";
            this.labelAddElement.Size = new System.Drawing.Size(31, 13);
            this.labelAddElement.TabIndex = 2;
            this.labelAddElement.Text = "(etc.)";
            // 
            // DataGridViewElements
            // 
            this.DataGridViewElements.AllowUserToAddRows = false;
            this.DataGridViewElements.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridViewElements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewElements.Location = new System.Drawing.Point(0, 0);
            this.DataGridViewElements.Name = "DataGridViewElements";
            this.DataGridViewElements.Size = new System.Drawing.Size(491, 99);
            this.DataGridViewElements.TabIndex = 0;
            // 
            // comboBoxClassToAdd
            // 
            this.comboBoxClassToAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBoxClassToAdd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClassToAdd.FormattingEnabled = true;
            this.comboBoxClassToAdd.Location = new System.Drawing.Point(120, 106);
            this.comboBoxClassToAdd.Name = "comboBoxClassToAdd";
            this.comboBoxClassToAdd.Size = new System.Drawing.Size(267, 21);
            this.comboBoxClassToAdd.TabIndex = 2;
            // 
            // buttonAddElement
            // 
            this.buttonAddElement.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAddElement.Location = new System.Drawing.Point(0, 104);
            this.buttonAddElement.Name = "buttonAddElement";
            this.buttonAddElement.Size = new System.Drawing.Size(114, 24);
            this.buttonAddElement.TabIndex = 1;
            this.buttonAddElement.Text = "Add";
            this.buttonAddElement.UseVisualStyleBackColor = true;
            this.buttonAddElement.Click += new System.EventHandler(this.buttonAddElement_Click);
            // 
            // PropertyGridElement
            // 
            this.PropertyGridElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PropertyGridElement.Location = new System.Drawing.Point(0, 0);
            this.PropertyGridElement.Name = "PropertyGridElement";
            this.PropertyGridElement.Size = new System.Drawing.Size(491, 131);
            this.PropertyGridElement.TabIndex = 0;
            this.PropertyGridElement.ToolbarVisible = false;
            // 
            // tabPageTasks
            // 
            this.tabPageTasks.Controls.Add(this.buttonPasteParameters);
            this.tabPageTasks.Controls.Add(this.buttonCopyParameters);
            this.tabPageTasks.Controls.Add(this.labelGridParameters);
            this.tabPageTasks.Controls.Add(this.propertyGridParameters);
            this.tabPageTasks.Controls.Add(this.buttonInvokeNoDialog);
            this.tabPageTasks.Controls.Add(this.buttonInvoke);
            this.tabPageTasks.Controls.Add(this.dataGridViewParameters);
            this.tabPageTasks.Controls.Add(this.labelCellEdit);
            this.tabPageTasks.Controls.Add(this.comboBoxMethods);
            this.tabPageTasks.Controls.Add(this.label1);
            this.tabPageTasks.Location = new System.Drawing.Point(4, 22);
            this.tabPageTasks.Name = "tabPageTasks";
            this.tabPageTasks.Size = new System.Drawing.Size(497, 242);
            this.tabPageTasks.TabIndex = 2;
            this.tabPageTasks.Text = "Methods";
            this.tabPageTasks.UseVisualStyleBackColor = true;
            // 
            // buttonPasteParameters
            // 
            this.buttonPasteParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPasteParameters.Location = new System.Drawing.Point(399, 109);
            this.buttonPasteParameters.Name = "buttonPasteParameters";
            this.buttonPasteParameters.Size = new System.Drawing.Size(75, 23);
            this.buttonPasteParameters.TabIndex = 10;
            this.buttonPasteParameters.Text = "Paste";
            this.buttonPasteParameters.UseVisualStyleBackColor = true;
            this.buttonPasteParameters.Click += new System.EventHandler(this.buttonPasteParameters_Click);
            // 
            // buttonCopyParameters
            // 
            this.buttonCopyParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCopyParameters.Location = new System.Drawing.Point(398, 80);
            this.buttonCopyParameters.Name = "buttonCopyParameters";
            this.buttonCopyParameters.Size = new System.Drawing.Size(75, 23);
            this.buttonCopyParameters.TabIndex = 9;
            this.buttonCopyParameters.Text = "Copy";
            this.buttonCopyParameters.UseVisualStyleBackColor = true;
            this.buttonCopyParameters.Click += new System.EventHandler(this.buttonCopyParameters_Click);
            // 
            // labelGridParameters
            // 
            this.labelGridParameters.AutoSize = true;
            this.labelGridParameters.Location = new System.Drawing.Point(22, 61);
            this.labelGridParameters.Name = "labelGridParameters";
            this.labelGridParameters.Size = new System.Drawing.Size(60, 13);
            this.labelGridParameters.TabIndex = 8;
            this.labelGridParameters.Text = "Parameters";
            // 
            // propertyGridParameters
            // 
            this.propertyGridParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridParameters.Enabled = false;
            this.propertyGridParameters.HelpVisible = false;
            this.propertyGridParameters.Location = new System.Drawing.Point(25, 77);
            this.propertyGridParameters.Name = "propertyGridParameters";
            this.propertyGridParameters.Size = new System.Drawing.Size(312, 252);
            this.propertyGridParameters.TabIndex = 7;
            this.propertyGridParameters.ToolbarVisible = false;
            this.propertyGridParameters.Click += new System.EventHandler(this.propertyGrid1_Click_1);
            // 
            // buttonInvokeNoDialog
            // 
            this.buttonInvokeNoDialog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInvokeNoDialog.Location = new System.Drawing.Point(343, 174);
            this.buttonInvokeNoDialog.Name = "buttonInvokeNoDialog";
            this.buttonInvokeNoDialog.Size = new System.Drawing.Size(131, 32);
            this.buttonInvokeNoDialog.TabIndex = 6;
            this.buttonInvokeNoDialog.Text = "Invoke (Without Dialog)";
            this.buttonInvokeNoDialog.UseVisualStyleBackColor = true;
            this.buttonInvokeNoDialog.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonInvoke
            // 
            this.buttonInvoke.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonInvoke.Location = new System.Drawing.Point(343, 135);
            this.buttonInvoke.Name = "buttonInvoke";
            this.buttonInvoke.Size = new System.Drawing.Size(130, 33);
            this.buttonInvoke.TabIndex = 5;
            this.buttonInvoke.Text = "Invoke (With Dialog)";
            this.buttonInvoke.UseVisualStyleBackColor = true;
            this.buttonInvoke.Click += new System.EventHandler(this.buttonInvoke_Click);
            // 
            // dataGridViewParameters
            // 
            this.dataGridViewParameters.AllowUserToAddRows = false;
            this.dataGridViewParameters.AllowUserToDeleteRows = false;
            this.dataGridViewParameters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewParameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParameters.Enabled = false;
            this.dataGridViewParameters.Location = new System.Drawing.Point(312, 6);
            this.dataGridViewParameters.Name = "dataGridViewParameters";
            this.dataGridViewParameters.Size = new System.Drawing.Size(163, 68);
            this.dataGridViewParameters.TabIndex = 3;
            this.dataGridViewParameters.Visible = false;
            this.dataGridViewParameters.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewParameters_CellBeginEdit);
            this.dataGridViewParameters.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dataGridViewParameters_CellStateChanged);
            // 
            // labelCellEdit
            // 
            this.labelCellEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCellEdit.AutoSize = true;
            this.labelCellEdit.Location = new System.Drawing.Point(20, 338);
            this.labelCellEdit.Name = "labelCellEdit";
            this.labelCellEdit.Size = new System.Drawing.Size(0, 13);
            this.labelCellEdit.TabIndex = 4;
            // 
            // comboBoxMethods
            // 
            this.comboBoxMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethods.FormattingEnabled = true;
            this.comboBoxMethods.Location = new System.Drawing.Point(103, 24);
            this.comboBoxMethods.Name = "comboBoxMethods";
            this.comboBoxMethods.Size = new System.Drawing.Size(168, 21);
            this.comboBoxMethods.TabIndex = 1;
            this.comboBoxMethods.SelectedValueChanged += new System.EventHandler(this.comboBoxMethods_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Method Name:";
            // 
            // buttonToggleUndoRedo
            // 
            this.buttonToggleUndoRedo.Location = new System.Drawing.Point(354, 4);
            this.buttonToggleUndoRedo.Name = "buttonToggleUndoRedo";
            this.buttonToggleUndoRedo.Size = new System.Drawing.Size(162, 23);
            this.buttonToggleUndoRedo.TabIndex = 6;
            this.buttonToggleUndoRedo.Text = "Toggle Undo/Redo Form";
            this.buttonToggleUndoRedo.UseVisualStyleBackColor = true;
            this.buttonToggleUndoRedo.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.buttonToggleMacro);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.redoButton);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.buttonToggleUndoRedo);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.buttonDebugDump);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.button1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.statusStrip1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.groupBox1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(789, 526);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(789, 551);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // buttonToggleMacro
            // 
            this.buttonToggleMacro.Location = new System.Drawing.Point(522, 5);
            this.buttonToggleMacro.Name = "buttonToggleMacro";
            this.buttonToggleMacro.Size = new System.Drawing.Size(132, 23);
            this.buttonToggleMacro.TabIndex = 8;
            this.buttonToggleMacro.Text = "Toggle Macro";
            this.buttonToggleMacro.UseVisualStyleBackColor = true;
            this.buttonToggleMacro.Click += new System.EventHandler(this.buttonToggleMacro_Click_1);
            // 
            // redoButton
            // 
            this.redoButton.Location = new System.Drawing.Point(68, 4);
            this.redoButton.Name = "redoButton";
            this.redoButton.Size = new System.Drawing.Size(75, 23);
            this.redoButton.TabIndex = 7;
            this.redoButton.Text = "Redo";
            this.redoButton.UseVisualStyleBackColor = true;
            this.redoButton.Click += new System.EventHandler(this.redoButton_Click);
            this.redoButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.redoButton_KeyPress);
            this.redoButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.redoButton_KeyDown);
            // 
            // buttonDebugDump
            // 
            this.buttonDebugDump.Location = new System.Drawing.Point(254, 2);
            this.buttonDebugDump.Name = "buttonDebugDump";
            this.buttonDebugDump.Size = new System.Drawing.Size(94, 25);
            this.buttonDebugDump.TabIndex = 5;
            this.buttonDebugDump.Text = "DebugDump";
            this.buttonDebugDump.UseVisualStyleBackColor = true;
            this.buttonDebugDump.Click += new System.EventHandler(this.buttonDebugDump_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(136, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(112, 24);
            this.button2.TabIndex = 4;
            this.button2.Text = "ToggleDebug";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(4, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 25);
            this.button1.TabIndex = 3;
            this.button1.Text = "Undo";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button1_KeyDown);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripConnected,
            this.toolStripStatusState,
            this.toolStripStatusPing,
            this.toolStripStatusComment});
            this.statusStrip1.Location = new System.Drawing.Point(0, 504);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(789, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripConnected
            // 
            this.toolStripConnected.AutoSize = false;
            this.toolStripConnected.Name = "toolStripConnected";
            this.toolStripConnected.Size = new System.Drawing.Size(600, 17);
            this.toolStripConnected.Text = "Yo";
            this.toolStripConnected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusState
            // 
            this.toolStripStatusState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusState.Name = "toolStripStatusState";
            this.toolStripStatusState.Size = new System.Drawing.Size(32, 17);
            this.toolStripStatusState.Text = "Woo";
            // 
            // toolStripStatusPing
            // 
            this.toolStripStatusPing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusPing.Name = "toolStripStatusPing";
            this.toolStripStatusPing.Size = new System.Drawing.Size(30, 17);
            this.toolStripStatusPing.Text = "Hoo";
            // 
            // toolStripStatusComment
            // 
            this.toolStripStatusComment.Name = "toolStripStatusComment";
            this.toolStripStatusComment.Size = new System.Drawing.Size(0, 17);
            // 
            // QuickEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(789, 551);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "QuickEditForm";
            this.Text = "QuickEditForm";
            this.Load += new System.EventHandler(this.QuickEditForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickEditForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ConsumerContextMenu.ResumeLayout(false);
            this.ConnectionInformation.ResumeLayout(false);
            this.ConnectionPage.ResumeLayout(false);
            this.ConnectionParametersBox.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.InstanceInformation.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.TabPageElements.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridViewElements)).EndInit();
            this.tabPageTasks.ResumeLayout(false);
            this.tabPageTasks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParameters)).EndInit();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
