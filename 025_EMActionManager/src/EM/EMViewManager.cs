/*
 * Runs a conditional-expression editor and single-action plugin dialogs against a throwaway UEM
 * configuration. Init creates the filtered plugin controller once, refreshes plugins and attaches
 * this object as the controller's view. It also builds a new Application with one Branch under the
 * user log-off event and wraps that branch in selection data. InitExpressionBuilder looks up the
 * IfExpression plugin, builds an ExpressionBuilderController over the selected node and keeps its
 * view; GetUemConfigXml later copies the editor's expressions back into that node and serialises
 * the branch. ShowCustomView instead parses one action into the branch, runs its plugin dialog and
 * reads the edited action back as single-line XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using EMActionManager.Controllers;
using EMConsole.Controllers;
using EMConsole.ExpressionBuilder.Controllers;
using EMConsole.Interfaces;
using EMConsole.Ribbons;
using PlugInActions;
using PlugInActions.Controllers;
using PlugInActions.Interfaces;
using UIFramework.Controllers;
using UIFramework.Interfaces;
using UIFramework.Ribbons.Command;
using UEM;
using UEM.Helpers;
using Action = UEM.Action;
using Application = UEM.Application;
using EventType = UEM.EventType;

namespace EMActionManager.EM
{
    /// <summary>
    ///     Allows invocation of plugins manner pages, in particular the conditional expression view
    /// </summary>
    /// <remarks>The aim of this class is to be entirely independent of the Enterprise Manager UI components</remarks>
    [Export(typeof (IEditorPlugin))]
    public sealed class EMViewManager : IDisposable, IPluginActionSupport, IEditorPlugin
    {
        /// <summary>
        /// Action id of the plugin that must implement IExpressionBuilder for the editor to be
        /// built.
        /// </summary>
        private const string IfExpressionUEMID = "UEM.Condition.IfExpression";
        private readonly IWin32Window _owner;
        private readonly RibbonController _ribbon;
        /// <summary>
        /// Replaced on every Init. MainConfiguration reads it, so that property has no object
        /// behind it until Init has run.
        /// </summary>
        private Application _App;
        private Branch _branchCollection;
        /// <summary>
        /// Created anew by every Init with _branchCollection and _App, so it points at the current
        /// temporary branch.
        /// </summary>
        private EMPlugInActionController.SelectedConfigurationData _ConfigurationData;
        private IExpressionBuilderPage _expBuilder;
        private UserControl _expBuilderView;
        private FilteredEMPlugInActionController _plugInActionController;
        /// <summary>
        /// Set in BuildExpressionBuilderView to the selected action if there is one, otherwise to
        /// the event branch. GetUemConfigXml and DestroyExpressionBuilderView both work on it.
        /// </summary>
        private NodeBase _selectedNode;



        /// <summary>
        ///     Initialises a new instance of the ManagerViewManager class using the default
        /// </summary>
        /// <remarks>This constructor exists solely to satisfy the Managed Extensibility Framework</remarks>
        public EMViewManager()
        {
        }

        /// <summary>
        ///     Initialises a new instance of the <see cref="EMViewManager" /> class with the specified ribbon controller and
        ///     window 
        /// </summary>
        /// <param name="owner">The owner <see cref="IWin32Window" /></param>
        /// <param name="ribbon">The <see cref="RibbonController" /></param>
        public EMViewManager( RibbonController ribbon, IWin32Window owner )
        {
            // Stored for InitExpressionBuilder, which passes them to Init. The parameterless
            // constructor leaves both null.
            _ribbon = ribbon;
            _owner = owner;
        }

        #region IDisposable Members

        /// <summary>
        ///     Disposes this instance
        /// </summary>
        public void Dispose()
        {
            // Releases the plugin controller and the Application from the latest Init. The editor
            // view and the ribbon are not disposed here.
            if ( _plugInActionController != null )
            {
                _plugInActionController.Dispose();
            }

            if ( _App != null )
            {
                _App.Dispose();
            }
        }

        #endregion
        #region IEditorPlugin Members

        /// <summary>
        ///     The main method for showing the pugin-specific UI <paramref name="classAttributes">class attributes</paramref>
        ///     <returns>
        ///         <c>true</c> if the caller should show the generic class editor, otherwise <c>false</c> if the caller does
        ///         not want to do so.
        ///     </returns>
        /// </summary>
        bool IEditorPlugin.ShowCustomView( IWin32Window parentWindow, Dictionary<string, string> classAttributes,
            ref string data,
            ref string description )
        {
            string actionID;

            // Without an action id there is nothing to invoke, and false tells the caller to show
            // its generic editor.
            if ( !classAttributes.TryGetValue( "uem_action_id", out actionID ) )
            {
                return false;
            }

            // A throwaway ribbon controller on a dummy host lets the plugin dialog run with no
            // visible ribbon. The ribbon and owner given to the constructor are not used on this
            // path.
            var ribbonHost = new DummyRibbonHost();
            RibbonController controller = new AMEMRibbonController();
            controller.Init( ribbonHost );

            // On success the edited action is read from the log-off branch, which is the event
            // GenerateTemporaryBranchCollection always files the temporary branch under.
            if ( InvokePlugin( parentWindow, controller, actionID, ref data ) )
            {
                // note: only one action should be present in the result, so simply take the first entry
                NodeBase resultAction = ( ( Configuration ) MainConfiguration ).User.Events.Logoff.Branches.First().Actions.First();
                description = resultAction.Name;
                data = resultAction.Xml;
                // Removes any new line chars
                data = data.Replace( '\n', ' ' );
                // Both newline characters become spaces, so "a\r\nb" becomes "a  b" and the stored
                // XML fits on one line.
                data = data.Replace( '\r', ' ' );
            }

            // Returns true whether or not the dialog was accepted, so the generic editor is not
            // shown once an action id was found. Data and description change only on OK.
            return true;
        }

        #endregion

        #region IPluginActionSupport Members

        /// <summary>
        ///     Begins an update
        /// </summary>
        public void BeginUpdate()
        {
        }

        /// <summary>
        ///     Determines whether this instance can show a menu item
        /// </summary>
        public bool CanShowActionMenu( EventType eventType, ActionTypeFlags actionTypeFlags )
        {
            // Every action menu is allowed here. Filtering of specific conditions happens in
            // FilteredEMPlugInActionController.CanAddAction.
            return true;
        }

        /// <summary>
        ///     The event type from which this plugin operates
        /// </summary>
        public EventType CurrentEvent
        {
            // Matches the event the temporary branch is filed under in
            // GenerateTemporaryBranchCollection.
            get { return EventType.UserLogOff; }
        }

        /// <summary>
        ///     Ends this update
        /// </summary>
        public void EndUpdate()
        {
        }

        /// <summary>
        ///     Determines whether the specified <paramref name="plugInAction">IBasePlugInAction</paramref> is enabled
        /// </summary>
        public bool IsActionMenuItemEnabled( IBasePlugInAction plugInAction )
        {
            return true;
        }

        /// <summary>
        ///     The main configuration object that's used to build the UEM object model
        /// </summary>
        public object MainConfiguration
        {
            // Throws if read before Init, because _App is still null then.
            get { return _App.Configuration; }
        }

        /// <summary>
        ///     Handles the <see cref="PlugInActionBaseController.PlugInActionCompleteEventArgs"></see>
        /// </summary>
        public void OnPlugInActionCompleteEvent( object sender,
            PlugInActionBaseController.PlugInActionCompleteEventArgs e )
        {
        }

        /// <summary>
        ///     Sets the action button states
        /// </summary>
        public void SetActionButtonStates()
        {
        }

        /// <summary>
        ///     Supports checking for errors when building the configuration XML.
        /// </summary>
        public bool SupportStopIfFails { get; set; }

        /// <summary>
        ///     Configuration changed update
        /// </summary>
        public System.Action ConfigurationUpdated { get; set; }

        #endregion

        /// <summary>
        ///     The view for the property grid
        /// </summary>
        public UserControl View
        {
            get { return _expBuilderView; }
        }

        public void DestroyExpressionBuilderView()
        {
            // Remove selected node
            if ( _selectedNode != null )
            {
                // Takes the selected node out of the temporary configuration's reusable-conditions
                // list before the view is torn down.
                _App.Configuration.Library.ReusableConditions.Branches.Remove( _selectedNode );
            }

            if ( _plugInActionController != null )
            {
                // Undoes the AttachView call made in Init.
                _plugInActionController.DetachView( this );
            }

            if ( _expBuilder != null )
            {
                _expBuilder.DestroyView();
            }
        }

        public string GetUemConfigXml()
        {
            // ToArray takes a copy first, so removing items does not change the collection being
            // enumerated.
            foreach ( NodeBase expression in _selectedNode.Actions.ToArray() )
            {
                _selectedNode.Actions.Remove( expression );
            }

            // Refills the node from the editor's current expressions, so the XML reflects edits
            // made in the view. This requires an earlier successful InitExpressionBuilder, because
            // both _selectedNode and _expBuilder are set there.
            _expBuilder.AddExpressions( _selectedNode.Actions );

            // If the event branch has no actions, the result is an empty string, the same value
            // UemConfigXml gives before any load.
            if ( _ConfigurationData.SelectedEventBranch.Actions.Count <= 0 )
            {
                return String.Empty;
            }

            // Serialises the whole event branch, not just the selected node.
            return _ConfigurationData.SelectedEventBranch.Xml;
        }

        public bool InitExpressionBuilder(string expression)
        {
            bool expressionBuilderInitialised = false;

            // Builds a fresh temporary configuration on each call, so any earlier editor state in
            // this instance is replaced.
            Init(_owner, _ribbon);

            // If the plugin is missing or is not an IExpressionBuilder, the method returns false
            // and View keeps its previous value.
            IBasePlugInAction plugInAction = _plugInActionController.FindPlugIn( IfExpressionUEMID );

            if ( plugInAction is IExpressionBuilder )
            {
                expressionBuilderInitialised = BuildExpressionBuilderView( plugInAction as IExpressionBuilder, expression );
            }

            return expressionBuilderInitialised;
        }


        private bool BuildExpressionBuilderView( IExpressionBuilder plugInAction, string expression )
        {
            // A null command set for "rpConditionalActions" stops the build, and the method
            // returns false.
            CommandSet extraButtons = _plugInActionController.BuildActionContextMenu( "rpConditionalActions" );

            if ( extraButtons != null )
            {
                // Provide the configuration data to the plug-in
                plugInAction.ConfigurationContext = new ConfigurationContext( _ConfigurationData.SelectedEventBranch );
        
                // Determine the UEM selected event branch
                _selectedNode = (_ConfigurationData.SelectedAction != null ? _ConfigurationData.SelectedAction : _ConfigurationData.SelectedEventBranch);

                // Build the expression view
                _expBuilder = new ExpressionBuilderController( _plugInActionController, extraButtons, _ribbon.BarManager,
                    plugInAction.ConfigurationContext.EventType,
                    ( ( Configuration ) ( object ) _ConfigurationData.SelectedEventBranch.TransactionManager.RootObject ).Library.ReusableConditions.Branches,
                    _selectedNode.Enabled, false, ParentConsole.EM, false, false );
                ((ExpressionBuilderController) _expBuilder).ConfigurationUpdated = OnConfigurationUpdated;

                // A non-empty expression is parsed into a separate branch and its actions are
                // shown. They reach _selectedNode only when GetUemConfigXml copies them back. An
                // empty expression makes the editor start from the node's own actions.
                if ( !string.IsNullOrEmpty( expression ) )
                {
                    var temporaryBranch = Branch.ManufactureInstance();
                    temporaryBranch.ParseXml( expression );
                    _expBuilder.Expressions = temporaryBranch.Actions;
                }
                else
                {
                    _expBuilder.Expressions = _selectedNode.Actions;
                }

                _expBuilder.CreateView( true, true, GetType().Name );
                _expBuilder.ExpandAll();

                // View returns this control only after the whole build has succeeded.
                _expBuilderView = _expBuilder.View;
            }
            else
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Builds a new Application and one new Branch, files the branch under the event list
        /// matching its EventType and returns it. The switch maps each event to its list, for
        /// example UserLogOn to User.Events.Logon. Because EventType is set to UserLogOff just
        /// below, only the Logoff case runs here. The default case throws
        /// ExpressionBuilderException.
        /// </summary>
        private Branch GenerateTemporaryBranchCollection()
        {
            var newBranch = Branch.ManufactureInstance();
            newBranch.EventType = EventType.UserLogOff;
            // Each call starts a new Application, which then becomes what MainConfiguration
            // returns.
            _App = new Application();

            switch ( newBranch.EventType )
            {
                case EventType.ComputerProcessStarted:
                    _App.Configuration.Computer.Events.ProcessStarted.Branches.Add( newBranch );
                    break;
                case EventType.ComputerProcessStopped:
                    _App.Configuration.Computer.Events.ProcessStopped.Branches.Add( newBranch );
                    break;
                case EventType.ComputerShutdown:
                    _App.Configuration.Computer.Events.Shutdown.Branches.Add( newBranch );
                    break;
                case EventType.ComputerStartup:
                    _App.Configuration.Computer.Events.Startup.Branches.Add( newBranch );
                    break;
                case EventType.ComputerNetworkAvailable:
                    _App.Configuration.Computer.Events.NetworkAvailable.Branches.Add( newBranch );
                    break;
                case EventType.UserLogOff:
                    _App.Configuration.User.Events.Logoff.Branches.Add( newBranch );
                    break;
                case EventType.UserEarlyLogOn:
                    _App.Configuration.User.Events.UserPreLogon.Branches.Add( newBranch );
                    break;
                case EventType.UserLogOn:
                    _App.Configuration.User.Events.Logon.Branches.Add( newBranch );
                    break;
                case EventType.UserPostLogOn:
                    _App.Configuration.User.Events.PostLogon.Branches.Add( newBranch );
                    break;
                case EventType.UserProcessStarted:
                    _App.Configuration.User.Events.ProcessStarted.Branches.Add( newBranch );
                    break;
                case EventType.UserProcessStopped:
                    _App.Configuration.User.Events.ProcessStopped.Branches.Add( newBranch );
                    break;
                case EventType.UserNetworkConnected:
                    _App.Configuration.User.Events.NetworkReconnected.Branches.Add( newBranch );
                    break;
                case EventType.UserNetworkDisconnected:
                    _App.Configuration.User.Events.NetworkDisconnected.Branches.Add( newBranch );
                    break;
                case EventType.UserSessionReconnected:
                    _App.Configuration.User.Events.SessionReconnected.Branches.Add( newBranch );
                    break;
                case EventType.UserSessionDisconnected:
                    _App.Configuration.User.Events.SessionDisconnected.Branches.Add( newBranch );
                    break;
                case EventType.UserSessionLocked:
                    _App.Configuration.User.Events.SessionLocked.Branches.Add( newBranch );
                    break;
                case EventType.UserSessionUnlocked:
                    _App.Configuration.User.Events.SessionUnlocked.Branches.Add( newBranch );
                    break;
                case EventType.ReusableNodes:
                    _App.Configuration.Library.ReusableNodes.Branches.Add( newBranch );
                    break;
                default:
                    throw new ExpressionBuilderException( "Invalid UEM.EventType" );
            }

            return newBranch;
        }

        /// <summary>
        /// Plugins are refreshed before this object is attached as the view. The selection data is
        /// built from the branch created just before it, so it always wraps the current temporary
        /// branch.
        /// </summary>
        private void Init( IWin32Window owner, RibbonController ribbon )
        {
            // The controller is created once per manager and reused. Later calls keep the owner
            // and ribbon from the first call.
            if ( _plugInActionController == null )
            {
                _plugInActionController = new FilteredEMPlugInActionController( owner, ribbon );
            }

            _plugInActionController.UpdatePlugins();
            _plugInActionController.AttachView( this );
            _branchCollection = GenerateTemporaryBranchCollection();
            _ConfigurationData = new EMPlugInActionController.SelectedConfigurationData(_branchCollection);
        }

        private bool InvokePlugin( IWin32Window owner, RibbonController ribbon, string actionId, ref string data )
        {
            bool result = false;
            Init( owner, ribbon );

            // With empty data no dialog is shown and the method returns false.
            if ( !String.IsNullOrEmpty( data ) )
            {
                var action = UEM.Action.ManufactureInstance();
                action.ParseXml( data );
                // The parsed action goes into the temporary branch, so the dialog edits it inside
                // the configuration that ShowCustomView reads afterwards.
                _branchCollection.Actions.Add( action );
                IBasePlugInAction plugInAction = _plugInActionController.FindPlugIn( actionId );
                // The direct cast throws InvalidCastException if the plugin found is not an
                // IPlugInAction. Only DialogResult.OK counts as success.
                result = _plugInActionController.InvokeAction( ( IPlugInAction ) plugInAction, action, false, ParentConsole.EM ) == DialogResult.OK;
            }
            return result;
        }

        private void OnConfigurationUpdated()
        {
            // Raised from ExpressionBuilderController. AMExpressionBuilderViewController assigns
            // its own handler to ConfigurationUpdated.
            if ( ConfigurationUpdated != null )
            {
                ConfigurationUpdated();
            }
        }
    }
}
