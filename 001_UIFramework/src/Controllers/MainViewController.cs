using System;
using System.Windows.Forms;

using ValroTro.Aom;

using AM.Utilities;

using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using UIFramework.Containers;
using UIFramework.Interfaces;

namespace UIFramework.Controllers
{
    /// <summary>
    /// Generic MainView Controller.
    /// </summary>
    public abstract class MainViewController : BaseController, IMainViewController, IMainView, IRibbonHost
    {
       
        #region Variables
        /// <summary>
        /// Reference to IMainView and ISite object matching to the <see cref="UI"/>.
        /// </summary>
        protected UI _mainView;

        /// <summary>
        /// NavBarGroup controller object.
        /// </summary>
        protected INavBarGroupController _navbargroupController;

        /// <summary>
        /// Ribbon controller object.
        /// </summary>
        protected IRibbonController _ribbonController;

        /// <summary>
        /// Super tips controller object.
        /// </summary>
        protected SuperTipsController _superTipsController;
        
        /// <summary>
        /// Bool value to indicate if the rpDeveloper ribbon page is in use or not.
        /// </summary>
        private bool _devPageActive;

        /// <summary>
        /// Bool value to indicate if the controller is disposed or not.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Host container object.
        /// </summary>
        private HostContainer _hostContainer;

        /// <summary>
        /// Splitter control object.
        /// </summary>
        private SplitterControl _splitter;
        #endregion

        #region Mandatory methods

        /// <summary>
        /// This method is abstract, to ensure that you implement the getter to populate property <see cref="RibbonController"/>.
        /// </summary>
        protected abstract RibbonController RibbonController { get; }

        /// <summary>
        /// This method is abstract, to ensure you implement <see cref="Init()"/> to do an explicit call in method <see cref="InitThis()"/>.
        /// </summary>
        protected abstract void Init();
        #endregion

        #region Contructors
        /// <summary>
        /// Constructor with an aditional parameter <paramref name="applyVisualStyles"/> to control the visual styles of the application
        /// </summary>
        protected MainViewController(bool applyVisualStyles)
        {
            // Runs from the constructor, so the derived RibbonController getter and Init() execute
            // before the derived constructor body has run.
            InitThis(applyVisualStyles);
        }

        /// <summary>
        /// Constructor that applies the visual styles of the application.
        /// </summary>
        protected MainViewController() : this(true)
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets the MainView.
        /// </summary>
        public UI MainView => _mainView;

        /// <summary>
        /// Gets the NavBar group controller.
        /// </summary>
        protected NavBarGroupController NavBarGroupController => new NavBarGroupController(this);

        #endregion

        #region Public virtual methods

        /// <summary>
        /// Cleans up the MainView.
        /// </summary>
        public virtual void OnMainViewFormClosing(object sender, FormClosingEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Controls the clean-up of the resources being used. Unmanaged and managed.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The guard stops the owned controls being disposed twice, since FormClosed also calls
            // Dispose.
            if (!_disposed)
            {
                if (disposing)
                {
                    // Only the navbar controller assigned in Run() is disposed; the one that owns
                    // the NavBarGroupController getter returns a new instance on every read.
                    if (_navbargroupController != null)
                    {
                        _navbargroupController.Dispose();
                    }

                    if (_hostContainer != null)
                    {
                        _hostContainer.Dispose();
                    }

                    if (_mainView != null)
                    {
                        _mainView.Dispose();
                    }

                    if (_splitter != null)
                    {
                        _splitter.Dispose();
                    }

                    if (_superTipsController != null)
                    {
                        _superTipsController.Dispose();
                    }
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region IHost methods

        /// <summary>
        /// Adds the control to the MainView.
        /// </summary>
        public void AddControl(System.Windows.Forms.Control newControl)
        {
            // The view is registered with the host container so that it receives site services,
            // such as the ribbon controller added in InitThis.
            _mainView.Container.Add(newControl);
        }

        /// <summary>
        /// Adds the group control to the MainView.
        /// </summary>
        public void AddGroupControl(Control groupControl)
        {
            if (groupControl == null)
            {
                throw new ArgumentNullException(nameof(groupControl));
            }

            groupControl.Dock = DockStyle.Left;

            // WinForms docks the controls in reverse order of their index, so the ribbon and
            // status bar claim the top and bottom first, then the group on the left, then the
            // splitter next to it.
            _mainView.Controls.AddRange(new Control[]
            {_splitter, groupControl, _mainView.StatusBar, _mainView.Ribbon});

            _splitter.Dock = DockStyle.Left;

            _mainView.ViewPanel.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Add the group control and view controller to the MainView.
        /// </summary>
        public void AddViewToPanel(IViewController viewController)
        {
            if (viewController == null)
            {
                throw new ArgumentNullException(nameof(viewController));
            }

            _mainView.SuspendLayout();
            AddControl(viewController.View);

            // Once the view has been docked to fill, its design size becomes the scroll minimum,
            // so the panel scrolls instead of shrinking the view below that size.
            _mainView.ViewPanel.AutoScrollMinSize = viewController.View.Size;
            _mainView.ViewPanel.AlwaysScrollActiveControlIntoView = false;

            _mainView.ViewPanel.Controls.Add(viewController.View);
            viewController.View.Dock = DockStyle.Fill;

            _mainView.ResumeLayout();
        }

        /// <summary>
        /// Clear out the MainView panel.
        /// </summary>
        public void ClearMainViewPanel()
        {
            // Each child is removed from the container and disposed; the children are visited
            // from last to first so that none is skipped while the children are being
            // disposed.
            for (int i = _mainView.ViewPanel.Controls.Count - 1; i >= 0; i--)
            {
                Control control = _mainView.ViewPanel.Controls[i];
                _mainView.Container.Remove(control);

                control.Dispose();
            }

            _mainView.ViewPanel.Controls.Clear();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the implmentations of <see cref="System.ComponentModel.ISite"/> which provides an mechanism for storing services.
        /// </summary>
        /// <remarks>
        /// This is a read only property.
        /// </remarks>
        public System.ComponentModel.ISite Site => _mainView.Site;

        /// <summary>
        /// Adds services.
        /// </summary>
        public void AddSite(Type type, object obj)
        {
            // A null service is ignored, and nothing is added when the site offers no
            // IServiceContainer.
            if (obj != null)
            {
                if (Site.GetService(typeof(System.ComponentModel.Design.IServiceContainer)) is System.ComponentModel.Design.IServiceContainer serviceContainer)
                {
                    serviceContainer.AddService(type, obj);
                }
            }
        }

        /// <summary>
        /// Gets an System.Drawing.Icon which represents the main view icon.
        /// </summary>
        public System.Drawing.Icon ApplicationIcon => _mainView?.Icon;

        /// <summary>
        /// Sets the application title.
        /// </summary>
        public string ApplicationTitle
        {
            set
            {
                if (_mainView != null)
                {
                    _mainView.Ribbon.ApplicationCaption = value;
                }
            }
        }

        /// <summary>
        /// Sets the document title.
        /// </summary>
        public string DocumentTitle
        {
            set
            {
                if (_mainView != null)
                {
                    _mainView.Ribbon.ApplicationDocumentCaption = value;
                }
            }
        }
        #endregion

        #region Other Methods

        /// <summary>
        /// Removes services.
        /// </summary>
        public void RemoveSite(Type type)
        {
            if (Site.GetService(typeof(System.ComponentModel.Design.IServiceContainer)) is System.ComponentModel.Design.IServiceContainer serviceContainer)
            {
                serviceContainer.RemoveService(type);
            }
        }

        /// <summary>
        /// Makes the MainView visible.
        /// </summary>
        public virtual void Run()
        {
            // Stores one instance from the getter, because every read of NavBarGroupController
            // creates a new controller.
            _navbargroupController = this.NavBarGroupController;

            // TopLevel is cleared so the form can be hosted and docked like a child control.
            _mainView.TopLevel = false;
            _mainView.Visible = true;
            _mainView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Gets the MainView spliter.
        /// </summary>

        public DevExpress.XtraEditors.SplitterControl Splitter => _splitter;

        /// <summary>
        /// Update the MainView.
        /// </summary>
        public void Update()
        {
            _mainView.Update();
        }

        /// <summary>
        /// Sets/Gets the MainView title.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                if (_mainView != null)
                {
                    return _mainView.Text;
                }
                else return string.Empty;
            }

            set
            {
                if (_mainView != null)
                {
                    _mainView.Text = value;
                }
            }
        }
        #endregion

        #region Event handlers

        private void mainView_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing on close releases the controller together with its view.
            Dispose();
        }

        public void AddRibbonControl(RibbonControl control)
        {
            _mainView.Ribbon = control;
        }

        /// <summary>
        /// Gets or sets the ribbon status bar of the MainView.
        /// </summary>
        public RibbonStatusBar RibbonStatusBar
        {
            get { return _mainView.StatusBar; }
            set
            {
                _mainView.StatusBar = value;
                // The new status bar is linked to the current ribbon, so a different ribbon must
                // be set through AddRibbonControl before this.
                _mainView.StatusBar.Ribbon = _mainView.Ribbon;
            }
        }

        /// <summary>
        /// This method lets you link the mainView controler to the UI.
        /// </summary>
        protected void InitThis()
        {
            InitThis(true);
        }

        /// <summary>
        /// This method lets you link the mainView controler to the UI.
        /// </summary>
        protected void InitThis(bool applyVisualStyles)
        {
            if (applyVisualStyles)
            {
                // This applies windows visual styles.
                Application.EnableVisualStyles();

                // This Sets text rendering support based on windows support.
                Application.SetCompatibleTextRenderingDefault(false);
            }

            _hostContainer = new HostContainer();
            _mainView = new UI();
            // The view is added to the host container before anything asks for Site, since AddSite
            // reads the site of the view.
            _hostContainer.Add(_mainView);
            _mainView.WindowState = FormWindowState.Normal;

            // mainView events
            _mainView.FormClosed += mainView_FormClosed;
            // OnMainViewFormClosing does nothing here; derived controllers override it to cancel
            // or clean up on close.
            _mainView.FormClosing += OnMainViewFormClosing;
            _mainView.KeyDown += MainViewKeyDown;

            _splitter = new SplitterControl();

            _ribbonController = this.RibbonController;

            if (_ribbonController != null)
            {
                _ribbonController.Init(this);
                _ribbonController.ApplicationButtonDoubleClickEventHanlder += this.OnRibbonControllerApplicationButtonDoubleClickEventHanlder;
                
                AddSite(typeof(UIFramework.Interfaces.IRibbonController), _ribbonController);
                _ribbonController.ConnectHandlersToRibbon(this);
            }

            _superTipsController = new SuperTipsController(_ribbonController, this);
            // The handlers are connected only when RibbonController returned a controller.
            _ribbonController?.ConnectHandlersToRibbon(_superTipsController);

            // Init runs last, once the view, the splitter, the ribbon and the super tips have all
            // been set up.
            Init();
        }

        /// <summary>
        /// Sets the MainView configuration.
        /// </summary>
        /// <param name="config">The <see cref="AomObjectBase"/> configuration object.</param>
        protected void SetConfiguration(AomObjectBase config)
        {
            if (config == null)
            {
                throw new ArgumentNullException(nameof(config));
            }

            AddSite(config.GetType(), config);
        }

        /// <summary>
        /// Handles the keypresses on the main view.
        /// </summary>
        private void MainViewKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt+D toggles the developer ribbon page; the flag records the state so that
            // each press flips it.
            if (e.Control && e.Alt && e.KeyCode == Keys.D)
            {
                if (_devPageActive)
                {
                    _devPageActive = false;
                    _ribbonController.HidePage("rpDeveloper");
                }
                else
                {
                    _devPageActive = true;
                    _ribbonController.ShowPage("rpDeveloper");
                }
            }
            else if (e.KeyCode == Keys.X && e.Control == true)
            {
                // The key counts as handled only when the ribbon button exists and was enabled, so
                // otherwise the focused control still receives it.
                e.Handled = _ribbonController.ClickIfEnabled("bbiCut");
            }
            else if (e.KeyCode == Keys.C && e.Control == true)
            {
                e.Handled = _ribbonController.ClickIfEnabled("bbiCopy");
            }
            else if (e.KeyCode == Keys.V && e.Control == true)
            {
                e.Handled = _ribbonController.ClickIfEnabled("bbiPaste");
            }
        }

        private void OnRibbonControllerApplicationButtonDoubleClickEventHanlder(object sender, System.EventArgs e)
        {
            // A sender that is not a RibbonControl gives null, and the exception thrown in the try
            // is then passed to ExceptionHandler.
            DevExpress.XtraBars.Ribbon.RibbonControl o = (sender as DevExpress.XtraBars.Ribbon.RibbonControl);
            
            try
            {
                ((DevExpress.XtraBars.PopupControl)o.ApplicationButtonDropDownControl).HidePopup();
            }
            catch (Exception ex)
            {
                // Exceptions that ExceptionHandler does not mark for rethrow are only traced, so a
                // failed popup hide never interrupts the double click.
                if (ExceptionHandler.ShouldRethrow(ex))
                {
                    throw;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
        }
        #endregion
    }
}
