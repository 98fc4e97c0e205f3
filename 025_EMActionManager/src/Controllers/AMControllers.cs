/*
 * Wires the embedded condition editor into a host form. FilteredEMPlugInActionController loads
 * plugins from one assembly next to the running code and hides a fixed set of condition ids from
 * the action menu. AMExpressionBuilderViewController initialises its own AMEMRibbonController with
 * itself as ribbon host. It creates a fresh EMViewManager on each LoadAMExpressionBuilder call,
 * passes that manager's configuration-updated callback on to its own ConfigurationUpdated, and
 * reads the generated XML back through UemConfigXml. DummyRibbonHost fills the IRibbonHost role
 * with no-op members where no visible ribbon is wanted. AMEMRibbonController supplies its own
 * RibbonManager and disposes it at most once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraBars.Ribbon;
using EMActionManager.EM;
using EMConsole.Controllers;
using EMConsole.Ribbons;
using ParseLibrary.Utilities;
using PlugInActions;
using UIFramework.Controllers;
using UIFramework.Interfaces;

namespace EMActionManager.Controllers
{
    /// <summary>
    /// Plugin action controller that always works with the shared FindPlugInActionController
    /// instance. It refuses any action whose ActionId is in filteredConditions before applying the
    /// base class rules.
    /// </summary>
    public class FilteredEMPlugInActionController : EMPlugInActionController
    {
        /// <summary>
        /// Action ids that CanAddAction refuses. The list is filled only in the constructor and
        /// matched on the whole id string with List.Contains.
        /// </summary>
        private readonly List<string> filteredConditions = new List<string>();

        public FilteredEMPlugInActionController(IWin32Window mainWindowHandle, IRibbonController ribbonController) : base(mainWindowHandle, ribbonController, FindPlugInActionController.Instance)
        {
            // Add additional condition ids to filter out native ValroTro Conditions
            filteredConditions.Add("UEM.Condition.RunXTimes");
            filteredConditions.Add("UEM.Condition.EMMatchValue");
            filteredConditions.Add("UEM.Condition.ComputerProcessName");
            filteredConditions.Add("UEM.Condition.UserProcessName");
            filteredConditions.Add("UEM.Condition.Protocol");
            // Unlike the other entries this id has no UEM.Condition prefix. It is listed as it
            // stands because matching compares the complete ActionId.
            filteredConditions.Add("connecting_device");
        }

        // Only load the ValroTro Conditions plugin.
        private static readonly String[] KnownActionPluginAssemblyNames = new string[]
                                                                              {
                                                                                  "EMConditions.dll",
                                                                              };

        /// <summary>
        /// Update Plugins on each invocation to pickup in the ValroTro Conditions plugin directory
        /// </summary>
        public void UpdatePlugins()
        {
            // Reads the singleton on each call rather than keeping a reference, so a null instance
            // turns the whole method into a no-op.
            var controller = FindPlugInActionController.Instance;

            if (controller == null)
            {
                return;
            }

            // Plugin file names are resolved against the folder of the assembly running this code,
            // not against the process working directory.
            string exeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // find definition in assembly
            foreach (var knownActionPluginAssemblyName in KnownActionPluginAssemblyNames)
            {
                // EMViewManager.Init calls UpdatePlugins every time, so this scan runs on each
                // editor load and each custom-view invocation.
                controller.FindPluginsInFile(Path.Combine(exeDirectory, knownActionPluginAssemblyName));
            }
        }

        protected override bool CanAddAction(PlugInActions.Interfaces.IBasePlugInAction action)
        {
            // For example, a plugin with ActionId "UEM.Condition.Protocol" is refused here and
            // never reaches the base check. Ids not in the list fall through to the base rule.
            if(filteredConditions.Contains(action.ActionId))
            {
                return false;
            }

            return base.CanAddAction(action);
        }
    }

    /// <summary>
    ///     Handles invocation of the ValroTro Condition dialog for use by the
    ///     ValroTro EM embedded winforms control
    /// </summary>
    public class AMExpressionBuilderViewController : DisposableObject, IRibbonHost
    {
		/// <summary>
		/// Replaced by a new instance on each LoadAMExpressionBuilder call. It is null until the
		/// first load, and in that case UemConfigXml returns an empty string.
		/// </summary>
		private EMViewManager _emViewManager;
		private AMEMRibbonController _ribbonController;

		/// <summary>
		/// Default objects exist from construction, so DisposeManaged and the RibbonStatusBar
		/// setter always have something to work on, even if AddRibbonControl is never called.
		/// </summary>
		private RibbonControl _ribbonControl = new RibbonControl();
		private RibbonStatusBar _ribbonStatusBar = new RibbonStatusBar();

        /// <summary>
        ///     Initialises a new instance of the <see cref="AMExpressionBuilderViewController" />
        /// </summary>
        public AMExpressionBuilderViewController()
        {
			_ribbonController = new AMEMRibbonController();
			// Passes this object as the IRibbonHost that the ribbon controller is initialised
			// with.
			_ribbonController.Init(this);
        }

        /// <summary>
        ///     Adds a ribbon to the main form
        /// </summary>
        /// <param name="control">The <see cref="RibbonControl" /> to add</param>
        public void AddRibbonControl( RibbonControl control )
        {
            // Only the reference is replaced. Call this before setting RibbonStatusBar, because
            // the setter links the bar to whichever ribbon is stored at that moment.
            _ribbonControl = control;
        }

        /// <summary>
        ///     Adds a ribbon status bar to the main form
        /// </summary>
        public RibbonStatusBar RibbonStatusBar
        {
            get
            {
                return _ribbonStatusBar;
            }
            set
            {
                _ribbonStatusBar = value;
                // Links the new bar to the ribbon stored now. A later AddRibbonControl does not
                // relink it.
                _ribbonStatusBar.Ribbon = _ribbonControl;
            }
        }

        /// <summary>
        ///     Configuration changed event handler
        /// </summary>
        public Action ConfigurationUpdated { get; set; }

        /// <summary>
        ///     Geneerted XML text
        /// </summary>
        public string UemConfigXml
        {
            get
            {
                if ( _emViewManager != null )
                {
                    // Each read rebuilds the selected node's expressions from the editor before
                    // serialising, so reading this property changes the editor's model.
                    return _emViewManager.GetUemConfigXml();
                }
                return String.Empty;
            }
        }

        /// <summary>
        ///     Displays the expression builder
        /// </summary>
        public UserControl LoadAMExpressionBuilder( IWin32Window owner, string expression = "" )
        {
			// Overwrites any earlier manager. After this, UnloadAMExpressionBuilder and
			// DisposeManaged act only on the newest one.
			_emViewManager = new EMViewManager( _ribbonController, owner );

            if ( _emViewManager.InitExpressionBuilder(expression) )
            {
                // The callback is wired only when the view was built. On failure the method
                // returns null and no updates are passed on.
                _emViewManager.ConfigurationUpdated = OnConfigurationUpdated;
                return _emViewManager.View;
            }

            return null;
        }

        /// <summary>
        ///     Unloads the expression builder
        /// </summary>
        public void UnloadAMExpressionBuilder()
        {
            if ( _emViewManager != null )
            {
                // Removes the selected node from the reusable-conditions list, detaches from the
                // plugin controller and destroys the editor view. The manager itself stays alive
                // until DisposeManaged.
                _emViewManager.DestroyExpressionBuilderView();
            }
        }

        #region Dispose Overrides
        protected override void DisposeManaged()
        {
	        try
	        {
				// Disposes the manager first, then the ribbon controls, then the ribbon
				// controller. The finally block makes base cleanup run even if one of these
				// throws.
				DisposeObject(ref _emViewManager);
				DisposeObject(ref _ribbonControl);
				DisposeObject(ref _ribbonStatusBar);
				DisposeObject(ref _ribbonController);
	        }
	        finally
	        {
		        base.DisposeManaged();
	        }
        }
        #endregion bases
        
        private void OnConfigurationUpdated()
        {
            // Called through the manager's callback. With no subscriber the update is ignored.
            if ( ConfigurationUpdated != null )
            {
                ConfigurationUpdated();
            }
        }
    }

    /// <summary>
    /// Ribbon host with no real ribbon, for places where a RibbonController needs a host but
    /// nothing should be displayed. Added controls are discarded and the status bar is always null.
    /// </summary>
    public class DummyRibbonHost : IRibbonHost
    {
        public void AddRibbonControl( RibbonControl control )
        {
        }

        public RibbonStatusBar RibbonStatusBar
        {
            get { return null; }
            set { }
        }
    }

	/// <summary>
	/// Implments the ribbon control required for the 'Add action' pop-up context menu
	/// </summary>
    public class AMEMRibbonController : RibbonController, IDisposable
    {
        /// <summary>
        /// Created with the controller and returned by both Manager and the RibbonManager override,
        /// so callers and the base class share one instance.
        /// </summary>
        private readonly RibbonManager _emRibbonManager = new RibbonManager();
        private bool _disposed;

        public RibbonManager Manager
        {
            get { return _emRibbonManager; }
        }

        protected override IRibbonManager RibbonManager
        {
            get { return _emRibbonManager; }
        }

        #region IDisposable Members

        protected virtual void Dispose( bool disposing )
        {
            // The flag makes every Dispose call after the first do nothing.
            if ( !_disposed )
            {
                if ( disposing )
                {
                    _emRibbonManager.Dispose();
                }

                _disposed = true;
            }
        }

        /// <summary>
        /// Public entry that runs the managed branch of Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
        }

        #endregion IDisposable Members
    }

}
