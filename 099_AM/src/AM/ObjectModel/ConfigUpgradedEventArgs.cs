using System;
using System.Linq;

namespace AM.ObjectModel
{
    /// <summary>
    /// Carries the configuration produced by an upgrade to whoever handles the event; the reference
    /// is stored as given and never replaced after construction.
    /// </summary>
    public class ConfigUpgradedEventArgs : EventArgs
    {
        private Configuration m_config;

        public Configuration NewConfiguration { get { return m_config; } }
        public ConfigUpgradedEventArgs(Configuration newConfig)
        {
            m_config = newConfig;
        }
    }

    /// <summary>
    /// Our partial concrete versions of the policy builder classes, provide our own static
    /// Constructors as well as overloaded instance implementations for the code we need for
    /// our extended functionality.
    /// </summary>
    public class FileCustom : File
    {
        private string _uniqueGuid;
        private bool _suspendCommandLineUpdate;


        protected FileCustom() { }
       
        public static File ManufactureInstance()
        {
            FileCustom newObject = new FileCustom();
            newObject.Reset();
            return newObject;
        }

        
        //Here we shadow the base properties, the idea being keep the base property logic
        //whilst allowing us to run some extra code if we're running the genedrated UI. We will therefore need
        //to call UpdateCommandLine if they change.
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                // Assigning null throws NullReferenceException because Trim is called on the value
                // before anything is stored.
                base.Path = value.Trim();
                UpdateCommandLine();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Arguments
        {
          get { return base.Arguments; }
            set
            {
                // Trimming keeps stray spaces out of the command line built from Path and
                // Arguments.
                base.Arguments = value.Trim();
                UpdateCommandLine();
               
            }
        }

        /// <summary>
        /// If the metadata has changed, we need to reevaluate the CommandLine
        /// </summary>
        internal void MetadataEnabledChanged()
        {
            UpdateCommandLine();
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdateCommandLine function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendCommandLineUpdate
        {
            get { return _suspendCommandLineUpdate; }
            set 
            { 
                // Both setting and clearing the flag call UpdateCommandLine, but only clearing it
                // has an effect, because the method returns early while suspended.
                _suspendCommandLineUpdate = value;
                UpdateCommandLine();
            }
        }

        /// <summary>
        /// We need to update the commandline based on if we are using metadata or not
        /// </summary>
        public void UpdateCommandLine()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendCommandLineUpdate == true)
            {
                return;
            }

            // if this is happening as a result of something in rollback, stop it!
            if (TransactionManager !=  null)
            {
                if (TransactionManager.IsInRollback)
                {
                    return;
                }
            }

            // The cast assumes Metadata is always a FileMetadataCustom; any other metadata type
            // throws InvalidCastException here.
            if (((FileMetadataCustom)Metadata).IsAnyEnabled)
            {
                // When any metadata is enabled the command line gets a GUID suffix so two files
                // with the same path and arguments still produce distinct command lines.
                CommandLine = PathAndArgsAndGuid;
            }
            else
            {
                CommandLine = PathAndArgs;
            }
        }

        /// <summary>
        /// Returns the plain path and arguments when no sibling under the same owner shares them,
        /// otherwise the GUID-suffixed form, so the key always tells this file apart from its
        /// siblings.
        /// </summary>
        public string ShortestUniqueKey
        {
            get
            {                
                //If the parent is a urmpolicy then check how many items in its dictionary share the path and args
                if (Owner is URMRuleItemPolicy)
                {
                    // For a rule item policy the siblings are the other policies in the owner's
                    // owner dictionary, compared by their Application file.
                    URMRuleItemPolicyDictionary dict = (URMRuleItemPolicyDictionary)Owner.Owner;

                    // The count includes this file itself, so a value of 1 means no other sibling
                    // has the same path and arguments.
                    if (1 == dict.Cast<URMRuleItemPolicy>().Count(x => ((FileCustom)x.Application).PathAndArgs == PathAndArgs))
                    {
                        return PathAndArgs;
                    }

                }//If the parent is a ProcessTerminationControl then check how many per systemcontrol and use the pathAndargs
                else if (Owner is ProcessTerminationControl)
                {
                    // For a process termination control the siblings are the other controls in the
                    // SystemControlDictionary, compared by their Process file.
                    SystemControlDictionary dict = (SystemControlDictionary)Owner.Owner;

                    if (1 == dict.Cast<ProcessTerminationControl>().Count(x => ((FileCustom)x.Process).PathAndArgs == PathAndArgs))
                    {
                        return PathAndArgs;
                    }
                }//if the parent is a filecollection then do a count
                else if (Owner is FileCollection)
                {
                    FileCollection fc = (FileCollection)Owner;

                    // Every item in the collection is cast to FileCustom, so a collection holding
                    // any other File type throws here.
                    if (1 == fc.Cast<FileCustom>().Count(x => x.PathAndArgs == PathAndArgs))
                    {
                        return PathAndArgs;
                    }

                }

                // This is also returned for an owner of any other type, or for no owner, so an
                // unplaced file always gets the GUID form.
                return PathAndArgsAndGuid;
            }
        }

        private string PathAndArgs
        {
            get
            {
                // Arguments must not be null here; the Arguments setter trims its value, so a null
                // assignment would already throw there.
                if (Arguments.Length > 0)
                    return string.Format("{0} {1}", Path, Arguments);

                return Path;
            }
        }

        private string PathAndArgsAndGuid
        {
            get
            {
                // The GUID is created lazily on first use and then kept, so the same object always
                // yields the same suffix.
                if (string.IsNullOrEmpty(_uniqueGuid))
                {
                    _uniqueGuid = System.Guid.NewGuid().ToString();
                }

                // Example: "c:\app.exe /s" becomes "c:\app.exe /s " followed by the 36-character
                // GUID text.
                return PathAndArgs + " " + _uniqueGuid;
            }
        }
    }

    /// <summary>
    /// Same command line upkeep as FileCustom but with no suspend flag, rollback check or GUID
    /// suffix; the command line is always just path and arguments.
    /// </summary>
    public class EltatorFileCustom : Eltator.AM.File
    {
        protected EltatorFileCustom() { }

        public static Eltator.AM.File ManufactureInstance()
        {
            EltatorFileCustom newObject = new EltatorFileCustom();
            newObject.Reset();
            return newObject;
        }

       
        //Here we shadow the base properties, the idea being keep the base property logic
        //whilst allowing us to run some extra code if we're running the genedrated UI. We will therefore need
        //to call UpdateCommandLine if they change.
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                base.Path = value.Trim();
                UpdateCommandLine();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Arguments
        {
          get { return base.Arguments; }
            set
            {
                base.Arguments = value.Trim();
                UpdateCommandLine();
               
            }
        }

        /// <summary>
        /// If the metadata has changed, we need to reevaluate the CommandLine
        /// </summary>
        internal void MetadataEnabledChanged()
        {
            UpdateCommandLine();
        }


        /// <summary>
        /// We need to update the commandline from the path and arguments
        /// </summary>
        public void UpdateCommandLine()
        {
            // Example: Path "a.exe" and Arguments "-x" give "a.exe -x"; empty Arguments give
            // "a.exe".
            string command;
            if (Arguments.Length > 0)
                command = string.Format("{0} {1}", Path, Arguments);
            else
                command = Path;

            CommandLine = command;
        }

    }

    public class BrisafenFileCustom : Brisafen.AM.File
    {
        protected BrisafenFileCustom() { }

        public static Brisafen.AM.File ManufactureInstance()
        {
            BrisafenFileCustom newObject = new BrisafenFileCustom();
            newObject.Reset();
            return newObject;
        }

        
        //Here we shadow the base properties, the idea being keep the base property logic
        //whilst allowing us to run some extra code if we're running the generated UI. We will therefore need
        //to call UpdateCommandLine if they change.
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                base.Path = value.Trim();
                UpdateCommandLine();
            }
        }


        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Arguments
        {
          get { return base.Arguments; }
            set
            {
                base.Arguments = value.Trim();
                UpdateCommandLine();
               
            }
        }
 
        /// <summary>
        /// We need to update the commandline from the path and arguments
        /// </summary>
        public void UpdateCommandLine()
        {
            string command;
            if (Arguments.Length > 0)
                command = string.Format("{0} {1}", Path, Arguments);
            else
                command = Path;

            CommandLine = command;
        }

        /// <summary>
        /// If the metadata changes, we need to update the commandline.
        /// </summary>
         internal void MetadataEnabledChanged()
        {
            UpdateCommandLine();
        }

    }

    public class BravitorFileCustom : Bravitor.AM.File
    {
        protected BravitorFileCustom() { }

        public static Bravitor.AM.File ManufactureInstance()
        {
            BravitorFileCustom newObject = new BravitorFileCustom();
            newObject.Reset();
            return newObject;
        }

        
        //Here we shadow the base properties, the idea being keep the base property logic
        //whilst allowing us to run some extra code if we're running the generated UI. We will therefore need
        //to call UpdateCommandLine if they change.
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                base.Path = value.Trim();
                UpdateCommandLine();
            }
        }


        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Arguments
        {
          get { return base.Arguments; }
            set
            {
                base.Arguments = value.Trim();
                UpdateCommandLine();
               
            }
        }
 
        /// <summary>
        /// We need to update the commandline from the path and arguments
        /// </summary>
        public void UpdateCommandLine()
        {
            string command;
            if (Arguments.Length > 0)
                command = string.Format("{0} {1}", Path, Arguments);
            else
                command = Path;

            CommandLine = command;
        }

        /// <summary>
        /// If the metadata changes, we need to update the commandline.
        /// </summary>
        internal void MetadataEnabledChanged()
        {
            UpdateCommandLine();
        }

    }

    public class SeldavoFileCustom : Seldavo.AM.File
    {
        protected SeldavoFileCustom() { }

        public static Seldavo.AM.File ManufactureInstance()
        {
            SeldavoFileCustom newObject = new SeldavoFileCustom();
            newObject.Reset();
            return newObject;
        }

        
        //Here we shadow the base properties, the idea being keep the base property logic
        //whilst allowing us to run some extra code if we're running the generated UI. We will therefore need
        //to call UpdateCommandLine if they change.
        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                base.Path = value.Trim();
                UpdateCommandLine();
            }
        }


        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Arguments
        {
          get { return base.Arguments; }
            set
            {
                base.Arguments = value.Trim();
                UpdateCommandLine();
               
            }
        }
 
        /// <summary>
        /// We need to update the commandline from the path and arguments
        /// </summary>
        public void UpdateCommandLine()
        {
            string command;
            if (Arguments.Length > 0)
                command = string.Format("{0} {1}", Path, Arguments);
            else
                command = Path;

            CommandLine = command;
        }

        /// <summary>
        /// If the metadata changes, we need to update the commandline.
        /// </summary>
        internal void MetadataEnabledChanged()
        {
            UpdateCommandLine();
        }

    }

    /// <summary>
    /// Keeps Path derived from DisplayName, Publisher and Version, updating it whenever any of the
    /// three is set.
    /// </summary>
    public class UninstallControlCustom : UninstallControl
    {

        private bool _suspendKeyPathUpdate;

        protected UninstallControlCustom() { }

        public static UninstallControl ManufactureInstance()
        {
            UninstallControlCustom newObject = new UninstallControlCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                // Each part is trimmed before it is stored so the derived key path carries no
                // stray spaces; a null value throws.
                base.DisplayName = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Publisher
        {
            get { return base.Publisher; }
            set
            {
                base.Publisher = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Version
        {
            get { return base.Version; }
            set
            {
                base.Version = value.Trim();
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdateKeyPath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendKeyPathUpdate
        {
            get { return _suspendKeyPathUpdate; }
            set
            {
                _suspendKeyPathUpdate = value;
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// We need to update the key path from the display name, publisher and version
        /// </summary>
        public void UpdateKeyPath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendKeyPathUpdate == true)
            {
                return;
            }

            // if this is happening as a result of something in rollback, stop it!
            if (TransactionManager !=  null)
            {
                if (TransactionManager.IsInRollback)
                {
                    return;
                }
            }

            // Example: "Viewer", "Contoso", "1.2" give "Viewer; Contoso; 1.2"; an empty part still
            // leaves its separator, e.g. "Viewer; ; 1.2".
            Path = String.Format("{0}; {1}; {2}", DisplayName, Publisher, Version);
        }


    }

    /// <summary>
    /// Same key path upkeep as UninstallControlCustom, but with no rollback check, so Path is also
    /// recomputed during rollback.
    /// </summary>
    public class BravitorUninstallControlCustom : Bravitor.AM.UninstallControl
    {

        private bool _suspendKeyPathUpdate;

        protected BravitorUninstallControlCustom() { }

        public static Bravitor.AM.UninstallControl ManufactureInstance()
        {
            BravitorUninstallControlCustom newObject = new BravitorUninstallControlCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                base.DisplayName = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Publisher
        {
            get { return base.Publisher; }
            set
            {
                base.Publisher = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Version
        {
            get { return base.Version; }
            set
            {
                base.Version = value.Trim();
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdateKeyPath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendKeyPathUpdate
        {
            get { return _suspendKeyPathUpdate; }
            set
            {
                _suspendKeyPathUpdate = value;
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// We need to update the key path from the display name, publisher and version
        /// </summary>
        public void UpdateKeyPath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendKeyPathUpdate == true)
            {
                return;
            }

            Path = String.Format("{0}; {1}; {2}", DisplayName, Publisher, Version);
        }


    }

    public class SeldavoUninstallControlCustom : Seldavo.AM.UninstallControl
    {

        private bool _suspendKeyPathUpdate;

        protected SeldavoUninstallControlCustom() { }

        public static Seldavo.AM.UninstallControl ManufactureInstance()
        {
            SeldavoUninstallControlCustom newObject = new SeldavoUninstallControlCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string DisplayName
        {
            get { return base.DisplayName; }
            set
            {
                base.DisplayName = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Publisher
        {
            get { return base.Publisher; }
            set
            {
                base.Publisher = value.Trim();
                UpdateKeyPath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string Version
        {
            get { return base.Version; }
            set
            {
                base.Version = value.Trim();
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdateKeyPath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendKeyPathUpdate
        {
            get { return _suspendKeyPathUpdate; }
            set
            {
                _suspendKeyPathUpdate = value;
                UpdateKeyPath();
            }
        }

        /// <summary>
        /// We need to update the key path from the display name, publisher and version
        /// </summary>
        public void UpdateKeyPath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendKeyPathUpdate == true)
            {
                return;
            }

            Path = String.Format("{0}; {1}; {2}", DisplayName, Publisher, Version);
        }


    }

    /// <summary>
    /// Keeps Path derived from PublisherID, PackageName and PackageVersion, updating it whenever
    /// any of the three is set.
    /// </summary>
    public class WindowsStoreAppCustom : WindowsStoreApp
    {

        private bool _suspendPathUpdate;

        protected WindowsStoreAppCustom() { }

        public static WindowsStoreApp ManufactureInstance()
        {
            WindowsStoreAppCustom newObject = new WindowsStoreAppCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PublisherID
        {
            get { return base.PublisherID; }
            set
            {
                base.PublisherID = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageName
        {
            get { return base.PackageName; }
            set
            {
                base.PackageName = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageVersion
        {
            get { return base.PackageVersion; }
            set
            {
                base.PackageVersion = value.Trim();
                UpdatePath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdatePath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendPathUpdate
        {
            get { return _suspendPathUpdate; }
            set
            {
                _suspendPathUpdate = value;
                UpdatePath();
            }
        }

        /// <summary>
        /// We need to update the path from the publisher id, package name and package version
        /// </summary>
        public void UpdatePath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendPathUpdate == true)
            {
                return;
            }

            Path = String.Format("{0}_{1}_{2}", PublisherID, PackageName, PackageVersion);
        }


    }

    /// <summary>
    /// Unlike the current and 10.00 variants, this one also skips the path update during a
    /// transaction rollback.
    /// </summary>
    public class BravitorWindowsStoreAppCustom : Bravitor.AM.WindowsStoreApp
    {

        private bool _suspendPathUpdate;

        protected BravitorWindowsStoreAppCustom() { }

        public static Bravitor.AM.WindowsStoreApp ManufactureInstance()
        {
            BravitorWindowsStoreAppCustom newObject = new BravitorWindowsStoreAppCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PublisherID
        {
            get { return base.PublisherID; }
            set
            {
                base.PublisherID = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageName
        {
            get { return base.PackageName; }
            set
            {
                base.PackageName = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageVersion
        {
            get { return base.PackageVersion; }
            set
            {
                base.PackageVersion = value.Trim();
                UpdatePath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdatePath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendPathUpdate
        {
            get { return _suspendPathUpdate; }
            set
            {
                _suspendPathUpdate = value;
                UpdatePath();
            }
        }

        /// <summary>
        /// We need to update the path from the publisher id, package name and package version
        /// </summary>
        public void UpdatePath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendPathUpdate == true)
            {
                return;
            }

            // if this is happening as a result of something in rollback, stop it!
            if (TransactionManager !=  null)
            {
                if (TransactionManager.IsInRollback)
                {
                    return;
                }
            }

            Path = String.Format("{0}_{1}_{2}", PublisherID, PackageName, PackageVersion);
        }


    }

    public class SeldavoWindowsStoreAppCustom : Seldavo.AM.WindowsStoreApp
    {

        private bool _suspendPathUpdate;

        protected SeldavoWindowsStoreAppCustom() { }

        public static Seldavo.AM.WindowsStoreApp ManufactureInstance()
        {
            SeldavoWindowsStoreAppCustom newObject = new SeldavoWindowsStoreAppCustom();
            newObject.Reset();
            return newObject;
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PublisherID
        {
            get { return base.PublisherID; }
            set
            {
                base.PublisherID = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageName
        {
            get { return base.PackageName; }
            set
            {
                base.PackageName = value.Trim();
                UpdatePath();
            }
        }

        [ValroTro.Aom.Serialization.Attributes.AomXmlAttribute()]
        public override string PackageVersion
        {
            get { return base.PackageVersion; }
            set
            {
                base.PackageVersion = value.Trim();
                UpdatePath();
            }
        }

        /// <summary>
        /// there are certain operations that will result in us finding it a lot easier
        /// if we can stop the UpdatePath function while we're doing the manipulation
        /// then one call at the end will be better than the huge number of calls we would
        /// make on the way through if we didn't do this.
        /// </summary>
        public bool SuspendPathUpdate
        {
            get { return _suspendPathUpdate; }
            set
            {
                _suspendPathUpdate = value;
                UpdatePath();
            }
        }

        /// <summary>
        /// We need to update the path from the publisher id, package name and package version
        /// </summary>
        public void UpdatePath()
        {
            // Don't update if we have stopped updates temporarily
            if (_suspendPathUpdate == true)
            {
                return;
            }

            Path = String.Format("{0}_{1}_{2}", PublisherID, PackageName, PackageVersion);
        }


    }
}
