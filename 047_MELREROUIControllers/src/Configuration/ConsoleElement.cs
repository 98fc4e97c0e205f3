using System;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using MELRERO.BusinessObjects.Configuration;

namespace MELRERO.UI.Controllers.Configuration
{
    /// <summary>
    /// A custom configuration element.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class ConsoleElement : ConfigurationElement
    {
        /// <summary>
        /// Gets a value indicating whether or not diagnostic scans are enabled.
        /// </summary>
        internal bool DiagnosticScansEnabled
        {
            // Each property reads and writes through the static ConfigurationProperty below, so
            // the key names in the configuration file are the strings given there, not these
            // member names.
            get { return (bool)this[_diagnosticScansEnabled]; }
            set { this[_diagnosticScansEnabled] = value; }
        }

        /// <summary>
        /// Gets the restore bounds of the previous Nix view.
        /// </summary>
        internal Rectangle NixPatchViewRestoreBounds 
        {
            get { return (Rectangle)this[_nixPatchViewRestoreBounds]; }
            set { this[_nixPatchViewRestoreBounds] = value; }
        }

        /// <summary>
        /// Gets the restore bounds of the previous operations monitor.
        /// </summary>
        internal Rectangle OperationsMonitorRestoreBounds
        {
            get { return (Rectangle)this[_operationsMonitorRestoreBounds]; }
            set { this[_operationsMonitorRestoreBounds] = value; }
        }

        /// <summary>
        /// Gets the restore bounds of the previous patch view.
        /// </summary>
        internal Rectangle PatchViewRestoreBounds
        {
            get { return (Rectangle)this[_patchViewRestoreBounds]; }
            set { this[_patchViewRestoreBounds] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether to show service packs in the patch view.
        /// </summary>
        internal bool PatchViewShowServicePacks
        {
            get { return (bool)this[_patchViewShowServicePacks]; }
            set { this[_patchViewShowServicePacks] = value; }
        }

        /// <summary>
        /// Gets the application restore bounds (position and size) on screen.
        /// </summary>
        internal Rectangle RestoreBounds
        {
            get { return (Rectangle)this[_restoreBounds]; }
            set { this[_restoreBounds] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether to show missing product level items in asset details patch and patch deployment patch views (except manual deployment for patch)
        /// </summary>
        public bool ShowMissingProductLevelItems
        {
            get { return (bool)this[_showMissingProductLevelItems]; }
            set { this[_showMissingProductLevelItems] = value; }
        }


        /// <summary>
        /// Gets a value indicating whether to show informational only patches for patch deployment views
        /// </summary>
        public bool ShowPatchInformationalItems
        {
            get { return (bool)this[_showPatchInformationalItems]; }
            set { this[_showPatchInformationalItems] = value; }
        }

        /// <summary>
        /// Gets the time the last refresh of the VM server was done.
        /// </summary>
        internal DateTime TimeOfLastVMServerAutoRefresh
        {
            get { return (DateTime) this[_timeOfLastVMServerAutoRefresh]; }
            set { this[_timeOfLastVMServerAutoRefresh] = value; }
        }

        /// <summary>
        /// Gets the application window state (maximized, normal, ...).
        /// </summary>
        internal FormWindowViewState WindowState
        {
            get { return (FormWindowViewState)this[_windowState]; }
            set { this[_windowState] = value; }
        }

        /// <summary>
        /// Gets properties. (Overrides ConfigurationElement.)
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            // A new collection is built on every access from the static property definitions. Any
            // property added to this class must also be listed here, or the configuration system
            // will not read or write it.
            get
            {
                return 
                    new ConfigurationPropertyCollection
                    {
                        _diagnosticScansEnabled,
                        _nixPatchViewRestoreBounds,
                        _operationsMonitorRestoreBounds,
                        _patchViewRestoreBounds,
                        _patchViewShowServicePacks,
                        _showPatchInformationalItems,
                        _showMissingProductLevelItems,
                        _timeOfLastVMServerAutoRefresh,
                        _restoreBounds,
                        _windowState,
                    };
            }
        }

        /// <summary>
        /// Defaults apply when the attribute is absent from the configuration file. For example, a
        /// first run opens the main window at 1300 by 768 at the top-left of the screen.
        /// </summary>
        private static readonly ConfigurationProperty _diagnosticScansEnabled =
            new ConfigurationProperty(
                "diagnosticScansEnabled",
                typeof(bool),
                false);

        private static readonly ConfigurationProperty _nixPatchViewRestoreBounds =
            new ConfigurationProperty(
                "nixPatchViewRestoreBounds",
                typeof(Rectangle),
                new Rectangle(0, 0, 1300, 700));

        private static readonly ConfigurationProperty _operationsMonitorRestoreBounds =
            new ConfigurationProperty(
                "operationsMonitorRestoreBounds",
                typeof(Rectangle),
                new Rectangle(0, 0, 1065, 700));
        
        private static readonly ConfigurationProperty _patchViewRestoreBounds =
            new ConfigurationProperty(
                "patchViewRestoreBounds",
                typeof(Rectangle),
                new Rectangle(0, 0, 1300, 700));

        private static readonly ConfigurationProperty _patchViewShowServicePacks =
            new ConfigurationProperty(
                "patchViewShowServicePacks",
                typeof(bool),
                false);

        /// <summary>
        /// Rectangles are stored through the type converter that the configuration system finds for
        /// System.Drawing.Rectangle, so the stored text must stay in that converter's format.
        /// </summary>
        private static readonly ConfigurationProperty _restoreBounds =
            new ConfigurationProperty(
                "restoreBounds",
                typeof(Rectangle),
                new Rectangle(0, 0, 1300, 768));

        private static readonly ConfigurationProperty _showMissingProductLevelItems =
            new ConfigurationProperty(
                "showMissingProductLevelItems",
                typeof(bool),
                true);

        /// <summary>
        /// Not required, like the other properties, so the default applies when this attribute
        /// is absent.
        /// </summary>
        private static readonly ConfigurationProperty _showPatchInformationalItems =
            new ConfigurationProperty(
                "showPatchInformationalItems",
                typeof(bool),
                true,
                ConfigurationPropertyOptions.None);

        /// <summary>
        /// MinValue means no automatic refresh has run yet, so the first check treats a refresh as
        /// overdue.
        /// </summary>
        private static readonly ConfigurationProperty _timeOfLastVMServerAutoRefresh =
            new ConfigurationProperty(
                "timeOfLastVMServerAutoRefresh",
                typeof(DateTime),
                DateTime.MinValue);

        private static readonly ConfigurationProperty _windowState =
            new ConfigurationProperty(
                "windowState",
                typeof(FormWindowViewState),
                FormWindowViewState.Normal);
    }
}
