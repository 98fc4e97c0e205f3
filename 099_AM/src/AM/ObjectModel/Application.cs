/*
 * Builds the AM object model root and the chain of schema upgrades for its stored data. The
 * constructor binds generated schema classes from several namespaced schema generations to custom
 * subclasses in this assembly. It then creates the three branch managers and their root objects,
 * registers the generations and per-class upgrade callbacks with the ValroTro upgrader, and
 * finally calls base.Initialize. The callbacks run in a chain, Teltero to Eltator to Brisafen to
 * Bravitor to Seldavo to the current schema. Each one receives the previous generation's
 * Configuration or Template, patches the matching next-generation object in place, and stamps its
 * revision level. Every configuration callback sets the shared UpgradedConfig flag to true, while
 * each template callback restores the value the flag had before it ran.
 */
using ValroTro.Aom.BranchManagement.Attributes;
using System;
using Common.Auditing;

namespace AM.ObjectModel
{
    /// <summary>
    /// Application - the base class for the AOM object model tree
    /// </summary>
    public class Application : ValroTro.Aom.BranchManagement.Application
    {
        /// <summary>
        /// The current configuration revision level.
        /// </summary>
        public static readonly int CURRENT_CONFIG_REVISION_LEVEL = 1001;  // Increment this value when AMSchema is updated.

        /// <summary>
        /// Backing field for UpgradedConfig. It starts false for each new Application and only the
        /// configuration upgrade callbacks below set it to true. The template callbacks put back
        /// whatever value it held before they ran.
        /// </summary>
        private bool _bUpgradedConfig = false;
        /// <summary>
        /// Instance flag shared by every upgrade callback on this Application. After any
        /// configuration callback has run it stays true, unless a template callback wraps that run
        /// and restores the earlier value.
        /// </summary>
        public bool UpgradedConfig
        {
            get { return _bUpgradedConfig; }
            set { _bUpgradedConfig = value; }
        }

        [AomConsumerBranch(BranchNameOnAgent = "Configuration", AomSchemaClassName = "AM.Configuration", IsComBacked = true, ComProgramIdentifier = "AM.Configuration.1")]
        [ValroTro.Aom.Packaging.AomUnit(HashBehavior = default(ValroTro.Aom.Packaging.HashBehaviorType))]
        public readonly Configuration Configuration;

        /// <summary>
        /// Manager that produced Configuration. Each of the three branches pairs a readonly data
        /// field with the manager whose ManufactureInstance call created it in the constructor.
        /// Readonly fields can only be assigned there.
        /// </summary>
        public readonly ValroTro.Aom.BranchManagement.IBranchManager ConfigurationManager;

        [AomConsumerBranch(BranchNameOnAgent = "Auditing", AomSchemaClassName = "Common.Auditing.Configuration")]
        [ValroTro.Aom.Packaging.AomUnit(HashBehavior = default(ValroTro.Aom.Packaging.HashBehaviorType))]
        public readonly Common.Auditing.Configuration Auditing;

        public readonly ValroTro.Aom.BranchManagement.IBranchManager AuditingManager;

        /// <summary>
        /// EPAInfo is bound to a branch like the other two, but it carries no AomUnit attribute.
        /// </summary>
        [AomConsumerBranch(BranchNameOnAgent = "EPAInfo", AomSchemaClassName = "AM.EPAInfo")]
        public readonly EPAInfo EPAInfo;

        public readonly ValroTro.Aom.BranchManagement.IBranchManager EPAInfoManager;

        /// <summary>
        /// Create the object model instance
        /// </summary>
        public Application()
        {
            // Each pair writes two static settings on a generated class: this assembly and the
            // full type name of the matching Custom subclass. The settings are static, so they
            // apply to the whole process and every construction of Application rewrites them. They
            // are all assigned before any ManufactureInstance call in this constructor.
            File.SubClassAssembly = typeof(Application).Assembly;
            File.SubClassName = typeof(FileCustom).FullName;

            // The namespaced generations get their own Custom types. Coverage differs by class:
            // File and SignatureFile are bound for all four prefixes; Folder and FileMetadata for
            // Seldavo, Bravitor and Brisafen; ServiceControl, UninstallControl, EventlogControl
            // and WindowsStoreApp for Seldavo and Bravitor. A class added to the schema needs its
            // own pair here to get a custom subclass.
            Seldavo.AM.File.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.File.SubClassName = typeof(SeldavoFileCustom).FullName;

            Bravitor.AM.File.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.File.SubClassName = typeof(BravitorFileCustom).FullName;

            Brisafen.AM.File.SubClassAssembly = typeof(Application).Assembly;
            Brisafen.AM.File.SubClassName = typeof(BrisafenFileCustom).FullName;

            Eltator.AM.File.SubClassAssembly = typeof(Application).Assembly;
            Eltator.AM.File.SubClassName = typeof(EltatorFileCustom).FullName;

            SignatureFile.SubClassAssembly = typeof(Application).Assembly;
            SignatureFile.SubClassName = typeof(SignatureFileCustom).FullName;

            Seldavo.AM.SignatureFile.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.SignatureFile.SubClassName = typeof(SeldavoSignatureFileCustom).FullName;

            Bravitor.AM.SignatureFile.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.SignatureFile.SubClassName = typeof(BravitorSignatureFileCustom).FullName;

            Brisafen.AM.SignatureFile.SubClassAssembly = typeof(Application).Assembly;
            Brisafen.AM.SignatureFile.SubClassName = typeof(BrisafenSignatureFileCustom).FullName;

            Eltator.AM.SignatureFile.SubClassAssembly = typeof(Application).Assembly;
            Eltator.AM.SignatureFile.SubClassName = typeof(EltatorSignatureFileCustom).FullName;

            Folder.SubClassAssembly = typeof(Application).Assembly;
            Folder.SubClassName = typeof(FolderCustom).FullName;

            Seldavo.AM.Folder.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.Folder.SubClassName = typeof(SeldavoFolderCustom).FullName;

            Bravitor.AM.Folder.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.Folder.SubClassName = typeof(BravitorFolderCustom).FullName;

            Brisafen.AM.Folder.SubClassAssembly = typeof(Application).Assembly;
            Brisafen.AM.Folder.SubClassName = typeof(BrisafenFolderCustom).FullName;

            FileMetadata.SubClassAssembly = typeof(Application).Assembly;
            FileMetadata.SubClassName = typeof(FileMetadataCustom).FullName;

            Seldavo.AM.FileMetadata.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.FileMetadata.SubClassName = typeof(SeldavoFileMetadataCustom).FullName;

            Bravitor.AM.FileMetadata.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.FileMetadata.SubClassName = typeof(BravitorFileMetadataCustom).FullName;

            Brisafen.AM.FileMetadata.SubClassAssembly = typeof(Application).Assembly;
            Brisafen.AM.FileMetadata.SubClassName = typeof(BrisafenFileMetadataCustom).FullName;

            ServiceControl.SubClassAssembly = typeof(Application).Assembly;
            ServiceControl.SubClassName = typeof(ServiceControlCustom).FullName;

            Seldavo.AM.ServiceControl.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.ServiceControl.SubClassName = typeof(SeldavoServiceControlCustom).FullName;

            Bravitor.AM.ServiceControl.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.ServiceControl.SubClassName = typeof(BravitorServiceControlCustom).FullName;

            UninstallControl.SubClassAssembly = typeof(Application).Assembly;
            UninstallControl.SubClassName = typeof(UninstallControlCustom).FullName;

            Seldavo.AM.UninstallControl.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.UninstallControl.SubClassName = typeof(SeldavoUninstallControlCustom).FullName;

            Bravitor.AM.UninstallControl.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.UninstallControl.SubClassName = typeof(BravitorUninstallControlCustom).FullName;

            EventlogControl.SubClassAssembly = typeof(Application).Assembly;
            EventlogControl.SubClassName = typeof(EventlogControlCustom).FullName;

            Seldavo.AM.EventlogControl.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.EventlogControl.SubClassName = typeof(SeldavoEventlogControlCustom).FullName;

            Bravitor.AM.EventlogControl.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.EventlogControl.SubClassName = typeof(BravitorEventlogControlCustom).FullName;

            // ProcessTerminationControl is bound only for the current, unprefixed schema; no
            // generation-specific pair exists for it.
            ProcessTerminationControl.SubClassAssembly = typeof(Application).Assembly;
            ProcessTerminationControl.SubClassName = typeof(ProcessTerminationControlCustom).FullName;

            WindowsStoreApp.SubClassAssembly = typeof(Application).Assembly;
            WindowsStoreApp.SubClassName = typeof(WindowsStoreAppCustom).FullName;

            Seldavo.AM.WindowsStoreApp.SubClassAssembly = typeof(Application).Assembly;
            Seldavo.AM.WindowsStoreApp.SubClassName = typeof(SeldavoWindowsStoreAppCustom).FullName;

            Bravitor.AM.WindowsStoreApp.SubClassAssembly = typeof(Application).Assembly;
            Bravitor.AM.WindowsStoreApp.SubClassName = typeof(BravitorWindowsStoreAppCustom).FullName;


            // The managers are created before any branch root, because each root comes from its
            // own manager's ManufactureInstance call.
            ConfigurationManager = (new AM.ObjectModel.DataStructureManagers.ConfigurationManager());
            AuditingManager = (new AM.ObjectModel.DataStructureManagers.AuditingConfigurationManager());
            EPAInfoManager = (new AM.ObjectModel.DataStructureManagers.EPAInfoManager());

            // The as casts leave a field null if a manager returns an object of another type, and
            // no exception is raised at that point.
            Configuration = ConfigurationManager.ManufactureInstance() as Configuration;
            Auditing = AuditingManager.ManufactureInstance() as Common.Auditing.Configuration;
            EPAInfo = EPAInfoManager.ManufactureInstance() as EPAInfo;

            // Registers older-to-newer pairs of schema definitions in the order Teltero, Eltator,
            // Brisafen, Bravitor, Seldavo, current AMSchema. The fifteen calls cover every older
            // definition paired with every later one.
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Teltero.AMSchema.Definition, Eltator.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Teltero.AMSchema.Definition, Brisafen.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Eltator.AMSchema.Definition, Brisafen.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Teltero.AMSchema.Definition, Bravitor.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Eltator.AMSchema.Definition, Bravitor.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Brisafen.AMSchema.Definition, Bravitor.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Teltero.AMSchema.Definition, Seldavo.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Eltator.AMSchema.Definition, Seldavo.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Brisafen.AMSchema.Definition, Seldavo.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Bravitor.AMSchema.Definition, Seldavo.AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Teltero.AMSchema.Definition, AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Eltator.AMSchema.Definition, AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Brisafen.AMSchema.Definition, AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Bravitor.AMSchema.Definition, AMSchema.Definition);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedSchemas(Seldavo.AMSchema.Definition, AMSchema.Definition);
            // Per-class callbacks are registered only for adjacent generations. Each names the
            // target class by its AomStaticSchemaClassName in the newer schema and passes one of
            // the handlers below. Configuration has a handler at every step. Template gets one
            // from the Eltator-to-Brisafen step onward, so the Teltero-to-Eltator step has only a
            // Configuration handler.
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Teltero.AMSchema.Definition, Eltator.AMSchema.Definition, Eltator.AM.Configuration.AomStaticSchemaClassName, onUpgrade80To81);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Eltator.AMSchema.Definition, Brisafen.AMSchema.Definition, Brisafen.AM.Configuration.AomStaticSchemaClassName, onUpgrade81To86);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Eltator.AMSchema.Definition, Brisafen.AMSchema.Definition, Brisafen.AM.Template.AomStaticSchemaClassName, onUpgrade81TemplateTo86);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Brisafen.AMSchema.Definition, Bravitor.AMSchema.Definition, Bravitor.AM.Configuration.AomStaticSchemaClassName, onUpgrade86To88);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Brisafen.AMSchema.Definition, Bravitor.AMSchema.Definition, Bravitor.AM.Template.AomStaticSchemaClassName, onUpgrade86TemplateTo88);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Bravitor.AMSchema.Definition, Seldavo.AMSchema.Definition, Seldavo.AM.Configuration.AomStaticSchemaClassName, onUpgrade88To100);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Bravitor.AMSchema.Definition, Seldavo.AMSchema.Definition, Seldavo.AM.Template.AomStaticSchemaClassName, onUpgrade88TemplateTo100);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Seldavo.AMSchema.Definition, AMSchema.Definition, AM.Configuration.AomStaticSchemaClassName, onUpgrade100To101);
            ValroTro.Aom.Schema.Upgrader.RegisterVersionedClass(Seldavo.AMSchema.Definition, AMSchema.Definition, AM.Template.AomStaticSchemaClassName, onUpgrade100TemplateTo101);

            // Runs last, after the managers, the branch roots, the subclass bindings and all
            // upgrade registrations are in place.
            base.Initialize();
        }

        /// <summary>
        /// This handles the implicit upgrading of configuration between schema versions.
        /// </summary>
        /// <param name="oldObject">Reference value of the object to upgrade from</param>
        /// <param name="newObject">Reference value of the object to upgrade to</param>
        public void onUpgrade80To81(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            UpgradedConfig = true;  // We need to set a flag for this upgrade 
            //otherwise the upgrade will be invoked for EVERY child config in store.


            Teltero.AM.Configuration oldConfig = oldObject as Teltero.AM.Configuration;
            // Both casts expect exactly these generation types. Any other object yields null, and
            // the first dereference below then throws NullReferenceException.
            Eltator.AM.Configuration newConfig = newObject as Eltator.AM.Configuration;
            // The revision level 810 is stamped before any data is copied.
            newConfig.Info.RevisionLevel = 810;


            // The steps run in order: rule files and signatures first, then application groups and
            // group references, then trusted applications. The last two run only when the old
            // configuration holds the relevant items.
            Upgrade80RulesFilesAndSignaturesTo81(oldConfig, newConfig);

            //Upgrade Network Connection Groups:
            if ((oldConfig.NetworkConnectionGroups.Count > 0) ||
                (oldConfig.SignatureGroups.Count > 0))
            {
                System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup>
                    dictionary = null;
                // The dictionary must be filled here before the reference step. Every reference
                // converter looks up old groups in it, and a missing key throws
                // KeyNotFoundException.
                Upgrade80ToApplicationGroups81(oldConfig, newConfig, out dictionary);
                Upgrade80ReferencesTo81(oldConfig, newConfig, dictionary);
            }

            //Upgrade Trusted Applications
            if (oldConfig.TrustedApplications.Count > 0)
            { Upgrade80TrustedApplicationsTo81ProcessRules(oldConfig, newConfig); }
        }


        /// <summary>
        /// Pairs each old rule with the new rule of the same key and hands both to
        /// Upgrade80RuleTo81. Group and user rules are matched by DisplayName; custom, device and
        /// scripted rules are matched by Name. If the lookup gives no rule, the null guard in
        /// Upgrade80RuleTo81 skips that pair. Only these five rule kinds are visited.
        /// </summary>
        private void Upgrade80RulesFilesAndSignaturesTo81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig)
        {
            //Upgrade Group Rules:
            foreach (Teltero.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                Eltator.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.DisplayName);

                Upgrade80RuleTo81(oldRule, newRule);

            }

            //Upgrade User Rules               
            foreach (Teltero.AM.UserRule oldRule in oldConfig.UserRules)
            {
                Eltator.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.DisplayName);

                Upgrade80RuleTo81(oldRule, newRule);

            }



            //Upgrade Custom Rules:   
            foreach (Teltero.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                Eltator.AM.CustomRule newRule = newConfig.CustomRules.Item(oldRule.Name);

                Upgrade80RuleTo81(oldRule, newRule);

            }

            //Upgrade Device Rules:   
            foreach (Teltero.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                Eltator.AM.DeviceRule newRule = newConfig.DeviceRules.Item(oldRule.Name);

                Upgrade80RuleTo81(oldRule, newRule);

            }

            //Upgrade Scripted Rules:   
            foreach (Teltero.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                Eltator.AM.ScriptedRule newRule = newConfig.ScriptedRules.Item(oldRule.Name);

                Upgrade80RuleTo81(oldRule, newRule);

            }
        }


        /// <summary>
        /// Rebuilds four lists of the new rule from the old one: accessible and prohibited files,
        /// and accessible and prohibited signatures. Each old entry becomes a freshly manufactured
        /// object filled by the matching copier and appended. A null on either side leaves the new
        /// rule untouched. Folders and drives are not handled here.
        /// </summary>
        private void Upgrade80RuleTo81(Teltero.AM.Rule oldRule, Eltator.AM.Rule newRule)
        {
            if (newRule == null || oldRule == null)
            {
                return;
            }

            // Clearing first makes the result depend only on the old rule. Without it, the adds
            // below would land on top of whatever the new rule already held.
            newRule.AccessibleFiles.Clear();
            newRule.AccessibleSignatures.Clear();
            newRule.ProhibitedFiles.Clear();
            newRule.ProhibitedSignatures.Clear();

            foreach (Teltero.AM.File oldFile in oldRule.AccessibleFiles)
            {
                Eltator.AM.File newFile = Eltator.AM.File.ManufactureInstance();
                Upgrade80FileTo81(oldFile, newFile);
                newRule.AccessibleFiles.Add(newFile);

            }

            foreach (Teltero.AM.File oldFile in oldRule.ProhibitedFiles)
            {
                Eltator.AM.File newFile = Eltator.AM.File.ManufactureInstance();
                Upgrade80FileTo81(oldFile, newFile);
                newRule.ProhibitedFiles.Add(newFile);

            }


            foreach (Teltero.AM.SignatureFile oldSig in oldRule.AccessibleSignatures)
            {
                Eltator.AM.SignatureFile newSig = Eltator.AM.SignatureFile.ManufactureInstance();
                Upgrade80SignatureFileTo81(oldSig, newSig);
                newRule.AccessibleSignatures.Add(newSig);

            }

            foreach (Teltero.AM.SignatureFile oldSig in oldRule.ProhibitedSignatures)
            {
                Eltator.AM.SignatureFile newSig = Eltator.AM.SignatureFile.ManufactureInstance();
                Upgrade80SignatureFileTo81(oldSig, newSig);
                newRule.ProhibitedSignatures.Add(newSig);

            }
        }


        /// <summary>
        /// Copies file fields one at a time. AccessTimes belongs to a different schema type on each
        /// side, so it cannot be assigned directly. Instead the old object is serialized to XML and
        /// parsed into the new file's existing AccessTimes.
        /// </summary>
        private void Upgrade80FileTo81(Teltero.AM.File oldFile, Eltator.AM.File newFile)
        {
            newFile.Path = oldFile.Path;
            newFile.Description = oldFile.Description;
            newFile.AccessTimes.ParseXml(oldFile.AccessTimes.Xml);
            newFile.ApplicationLimit = oldFile.ApplicationLimit;
            newFile.ApplyAccessTimes = oldFile.ApplyAccessTimes;
            newFile.TrustedOwnershipChecking = oldFile.TrustedOwnershipChecking;

        }


        /// <summary>
        /// Uses the same pattern as the file copier and also carries over the SHA1 hash and
        /// version. Rule signature lists and signature groups converted in
        /// Upgrade80ToApplicationGroups81 both use it.
        /// </summary>
        private void Upgrade80SignatureFileTo81(Teltero.AM.SignatureFile oldSig, Eltator.AM.SignatureFile newSig)
        {
            newSig.SHA1Hash = oldSig.SHA1Hash;
            newSig.Path = oldSig.Path;
            newSig.Description = oldSig.Description;
            newSig.AccessTimes.ParseXml(oldSig.AccessTimes.Xml);
            newSig.ApplyAccessTimes = oldSig.ApplyAccessTimes;
            newSig.Version = oldSig.Version;
        }


        /// <summary>
        /// Turns each trusted application into a new process rule and appends it to
        /// newConfig.ProcessRules. This happens only when the old configuration had trusted
        /// applications enabled; if they were disabled, the list produces no rules at all.
        /// </summary>
        private void Upgrade80TrustedApplicationsTo81ProcessRules(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig)
        {
            if (oldConfig.EnableTrustedApplications)
            {
                // Counter for the generated names. The first trusted application in enumeration
                // order yields "Upgraded Trusted Application Rule (1)" and the second "(2)". The
                // counter goes up only after the rule has been added.
                int ruleNumber = 1;
                foreach (Teltero.AM.TrustedApplication oldTrust in oldConfig.TrustedApplications)
                {
                    Eltator.AM.ProcessRule newRule = Eltator.AM.ProcessRule.ManufactureInstance();
                    newRule.Name = string.Format("Upgraded Trusted Application Rule ({0})", ruleNumber);

                    // A non-empty hash makes the process item a signature file with hash, path and
                    // description. A null or empty hash falls back to a plain file item that
                    // carries only the file name, so the description is not kept in that case.
                    if (!string.IsNullOrEmpty(oldTrust.Hash))
                    {
                        Eltator.AM.SignatureFile newSig = Eltator.AM.SignatureFile.ManufactureInstance();
                        newSig.SHA1Hash = oldTrust.Hash;
                        newSig.Path = oldTrust.FileName;
                        newSig.Description = oldTrust.Description;
                        newRule.SignatureProcessItems.Add(newSig);
                    }
                    else
                    {
                        Eltator.AM.File newFile = Eltator.AM.File.ManufactureInstance();
                        newFile.Path = oldTrust.FileName;
                        newRule.FileProcessItems.Add(newFile);
                    }


                    // Accessible files, folders and drives are copied field by field. Files and
                    // folders get TrustedOwnershipChecking set to false explicitly. File
                    // AccessTimes and ApplyAccessTimes are not carried here, unlike in
                    // Upgrade80FileTo81.
                    foreach (Teltero.AM.File oldFile in oldTrust.AccessibleFiles)
                    {
                        Eltator.AM.File newFile = Eltator.AM.File.ManufactureInstance();
                        newFile.Path = oldFile.Path;
                        newFile.Description = oldFile.Description;
                        newFile.ApplicationLimit = oldFile.ApplicationLimit;
                        newFile.TrustedOwnershipChecking = false;
                        newRule.AccessibleFiles.Add(newFile);
                    }

                    foreach (Teltero.AM.Folder oldFolder in oldTrust.AccessibleFolders)
                    {
                        Eltator.AM.Folder newFolder = Eltator.AM.Folder.ManufactureInstance();
                        newFolder.Path = oldFolder.Path;
                        newFolder.Description = oldFolder.Description;
                        newFolder.TrustedOwnershipChecking = false;
                        newRule.AccessibleFolders.Add(newFolder);
                    }

                    foreach (Teltero.AM.Drive oldDrive in oldTrust.AccessibleDrives)
                    {
                        Eltator.AM.Drive newDrive = Eltator.AM.Drive.ManufactureInstance();
                        newDrive.Path = oldDrive.Path;
                        newDrive.Description = oldDrive.Description;
                        newRule.AccessibleDrives.Add(newDrive);
                    }

                    newConfig.ProcessRules.Add(newRule);
                    ruleNumber++;

                }
            }
        }

        /// <summary>
        /// Runs the four reference converters. The network pair runs only when old network
        /// connection groups exist, and the signature pair only when old signature groups exist.
        /// Each converter needs the dictionary to hold an entry for every old group that any rule
        /// references.
        /// </summary>
        private void Upgrade80ReferencesTo81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            if (oldConfig.NetworkConnectionGroups.Count > 0)
            {
                //Upgrade Accessible Groups
                UpgradeAccessableNetworkGroups80To81(oldConfig, newConfig, dictionary);

                //Upgrade Prohibited Groups
                UpgradeProhibitedNetworkGroups80To81(oldConfig, newConfig, dictionary);
            }

            if (oldConfig.SignatureGroups.Count > 0)
            {
                //Upgrade Accessible Groups
                UpgradeAccessableSignatureGroups80To81(oldConfig, newConfig, dictionary);

                //Upgrade Prohibited Groups
                UpgradeProhibitedSignatureGroups80To81(oldConfig, newConfig, dictionary);
            }
        }

        /// <summary>
        /// For each rule, resolves every accessible network connection group reference by name in
        /// the old configuration and maps that group to the application group built from it. It
        /// then adds a reference holding the new group's Path to the matching new rule. Group and
        /// user rules are handled inline because their new rule is found by DisplayName. Scripted,
        /// device and custom rules go through Convert80GroupTo81, which looks up by Name.
        /// </summary>
        private void UpgradeAccessableNetworkGroups80To81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            //Upgrade Group Rules:
            foreach (Teltero.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.AccessibleNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);
                    // The indexer throws KeyNotFoundException if the key is absent. The lookup
                    // therefore depends on Item returning an object that the dictionary treats as
                    // equal to the group enumerated when it was filled.
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    // The reference stores the group's path. For an old group with path Servers
                    // this is "Servers - Upgraded Network Connection Group", exactly as assigned
                    // in Upgrade80ToApplicationGroups81.
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.DisplayName);
                    newRule.AccessibleApplicationGroups.Add(newGroupRef);
                }
            }

            //Upgrade User Rules            
            foreach (Teltero.AM.UserRule oldRule in oldConfig.UserRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.AccessibleNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.DisplayName);
                    newRule.AccessibleApplicationGroups.Add(newGroupRef);
                }
            }



            //Upgrade Scripted Rules:
            foreach (Teltero.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.AccessibleNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    // Passing true routes the reference into the new rule's accessible application
                    // groups; the prohibited converters pass false.
                    Convert80GroupTo81<Teltero.AM.ScriptedRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.ScriptedRule>(oldRule, oldGroup, newConfig.ScriptedRules, dictionary, true);
                }
            }


            //Upgrade Device Rules:
            foreach (Teltero.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.AccessibleNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.DeviceRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.DeviceRule>(oldRule, oldGroup, newConfig.DeviceRules, dictionary, true);
                }
            }


            //Upgrade Custom Rules:
            foreach (Teltero.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.AccessibleNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.CustomRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.CustomRule>(oldRule, oldGroup, newConfig.CustomRules, dictionary, true);

                }
            }
        }


        /// <summary>
        /// Mirrors the accessible network converter. It reads each old rule's prohibited network
        /// connection group references, adds them to ProhibitedApplicationGroups for group and user
        /// rules, and passes false to Convert80GroupTo81 for the other three rule kinds.
        /// </summary>
        private void UpgradeProhibitedNetworkGroups80To81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            //Upgrade Group Rules:
            foreach (Teltero.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.ProhibitedNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.DisplayName);
                    newRule.ProhibitedApplicationGroups.Add(newGroupRef);
                }
            }

            //Upgrade User Rules            
            foreach (Teltero.AM.UserRule oldRule in oldConfig.UserRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.ProhibitedNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.DisplayName);
                    newRule.ProhibitedApplicationGroups.Add(newGroupRef);
                }
            }



            //Upgrade Scripted Rules:
            foreach (Teltero.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.ProhibitedNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.ScriptedRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.ScriptedRule>(oldRule, oldGroup, newConfig.ScriptedRules, dictionary, false);
                }
            }


            //Upgrade Device Rules:
            foreach (Teltero.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.ProhibitedNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.DeviceRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.DeviceRule>(oldRule, oldGroup, newConfig.DeviceRules, dictionary, false);
                }
            }


            //Upgrade Custom Rules:
            foreach (Teltero.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                foreach (Teltero.AM.NetworkConnectionGroupReference oldGroupRef in oldRule.ProhibitedNetworkConnectionGroups)
                {
                    Teltero.AM.NetworkConnectionGroup oldGroup = oldConfig.NetworkConnectionGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.CustomRule, Teltero.AM.NetworkConnectionGroup,
                        Eltator.AM.CustomRule>(oldRule, oldGroup, newConfig.CustomRules, dictionary, false);
                }
            }
        }

        /// <summary>
        /// Same flow as the network converters, but over accessible signature group references. Old
        /// groups are resolved through oldConfig.SignatureGroups, and their dictionary entries are
        /// the application groups built from signature groups.
        /// </summary>
        private void UpgradeAccessableSignatureGroups80To81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            //Upgrade Group Rules:
            foreach (Teltero.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.AccessibleSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.DisplayName);
                    newRule.AccessibleApplicationGroups.Add(newGroupRef);
                }
            }

            //Upgrade User Rules            
            foreach (Teltero.AM.UserRule oldRule in oldConfig.UserRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.AccessibleSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.DisplayName);
                    newRule.AccessibleApplicationGroups.Add(newGroupRef);
                }
            }



            //Upgrade Scripted Rules:
            foreach (Teltero.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.AccessibleSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.ScriptedRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.ScriptedRule>(oldRule, oldGroup, newConfig.ScriptedRules, dictionary, true);
                }
            }


            //Upgrade Device Rules:
            foreach (Teltero.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.AccessibleSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.DeviceRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.DeviceRule>(oldRule, oldGroup, newConfig.DeviceRules, dictionary, true);
                }
            }


            //Upgrade Custom Rules:
            foreach (Teltero.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.AccessibleSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.CustomRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.CustomRule>(oldRule, oldGroup, newConfig.CustomRules, dictionary, true);

                }
            }
        }

        /// <summary>
        /// Prohibited counterpart of the signature converter. References go to
        /// ProhibitedApplicationGroups, and false is passed to Convert80GroupTo81 for scripted,
        /// device and custom rules.
        /// </summary>
        private void UpgradeProhibitedSignatureGroups80To81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            //Upgrade Group Rules:
            foreach (Teltero.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.ProhibitedSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.DisplayName);
                    newRule.ProhibitedApplicationGroups.Add(newGroupRef);
                }
            }

            //Upgrade User Rules            
            foreach (Teltero.AM.UserRule oldRule in oldConfig.UserRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.ProhibitedSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);
                    Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

                    Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
                    newGroupRef.Group = newGroup.Path;

                    Eltator.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.DisplayName);
                    newRule.ProhibitedApplicationGroups.Add(newGroupRef);
                }
            }



            //Upgrade Scripted Rules:
            foreach (Teltero.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.ProhibitedSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.ScriptedRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.ScriptedRule>(oldRule, oldGroup, newConfig.ScriptedRules, dictionary, false);
                }
            }


            //Upgrade Device Rules:
            foreach (Teltero.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.ProhibitedSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.DeviceRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.DeviceRule>(oldRule, oldGroup, newConfig.DeviceRules, dictionary, false);
                }
            }


            //Upgrade Custom Rules:
            foreach (Teltero.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                foreach (Teltero.AM.SignatureGroupReference oldGroupRef in oldRule.ProhibitedSignatureGroups)
                {
                    Teltero.AM.SignatureGroup oldGroup = oldConfig.SignatureGroups.Item(oldGroupRef.Group);

                    Convert80GroupTo81<Teltero.AM.CustomRule, Teltero.AM.SignatureGroup,
                        Eltator.AM.CustomRule>(oldRule, oldGroup, newConfig.CustomRules, dictionary, false);
                }
            }
        }

        /// <summary>
        /// Generic step for rule kinds keyed by Name. It maps the old group through the dictionary,
        /// builds a reference holding the new group's Path, and finds the new rule in the given map
        /// by oldRule.Name. The reference goes to the accessible or prohibited list according to
        /// the flag. OldGroup is constrained to RuleItem so the group can be used as a dictionary
        /// key.
        /// </summary>
        private void Convert80GroupTo81<OldRule, OldGroup, NewRule>
            (OldRule oldRule, OldGroup oldGroup, ValroTro.Aom.Generic.AomMap<string, NewRule> newRule, System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary, bool accessible)
                    where OldRule : Teltero.AM.Rule
                    where OldGroup : Teltero.AM.RuleItem
                    where NewRule : Eltator.AM.Rule
        {
            Eltator.AM.ApplicationGroup newGroup = dictionary[oldGroup];

            Eltator.AM.ApplicationGroupReference newGroupRef = Eltator.AM.ApplicationGroupReference.ManufactureInstance();
            newGroupRef.Group = newGroup.Path;

            Eltator.AM.Rule newRuleL = newRule.Item(oldRule.Name);

            if (accessible == true)
            {
                newRuleL.AccessibleApplicationGroups.Add(newGroupRef);
            }
            else
            {
                newRuleL.ProhibitedApplicationGroups.Add(newGroupRef);
            }

        }


        /// <summary>
        /// Creates one application group per old network connection group and one per old signature
        /// group. Each is added to newConfig.ApplicationGroups and recorded in the dictionary as
        /// old to new, for the reference converters. All network groups are processed before any
        /// signature group. Dictionary.Add throws ArgumentException if the same key is added twice.
        /// </summary>
        private void Upgrade80ToApplicationGroups81(Teltero.AM.Configuration oldConfig, Eltator.AM.Configuration newConfig, out System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup> dictionary)
        {
            dictionary = new System.Collections.Generic.Dictionary<Teltero.AM.RuleItem, Eltator.AM.ApplicationGroup>();
            foreach (Teltero.AM.NetworkConnectionGroup oldConG in oldConfig.NetworkConnectionGroups)
            {
                // The new path keeps the old one as a prefix. For example, an old group at
                // "Servers" becomes "Servers - Upgraded Network Connection Group". Signature
                // groups get " - Upgraded Signature Group" appended instead.
                string newGroupPath = string.Format("{0} - Upgraded Network Connection Group", oldConG.Path);

                Eltator.AM.ApplicationGroup newGroup = Eltator.AM.ApplicationGroup.ManufactureInstance();
                newGroup.Path = newGroupPath;

                // Every converted group gets the same fixed placeholder description rather than a
                // description taken from the old group.
                newGroup.Description = "[Add a description for this group]";

                // The old group is recorded as soon as its replacement exists, before the
                // connections are copied into it.
                dictionary.Add(oldConG, newGroup);

                foreach (Teltero.AM.NetworkConnection oldNC in oldConG.NetworkConnections)
                {
                    Eltator.AM.NetworkConnection newNC = Eltator.AM.NetworkConnection.ManufactureInstance();
                    newNC.Path = oldNC.Path;
                    newNC.Address = oldNC.Address;
                    newNC.Port = oldNC.Port;
                    newNC.Resource = oldNC.Resource;
                    // AddressType is converted by casting the underlying numeric value.
                    // Corresponding members of the two enums must therefore have the same numbers.
                    newNC.AddressType = (Eltator.AM.NetworkConnectionType)oldNC.AddressType;
                    newNC.Description = oldNC.Description;
                    newNC.UseWildcards = oldNC.UseWildcards;
                    newNC.Recursive = oldNC.Recursive;

                    newGroup.NetworkConnections.Add(newNC);


                }

                // The group is added to the configuration only after all of its connections have
                // been copied in.
                newConfig.ApplicationGroups.Add(newGroup);
            }

            foreach (Teltero.AM.SignatureGroup oldSigG in oldConfig.SignatureGroups)
            {
                string newGroupPathSig = string.Format("{0} - Upgraded Signature Group", oldSigG.Path);

                Eltator.AM.ApplicationGroup newGroupSig = Eltator.AM.ApplicationGroup.ManufactureInstance();
                newGroupSig.Path = newGroupPathSig;

                newGroupSig.Description = "[Add a description for this group]";

                dictionary.Add(oldSigG, newGroupSig);


                foreach (Teltero.AM.SignatureFile oldSignFile in oldSigG.Files)
                {
                    Eltator.AM.SignatureFile newSignFile = Eltator.AM.SignatureFile.ManufactureInstance();
                    // Signature files inside a group go through the same copier used for rule
                    // signature lists, so the hash, path, description, access times and version
                    // all carry over.
                    Upgrade80SignatureFileTo81(oldSignFile, newSignFile);
                    newGroupSig.SignatureFiles.Add(newSignFile);
                }

                newConfig.ApplicationGroups.Add(newGroupSig);
            }
        }

        private Eltator.AM.AccessTimes UpgradeAccessTimes80To81(Teltero.AM.AccessTimes oldAccessTimes)
        {
            Eltator.AM.AccessTimes newAccessTimes = Eltator.AM.AccessTimes.ManufactureInstance();
            newAccessTimes.MondayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.MondayTimeRangeCollection);
            newAccessTimes.TuesdayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.TuesdayTimeRangeCollection);
            newAccessTimes.WednesdayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.WednesdayTimeRangeCollection);
            newAccessTimes.ThursdayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.ThursdayTimeRangeCollection);
            newAccessTimes.FridayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.FridayTimeRangeCollection);
            newAccessTimes.SaturdayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.SaturdayTimeRangeCollection);
            newAccessTimes.SundayTimeRangeCollection = Upgrade80TimeRangeCollectionTo81(oldAccessTimes.SundayTimeRangeCollection);

            return newAccessTimes;
        }

        private Eltator.AM.TimeRangeCollection Upgrade80TimeRangeCollectionTo81(Teltero.AM.TimeRangeCollection oldTimes)
        {
            Eltator.AM.TimeRangeCollection newTimeRangeCollection = Eltator.AM.TimeRangeCollection.ManufactureInstance();
            foreach (Teltero.AM.TimeRange oldRange in oldTimes)
            {
                Eltator.AM.TimeRange newRange = Eltator.AM.TimeRange.ManufactureInstance();
                newRange.StartHour = oldRange.StartHour;
                newRange.EndHour = oldRange.EndHour;
                newTimeRangeCollection.Add(newRange);
            }
            return newTimeRangeCollection;
        }



        /// <summary>
        /// Performs 8.1 -> 8.6 upgrade on a Policy Template
        /// </summary>
        public void onUpgrade81TemplateTo86(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            Eltator.AM.Template oldTemp = oldObject as Eltator.AM.Template;
            Brisafen.AM.Template newTemp = newObject as Brisafen.AM.Template;
            // Saves the flag because the nested configuration handler sets it to true. Restoring
            // it afterwards leaves UpgradedConfig as it was once the template is done. The
            // template's own Rule is upgraded separately, since it lies outside the template's
            // Configuration.
            bool bOldValue = UpgradedConfig;
            onUpgrade81To86(oldTemp.Configuration, newTemp.Configuration);
            Upgrade81RuleTo86(oldTemp.Rule, newTemp.Rule);
            UpgradedConfig = bOldValue;
        }


        /// <summary>
        /// Performs 8.1 -> 8.6 upgrade on a Universal Agent, Quick Update, or Universal Agent Update
        /// </summary>
        public void onUpgrade81To86(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            // Here the flag is set before any work is done. The 86-to-88, 88-to-100 and 100-to-101
            // handlers set it only after their work.
            UpgradedConfig = true;

            Eltator.AM.Configuration oldConfig = oldObject as Eltator.AM.Configuration;
            Brisafen.AM.Configuration newConfig = newObject as Brisafen.AM.Configuration;
            // The revision level 860 is stamped on the new configuration before the rules are
            // touched.
            newConfig.Info.RevisionLevel = 860;

            // Application groups come first, and only their folders are rebuilt. User and group
            // rules are then recreated from scratch, while device, custom, scripted and process
            // rules are patched in place by Name.
            Upgrade81ApplicationGroupsTo86(oldConfig.ApplicationGroups, newConfig.ApplicationGroups);

            Upgrade81UserRulesTo86(oldConfig.UserRules, newConfig.UserRules);
            Upgrade81GroupRulesTo86(oldConfig.GroupRules, newConfig.GroupRules);

            foreach (Eltator.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                Brisafen.AM.DeviceRule newRule = newConfig.DeviceRules.Item(oldRule.Name);
                Upgrade81RuleTo86(oldRule, newRule);
            }

            foreach (Eltator.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                Brisafen.AM.CustomRule newRule = newConfig.CustomRules.Item(oldRule.Name);
                Upgrade81RuleTo86(oldRule, newRule);
            }

            foreach (Eltator.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                Brisafen.AM.ScriptedRule newRule = newConfig.ScriptedRules.Item(oldRule.Name);
                Upgrade81RuleTo86(oldRule, newRule);
            }

            foreach (Eltator.AM.ProcessRule oldRule in oldConfig.ProcessRules)
            {
                Brisafen.AM.ProcessRule newRule = newConfig.ProcessRules.Item(oldRule.Name);
                Upgrade81RuleTo86(oldRule, newRule);
            }
        }

        /// <summary>
        /// Walks the new groups rather than the old ones and matches each by Path. A new group with
        /// no old counterpart keeps its folders unchanged. Old groups absent from the new
        /// dictionary are ignored.
        /// </summary>
        private void Upgrade81ApplicationGroupsTo86(Eltator.AM.ApplicationGroupDictionary oldAppGroups, Brisafen.AM.ApplicationGroupDictionary newAppGroups)
        {
            foreach (Brisafen.AM.ApplicationGroup newAppGroup in newAppGroups)
            {
                Eltator.AM.ApplicationGroup oldAppGroup = oldAppGroups.Item(newAppGroup.Path);
                if (oldAppGroup != null)
                {
                    Upgrade81FolderCollectionTo86(oldAppGroup.Folders, newAppGroup.Folders);
                }
            }
        }

        /// <summary>
        /// Recreates every user rule instead of patching it. The new dictionary is emptied; then
        /// each old rule is parsed into a fresh rule from its XML, has its folders and control
        /// panel items upgraded, and is added. Before serializing, the old rule's Name is
        /// overwritten with its DisplayName, so a rule shown as Sales ends up keyed Sales. The
        /// later 86-to-88 step looks up user and group rules by that Name.
        /// </summary>
        private void Upgrade81UserRulesTo86(Eltator.AM.UserRuleDictionary oldUserRules, Brisafen.AM.UserRuleDictionary newUserRules)
        {
            newUserRules.Clear();
            foreach (Eltator.AM.UserRule oldUserRule in oldUserRules)
            {
                Brisafen.AM.UserRule newUserRule = Brisafen.AM.UserRule.ManufactureInstance();
                oldUserRule.Name = oldUserRule.DisplayName;
                newUserRule.ParseXml(oldUserRule.Xml);
                Upgrade81RuleTo86(oldUserRule, newUserRule);
                newUserRules.Add(newUserRule);
            }
        }

        /// <summary>
        /// Same recreation as for user rules. Each old group rule's DisplayName is written into its
        /// Name before its XML is parsed into a new group rule.
        /// </summary>
        private void Upgrade81GroupRulesTo86(Eltator.AM.GroupRuleDictionary oldGroupRules, Brisafen.AM.GroupRuleDictionary newGroupRules)
        {
            newGroupRules.Clear();
            foreach (Eltator.AM.GroupRule oldGroupRule in oldGroupRules)
            {
                Brisafen.AM.GroupRule newGroupRule = Brisafen.AM.GroupRule.ManufactureInstance();
                oldGroupRule.Name = oldGroupRule.DisplayName;
                newGroupRule.ParseXml(oldGroupRule.Xml);
                Upgrade81RuleTo86(oldGroupRule, newGroupRule);
                newGroupRules.Add(newGroupRule);
            }
        }

        /// <summary>
        /// Upgrades one rule's control panel applet items, accessible and prohibited folders,
        /// user-rights folder policies and self-elevation folders. Each folder collection is
        /// rebuilt from the old rule. A null rule on either side leaves everything unchanged.
        /// </summary>
        private void Upgrade81RuleTo86(Eltator.AM.Rule oldRule, Brisafen.AM.Rule newRule)
        {
            if (newRule == null || oldRule == null)
            {
                return;
            }

            Upgrade81ComponentsTo86(oldRule.UserRightsRules.URMWellKnownControlPanelApplets, newRule.UserRightsRules.URMWellKnownControlPanelApplets);
            Upgrade81FolderCollectionTo86(oldRule.AccessibleFolders, newRule.AccessibleFolders);
            Upgrade81FolderCollectionTo86(oldRule.ProhibitedFolders, newRule.ProhibitedFolders);

            // User-rights folder policies are rebuilt, not patched. The new list is cleared, and
            // only old policies whose Application is a Folder are re-added. Each one's settings
            // are parsed from the old policy's XML, and then its Application is replaced with a
            // freshly upgraded folder. Policies with any other application type do not return.
            newRule.UserRightsRules.URMFolders.Clear();
            foreach (Eltator.AM.URMRuleItemPolicy urmPolicy in oldRule.UserRightsRules.URMFolders)
            {
                Eltator.AM.Folder oldFolder = urmPolicy.Application as Eltator.AM.Folder;

                if (oldFolder != null)
                {
                    Brisafen.AM.Folder newFolder = Brisafen.AM.Folder.ManufactureInstance();
                    Upgrade81FolderTo86(oldFolder, newFolder);

                    Brisafen.AM.URMRuleItemPolicy newPolicyItem = Brisafen.AM.URMRuleItemPolicy.ManufactureInstance();
                    newPolicyItem.ParseXml(urmPolicy.Xml);
                    newPolicyItem.Application = newFolder;
                    newRule.UserRightsRules.URMFolders.Add(newPolicyItem);
                }
            }

            // Self-elevation folders are rebuilt the same way as the accessible and prohibited
            // folder collections.
            Upgrade81FolderCollectionTo86(oldRule.SelfElevationRules.SelfElevationFolders, newRule.SelfElevationRules.SelfElevationFolders);
        }

        /// <summary>
        /// At this step only the rule's control panel applet items are changed. Everything else in
        /// the new rule is left as it was.
        /// </summary>
        private void Upgrade86RuleTo88(Brisafen.AM.Rule oldRule, Bravitor.AM.Rule newRule)
        {
            if (newRule == null || oldRule == null)
            {
                return;
            }

            Upgrade86ComponentsTo88(oldRule.UserRightsRules.URMWellKnownControlPanelApplets, newRule.UserRightsRules.URMWellKnownControlPanelApplets);
        }

        /// <summary>
        /// Merges six old system-related control panel ids into one cplSystem item. Each matching
        /// entry is removed from the new dictionary by its KeyPath. If any of them had
        /// BuiltinElevate, the merged item is BuiltinElevate; otherwise it is BuiltinRestrict. For
        /// example, cplSysPropRemote set to restrict plus cplSysPropAdvanced set to elevate give a
        /// single System item set to elevate.
        /// </summary>
        public void Upgrade81ComponentsTo86(Eltator.AM.URMRuleItemDictionary oldComponents, Brisafen.AM.URMRuleItemDictionary newComponents)
        {
            //Find old system control panel applet:
            bool bFoundOldSystem = false;
            // The default used when no matched applet asked for elevation. A single elevating
            // match is enough to switch it.
            Brisafen.AM.ControlPanelURMPolicy elevatePolicy = Brisafen.AM.ControlPanelURMPolicy.BuiltinRestrict;
            foreach (Eltator.AM.URMRuleItem oldItem in oldComponents)
            {
                Eltator.AM.WellKnownControlPanelApplet oldApplet = oldItem.Application as Eltator.AM.WellKnownControlPanelApplet;
                if (oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSystemPreVista ||
                    oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSysPropRemote ||
                    oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSysPropProtection ||
                    oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSysPropPerf ||
                    oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSysPropCompName ||
                    oldApplet.ControlPanelId == Eltator.AM.URMControlPanelConstant.cplSysPropAdvanced)
                {
                    bFoundOldSystem = true;

                    //Check for elevate system policy:
                    if (oldApplet.PolicyAction == Eltator.AM.ControlPanelURMPolicy.BuiltinElevate)
                    {
                        elevatePolicy = Brisafen.AM.ControlPanelURMPolicy.BuiltinElevate;
                    }
                    // Removal targets newComponents while the loop enumerates oldComponents, so
                    // changing the dictionary does not disturb the iteration.
                    newComponents.Remove(oldItem.KeyPath);
                }
            }

            // The merged item is added only if at least one old system id was found. Its Path and
            // KeyPath both become the enum member name returned by Enum.GetName, for example
            // "cplSystem".
            if (bFoundOldSystem)
            {
                Brisafen.AM.URMRuleItem newURMitem = Brisafen.AM.URMRuleItem.ManufactureInstance();
                Brisafen.AM.WellKnownControlPanelApplet newApplet = Brisafen.AM.WellKnownControlPanelApplet.ManufactureInstance();
                newApplet.ControlPanelId = Brisafen.AM.URMControlPanelConstant.cplSystem;
                newApplet.Path = Enum.GetName(typeof(Brisafen.AM.URMControlPanelConstant), Brisafen.AM.URMControlPanelConstant.cplSystem);
                newURMitem.Application = newApplet;
                newURMitem.KeyPath = newApplet.Path;
                newApplet.Description = "System";
                newApplet.PolicyAction = elevatePolicy;
                newComponents.Add(newURMitem);
            }
        }

        /// <summary>
        /// Expands parent control panel applets into a parent item plus one item per child, using
        /// the ControlPanelAppletHierarchy. An old item whose applet has no children is left in the
        /// new dictionary untouched. An item that has children is removed by KeyPath and re-added
        /// with its children, and every one of them copies the old item's PolicyAction.
        /// </summary>
        public void Upgrade86ComponentsTo88(Brisafen.AM.URMRuleItemDictionary oldComponents, Bravitor.AM.URMRuleItemDictionary newComponents)
        {
            AM.ObjectModel.Extensions.ControlPanelAppletHierarchy cplHierarchy = new AM.ObjectModel.Extensions.ControlPanelAppletHierarchy();
            foreach (Brisafen.AM.URMRuleItem oldItem in oldComponents)
            {
                Brisafen.AM.WellKnownControlPanelApplet oldApplet = oldItem.Application as Brisafen.AM.WellKnownControlPanelApplet;
                // The id is cast by numeric value into the hierarchy's enum. FindChildren's list
                // decides whether the item is expanded: an empty list skips it.
                System.Collections.Generic.List<AM.ObjectModel.Extensions.ControlPanelAppletDetail> children = cplHierarchy.FindChildren((URMControlPanelConstant)oldApplet.ControlPanelId);
                bool hasChildren = children.Count > 0;
                if (hasChildren)
                {
                    newComponents.Remove(oldItem.KeyPath);

                    //Create parent rule:
                    Bravitor.AM.URMRuleItem newURMitem = Bravitor.AM.URMRuleItem.ManufactureInstance();
                    Bravitor.AM.WellKnownControlPanelApplet newApplet = Bravitor.AM.WellKnownControlPanelApplet.ManufactureInstance();
                    // Both the id and the policy are converted by casting the underlying value.
                    // Path and KeyPath are the enum member name for that id.
                    newApplet.ControlPanelId = (Bravitor.AM.URMControlPanelConstant)oldApplet.ControlPanelId;
                    newApplet.Path = Enum.GetName(typeof(Bravitor.AM.URMControlPanelConstant), (Bravitor.AM.URMControlPanelConstant)oldApplet.ControlPanelId);
                    newURMitem.Application = newApplet;
                    newURMitem.KeyPath = newApplet.Path;
                    newApplet.Description = newApplet.Description;
                    newApplet.PolicyAction = (Bravitor.AM.ControlPanelURMPolicy)oldApplet.PolicyAction;
                    newComponents.Add(newURMitem);

                    //Create child rules:
                    foreach (AM.ObjectModel.Extensions.ControlPanelAppletDetail childDetail in children)
                    {
                        Bravitor.AM.URMRuleItem childURMitem = Bravitor.AM.URMRuleItem.ManufactureInstance();
                        Bravitor.AM.WellKnownControlPanelApplet childApplet = Bravitor.AM.WellKnownControlPanelApplet.ManufactureInstance();
                        childApplet.ControlPanelId = (Bravitor.AM.URMControlPanelConstant)childDetail.AppletID;
                        childApplet.Path = Enum.GetName(typeof(Bravitor.AM.URMControlPanelConstant), childDetail.AppletID);
                        childURMitem.Application = childApplet;
                        childURMitem.KeyPath = childApplet.Path;
                        childApplet.Description = childApplet.Description;
                        childApplet.PolicyAction = (Bravitor.AM.ControlPanelURMPolicy)oldApplet.PolicyAction;
                        newComponents.Add(childURMitem);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the new collection and refills it with one freshly upgraded folder per old
        /// folder, in the old order. Any folders the new collection held before are discarded.
        /// </summary>
        private void Upgrade81FolderCollectionTo86(Eltator.AM.FolderCollection oldFolderCol, Brisafen.AM.FolderCollection newFolderCol)
        {
            newFolderCol.Clear();
            foreach (Eltator.AM.Folder oldFolder in oldFolderCol)
            {
                Brisafen.AM.Folder newFolder = Brisafen.AM.Folder.ManufactureInstance();
                Upgrade81FolderTo86(oldFolder, newFolder);
                newFolderCol.Add(newFolder);
            }
        }

        /// <summary>
        /// Reset clears the new folder before the old folder's XML is parsed into it. Path is
        /// assigned after parsing, so the new folder ends with the old folder's Path whatever the
        /// parsed XML set.
        /// </summary>
        private void Upgrade81FolderTo86(Eltator.AM.Folder oldFolder, Brisafen.AM.Folder newFolder)
        {
            newFolder.Reset();
            newFolder.ParseXml(oldFolder.Xml);
            newFolder.Path = oldFolder.Path;
        }

        /// <summary>
        /// Performs 8.6 -> 8.8 upgrade on a Universal Agent, Quick Update, or Universal Agent Update
        /// </summary>
        public void onUpgrade86To88(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            // Patches rules of all six kinds in place, looking each up by Name, and stamps
            // revision level 880. Only control panel applet items change at this step.
            Brisafen.AM.Configuration oldConfig = oldObject as Brisafen.AM.Configuration;
            Bravitor.AM.Configuration newConfig = newObject as Bravitor.AM.Configuration;
            newConfig.Info.RevisionLevel = 880;

            foreach (Brisafen.AM.GroupRule oldRule in oldConfig.GroupRules)
            {
                Bravitor.AM.GroupRule newRule = newConfig.GroupRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }

            //Upgrade User Rules            
            foreach (Brisafen.AM.UserRule oldRule in oldConfig.UserRules)
            {
                Bravitor.AM.UserRule newRule = newConfig.UserRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }

            //Device Rules            
            foreach (Brisafen.AM.DeviceRule oldRule in oldConfig.DeviceRules)
            {
                Bravitor.AM.DeviceRule newRule = newConfig.DeviceRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }

            //Custom Rules:
            foreach (Brisafen.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                Bravitor.AM.CustomRule newRule = newConfig.CustomRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }

            //Scripted Rules:
            foreach (Brisafen.AM.ScriptedRule oldRule in oldConfig.ScriptedRules)
            {
                Bravitor.AM.ScriptedRule newRule = newConfig.ScriptedRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }

            //Process Rules:
            foreach (Brisafen.AM.ProcessRule oldRule in oldConfig.ProcessRules)
            {
                Bravitor.AM.ProcessRule newRule = newConfig.ProcessRules.Item(oldRule.Name);

                Upgrade86RuleTo88(oldRule, newRule);
            }
            // Set after every rule kind has been processed. If any step throws, the flag is left
            // as it was.
            UpgradedConfig = true;
        }

        /// <summary>
        /// Performs 8.6 -> 8.8 upgrade on a Policy Template
        /// </summary>
        public void onUpgrade86TemplateTo88(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            Brisafen.AM.Template oldTemp = oldObject as Brisafen.AM.Template;
            Bravitor.AM.Template newTemp = newObject as Bravitor.AM.Template;
            // Saves the flag around the nested configuration handler, then upgrades the template's
            // own Rule the same way, and restores the saved value.
            bool bOldValue = UpgradedConfig;
            onUpgrade86To88(oldTemp.Configuration, newTemp.Configuration);
            Upgrade86RuleTo88(oldTemp.Rule, newTemp.Rule);
            UpgradedConfig = bOldValue;
        }

        /// <summary>
        /// Performs 8.8 -> 10.0 upgrade on a Universal Agent, Quick Update, or Universal Agent Update
        /// </summary>
        public void onUpgrade88To100(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            // Converts custom rule matching conditions and turns URL filter protocols into new
            // custom rules. It then copies the self-extracting ZIP setting, stamps revision level
            // 1000, and sets the flag last.
            Bravitor.AM.Configuration oldConfig = oldObject as Bravitor.AM.Configuration;
            Seldavo.AM.Configuration newConfig = newObject as Seldavo.AM.Configuration;
            newConfig.Info.RevisionLevel = 1000;

            foreach (Bravitor.AM.CustomRule oldRule in oldConfig.CustomRules)
            {
                Seldavo.AM.CustomRule newRule = newConfig.CustomRules.Item(oldRule.Name);

                Upgrade88CustomRuleTo100(oldRule, newRule);
            }

            // Protocols are converted only when URL filtering was enabled and at least one
            // protocol exists. A disabled filter creates no custom rules, whatever protocols it
            // lists.
            if (oldConfig.UrlFilterSettings.Enabled)
            {
                if (oldConfig.UrlFilterSettings.Protocols.Count > 0)
                    Upgrade88UrlFilteringToCustomRules100(oldConfig.UrlFilterSettings, newConfig);
            }

            // Copied explicitly between the default rule sets of the two generations.
            newConfig.DefaultRules.ExtractSelfExtractingZIPFiles = oldConfig.DefaultRules.ExtractSelfExtractingZIPFiles;

            UpgradedConfig = true;
        }

        /// <summary>
        /// Performs 8.8 -> 10.0 upgrade on a Policy Template
        /// </summary>
        public void onUpgrade88TemplateTo100(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            Bravitor.AM.Template oldTemp = oldObject as Bravitor.AM.Template;
            Seldavo.AM.Template newTemp = newObject as Seldavo.AM.Template;
            // This step sends only the template's Configuration through a handler. The flag is
            // saved and restored around that call.
            bool bOldValue = UpgradedConfig;
            onUpgrade88To100(oldTemp.Configuration, newTemp.Configuration);
            UpgradedConfig = bOldValue;
        }

        /// <summary>
        /// Replaces the new rule's MatchingCondition with the one CustomRuleUpgrader derives from
        /// the old rule.
        /// </summary>
        public void Upgrade88CustomRuleTo100(Bravitor.AM.CustomRule oldRule, Seldavo.AM.CustomRule newRule)
        {
            newRule.MatchingCondition = AM.ObjectModel.Extensions.CustomRuleUpgrader.UpgradeCustomRule(oldRule);
        }

        /// <summary>
        /// Creates one new custom rule per URL filter protocol, named after the protocol. Each rule
        /// also receives the filter-wide redirect flag and redirect URL through
        /// UrlFilterSettingsUpgrader.
        /// </summary>
        public void Upgrade88UrlFilteringToCustomRules100(Bravitor.AM.UrlFilter urlFiltering, Seldavo.AM.Configuration newConfiguration)
        {
            foreach (Bravitor.AM.UrlFilterProtocol oldProtocol in urlFiltering.Protocols)
            {
                // New creates the rule inside the map. Assigning a Name already used by another
                // custom rule raises AomMapClashingKeyException, which the catch below handles.
                Seldavo.AM.CustomRule newCustomRule = newConfiguration.CustomRules.New(/*bGenerateUniqueKeys*/true);
                try
                {
                    newCustomRule.Name = oldProtocol.Name;
                }
                catch (ValroTro.Aom.AomMapClashingKeyException)
                {
                    // On a name clash a hyphen and a new GUID string are appended, so a clashing
                    // "Mail" becomes "Mail-" followed by the 36-character GUID.
                    string name = oldProtocol.Name + "-" + Guid.NewGuid().ToString();
                    newCustomRule.Name = name;
                }
                finally
                {
                    // The finally block applies the protocol's settings whether or not the first
                    // name assignment clashed. If the fallback assignment also throws, this still
                    // runs before that exception propagates.
                    AM.ObjectModel.Extensions.UrlFilterSettingsUpgrader.Upgrade(oldProtocol, urlFiltering.RedirectToCustomUrl, urlFiltering.CustomRedirectionUrl, newCustomRule);
                }
            }
        }

        /// <summary>
        /// Performs 10.0(internal 1000-1001) -> 10.1 upgrade on a Universal Agent, Quick Update, or Universal Agent Update
        /// </summary>
        public void onUpgrade100To101(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            // Stamps the current revision level, installs self-elevation defaults, moves on-demand
            // settings onto the Everyone group rule, turns off JAR and PSH validation, and sets
            // the flag last.
            Seldavo.AM.Configuration oldConfig = oldObject as Seldavo.AM.Configuration;
            Configuration newConfig = newObject as Configuration;
            // CURRENT_CONFIG_REVISION_LEVEL, currently 1001, is the value this final step writes.
            newConfig.Info.RevisionLevel = CURRENT_CONFIG_REVISION_LEVEL;

            AM.ObjectModel.Extensions.SelfElevationDefaultSettings.Setup(newConfig); // We need to configure all of the self elevation default settings:
            Upgrade100OnDemandTo101(oldConfig, newConfig); // update on-demand settings to use new system.

            // Both are set to false regardless of what the old configuration held.
            newConfig.DefaultRules.ValidateJAR = false;
            newConfig.DefaultRules.ValidatePSH = false;

            UpgradedConfig = true;
        }

        /// <summary>
        /// Performs 10.0(internal 1000-1001) -> 10.1 upgrade on a Policy Template
        /// </summary>
        public void onUpgrade100TemplateTo101(ValroTro.Aom.AomObjectBase oldObject, ValroTro.Aom.AomObjectBase newObject)
        {
            Seldavo.AM.Template oldTemp = oldObject as Seldavo.AM.Template;
            Template newTemp = newObject as Template;
            // Saves the flag around the nested configuration handler and restores it afterwards.
            // Only the template's Configuration is processed here.
            bool bOldValue = UpgradedConfig;
            onUpgrade100To101(oldTemp.Configuration, newTemp.Configuration);
            UpgradedConfig = bOldValue;
        }

        /// <summary>
        /// Copies on-demand request options onto the group rule whose SID is the world SID. It does
        /// nothing when on-demand was disabled or when no such group rule exists. Each option can
        /// only switch the matching setting on; a false option leaves the group rule's existing
        /// value unchanged.
        /// </summary>
        public void Upgrade100OnDemandTo101(Seldavo.AM.Configuration oldConfig, Configuration newConfig)
        {
            //Now perform 8.8 functionality by configuring the "Apply to everyone" user rule:
            if (oldConfig.OnDemandConfigChangeSettings.OnDemandEnabled)
            {
                // The well-known world SID, whose Value is "S-1-1-0", identifies the Everyone
                // group. The domain argument is null because that SID needs no domain.
                System.Security.Principal.SecurityIdentifier worldSID = new System.Security.Principal.SecurityIdentifier(
                    System.Security.Principal.WellKnownSidType.WorldSid, null);
                GroupRule everyoneGroup = null;
                //Find the world sid group rule:
                foreach (GroupRule groupRule in newConfig.GroupRules.ArrayView)
                {
                    // An ordinal, case-sensitive comparison of SID strings. The first matching
                    // group rule in ArrayView order is used.
                    if (string.CompareOrdinal(groupRule.SID, worldSID.Value) == 0)
                    {
                        everyoneGroup = groupRule;
                        break;
                    }
                }
                // Without an Everyone group rule there is nowhere to put the settings, so none of
                // the options are copied.
                if (everyoneGroup == null)
                {
                    return;
                }
                //Configure that group rule:
                if (oldConfig.OnDemandConfigChangeSettings.EmailRequestsEnabled)
                {
                    // Email requests map to the same-named setting. In the following checks,
                    // emergency requests map to immediate requests, the access-denied link maps to
                    // AllowLinkFromAccessDenied, and the shell menu maps to the context menu item.
                    everyoneGroup.PolicyChangeRequestRuleSettings.EmailRequestsEnabled = true;
                }

                if (oldConfig.OnDemandConfigChangeSettings.EmergencyRequestsEnabled)
                {
                    everyoneGroup.PolicyChangeRequestRuleSettings.ImmediateRequestsEnabled = true;
                }

                if (oldConfig.OnDemandConfigChangeSettings.RequestMethods.AllowLinkFromAMDenied)
                {
                    everyoneGroup.PolicyChangeRequestRuleSettings.AllowLinkFromAccessDenied = true;
                }

                if (oldConfig.OnDemandConfigChangeSettings.RequestMethods.ShowDesktopIcon)
                {
                    everyoneGroup.PolicyChangeRequestRuleSettings.ShowDesktopIcon = true;
                }

                if (oldConfig.OnDemandConfigChangeSettings.RequestMethods.ShowShellMenu)
                {
                    everyoneGroup.PolicyChangeRequestRuleSettings.ShowContextMenuItem = true;
                }
            }
        }
    }
}
