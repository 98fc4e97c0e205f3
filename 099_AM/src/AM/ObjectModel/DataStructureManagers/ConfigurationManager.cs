/*
 * Builds Configuration objects for the branch-management layer: every ManufactureInstance overload
 * creates a Configuration, runs InitializeDataStructure on it and, for the XML overloads, then
 * parses the caller's XML into it. InitializeDataStructure wires a transaction Manager with two
 * reference resolvers, two pinned policies and one business-logic hook. It then builds a separate
 * default Configuration through DefaultConfigurationSetup and parses that object's XML into the
 * live one. DefaultConfigurationSetup fills in trusted owners, group rules, audit filters, an
 * archive folder, a process rule, a time window and engineering keys read from the registry, and
 * finishes with the self-elevation defaults. Initialization must come before the caller's parse,
 * and every overload keeps that order.
 */
using ValroTro.Aom.BranchManagement;
using ValroTro.Aom;
using Common.Auditing;
using Microsoft.Win32;
using System.Xml;

using ValroTro.Aom.Transactions;
namespace AM.ObjectModel.DataStructureManagers
{    
    public class ConfigurationManager : ValroTro.Aom.BranchManagement.IBranchManager
    {		  
	    /// <summary>
	    /// Explicit interface implementation, so these overloads can be reached only through an
	    /// IBranchManager reference; this one returns a Configuration holding just the transaction
	    /// setup and the defaults, with no caller XML.
	    /// </summary>
	    ValroTro.Aom.AomObjectBase ValroTro.Aom.BranchManagement.IBranchManager.ManufactureInstance()
	    {
		    Configuration configuration = Configuration.ManufactureInstance(); 
		    InitializeDataStructure(configuration); 
		    return configuration; 
	    }

	    /// <summary>
	    /// The validator result comes from parsing the caller's XML, which runs after
	    /// InitializeDataStructure; the parse of the default object's XML inside that method
	    /// produces its own result, which is not passed back here.
	    /// </summary>
	    ValroTro.Aom.AomObjectBase ValroTro.Aom.BranchManagement.IBranchManager.ManufactureInstance(string xml, out ValroTro.Aom.ValidatorResult validatorResult)
	    {
		    validatorResult = null; 
            Configuration configuration = Configuration.ManufactureInstance();
            InitializeDataStructure(configuration); 
            validatorResult = configuration.ParseXml(xml);
		    return configuration;
	    }

	    /// <summary>
	    /// Same sequence as the overload with an out parameter, but the validator result of the
	    /// caller's parse is kept in a local and dropped, so the caller cannot see parse problems
	    /// through this overload.
	    /// </summary>
	    ValroTro.Aom.AomObjectBase ValroTro.Aom.BranchManagement.IBranchManager.ManufactureInstance(string xml)
	    {
		    ValroTro.Aom.ValidatorResult validatorResult = null; 
            Configuration configuration = Configuration.ManufactureInstance();
            InitializeDataStructure(configuration); 
            validatorResult = configuration.ParseXml(xml); 
		    return configuration; 		
	    }

	    /// <summary>
	    /// The XmlTextReader is consumed by ParseXml after initialization, while the defaults are
	    /// still parsed from the default object's Xml string.
	    /// </summary>
	    ValroTro.Aom.AomObjectBase ValroTro.Aom.BranchManagement.IBranchManager.ManufactureInstance(System.Xml.XmlTextReader xmlReader, out ValroTro.Aom.ValidatorResult validatorResult)
	    {
		    validatorResult = null; 
            Configuration configuration = Configuration.ManufactureInstance();
            InitializeDataStructure(configuration); 
            validatorResult = configuration.ParseXml(xmlReader);
		    return configuration; 
	    }

        /// <summary>
        /// Expects a fresh Configuration with no caller data yet: it attaches the transaction
        /// manager, merges in the defaults and runs the business-rule pass. theObject is cast with
        /// as, and every caller in this class passes one made by Configuration.ManufactureInstance.
        /// </summary>
        protected void InitializeDataStructure(ValroTro.Aom.AomObjectBase theObject)
        {
            Configuration configuration = theObject as Configuration;

            #region Transaction Management
            Manager transactionManager = new Manager();

            ReferenceResolvers referenceResolvers = new ReferenceResolvers();
            // Each resolver pairs a resolver name with the object path whose items it resolves;
            // application-group references resolve against Configuration.ApplicationGroups.
            referenceResolvers["AM.ApplicationGroups.Resolver"] = new ReferenceResolverCollection("AM.ApplicationGroups.Resolver",
                "Configuration.ApplicationGroups");

            // The policy resolver is built as a separate local because its pinned items must be
            // added before it is registered by the Add call below.
            ReferenceResolverCollection referenceResolverCollection = new ReferenceResolverCollection("AM.URMPolicies.Resolver",
                "Configuration.URMPolicies");

            // The pinned policies are created in code rather than read from XML, and each gets a
            // built-in PolicyType; the two differ only in name suffix and type.
            URMPolicy urmPolicy1 = URMPolicy.ManufactureInstance();
            // The dictionary key below is the same literal as Name, so keep the two in step when
            // changing either one.
            urmPolicy1.Name = @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN";
            urmPolicy1.PolicyType = URMPolicyType.BuiltInElevateAdmin;
            referenceResolverCollection.PinnedItemDictionary[@"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMIN"] = urmPolicy1;

            URMPolicy urmPolicy2 = URMPolicy.ManufactureInstance();
            urmPolicy2.Name = @"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMINRESTRICT";
            urmPolicy2.PolicyType = URMPolicyType.BuiltInRestrictAdmin;
            referenceResolverCollection.PinnedItemDictionary[@"516A5D5B-685C-49C3-A4FC-3A54BF6CC392\BUILTINADMINRESTRICT"] = urmPolicy2;

            referenceResolvers.Add("AM.URMPolicies.Resolver", referenceResolverCollection);

            System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic> onExecuteBusinessLogicDictionary = new System.Collections.Generic.Dictionary<string, Manager.onExecuteBusinessLogic>();
            // The key matches the root name passed to Initialize below.
            onExecuteBusinessLogicDictionary["Configuration"] = new Manager.onExecuteBusinessLogic(Validate_Configuration);

            // Binds the manager to theObject under the root name "Configuration", together with
            // the hook dictionary and the resolvers built above.
            transactionManager.Initialize("Configuration", theObject,
                onExecuteBusinessLogicDictionary,
                referenceResolvers, null, null);
            #endregion

            #region Default Values
            // The default object comes straight from Configuration.ManufactureInstance rather than
            // through this manager, so building it does not re-enter InitializeDataStructure.
            Configuration configurationDefault = Configuration.ManufactureInstance();
            DefaultConfigurationSetup(configurationDefault);
            // Defaults are merged into the live object by parsing the default object's XML, so
            // they pass through the transaction manager set up above rather than being assigned
            // directly. On the XML overloads this runs before the caller's XML is parsed, so the
            // caller's values win over the defaults.
            configuration.ParseXml(configurationDefault.Xml);
            #endregion

            #region Business Logic 
            // Runs the business-rule pass through configuration.TransactionManager once the
            // defaults are in the object.
            BusinessRuleViolations businessRuleViolations = configuration.TransactionManager.DetermineBusinessRuleViolations();
            #endregion
        }

        protected void Configuration_Precommitting_Handler(Manager transactionManager, string path, Record transactionRecord)
        {
        }

        /// <summary>
        /// Registered as the business-logic hook for the "Configuration" path; it receives the
        /// manager, the path and the violation collection, and its empty body adds nothing to that
        /// collection.
        /// </summary>
        protected void Validate_Configuration(Manager transactionManager, string path, BusinessRuleViolations violations)
        {
        }

	    /// <summary>
	    /// Fills a blank Configuration with the default content that InitializeDataStructure then
	    /// parses into the live object. Order matters where later steps reuse earlier values: the
	    /// Administrators group rule reuses the account and SID looked up for the trusted owner.
	    /// </summary>
	    protected void DefaultConfigurationSetup(ValroTro.Aom.AomObjectBase theObject)
	    {
            Configuration configuration = theObject as Configuration;
            // Stamps the defaults with the current revision level taken from Application.
            configuration.Info.RevisionLevel = Application.CURRENT_CONFIG_REVISION_LEVEL;

            // Create LocalSystem rule
            System.Security.Principal.SecurityIdentifier localSystemSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalSystemSid, null);
            // Translate maps the well-known SID to the local account name, which depends on the
            // machine's language; DisplayName takes that name, while SID keeps the
            // language-independent string form.
            System.Security.Principal.NTAccount localSystemNTAccount = localSystemSID.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;

            // Owners go into DefaultRules.TrustedOwners in the order built here: LocalSystem,
            // Local Service, Administrators, the computer's Administrator account, then
            // TrustedInstaller.
            TrustedOwner localSystemTrustedOwner = TrustedOwner.ManufactureInstance();
            localSystemTrustedOwner.DisplayName = localSystemNTAccount.Value;
            localSystemTrustedOwner.SID = localSystemSID.Value;
            configuration.DefaultRules.TrustedOwners.Add(localSystemTrustedOwner);

            // Create Local Service rule
            System.Security.Principal.SecurityIdentifier localServiceSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.LocalServiceSid, null);
            System.Security.Principal.NTAccount localServiceNTAccount = localServiceSID.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;

            TrustedOwner localServiceTrustedOwner = TrustedOwner.ManufactureInstance();
            localServiceTrustedOwner.DisplayName = localServiceNTAccount.Value;
            localServiceTrustedOwner.SID = localServiceSID.Value;
            configuration.DefaultRules.TrustedOwners.Add(localServiceTrustedOwner);

            // Create BUILTIN\Administrators Trusted Owner
            System.Security.Principal.SecurityIdentifier builtinAdministratorsSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.BuiltinAdministratorsSid, null);
            System.Security.Principal.NTAccount builtinAdministratorsNTAccount = builtinAdministratorsSID.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;

            TrustedOwner builtinAdministratorsTrustedOwner = TrustedOwner.ManufactureInstance();
            builtinAdministratorsTrustedOwner.DisplayName = builtinAdministratorsNTAccount.Value;
            builtinAdministratorsTrustedOwner.SID = builtinAdministratorsSID.Value;
            configuration.DefaultRules.TrustedOwners.Add(builtinAdministratorsTrustedOwner);

            // Create Computer Local Administrator Trusted Owner                    
            TrustedOwner computerAdministratorTrustedOwner = TrustedOwner.ManufactureInstance();
            // Unlike the owners above, this one is not looked up: the %COMPUTERNAME% token is
            // stored literally and no SID is derived for it.
            computerAdministratorTrustedOwner.DisplayName = @"%COMPUTERNAME%" + @"\Administrator";
            computerAdministratorTrustedOwner.SID = "";
            configuration.DefaultRules.TrustedOwners.Add(computerAdministratorTrustedOwner);

            // Create NT SERVICE\TrustedInstaller Trusted Owner
            TrustedOwner ntServiceTrustedInstallerTrustedOwner = TrustedOwner.ManufactureInstance();
            ntServiceTrustedInstallerTrustedOwner.DisplayName = @"NT SERVICE\TrustedInstaller";
            // This SID is written as a literal rather than produced by SecurityIdentifier, so
            // nothing here checks it against DisplayName.
            ntServiceTrustedInstallerTrustedOwner.SID = "S-1-5-80-956008885-3418522649-1831038044-1853292631-2271478464";
            configuration.DefaultRules.TrustedOwners.Add(ntServiceTrustedInstallerTrustedOwner);

            // Create Local Administrator Group Rule
            GroupRule localAdministratorGroupRule = GroupRule.ManufactureInstance();
            if (localAdministratorGroupRule != null)
            {
                // Reuses the Administrators account name and SID resolved for the trusted owner
                // above, so this block must stay after that lookup.
                localAdministratorGroupRule.Name = builtinAdministratorsNTAccount.Value;
                localAdministratorGroupRule.DisplayName = builtinAdministratorsNTAccount.Value;
                localAdministratorGroupRule.SID = builtinAdministratorsSID.Value;
                // Only this group rule sets SecurityLevel; the Everyone rule keeps whatever level
                // GroupRule.ManufactureInstance gives it.
                localAdministratorGroupRule.SecurityLevel = SecurityLevel.Unrestricted;
                configuration.GroupRules.Add(localAdministratorGroupRule);
            }

            // Create Everyone Group Rule
            System.Security.Principal.SecurityIdentifier everyoneSID = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            System.Security.Principal.NTAccount everyoneNTAccount = everyoneSID.Translate(typeof(System.Security.Principal.NTAccount)) as System.Security.Principal.NTAccount;

            GroupRule everyoneGroupRule = GroupRule.ManufactureInstance();
            // Everyone is resolved the same way, from WorldSid; its accessible folders are
            // attached to this rule object after the rule is already in GroupRules.
            everyoneGroupRule.Name = everyoneNTAccount.Value;
            everyoneGroupRule.DisplayName = everyoneNTAccount.Value;
            everyoneGroupRule.SID = everyoneSID.Value;
            configuration.GroupRules.Add(everyoneGroupRule);
            
            // Six recursive folders are granted to Everyone: three directories, each under both
            // %ProgramFiles% and %ProgramFiles(x86)%, with the paths keeping their environment
            // tokens unexpanded.
            Folder cyviviaFolder1 = Folder.ManufactureInstance();
            cyviviaFolder1.Path = @"%ProgramFiles%\Quamenia";
            cyviviaFolder1.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(cyviviaFolder1);

            Folder cyviviaFolder2 = Folder.ManufactureInstance();
            cyviviaFolder2.Path = @"%ProgramFiles(x86)%\Quamenia";
            cyviviaFolder2.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(cyviviaFolder2);
            
            Folder cyviviaFolder3 = Folder.ManufactureInstance();
            cyviviaFolder3.Path = @"%ProgramFiles%\LANDESK";
            cyviviaFolder3.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(cyviviaFolder3);

            Folder cyviviaFolder4 = Folder.ManufactureInstance();
            cyviviaFolder4.Path = @"%ProgramFiles(x86)%\LANDESK";
            cyviviaFolder4.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(cyviviaFolder4);
            
            Folder valroTroFolder1 = Folder.ManufactureInstance();
            valroTroFolder1.Path = @"%ProgramFiles%\ValroTro";
            valroTroFolder1.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(valroTroFolder1);

            Folder valroTroFolder2 = Folder.ManufactureInstance();
            valroTroFolder2.Path = @"%ProgramFiles(x86)%\ValroTro";
            valroTroFolder2.Recursive = true;
            everyoneGroupRule.AccessibleFolders.Add(valroTroFolder2);

            // Define the default audit Event Filter data
            AuditEventFilter fileTypeAll = AuditEventFilter.ManufactureInstance();
            fileTypeAll.File = "*.*";
            fileTypeAll.Events = "9000;9004;9005;9006";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeAll);

            // Each extension gets its own AuditEventFilter instance, added to Files in this order;
            // a new extension needs another instance with both File and Events set.
            AuditEventFilter fileTypeDLL = AuditEventFilter.ManufactureInstance();
            fileTypeDLL.File = "*.dll";
            fileTypeDLL.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeDLL);

            AuditEventFilter fileTypeEXE = AuditEventFilter.ManufactureInstance();
            fileTypeEXE.File = "*.exe";
            fileTypeEXE.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeEXE);

            AuditEventFilter fileTypeBAT = AuditEventFilter.ManufactureInstance();
            fileTypeBAT.File = "*.bat";
            fileTypeBAT.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeBAT);

            AuditEventFilter fileTypeCMD = AuditEventFilter.ManufactureInstance();
            fileTypeCMD.File = "*.cmd";
            fileTypeCMD.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeCMD);

            AuditEventFilter fileTypeWSH = AuditEventFilter.ManufactureInstance();
            fileTypeWSH.File = "*.wsh";
            fileTypeWSH.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeWSH);

            AuditEventFilter fileTypeCSH = AuditEventFilter.ManufactureInstance();
            fileTypeCSH.File = "*.csh";
            fileTypeCSH.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeCSH);

            AuditEventFilter fileTypeSCR = AuditEventFilter.ManufactureInstance();
            fileTypeSCR.File = "*.scr";
            fileTypeSCR.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeSCR);

            AuditEventFilter fileTypeOCX = AuditEventFilter.ManufactureInstance();
            fileTypeOCX.File = "*.ocx";
            fileTypeOCX.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeOCX);

            AuditEventFilter fileTypeMSI = AuditEventFilter.ManufactureInstance();
            fileTypeMSI.File = "*.msi";
            fileTypeMSI.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeMSI);

            AuditEventFilter fileTypeMSP = AuditEventFilter.ManufactureInstance();
            fileTypeMSP.File = "*.msp";
            fileTypeMSP.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeMSP);

            AuditEventFilter fileTypeREG = AuditEventFilter.ManufactureInstance();
            fileTypeREG.File = "*.reg";
            fileTypeREG.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeREG);

            AuditEventFilter fileTypeDRV = AuditEventFilter.ManufactureInstance();
            fileTypeDRV.File = "*.drv";
            fileTypeDRV.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeDRV);

            AuditEventFilter fileTypeSYS = AuditEventFilter.ManufactureInstance();
            fileTypeSYS.File = "*.sys";
            fileTypeSYS.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeSYS);

            AuditEventFilter fileTypeVBS = AuditEventFilter.ManufactureInstance();
            fileTypeVBS.File = "*.vbs";
            fileTypeVBS.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeVBS);

            AuditEventFilter fileTypeVBE = AuditEventFilter.ManufactureInstance();
            fileTypeVBE.File = "*.vbe";
            fileTypeVBE.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeVBE);

            AuditEventFilter fileTypeWSF = AuditEventFilter.ManufactureInstance();
            fileTypeWSF.File = "*.wsf";
            fileTypeWSF.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeWSF);

            AuditEventFilter fileTypeCOM = AuditEventFilter.ManufactureInstance();
            fileTypeCOM.File = "*.com";
            fileTypeCOM.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeCOM);

            AuditEventFilter fileTypeMANIFEST = AuditEventFilter.ManufactureInstance();
            fileTypeMANIFEST.File = "*.manifest";
            fileTypeMANIFEST.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeMANIFEST);

            AuditEventFilter fileTypeCONFIG = AuditEventFilter.ManufactureInstance();
            fileTypeCONFIG.File = "*.config";
            fileTypeCONFIG.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeCONFIG);

            AuditEventFilter fileTypeRLL = AuditEventFilter.ManufactureInstance();
            fileTypeRLL.File = "*.rll";
            fileTypeRLL.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeRLL);

            AuditEventFilter fileTypePIF = AuditEventFilter.ManufactureInstance();
            fileTypePIF.File = "*.pif";
            fileTypePIF.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypePIF);

            AuditEventFilter fileTypeX32 = AuditEventFilter.ManufactureInstance();
            fileTypeX32.File = "*.x32";
            fileTypeX32.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeX32);

            AuditEventFilter fileTypeIME = AuditEventFilter.ManufactureInstance();
            fileTypeIME.File = "*.ime";
            fileTypeIME.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeIME);

            AuditEventFilter fileTypePS1 = AuditEventFilter.ManufactureInstance();
            fileTypePS1.File = "*.ps1";
            fileTypePS1.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypePS1);

            AuditEventFilter fileTypeMSC = AuditEventFilter.ManufactureInstance();
            fileTypeMSC.File = "*.msc";
            fileTypeMSC.Events = "9002;9003";
            configuration.AuditEventFilteringSettings.Files.Add(fileTypeMSC);

            // Define the default archive folders
            ArchiveFolder folder1 = ArchiveFolder.ManufactureInstance();
            // The path keeps %SystemDrive% and %UserName% as tokens rather than expanding them
            // here.
            folder1.Path = @"%SystemDrive%\ValroTroLogs\ApplicationManager\%UserName%";
            configuration.ArchivingSettings.ArchiveFolders.Add(folder1);

            // Define the default application rules
            #region Windows Installer
            ProcessRule windowsInstallerApp = configuration.ProcessRules.New(true);
            windowsInstallerApp.Name = "Windows Installer";

            File applicationProcessItem1 = File.ManufactureInstance();
            applicationProcessItem1.Path = @"%SystemRoot%\system32\msiexec.exe";
            string filePath1 = applicationProcessItem1.Path;
            // Only the local copy is expanded, for the existence check and the version lookup,
            // while Path keeps its %SystemRoot% form; when the file is absent, Description stays
            // unset.
            filePath1 = System.Environment.ExpandEnvironmentVariables(filePath1);
            if (System.IO.File.Exists(filePath1))
            {
                // FileDescription is read from the file's version resource.
                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath1);
                applicationProcessItem1.Description = versionInfo.FileDescription;
            }            
            windowsInstallerApp.FileProcessItems.Add(applicationProcessItem1);

            File applicationProcessItem2 = File.ManufactureInstance();
            // Second msiexec location, handled the same way as the first.
            applicationProcessItem2.Path = @"%SystemRoot%\syswow64\msiexec.exe";
            string filePath2 = applicationProcessItem2.Path;
            filePath2 = System.Environment.ExpandEnvironmentVariables(filePath2);
            if (System.IO.File.Exists(filePath2))
            {
                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath2);
                applicationProcessItem2.Description = versionInfo.FileDescription;
            }
            windowsInstallerApp.FileProcessItems.Add(applicationProcessItem2);

            // Wildcard patterns with trusted-ownership checking turned off; they go into the
            // rule's AccessibleFiles below, not into FileProcessItems.
            File allEXEFiles = File.ManufactureInstance();
            allEXEFiles.Path = @"*.exe";
            allEXEFiles.TrustedOwnershipChecking = false;

            File allDLLFiles = File.ManufactureInstance();
            allDLLFiles.Path = @"*.dll";
            allDLLFiles.TrustedOwnershipChecking = false;

            File allTMPFiles = File.ManufactureInstance();
            allTMPFiles.Path = @"*.tmp";
            allTMPFiles.TrustedOwnershipChecking = false;

            windowsInstallerApp.AccessibleFiles.Add(allEXEFiles);
            windowsInstallerApp.AccessibleFiles.Add(allDLLFiles);
            windowsInstallerApp.AccessibleFiles.Add(allTMPFiles);
            #endregion

            // Set the PDM configuration to the correct settings
            System.DateTime dtPDM = System.DateTime.Now;
            // The end time is seven days after the local time at setup, converted to UTC; for
            // example, on a machine at UTC+02:00, local 12:00 becomes 10:00 UTC seven days later.
            dtPDM = dtPDM.AddDays(7);
            configuration.PDMConfiguration.EndDateTime = dtPDM.ToUniversalTime();

            // Set the Engineering Parameters
            try
            {
                // Clear any existing Engineering Key settings.
                if (configuration.EngineeringKeys.Count > 0)
                {
                    // Clearing first makes the registry the only source of engineering keys, so
                    // running this on an object that already holds keys leaves neither duplicates
                    // nor stale entries.
                    configuration.EngineeringKeys.Clear();
                }

                // Read the config from the registry
                RegistryKey engineeringKeys = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ValroTro Technologies\Application Manager\Engineering", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.ExecuteKey);
                if (engineeringKeys != null)
                {
                    string[] valueNames = engineeringKeys.GetValueNames();
                    foreach (string valueName in valueNames)
                    {
                        // Each value's data is stored in its ToString form, so a DWORD value of 1
                        // becomes "1"; any exception in this block lands in the empty catch, which
                        // stops reading but keeps the keys already added.
                        string valueData = engineeringKeys.GetValue(valueName).ToString();
                        EngineeringKey engKey = EngineeringKey.ManufactureInstance();
                        engKey.Name = valueName;
                        engKey.Value = valueData;
                        configuration.EngineeringKeys.Add(engKey);
                    }
                    engineeringKeys.Close();
                }
            }
            catch (System.Exception)
            {
            }

            // Runs after the try block, so the self-elevation defaults are applied even when
            // reading the engineering keys fails.
            Extensions.SelfElevationDefaultSettings.Setup(configuration);
	    }
    }
}
