/*
 * Hosts the console's main window logic. It owns one Application object model and one
 * DocumentManager. It loads a configuration into them from raw bytes, a stream, a UWM package or
 * built-in defaults, and writes it back out as a package with extra files for change tracking,
 * generated ECA workflows and a logo. Init wires everything once; after that, the dirty flags of
 * the configuration and auditing transaction managers and of change tracking all end in
 * UpdateDocumentDirtyStatus, which sets the document's Modified flag and raises DirtyChanged. When
 * workflow configuration is required, a background worker watches plugin discovery to drive a
 * ribbon marquee, and saving blocks on a wait dialog until discovery completes.
 */
namespace AMConsole.Controllers
{
    using AM;
    using AM.Dialogs;
    using AM.EcaWorkflowGenerator;
    using AMConsole.Help;
    using AM.Language;
    using AM.ObjectModel;
    using AM.ObjectModel.DataStructureManagers;
    using AM.Utilities;
    using AMConsole.MessageBoxSettings;
    using AMConsole.MessageBoxSettings.Logo;
    using AMConsole.Properties;
    using ValroTro.Aom.BranchManagement;
    using ValroTro.Aom.Generic;
    using ValroTro.Aom.Events;
    using static ValroTro.Aom.Transactions.Manager;
    using ValroTro.Aom.UI;
    using ValroTro.Aom.UI.QuickUI;
    using Common.Auditing;
    using Common.Deployment;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraNavBar;
    using ParseLibrary.Utilities;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using Action = System.Action;
    using Rule = AM.Rule;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using UIFramework.Controllers;
    using UIFramework.Dialogs;
    using UIFramework.DocumentManagement;
    using UIFramework.Help;
    using UIFramework.Interfaces;
    using UIFramework.Ribbons.Command;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Controls;
    using Application = AM.ObjectModel.Application;
    using Resources = AMConsole.Properties.Resources;

    /// <summary>
    /// Main view controller.
    /// </summary>
    [HelpLink(@"\AM\Configuration\Dialogs\Auditing")]
    [HelpLink(@"\AM\Configuration\Dialogs\EventFiltering")]
    [HelpLink(@"\AM\Configuration\Dialogs\ExtensionFiltering")]
    [HelpLink(@"\AM\Configuration\Dialogs\Archiving")]
    [HelpLink(@"\AM\Configuration\Dialogs\Options")]
    [HelpLink(@"\AM\Configuration\Profiler")]
    [HelpLink(@"\AM\Configuration\Dialogs\AppTermination")]
    [HelpLink(@"\AM\Configuration\Dialogs\UrlRedirection")]
    [HelpLink(@"\AM\Configuration\Dialogs\PolicyChangeRequest")]
    [HelpLink(@"\AM\Configuration\Dialogs\AdvancedSettings")]
    [HelpLink(@"\AM\Configuration\Dialogs\AddCustomSettings")]
    [HelpLink(@"\AM\Configuration\Views\Rules\URM\UpdateUninstallControls")]
    public class AMMainViewController : MainViewController, IHelpTopicSource
    {
        /// <summary>
        /// Supplies the product name for the window title, the SuperTips resource stream and the
        /// caption of the archiving transaction.
        /// </summary>
        private readonly LanguageSupport language = new LanguageSupport();
        /// <summary>
        /// Built with a null argument here and only given the application and ribbon in Init. It is
        /// disposed when the main form closes. Its Dirty flag is one of the three inputs that
        /// UpdateDocumentDirtyStatus combines into the document's Modified state.
        /// </summary>
        private readonly AMChangeTrackingController changeTrackingController = new AMChangeTrackingController(null);
        /// <summary>
        /// These four commands are kept in fields as well as added to the command set in
        /// WireRibbon.
        /// </summary>
        private SimpleCommand cmdDevEventBuilder;
        private SimpleCommand cmdDevHelpLinkEditor;
        private SimpleCommand cmdDevTemplateEditor;
        private SimpleCommand cmdHelp;
        /// <summary>
        /// Published in Init under ILinkClickService, but only when the site offers an
        /// IServiceContainer; the instance is created either way.
        /// </summary>
        private LinkClickService linkClickService;
        /// <summary>
        /// The single object model for the controller's lifetime. Loads parse XML into its existing
        /// Configuration and Auditing instead of replacing them, so the handlers attached to them
        /// in Init stay attached.
        /// </summary>
        private Application m_application;
        /// <summary>
        /// Holds the current document's name, origin and Modified flag; its PropertyChanged handler
        /// refreshes the window titles.
        /// </summary>
        private DocumentManager m_documentManager;
        /// <summary>
        /// Set only when workflow configuration is required and null otherwise. The save path in
        /// this class reaches it only under that same flag, and the close handler disposes it with
        /// a null check.
        /// </summary>
        private readonly AMExpressionBuilderWorkflowController amExpressionBuilderWorkflowController;
        /// <summary>
        /// Matches UpdateCustomRuleInitMarqueeBar so that method can re-dispatch itself onto the UI
        /// thread through Control.Invoke.
        /// </summary>
        private delegate void UpdateCustomRuleInitMarqueeBarDelegate(bool busy);
        /// <summary>
        /// Exists only with workflow configuration. It is started in the constructor; the close
        /// handler cancels it if busy, detaches its handler, disposes it and clears the field.
        /// </summary>
        private BackgroundWorker _updateMarqueeBarBgWorker;

        static AMMainViewController()
        {
            // A static constructor runs once per type, before the first instance is built, so the
            // working paths are set before the instance constructor creates its workflow
            // controller.
            if (FeatureVisibility.WorkflowConfigurationRequired)
            {
                AMExpressionBuilderWorkflowController.InitializeWorkingPaths(new string[] { CommonFolders.WorkflowConfigurationTasksPath });
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AMMainViewController"/> class.
        /// </summary>
        public AMMainViewController()
            : base(false)
        {
            if (FeatureVisibility.WorkflowConfigurationRequired)
            {
                // Created with no directory list; the paths set in the static constructor apply
                // instead.
                amExpressionBuilderWorkflowController = new AMExpressionBuilderWorkflowController((IEnumerable<DirectoryInfo>)null);
                // Discovery may still be running at this point, so a worker polls it off the UI
                // thread and the window stays responsive while the marquee reports progress.
                _updateMarqueeBarBgWorker = new BackgroundWorker()
                {
                    WorkerSupportsCancellation = true
                };
                _updateMarqueeBarBgWorker.DoWork += WaitForCustomRulePluginsToInitialize;
                // Starts WaitForCustomRulePluginsToInitialize on a thread-pool thread right away,
                // so it runs alongside the rest of startup.
                _updateMarqueeBarBgWorker.RunWorkerAsync();
            }
        }
        
        /// <summary>
        /// Called when the document is renamed, saved, new etc.
        /// </summary>
        public event Action DirtyChanged;

        /// <summary>
        /// Gets this entities URL help topic.
        /// </summary>
        /// <returns>the URL help topic for this entity.</returns>
        string IHelpTopicSource.Topic
        {
            get
            {
                // Takes the first attribute that reflection returns for the runtime type,
                // excluding inherited ones. If that attribute is not a HelpLinkAttribute, no topic
                // is reported and null is returned.
                var linkAtt = this.GetType().GetCustomAttributes(false)[0] as HelpLinkAttribute;
                return (linkAtt == null) ? null : linkAtt.LinkName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this document is dirty or not.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Mirrors the document manager, which UpdateDocumentDirtyStatus keeps in step with
                // the three dirty sources.
                return m_documentManager.Modified;
            }
        }

        /// <summary>
        /// Gets the ribbon controller.
        /// </summary>
        /// <value>The ribbon controller.</value>
        protected override RibbonController RibbonController
        {
            get
            {
                // Created lazily on first read; every later read returns the same
                // AMRibbonController instance.
                if (_ribbonController == null)
                {
                    _ribbonController = new AMRibbonController();
                }

                return (RibbonController)_ribbonController;
            }
        }

        /// <summary>
        /// Import a configuration.
        /// </summary>
        /// <param name="configurationData">Imported configuration data.</param>
        /// <returns>True for success.</returns>
        public bool ImportUWMConfiguration(byte[] configurationData)
        {
            // The importer first splits the package into configuration and auditing XML, and both
            // are parsed into the existing model. The document is then reset to an untitled one
            // with no origin, and change tracking starts a new configuration. Only after that are
            // the package's extra files read from the same bytes. A null array returns false
            // before anything changes, but a package the importer rejects returns false after
            // UpgradedConfig has already been cleared.
            if (configurationData == null)
            {
                return false;
            }

            m_application.UpgradedConfig = false;

            // decompress and parse.
            string configXml = string.Empty;
            string auditingXml = string.Empty;

            var uwmPackageImporter = new UWMPackageImporter();

            if (!uwmPackageImporter.ImportUWMPackage(configurationData, ref configXml, ref auditingXml))
            {
                return false;
            }

            m_application.Configuration.ParseXml(configXml);
            m_application.Auditing.ParseXml(auditingXml);

            // Marks the imported content as an unnamed document with origin None, whereas
            // LoadConfiguration uses DocumentOrigin.Memory.
            m_documentManager.SetDocument(string.Empty, DocumentOrigin.None);

            this.changeTrackingController.NewConfiguration();

            // Parse the SMS package from the binary data.
            using (var importStream = new MemoryStream(configurationData, false))
            {
                var packageManager = new PackageManager();
                AMReadPackage(packageManager, importStream);
            }

            return true;
        }

        /// <summary>
        /// Launches the dialog to allow the admin to type a GUID.
        /// </summary>
        public void LaunchSearchConfigurationDialog()
        {
            // If no navigation bar controller is registered as a site service, the request is
            // silently ignored.
            var controller = (AMNavBarController)this.Site.GetService(typeof(AMNavBarController));
            if (controller != null)
            {
                controller.LaunchSearchConfigurationDialog();
            }
        }

        /// <summary>
        /// Loads a configuration.
        /// </summary>
        /// <param name="configurationData">The configuration data to load, if null then a default configuration is loaded.</param>
        public void LoadConfiguration(byte[] configurationData)
        {
            // A null array means a fresh default configuration, not an error.
            if (configurationData == null)
            {
                this.LoadDefaultConfiguration();
            }
            else
            {
                // MemoryStream(byte[], bool) wraps the caller's array instead of copying it, and
                // false makes the stream read-only.
                using (var memStream = new MemoryStream(configurationData, false))
                {
                    this.LoadConfiguration(memStream);
                }
            }
        }

        /// <summary>
        /// Reads the configuration data from the provided stream.
        /// </summary>
        /// <param name="configurationDataStream">The stream to read the data from.</param>
        public void LoadConfiguration(Stream configurationDataStream)
        {
            // The package manager reads the object-model content into m_application, then
            // AMReadPackage takes the extra files from the same stream. The document is marked as
            // coming from memory, and the rule scan at the end may prompt the user to add missing
            // uninstall-control entries.
            var package = new PackageManager();
            package.ReadPackage(configurationDataStream, m_application);

            AMReadPackage(package, configurationDataStream);

            m_documentManager.SetDocument(string.Empty, DocumentOrigin.Memory);
            ProtectQuameniaSuiteIfValroTroSuiteProtected();
        }

            /// <summary>
            /// Protects the Quamenia suite if valrotro suite is protected.
            /// </summary>
        private void ProtectQuameniaSuiteIfValroTroSuiteProtected()
        {
            //Collect & loop all the rules that gives ValroTro suite elevated/install from control panel rights
            // check for Quamenia protection, if not protected, add a concentual entry or offer the admin to do it automatically
            List<KeyValuePair<Rule, ControlPanelURMPolicy>> rulesWithValroTroWithoutQuamenia = new List<KeyValuePair<Rule, ControlPanelURMPolicy>>();
            // Only these five rule collections take part in the uninstall-control scan.
            var groupRules          = m_application.Configuration.GroupRules.ArrayView;
            var userRules           = m_application.Configuration.UserRules.ArrayView;
            var deviceRules         = m_application.Configuration.DeviceRules.ArrayView;
            var customRules         = m_application.Configuration.CustomRules.ArrayView;
            var scriptedRules       = m_application.Configuration.ScriptedRules.ArrayView;
            
            // Each call appends to the shared list. A rule qualifies when it has an uninstall
            // control whose display name and publisher both equal the first pattern (ignoring
            // case) and whose version is exactly "*", and it has no such entry for the second
            // pattern.
            AMMainViewController.GetAllRulesThatProtectValroTroSuite<GroupRule>            (ref groupRules           , ref rulesWithValroTroWithoutQuamenia, "ValroTro*", "Quamenia*");
            AMMainViewController.GetAllRulesThatProtectValroTroSuite<UserRule> (ref userRules            , ref rulesWithValroTroWithoutQuamenia, "ValroTro*", "Quamenia*");
            AMMainViewController.GetAllRulesThatProtectValroTroSuite<DeviceRule>          (ref deviceRules          , ref rulesWithValroTroWithoutQuamenia, "ValroTro*", "Quamenia*");
            AMMainViewController.GetAllRulesThatProtectValroTroSuite<CustomRule>          (ref customRules          , ref rulesWithValroTroWithoutQuamenia, "ValroTro*", "Quamenia*");
            AMMainViewController.GetAllRulesThatProtectValroTroSuite<ScriptedRule>        (ref scriptedRules        , ref rulesWithValroTroWithoutQuamenia, "ValroTro*", "Quamenia*");

            // Ask the admin to create Quamenia protection for matching rules
            if (rulesWithValroTroWithoutQuamenia.Count > 0)
            {
                // The list holds one pair per qualifying rule; the dialog receives the rules
                // de-duplicated.
                List<Rule> listOfRules = new List<Rule>();
                rulesWithValroTroWithoutQuamenia.ForEach(rule => listOfRules.Add(rule.Key));

                using (AM.Dialogs.UpdateUninstallControlItemsDialog dialog = new AM.Dialogs.UpdateUninstallControlItemsDialog(listOfRules.Distinct().ToList()))
                {
                    dialog.HelpRequested += UpdateUninstallControlItems_HelpRequested;
                    // Only an explicit Yes changes the rules; any other result leaves them exactly
                    // as loaded.
                    if (DialogResult.Yes == dialog.ShowDialog())
                    {
                        rulesWithValroTroWithoutQuamenia.ForEach(rule =>
                        {
                            // The new entry uses the second pattern for both display name and
                            // publisher, with version "*", which is exactly what the matcher looks
                            // for. A later load therefore finds the pair and stops prompting for
                            // that rule. The entry copies the policy of the matched first-pattern
                            // entry: a rule whose matched entry carries policy P gets a new entry
                            // with policy P.
                            UninstallControl uninstallControl = UninstallControl.ManufactureInstance();
                            uninstallControl.DisplayName = "Quamenia*";
                            uninstallControl.Publisher = "Quamenia*";
                            uninstallControl.Version = "*";
                            uninstallControl.Policy = rule.Value;
                            rule.Key.UserRightsRules.URMUninstallControls.Add(uninstallControl);
                        });
                    }
                    // Detached before the dialog is disposed at the end of the using block.
                    dialog.HelpRequested -= UpdateUninstallControlItems_HelpRequested;
                }
            }
        }


        /// <summary>
        /// Adds a (rule, policy) pair for each rule whose uninstall controls include an entry for
        /// valrotroEntryStr but none for quameniaEntryStr. A null array adds nothing. The ref
        /// parameters are never reassigned, so they act as in/in-out values.
        /// </summary>
        private static void GetAllRulesThatProtectValroTroSuite<T>(ref AomArray<T> rules, ref List<KeyValuePair<Rule,ControlPanelURMPolicy>> rulesWithValroTroWithoutQuamenia, string valrotroEntryStr, string quameniaEntryStr) where T : Rule
        {
            // A null collection adds nothing to the list.
            if (rules != null)
            {
                // Display name and publisher are compared ignoring case, but version must be the
                // literal "*". An entry whose names both match but whose version is "1.0" does not
                // count.
                Func<UninstallControl /* control panel entry */, string /* company */, bool> find = (UninstallControl uc, string company) => { return uc.DisplayName.Equals(company, StringComparison.OrdinalIgnoreCase) && uc.Publisher.Equals(company, StringComparison.OrdinalIgnoreCase) && uc.Version.Equals("*"); };
                foreach (var rule in rules)
                {
                    // Both lookups scan the rule's whole uninstall-control list. The pair stores
                    // the first-pattern entry's policy so that the entry added later can copy it.
                    var found_valrotro = rule.UserRightsRules.URMUninstallControls.FirstOrDefault(uc => find(uc as UninstallControl, valrotroEntryStr));
                    var found_quamenia = rule.UserRightsRules.URMUninstallControls.FirstOrDefault(uc => find(uc as UninstallControl, quameniaEntryStr));

                    if (found_valrotro != null && found_quamenia == null)
                    {
                        rulesWithValroTroWithoutQuamenia.Add(new KeyValuePair<Rule, ControlPanelURMPolicy>(rule, found_valrotro.Policy));
                    }
                }
            }
        }

        

        /// <summary>
        /// Start a new configuration.
        /// </summary>
        public void NewConfiguration()
        {
            // A new configuration is the same as loading the defaults, which also resets the
            // document, change tracking, message settings and logo.
            this.LoadDefaultConfiguration();
        }

        /// <summary>
        /// Called by the shell when the main form is closing.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event Arguments.</param>
        public override void OnMainViewFormClosing(object sender, FormClosingEventArgs e)
        {
            // Change tracking is disposed first. Next the discovery worker is cancelled if still
            // busy, detached, disposed and cleared. The workflow controller is disposed only if it
            // was created, and the base handler runs last.
            this.changeTrackingController.Dispose();

            if (_updateMarqueeBarBgWorker != null)
            {
                if (_updateMarqueeBarBgWorker.IsBusy)
                {
                    _updateMarqueeBarBgWorker.CancelAsync();
                }
                _updateMarqueeBarBgWorker.DoWork -= WaitForCustomRulePluginsToInitialize;
                _updateMarqueeBarBgWorker.Dispose();
                _updateMarqueeBarBgWorker = null;
            }
            
            // The null-conditional call covers the case where workflow configuration is off and
            // the field was never set.
            amExpressionBuilderWorkflowController?.Dispose();

            base.OnMainViewFormClosing(sender, e);
        }

        /// <summary>
        /// Export the configuration.
        /// </summary>
        /// <returns>The exported configuration as an array of bytes.</returns>
        public byte[] SaveConfigurationToArray()
        {
            // SaveOperation.PreSave decides whether saving may proceed. A refusal returns null
            // rather than an empty array, so callers must treat null as a cancelled export.
            using (var controller = new SaveOperation(this))
            {
                using (var memStream = new MemoryStream())
                {
                    if (!controller.PreSave())
                    {
                        return null;
                    }

                    // Writes the whole package, including the extra files, and then copies the
                    // stream's contents into a new array.
                    this.AMWritePackage(memStream);
                    return memStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Retrieve product telemetry.
        /// </summary>
        /// <param name="configId">The configuration identifier.</param>
        /// <returns>Product telemetry.</returns>
        public IReadOnlyList<(string Name, IDictionary<string, string> Values)> GetTelemetry(int configId)
        {
            // A new ACTelemetry is built over the current application on every call, so the
            // figures reflect the configuration as it is now.
            var result = new ACTelemetry(this.m_application);
            return result.GetTelemetry(configId);
        }

        /// <summary>
        /// Whether the collect event task is enabled.
        /// </summary>
        /// <returns>True when the collect event task is enabled.</returns>
        public bool IsCollectEventTaskEnabled()
        {
            // Reports only the auditing SendCentrally flag; no other setting is consulted.
            return this.m_application.Auditing.SendCentrally;
        }

        /// <summary>
        /// Marks the document as OK for sure.
        /// </summary>
        public void SetConfigurationSavedOK()
        {
            // Clears the document flag and both transaction managers' Dirty. Change tracking's own
            // flag is left alone, and UpdateDocumentDirtyStatus ORs it in, so it can mark the
            // document modified again on the next recompute.
            this.m_documentManager.Modified = false;
            m_application.Configuration.TransactionManager.Dirty = false;
            m_application.Auditing.TransactionManager.Dirty = false;
        }

        /// <summary>
        /// Called when the main view has been shown to the user for the first
        /// time.
        /// </summary>
        public void StartedUp()
        {
            this.changeTrackingController.StartedUp();
        }

        /// <summary>
        /// Wire all the ribbons.
        /// </summary>
        public override void WireRibbon()
        {
            // The set is named after the runtime type; for this class that gives
            // "AMMainViewControllerRibbonCommands".
            commandSet = new SimpleCommandSet(GetType().Name + "RibbonCommands");

            //
            // Main
            //
            commandSet.Add(new SimpleCommand(@"bbiArchiving", On_bbiArchiving_Click));
            commandSet.Add(new SimpleCommand(@"bbiExtensionFiltering", On_bbi_ExtensionFiltering_Click));

            //
            // Help
            //
            this.cmdHelp = new SimpleCommand(@"bbiHelp", On_bbiHelp_Click);

            //
            // Developer-only
            //
            this.cmdDevEventBuilder = new SimpleCommand(@"bnDevEventCreator", On_bnDevEventCreator_Click);
            this.cmdDevTemplateEditor = new SimpleCommand(@"bnDevTemplateCreator", On_bnDevTemplateCreator_Click);
            this.cmdDevHelpLinkEditor = new SimpleCommand(@"bnDevHelpLinkEditor", On_bnDevHelpLinkEditor_Click);

            // Help and the three developer commands go into the set after being stored in their
            // fields.
            commandSet.Add(this.cmdHelp);
            commandSet.Add(this.cmdDevEventBuilder);
            commandSet.Add(this.cmdDevHelpLinkEditor);
            commandSet.Add(this.cmdDevTemplateEditor);

            // wire up other command set handling.
            this.WireAppMenuCommands();
            // The app menu, the debug commands and change tracking's own commands join the same
            // set before the page is registered.
            this.WireDebuggingCommands();
            this.changeTrackingController.WireRibbon(commandSet);

            // Registers the ribbon page by name once all its commands are in the set.
            Ribbons.Add(@"managePage");
        }

        /// <summary>
        /// Find the control which currently has focus by drilling down into the container hierarchy.
        /// </summary>
        /// <returns>A control.</returns>
        internal Control GetActiveControl()
        {
            // Starts at the form's active control and follows ActiveControl down through nested
            // containers. For example, if the form's active control is a UserControl whose own
            // active control is a TextBox, the loop moves to the TextBox, which is not a
            // container, and stops there. If the form has no active control, null is returned.
            Control control = _mainView.ActiveControl;

            while (control != null)
            {
                // first go deep into the active container, if any
                ContainerControl container = control as ContainerControl;
                if (container != null && container.ActiveControl != null)
                {
                    control = container.ActiveControl;
                }
                else
                {
                    break;
                }
            }

            return control;
        }

        /// <summary>
        /// Initialize this.
        /// </summary>
        protected override void Init()
        {
            AomObjectModelPrepareLocalization();

            // The handler is attached before SetDocument, so any property change that call raises
            // already updates the window titles.
            this.m_documentManager = new DocumentManager();
            this.m_documentManager.PropertyChanged += this.DocumentManager_PropertyChanged;

            this.m_documentManager.SetDocument(string.Empty, DocumentOrigin.None);

            // Registered as a site service keyed by its runtime type, so other controllers fetch
            // this same instance.
            this.m_application = new Application();
            this.AddSite(this.m_application.GetType(), this.m_application);

            // Both the configuration and the EPA information are handed to the base controller as
            // configuration roots.
            this.SetConfiguration(this.m_application.Configuration);
            this.SetConfiguration(this.m_application.EPAInfo);
            this.changeTrackingController.Initialize(this.m_application, (RibbonController)this._ribbonController);
            // Three sources feed the dirty state: change tracking's DirtyChanged and the
            // PropertyChanged events of the configuration and auditing transaction managers. All
            // three end in UpdateDocumentDirtyStatus.
            this.changeTrackingController.DirtyChanged += () => this.UpdateDocumentDirtyStatus();
            this.m_application.Configuration.TransactionManager.PropertyChanged += new PropertyChangedEventHandler(TransactionManager_PropertyChanged);
            this.m_application.Auditing.TransactionManager.PropertyChanged += new PropertyChangedEventHandler(TransactionManager_PropertyChanged);

            //
            // Add SuperTips service.
            //
            ISuperTipsSupportService superTipsService = (ISuperTipsSupportService)this.Site.GetService(typeof(ISuperTipsSupportService));
            // SuperTips are optional; a missing service or a missing resource stream simply skips
            // them.
            if (superTipsService != null)
            {
                Stream stream = this.language.GetStream(@"AM.Language.Resources.SuperTips.xml");
                if (stream != null)
                {
                    superTipsService.LoadSuperTipsXml(stream);
                }
            }

            //
            // Add link click service.
            //
            this.linkClickService = new LinkClickService();
            // The link click service is published only when the site exposes an IServiceContainer.
            IServiceContainer container = this.Site.GetService(typeof(IServiceContainer)) as IServiceContainer;
            if (container != null)
            {
                container.AddService(typeof(ILinkClickService), this.linkClickService);
            }

            //
            // Events.
            //
            this.m_application.Configuration.TransactionManager.CustomRedo += this.TransactionManager_CustomRedo;
            this.m_application.Configuration.TransactionManager.CustomRollback += this.TransactionManager_CustomRollback;

            // Finish by wiring up to the main form.
            this._mainView.Icon = Resources.applicationManager;
            // Any close of the form, including the one from InternalExit, goes through
            // OnMainViewFormClosing.
            this._mainView.FormClosing += this.OnMainViewFormClosing;
            this._mainView.HelpRequested += mainView_HelpRequested;
            // The title bar, ribbon and status bar presentation all come from feature flags at
            // startup.
            this._mainView.RibbonAlwaysAtBack = FeatureVisibility.ApplicationTitleBarEnabled;
            this._mainView.RibbonVisibility = FeatureVisibility.RibbonBarEnabled ? RibbonVisibility.Visible : RibbonVisibility.Hidden;
            this._mainView.StatusBar.Visible = FeatureVisibility.RibbonStatusBarEnabled;
        }

        private static void AomObjectModelPrepareLocalization()
        {
            // Localize New configuration item naming schemes (Rule Sets & rules)
            // This must be done here BEFORE any aom object creation is used to make sure they follow the new naming scheme for the configuration
            AM.DeviceRuleDictionary.NamingServicePattern = AomNamingSchemeIfValidOrDefault(Phrase.ConfigurationNamingSchemeNewDeviceRule, DeviceRuleDictionary.NamingServicePattern);
            AM.ProcessRuleDictionary.NamingServicePattern = AomNamingSchemeIfValidOrDefault(Phrase.ConfigurationNamingSchemeNewProcessRule, ProcessRuleDictionary.NamingServicePattern);
            AM.ScriptedRuleDictionary.NamingServicePattern = AomNamingSchemeIfValidOrDefault(Phrase.ConfigurationNamingSchemeNewScriptedRule, ScriptedRuleDictionary.NamingServicePattern);
            AM.ApplicationGroupDictionary.NamingServicePattern = AomNamingSchemeIfValidOrDefault(Phrase.ConfigurationNamingSchemeNewRuleCollection, ApplicationGroupDictionary.NamingServicePattern);
        }

        private static string AomNamingSchemeIfValidOrDefault(string namingScheme, string defaultScheme)
        {
            // A localized pattern is used only if it contains "*". For example, "Rule *" is
            // returned unchanged, while "Rule" falls back to the default pattern.
            if (namingScheme.Contains("*"))
            {
                return namingScheme;
            }

            return defaultScheme;
        }

        private void mainView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The main window passes an empty topic, while each dialog handler passes its own
            // topic and marks the event handled.
            HelpLinkResolver.Launch(string.Empty);
        }

        private void UpdateCustomRuleInitMarqueeBar(bool busy)
        {
            // The ribbon item is looked up on the calling thread, and the call does nothing if the
            // item is absent. From the worker, the call re-dispatches itself through Invoke, which
            // blocks the worker until the UI thread has run it; that second call takes the else
            // branch.
            BarEditItem customRuleMarqueeItem = _ribbonController.GetControl("beiCustomRuleMarqueeProgress") as BarEditItem;
            if (customRuleMarqueeItem != null)
            {
                if (this._mainView.InvokeRequired)
                {
                    UpdateCustomRuleInitMarqueeBarDelegate del = new UpdateCustomRuleInitMarqueeBarDelegate(UpdateCustomRuleInitMarqueeBar);
                    _mainView.Invoke(del, new object[] { busy });
                }
                else
                {
                    // The item is visible only while busy, and its caption is set again on every
                    // update.
                    customRuleMarqueeItem.Visibility = busy ? BarItemVisibility.Always : BarItemVisibility.Never;
                    customRuleMarqueeItem.Caption = Resources.CustomRulePluginsInitializing;
                }
            }
        }

        void UpdateUninstallControlItems_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(@"\AM\Configuration\Views\Rules\URM\UpdateUninstallControls");

            // Mark event as handled because otherwise the main form help dialog will pop as well
            hlpevent.Handled = true;
        }

        private void WaitForCustomRulePluginsToInitialize(object sender, DoWorkEventArgs e)
        {
            // A zero timeout asks whether discovery is already done; if it is, the marquee never
            // appears. Otherwise the marquee is shown, the worker waits in one-second steps until
            // discovery reports completion, and then the marquee is hidden.
            if(!amExpressionBuilderWorkflowController.WaitForDiscovery(0))
            {
                var status = false;
                UpdateCustomRuleInitMarqueeBar(true);
                while(!status)
                {
                    status = amExpressionBuilderWorkflowController.WaitForDiscovery(1000);
                }
                UpdateCustomRuleInitMarqueeBar(false);
            }
        }

        /// <summary>
        /// Wire up the application menu (the main three, left-most tabs).
        /// </summary>
        private void WireAppMenuCommands()
        {
            //
            // Exit.
            //
            commandSet.Add(new SimpleCommand(@"bbiAppMenu_Exit", On_bbiAppMenu_Exit_Click));


            //
            // Import/Export.
            //
            commandSet.Add(new SimpleCommand(@"bsiAppMenu_ImportExport", On_DummyHandler_Click));
        }

        /// <summary>
        /// Wire up the debugging controls.
        /// </summary>
        private void WireDebuggingCommands()
        {
            // These commands open developer windows that inspect the whole configuration XML, the
            // transaction history and a generic editor.
            commandSet.Add(new SimpleCommand(@"bbiDebug_ShowWholeConfigXml", On_bbiDebug_ShowWholeConfigXml_Click));
            commandSet.Add(new SimpleCommand(@"bbiDebug_AomTxDebug", On_bbiDebug_AomTxDebug_Click));
            commandSet.Add(new SimpleCommand(@"bbiDebug_GenericUI", On_bbiDebug_GenericUI_Click));
        }

        /// <summary>
        /// Called when the document status changes:  name, dirty status.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void DocumentManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both titles are refreshed on any document property change, whichever property
            // changed.
            this.ApplicationTitle = language.GetString("ProductName");
            this.DocumentTitle = this.m_documentManager.ActiveDocumentDisplayName;
        }

        /// <summary>
        /// In response to any change in the transaction manager's status.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TransactionManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Dirty property matters here, and its name is compared ignoring case.
            if (e.PropertyName.Equals("Dirty", StringComparison.OrdinalIgnoreCase))
            {
                this.UpdateDocumentDirtyStatus();
            }
        }

        /// <summary>
        /// Sets the document to dirty if the transaction manager is dirty.
        /// </summary>
        private void UpdateDocumentDirtyStatus()
        {
            // Modified is the OR of three flags. For example, a clean configuration, clean change
            // tracking and dirty auditing give true. DirtyChanged is raised on every call, even
            // when the value did not change.
            this.m_documentManager.Modified = this.m_application.Configuration.TransactionManager.Dirty || this.changeTrackingController.Dirty|| this.m_application.Auditing.TransactionManager.Dirty;
            this.DirtyChanged?.Invoke();
        }

        /// <summary>
        /// Update config XML revision level
        /// </summary>
        public void UpdateConfigRevisionLevel()
        {
            // Stamps the current revision level on the configuration, and assigns nothing when it
            // is already current.
            if (this.m_application.Configuration.Info.RevisionLevel != Application.CURRENT_CONFIG_REVISION_LEVEL)
            {
                this.m_application.Configuration.Info.RevisionLevel = Application.CURRENT_CONFIG_REVISION_LEVEL;
            }
        }

        /// <summary>
        /// Performs the pre save checks for the configuration that apply regardless of the save type (export or save).
        /// </summary>
        /// <returns>True if we can save.</returns>
        public bool PreSaveChecks()
        {
            // Validate current view before save.
            var controller = (AMNavBarController)this.Site.GetService(typeof(AMNavBarController));
            // A missing navigation controller does not block saving; only a current view that
            // refuses to be left does.
            if (controller != null && !controller.CanLeaveCurrentView())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks whether the save can be handled.
        /// </summary>
        /// <returns>True if the save can proceed.</returns>
        public bool DoPreSave()
        {
            // Final check for code snippets.
            if (this.PreventSaveDueToSnippetEditing())
            {
                return false;
            }

            // Reached only when the snippet check passed, so the change review is never shown for
            // a save that is already blocked; a false review cancels the save.
            if (!this.changeTrackingController.ReviewChanges())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prevent the save/export operation if we are dealing with snippets.
        /// </summary>
        /// <returns>True if the operation should be prevented.</returns>
        private bool PreventSaveDueToSnippetEditing()
        {
            // Looks for a top-level element named after the DefaultRules type in the configuration
            // XML. Without it, an error box owned by the main window is shown and true is returned
            // to block the save or export.
            string defaultRules = typeof(DefaultRules).Name;
            bool foundDefaultRules = LINQHelper.IsElementPresent_NonRecursive(this.m_application.Configuration.GetXml("xml", false), defaultRules);
            if (!foundDefaultRules)
            {
                string title = Resources.CannotSaveExportConfigCaption;
                string message = Resources.CannotSaveExportConfigText;
                DevExpress.XtraEditors.XtraMessageBox.Show(_mainView, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return !foundDefaultRules;
        }

        /// <summary>
        /// Launch the generic UI quick edit dialog.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        private void On_bbiDebug_GenericUI_Click(object sender, EventArgs e)
        {
            // Shown modeless and without an owner, so it can stay open alongside the main window.
            QuickEditForm form = new QuickEditForm(m_application);
            form.Show();
        }

        /// <summary>
        /// Debug with AOM tx.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        private void On_bbiDebug_AomTxDebug_Click(object sender, EventArgs e)
        {
            // Modeless and owned by the main window; it inspects the configuration's transaction
            // manager.
            QuickUndoRedoForm form = new QuickUndoRedoForm(this.m_application.Configuration.TransactionManager);
            form.Show(_mainView);
        }

        /// <summary>
        /// Show a dialog with the XML configuration for the whole configuration.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        private void On_bbiDebug_ShowWholeConfigXml_Click(object sender, EventArgs e)
        {
            // The form is initialized with the live configuration before being shown modeless over
            // the main window.
            QuickXmlForm form = new QuickXmlForm();
            form.Initialize(this.m_application.Configuration);
            form.Show(_mainView);
        }

        /// <summary>
        /// Called when the developer event creator command is executed; does nothing.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void On_bnDevEventCreator_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a dialog box to allow a developer to edit developer snippets.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Reviewed.")]
        private void On_bnDevTemplateCreator_Click(object sender, EventArgs e)
        {
            // Disposed of by Form.
            Debug_SnippetCreator tester = new Debug_SnippetCreator(this.m_application, this.m_documentManager);
            // Modeless and owned by the main window; it works on the live application and document
            // manager.
            tester.Show(_mainView);
        }

        /// <summary>
        /// Called when the developer help link editor command is executed; does nothing.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void On_bnDevHelpLinkEditor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the exit command is executed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void On_bbiAppMenu_Exit_Click(object sender, EventArgs e)
        {
            // Funnels exit through InternalExit, which closes the form and so runs the closing
            // handler.
            this.InternalExit();
        }

        /// <summary>
        /// A dummy handler to ensure we can display commands in the app menu that do not do
        /// anything when clicked (such as sub-menus).
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void On_DummyHandler_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads a default configuration in the application.
        /// </summary>
        private void LoadDefaultConfiguration()
        {
            // A fresh configuration is made through the branch manager and two DefaultRules
            // switches are turned on and two off. It is copied into the existing Configuration
            // through its XML, and auditing is set up the same way. Afterwards the document is
            // reset, change tracking is restarted, and message settings and the logo return to
            // their defaults.
            var configurationManager = new AM.ObjectModel.DataStructureManagers.ConfigurationManager();

            // Cleared before anything else, so a default configuration never reports itself as
            // upgraded.
            m_application.UpgradedConfig = false;
            
            var configuration = ((ValroTro.Aom.BranchManagement.IBranchManager)configurationManager).ManufactureInstance() as AM.Configuration;
            // If the manufactured instance is not an AM.Configuration, the current configuration
            // content is left untouched.
            if (configuration != null)
            {
                configuration.DefaultRules.ApplicationAccessEnabled = true;
                configuration.DefaultRules.URMEnabled = true;
                configuration.DefaultRules.ANACEnabled = false;
                configuration.DefaultRules.URLRedirectionEnabled = false;
                // Parsing into the existing object keeps the instance that Init registered and
                // subscribed to.
                m_application.Configuration.ParseXml(configuration.Xml);
            }

            var auditingManager = new AuditingConfigurationManager();
            var auditingConfig = ((ValroTro.Aom.BranchManagement.IBranchManager)auditingManager).ManufactureInstance() as Common.Auditing.Configuration;
            if (auditingConfig != null)
            {
                m_application.Auditing.ParseXml(auditingConfig.Xml);
            }

            m_documentManager.SetDocument(string.Empty, DocumentOrigin.None);

            this.changeTrackingController.NewConfiguration();

            this.NewMessageSettings();
        }

        /// <summary>
        /// Sets default message settings and removes any logo.
        /// </summary>
        private void NewMessageSettings()
        {
            // Default message texts are restored and any stored logo is dropped, so neither
            // carries over into the new configuration.
            MessageBoxes.SetDefaults(m_application.Configuration.MessageSettings);
            LogoStorage.Instance.Reset();
        }

        #region MAIN

        /// <summary>
        /// Called when the archiving command is executed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Manual memory management")]
        private void On_bbiArchiving_Click(object sender, EventArgs e)
        {
            // The dialog edits the live folder collection directly. The transaction begun before
            // ShowDialog captures those edits, so Cancel or an OK with no change can roll them
            // back.
            using (ArchivingDialog dialog = new ArchivingDialog())
            {
                ArchivingSettings settings = this.m_application.Configuration.ArchivingSettings;
                ArchiveFolderCollection folders = settings.ArchiveFolders;
                // Taken before the dialog opens, so folder edits can be detected later by
                // comparing the XML.
                string folderCollectionXml = folders.Xml;

                dialog.Folders = folders;

                dialog.UseArchiving = settings.ArchivingEnabled;
                dialog.UseAnonymousArchiving = settings.AnonymousEnabled;
                dialog.UserLimit = settings.UserLimit;
                dialog.TotalLimit = settings.TotalLimit;
                dialog.DontArchiveAdminOwnedFiles = settings.NoAdminOwnedFiles;
                dialog.DontArchiveIfAlreadyExists = !settings.OverwriteExistingFiles;
                dialog.ApplyFileSizeLimit = settings.ArchiveLessThanEnabled;
                dialog.OverwriteOldFilesWhenArchiveFull = settings.OverwriteOldest;
                dialog.MaximumArchiveFileSize = settings.ArchiveLessThanAmount;
                // Validation inside the dialog works on a clone, so the live settings stay
                // untouched until the commit below.
                dialog.SettingsCloneForValidationChecks = settings.Clone() as ArchivingSettings;
                dialog.HelpRequested += new HelpEventHandler(this.archiving_HelpRequested);

                folders.TransactionManager.BeginTransaction(this.language.GetString("ModifyArchivingText"));
                if (dialog.ShowDialog(_mainView) == DialogResult.OK)
                {
                    string newFolderCollectionXml = folders.Xml;
                    // Every field is compared with its dialog value. The overwrite flag is
                    // inverted in the dialog, so "unchanged" there means the two values differ:
                    // OverwriteExistingFiles true with DontArchiveIfAlreadyExists false counts as
                    // no change. When every field matches, the transaction is rolled back instead
                    // of committed.
                    if (string.Equals(folderCollectionXml, newFolderCollectionXml, StringComparison.CurrentCulture) && settings.ArchivingEnabled == dialog.UseArchiving && settings.AnonymousEnabled == dialog.UseAnonymousArchiving && settings.UserLimit == dialog.UserLimit && settings.TotalLimit == dialog.TotalLimit && settings.NoAdminOwnedFiles == dialog.DontArchiveAdminOwnedFiles && settings.OverwriteExistingFiles != dialog.DontArchiveIfAlreadyExists && settings.ArchiveLessThanEnabled == dialog.ApplyFileSizeLimit && settings.OverwriteOldest == dialog.OverwriteOldFilesWhenArchiveFull && settings.ArchiveLessThanAmount == dialog.MaximumArchiveFileSize)
                    {
                        // No changes made to the data, roll back
                        folders.TransactionManager.Rollback();
                    }
                    else
                    {
                        settings.ArchivingEnabled = dialog.UseArchiving;
                        settings.AnonymousEnabled = dialog.UseAnonymousArchiving;
                        settings.UserLimit = dialog.UserLimit;
                        settings.TotalLimit = dialog.TotalLimit;
                        settings.NoAdminOwnedFiles = dialog.DontArchiveAdminOwnedFiles;
                        // Inverted again on the way back, matching how it was loaded into the
                        // dialog.
                        settings.OverwriteExistingFiles = !dialog.DontArchiveIfAlreadyExists;
                        settings.ArchiveLessThanEnabled = dialog.ApplyFileSizeLimit;
                        settings.OverwriteOldest = dialog.OverwriteOldFilesWhenArchiveFull;
                        settings.ArchiveLessThanAmount = dialog.MaximumArchiveFileSize;
                        folders.TransactionManager.Commit();
                    }
                }
                else
                {
                    // Cancel also rolls back any folder edits the dialog made to the live
                    // collection.
                    folders.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Called when help is requested for the archiving dialog.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="hlpevent">Help event.</param>
        private void archiving_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\Archiving");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Called when help is requested for the policy change request dialog.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="hlpevent">Help event.</param>
        private void onDemand_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\PolicyChangeRequest");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Called when help is requested for the application termination dialog.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="hlpevent">Help event.</param>
        private void appTerminationDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\AppTermination");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Called when the extension filtering command is executed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", Justification = "Reviewed.")]
        private void On_bbi_ExtensionFiltering_Click(object sender, EventArgs e)
        {
            using (ExtensionFilteringDialog dialog = new ExtensionFilteringDialog())
            {
                // The dialog receives the live FileExtensions collection, so its edits land there
                // directly and the transaction below covers them.
                dialog.Scope = this.m_application.Configuration.DefaultRules.ExtensionFilteringScope;
                dialog.FilteringEnabled = this.m_application.Configuration.DefaultRules.DoExtensionFiltering;
                dialog.FileExtensions = this.m_application.Configuration.DefaultRules.FileExtensions;

                dialog.HelpRequested += new HelpEventHandler(this.cExtFilteringDlg_HelpRequested);

                // Snapshot taken after the collection is handed over but before the dialog opens,
                // so it still holds the original extensions.
                string fileExtensionsXml = this.m_application.Configuration.DefaultRules.FileExtensions.Xml;

                this.m_application.Configuration.DefaultRules.TransactionManager.BeginTransaction("Change Extension Filtering Settings");
                if (DialogResult.OK == dialog.ShowDialog(_mainView))
                {
                    // The XML comparison ignores case. If the extensions, the scope and the
                    // enabled flag are all unchanged, the transaction is rolled back.
                    if (string.Equals(dialog.FileExtensions.Xml, fileExtensionsXml, StringComparison.OrdinalIgnoreCase) && dialog.Scope == this.m_application.Configuration.DefaultRules.ExtensionFilteringScope && dialog.FilteringEnabled == this.m_application.Configuration.DefaultRules.DoExtensionFiltering)
                    {
                        // No changes made to the data, roll back
                        this.m_application.Configuration.DefaultRules.TransactionManager.Rollback();
                    }
                    else
                    {
                        // The extensions were already changed in place, so only the scope and the
                        // flag are copied before the commit.
                        this.m_application.Configuration.DefaultRules.ExtensionFilteringScope = dialog.Scope;
                        this.m_application.Configuration.DefaultRules.DoExtensionFiltering = dialog.FilteringEnabled;
                        this.m_application.Configuration.DefaultRules.TransactionManager.Commit();
                    }
                }
                else
                {
                    this.m_application.Configuration.DefaultRules.TransactionManager.Rollback();
                }
            }
        }

        /// <summary>
        /// Called when help is called for the Extension Filtering dialog.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="hlpevent">Help event.</param>
        private void cExtFilteringDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            HelpLinkResolver.Launch(@"\AM\Configuration\Dialogs\ExtensionFiltering");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Called on auditing undo.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="customArgs">Event args.</param>
        private void TransactionManager_CustomRollback(object sender, CustomArgs customArgs)
        {
            // UserData must be the Application; any other value leaves auditing as it is. The
            // string form of OldValue is re-parsed as the auditing XML.
            Application application = customArgs.UserData as Application;
            if (application != null)
            {
                application.Auditing.ParseXml(customArgs.OldValue.ToString());
            }
        }

        /// <summary>
        /// Called on auditing redo.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="customArgs">Event args.</param>
        private void TransactionManager_CustomRedo(object sender, CustomArgs customArgs)
        {
            // Redo counterpart: the string form of NewValue is re-parsed as the auditing XML of
            // the Application carried in UserData.
            Application application = customArgs.UserData as Application;
            if (application != null)
            {
                application.Auditing.ParseXml(customArgs.NewValue.ToString());
            }
        }

        #endregion

        #region HELP
        
        /// <summary>
        /// Called when help is requested through F1 or the help button.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void On_bbiHelp_Click(object sender, EventArgs e)
        {
            // The help button uses the same empty topic as F1 on the main window.
            HelpLinkResolver.Launch(string.Empty);
        }

        #endregion

        #region INTERNALS

        /// <summary>
        /// Exit the app from anywhere, (e.g. reexecution of work-item) because of a single place for it.
        /// </summary>
        private void InternalExit()
        {
            // Closing the form raises FormClosing, which runs OnMainViewFormClosing.
            this._mainView.Close();
        }

        #endregion

        /// <summary>
        /// Recomputes Modified from the three dirty sources and raises DirtyChanged.
        /// </summary>
        void RefreshDocumentDirtyStatus()
        {
            // refresh the document dirty status.
            this.UpdateDocumentDirtyStatus();
        }

        internal byte[] SaveCustomRulesECAWorkflow(out byte[] englishWorkflow)
        {
            // Generation fills workflow and englishText through ref. A failed generation stores
            // "{}" as the JSON, and an empty English text becomes a zero-length array, so neither
            // output is ever null.
            String workflow = string.Empty;
            englishWorkflow = null;
            string englishText = string.Empty;
            if (!GenerateCustomRulesECAWorkflow(ref workflow, ref englishText))
            {
                workflow = "{}";
            }
            using (MemoryStream memStream = new MemoryStream())
            {
                englishWorkflow = Encoding.UTF8.GetBytes(englishText);
                var buffer = Encoding.UTF8.GetBytes(workflow);
                memStream.Write(buffer, 0, buffer.Length);
                
                return memStream.ToArray();
            }
        }

        internal byte[] SaveFixedECAWorkflow(out byte[] englishWorkflow)
        {
            // Same scheme for the fixed workflow: "{}" when generation fails, and a zero-length
            // array when there is no English text.
            string workflow = string.Empty;
            englishWorkflow = null;
            string englishText = string.Empty;
            if (!GenerateFixedECAWorkflow(ref workflow, ref englishText))
            {
                workflow = "{}";
            }
            using (MemoryStream memStream = new MemoryStream())
            {
                englishWorkflow = Encoding.UTF8.GetBytes(englishText);
                var buffer = Encoding.UTF8.GetBytes(workflow);
                memStream.Write(buffer, 0, buffer.Length);

                return memStream.ToArray();
            }
        }

        void WaitForSchemaDiscoveryToComplete(object sender, DoWorkEventArgs e)
        {
            // Polls in one-second steps until discovery reports completion; it serves as the wait
            // dialog's DoWork.
            var status = false;
            while (!status)
            {
                status = amExpressionBuilderWorkflowController.WaitForDiscovery(1000);
            }
        }


        private void DisplaySavingConfigDialog()
        {
            // A zero timeout checks whether discovery is done, and if it is, no dialog appears.
            // Otherwise a modal wait dialog with no cancel button runs the polling worker and is
            // closed from RunWorkerCompleted, so ShowDialog returns only once discovery has
            // finished.
            if (!amExpressionBuilderWorkflowController.WaitForDiscovery(0))
            {
                // display saving dialog
                using (WaitDialogController waitDialogController = new WaitDialogController())
                {
                    // Configure the wait dialog
                    waitDialogController.ShowCancel = false;
                    waitDialogController.PropagateWorkerException = false;
                    waitDialogController.DisplayTitle = AM.Language.Resources.ConfigurationSaveWaitDialogMainText;
                    waitDialogController.Description = AM.Language.Resources.ConfigurationSaveWaitDialogSecondaryText;

                    waitDialogController.BackgroundWorker.DoWork += WaitForSchemaDiscoveryToComplete;
                    waitDialogController.BackgroundWorker.RunWorkerCompleted += (object s, RunWorkerCompletedEventArgs ea) =>
                    {
                        waitDialogController.Close();
                    };
                    waitDialogController.ShowDialog(_mainView);
                    // Detached before the controller is disposed at the end of the using block.
                    waitDialogController.BackgroundWorker.DoWork -= WaitForSchemaDiscoveryToComplete;
                }
            }
        }

        private bool GenerateCustomRulesECAWorkflow(ref string jsonWorkflow, ref string englishWorkflow)
        {
            // Each custom rule with a non-empty matching condition is translated, empty
            // translations are skipped, and each kept one is followed by a newline. For example,
            // rule A with a condition and rule B without one give translation(A) plus a newline.
            // With no text at all, jsonWorkflow keeps the empty value it came in with, so the
            // result is false.
            var englishWorkflowText = string.Empty;

            foreach (var customRule in this.m_application.Configuration.CustomRules)
            {
                if (!string.IsNullOrEmpty(customRule.MatchingCondition))
                {
                    var ruleConditionTranslated = amExpressionBuilderWorkflowController.GenerateEcaWorkflow(customRule.Name, customRule.MatchingCondition);
                    if (!string.IsNullOrEmpty(ruleConditionTranslated))
                        englishWorkflowText += (ruleConditionTranslated + Environment.NewLine);
                }
            }

            if (!string.IsNullOrEmpty(englishWorkflowText))
            {
                englishWorkflow = englishWorkflowText;
                // JSON is produced only when there is English text to convert.
                jsonWorkflow = amExpressionBuilderWorkflowController.Save(englishWorkflowText);
            }

            return !String.IsNullOrEmpty(jsonWorkflow);
        }

        private bool GenerateFixedECAWorkflow(ref string jsonWorkflow, ref string englishWorkflow)
        {
            var englishWorkflowText = string.Empty;

            // The fixed workflow's English text comes only from the URL redirection generator.
            GenerateURLRedirectionWorkflow(ref englishWorkflowText);

            if (!string.IsNullOrEmpty(englishWorkflowText))
            {
                englishWorkflow = englishWorkflowText;
                jsonWorkflow = amExpressionBuilderWorkflowController.Save(englishWorkflowText);
            }

            return !string.IsNullOrEmpty(jsonWorkflow);
        }

        private void ContainsBrowserControls(out bool containsUrlRedirections, out bool containsElevatedWebhosts)
        {
            // Both flags start false and are set through ref by CheckEachRuleForBrowserControls,
            // so they accumulate across rules and collections. The scan stops as soon as both are
            // true. For example, a group rule with a redirection URL followed by a user rule with
            // an elevated host ends the scan inside the user loop.
            containsUrlRedirections = false;
            containsElevatedWebhosts = false;

            var found = false;
            // Go through all rules and check for URL Redirection or Webhost Elevation
            foreach (var group in m_application.Configuration.GroupRules)
            {
                found = CheckEachRuleForBrowserControls(group, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }

            foreach (var user in m_application.Configuration.UserRules)
            {
                found = CheckEachRuleForBrowserControls(user, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }

            foreach (var script in m_application.Configuration.ScriptedRules)
            {
                found = CheckEachRuleForBrowserControls(script, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }

            foreach (var device in m_application.Configuration.DeviceRules)
            {
                found = CheckEachRuleForBrowserControls(device, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }

            foreach (var custom in m_application.Configuration.CustomRules)
            {
                found = CheckEachRuleForBrowserControls(custom, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }
            foreach (var process in m_application.Configuration.ProcessRules)
            {
                found = CheckEachRuleForBrowserControls(process, ref containsUrlRedirections, ref containsElevatedWebhosts);
                if (found)
                    return;
            }
        }

        private static bool CheckEachRuleForBrowserControls(Rule rule, ref bool containsUrlRedirections, ref bool containsElevatedWebshosts)
        {
            var found = false;
            // Flags are only ever set here, never cleared, so a flag set by an earlier rule
            // survives.
            if (rule.UserRightsRules.URMElevatedHost.Count > 0)
            {
                containsElevatedWebshosts = true;
            }
            
            if (rule.URLRedirectionURLs.Count > 0)
            {
                containsUrlRedirections = true;
            }

            // Both flags are checked without short-circuiting, and found is true once both are
            // set, no matter which rules set them.
            if (containsUrlRedirections & containsElevatedWebshosts)
                found = true;
            
            return found;
        }

        private void GenerateURLRedirectionWorkflow(ref string englishWorkflow)
        {
            // Both flags stay false unless URL redirection is enabled in DefaultRules; the fixed
            // workflow is generated either way.
            var urlRedirectionPresent = false;
            var webhostElevationPresent = false;

            if (m_application.Configuration.DefaultRules.URLRedirectionEnabled)
            { 
                ContainsBrowserControls(out urlRedirectionPresent, out webhostElevationPresent);
            }
            // The engineering key is found by exact, case-sensitive name.
            var engineeringKey = m_application.Configuration.EngineeringKeys.SingleOrDefault(s => s.Name.Equals("BrowserExtensionInstallHive", StringComparison.Ordinal));
            // Valdidate value, default to "HKCU and HKLM"
            int runAs = int.Parse("2", System.Globalization.CultureInfo.CurrentCulture); // default to "both"

            if (engineeringKey != null)
            {
                // Parse the key.
                
                try
                {
                    // Parsed with the current culture. "1" gives 1, while "abc" or a value too
                    // large for int is caught and gives 2.
                    runAs = int.Parse(engineeringKey.Value, System.Globalization.CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                    runAs = 2;
                }
                catch (OverflowException)
                {
                    runAs = 2;
                }

                // Only 0 to 2 are kept; "5" or "-1" parse but fall outside the range and become 2.
                if (runAs < 0 || runAs > int.Parse("2", System.Globalization.CultureInfo.CurrentCulture))
                {
                    runAs = 2;
                }
            }

            // The generated text replaces whatever englishWorkflow held before.
            englishWorkflow = amExpressionBuilderWorkflowController.GenerateFixedWorkflow(urlRedirectionPresent, webhostElevationPresent, runAs);
        }

        private void AMWritePackage(Stream packageStream)
        {
            this.AMWritePackage((dictionary) =>
            {
                // A new manifest and package manager are made for each write; the stream stays
                // owned by the caller.
                var manifest = ConfigurationPackageManifest.Create();
                var packageManager = new PackageManager();
                packageManager.WritePackage(packageStream, this.m_application, dictionary, manifest);
            });
        }

        private void AMWritePackage(Action<FileDictionary> packageWriter)
        {
            // Extra files are collected by feature flag. Change tracking data is added when it is
            // non-null, the fixed and rule workflows are added in JSON and English after waiting
            // for discovery, and the logo bytes are added when a logo is stored. The finished
            // dictionary is then handed to the writer.
            var customFileDictionary = new FileDictionary();

            if (FeatureVisibility.ChangeTrackingEnabled)
            {
                var changeTrackingBytes = this.changeTrackingController.Save();
                if (changeTrackingBytes != null)
                {
                    customFileDictionary.Add(AMChangeTrackingController.FileName, changeTrackingBytes);
                }
            }            
            
            if (FeatureVisibility.WorkflowConfigurationRequired)
            {
                // Generate and save ECA workflows
                this.DisplaySavingConfigDialog();

                byte[] fixedWorkflowEnglish;
                var fixedWorkflow = this.SaveFixedECAWorkflow(out fixedWorkflowEnglish);
                if (fixedWorkflow != null)
                {
                    customFileDictionary.Add(AMExpressionBuilderWorkflowController.FixedJsonWorkflowFileName, fixedWorkflow);
                }
                if (fixedWorkflowEnglish != null)
                {
                    customFileDictionary.Add(AMExpressionBuilderWorkflowController.FixedEnglishWorkflowFileName, fixedWorkflowEnglish);
                }


                byte[] ruleWorkflowEnglish;
                var ruleWorkflow = this.SaveCustomRulesECAWorkflow(out ruleWorkflowEnglish);
                if (ruleWorkflow != null)
                {
                    customFileDictionary.Add(AMExpressionBuilderWorkflowController.RuleJsonWorkflowFileName, ruleWorkflow);
                }
                if (ruleWorkflowEnglish != null)
                {
                    customFileDictionary.Add(AMExpressionBuilderWorkflowController.RuleEnglishWorkflowFileName, ruleWorkflowEnglish);
                }
            }
            
            if (FeatureVisibility.MessageSettingsEnabled)
            {
                var logoData = LogoStorage.Instance.MemoryStream;
                if (logoData != null)
                {
                    customFileDictionary.Add(LogoStorage.LogoFileName, logoData.ToArray());
                }
            }

            packageWriter(customFileDictionary);
        }

        private void AMReadPackage(PackageManager manager, Stream packageStream)
        {
            // The logo is cleared first, so a package without one leaves no logo from an earlier
            // document. Change tracking data is matched by exact file name, ignoring case, and
            // only when that feature is on. A logo is matched by file-name prefix, so any
            // extension works, and other entries are ignored.
            LogoStorage.Instance.Reset();

            var customPackageFilesData = manager.GetNonAOMFiles(packageStream);
            foreach (var entry in customPackageFilesData)
            {
                if (FeatureVisibility.ChangeTrackingEnabled &&
                   string.Compare(entry.Key, AMChangeTrackingController.FileName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    this.changeTrackingController.Load(entry.Value);
                }
                else if (entry.Key.StartsWith(LogoStorage.LogoFileNameNoExt, StringComparison.OrdinalIgnoreCase))
                {
                    LogoStorage.Instance.LoadImage(entry.Value);
                }
            }
        }
    }
}
