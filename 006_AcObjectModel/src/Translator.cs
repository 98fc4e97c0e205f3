/*
 * Converts a Configuration object into an AM.ObjectModel.Application. Validation runs first, then
 * a new Application is seeded with default auditing settings, global settings are copied across,
 * and rule item collections and rule sets become application groups and user, group, scripted,
 * device and process rules. Control flows from TranslateInternal through TranslateConfiguration
 * into one Translate method per section, and every rule kind passes through TranslateRuleSetBase
 * to fill the executable, privilege and browser parts of its AM.Rule. Small builders such as
 * TranslateFileBase, TranslateFolderBase, TranslateFileHashBase, TranslateDriveBase and
 * TranslateMetadata each create one output item and are reused by allow, deny, privilege,
 * self-elevation, process and collection items. The class keeps no instance state. Most mappings
 * raise ApplicationException on an unexpected enum value or subtype, and nothing here catches it,
 * so one bad item ends the whole translation.
 */
using System;
using System.Collections.Generic;
using AM.ObjectModel.DataStructureManagers;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ParseLibrary.Utilities;
using X509VerificationFlags = System.Security.Cryptography.X509Certificates.X509VerificationFlags;

namespace AcObjectModel
{
    /// <summary>
    ///     Translator handles the translation of an Application Control Configuration into
    ///     an application manager compatible form, and performs validation checks on the source data.
    /// </summary>
    internal class Translator
    {
        /// <summary>
        /// Policy name written verbatim into URMPolicyReference.Policy when a rule item asks for
        /// Privilege.Elevate. Changing it changes which policy every elevated file, folder, hash
        /// and collection reference points to in the output.
        /// </summary>
        private const string URMBuiltInAdminElevatePolicyName =
            "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMIN";

        /// <summary>
        /// Counterpart used for Privilege.Restrict. Only TranslateURMPolicyReference reads these
        /// two names; system controls and applets express the same choice through
        /// AM.ControlPanelURMPolicy instead.
        /// </summary>
        private const string URMBuiltInAdminRestrictPolicyName =
            "516A5D5B-685C-49C3-A4FC-3A54BF6CC392\\BUILTINADMINRESTRICT";


        /// <summary>
        /// Separator between event numbers in an audit event filter string. TranslateEventSettings
        /// appends it after each number and then trims the trailing one, so a file raising 9000 and
        /// 9015 ends up with "9000;9015".
        /// </summary>
        private const string EventDelimiter = ";";

        /// <summary>
        /// Event numbers emitted into the auditing output. The explicit values are written as
        /// integers both to Auditing.EventsToRaise and into filter strings, so renumbering a member
        /// changes the produced configuration; the gaps between values are kept exactly as
        /// assigned.
        /// </summary>
        internal enum AppControlEventId
        {
            DeniedExecution = 9000,
            AllowedExecution = 9001,
            OverwriteChangedOwner = 9002,
            RenameChangedOwner = 9003,
            ApplicationLimitDenial = 9004,
            TimeLimitDenial = 9005,
            SelfAuthorization = 9006,
            SelfAuthorizedAllow = 9007,
            ScriptedRuleTimeout = 9009,
            ScriptedRuleFail = 9010,
            ScriptedRuleSuccess = 9011,
            ApplicationStarted = 9015,
            UnableToChangeOwnership = 9016,
            ApplicationTermination = 9017,
            ApplicationUserPrivilegesChanged = 9018,
            SelfElevationAllowed = 9023,
            UrlRedirection = 9024,
            ApplicationElevated = 9030,
            ServiceStartOrStop = 9055,
            UntrustedFileWithMetadataMatch = 9056,
            NotLicensed = 9099
        }

        /// <summary>
        /// Entry point that needs no instance: it builds a throwaway Translator and returns both
        /// the application and the validator's warnings.
        /// </summary>
        internal static TranslateResult StaticTranslate(Configuration config)
        {
            var translator = new Translator();

            return translator.TranslateInternal(config);
        }

        /// <summary>
        /// Runs the same translation as StaticTranslate but returns only the application, so any
        /// validation warnings are dropped.
        /// </summary>
        internal AM.ObjectModel.Application Translate(Configuration config)
        {
            return TranslateInternal(config).AmApp;
        }

        /// <summary>
        /// Validation, creation and population happen in that order on every call, and a new
        /// Application is built each time, so separate calls do not write into the same output
        /// object.
        /// </summary>
        internal TranslateResult TranslateInternal(Configuration config)
        {
            // Validation runs before anything is built. Its warnings come back through the out
            // parameter and are returned inside the TranslateResult together with the application.
            new Validator().ValidateConfiguration(config, out var outWarnings);

            var app = CreateApplication();

            TranslateConfiguration(config, app);

            return new TranslateResult(app, outWarnings);
        }

        /// <summary>
        /// Starts from a new Application whose auditing section is loaded from the XML of a default
        /// auditing configuration manufactured by AuditingConfigurationManager.
        /// TranslateEventSettings later clears EventsToRaise and overwrites the central-sending and
        /// anonymisation flags, while other parsed values stay as loaded.
        /// </summary>
        private AM.ObjectModel.Application CreateApplication()
        {
            var app = new AM.ObjectModel.Application();

            ValroTro.Aom.BranchManagement.IBranchManager managerStore = new AuditingConfigurationManager();
            // ManufactureInstance is reached through the branch manager interface, so its result
            // is cast to the auditing Configuration to get at its Xml.
            var auditingSettings = (Common.Auditing.Configuration)managerStore.ManufactureInstance();
            app.Auditing.ParseXml(auditingSettings.Xml);

            return app;
        }

        /// <summary>
        /// Global settings are copied first, then rule item collections become application groups,
        /// and rule sets are translated last. Rule sets refer to collections only by name, writing
        /// that name into ApplicationGroupReference.Group, so groups and their references are
        /// produced separately.
        /// </summary>
        private void TranslateConfiguration(Configuration config, AM.ObjectModel.Application amApp)
        {
            amApp.Configuration.Info.Notes = config.Notes;

            TranslateConfigurationSettings(config, amApp);
            TranslateExecutableControlSettings(config, amApp);
            TranslatePrivilegeManagementSettings(config, amApp);
            TranslateEventSettings(config, amApp);
            TranslateMessageSettings(config, amApp);

            // Each collection's Name becomes ApplicationGroup.Path here, the same string that
            // TranslateRuleItemCollectionReferenceBase writes into Path and Group of references
            // made from rule sets.
            TranslateRuleItemCollections(config, amApp);
            TranslateRuleSets(config, amApp);
        }

        /// <summary>
        /// Dispatches each rule set on its runtime type to the matching TranslateRuleSet overload,
        /// keeping the configuration's order within each output list.
        /// </summary>
        private void TranslateRuleSets(Configuration config, AM.ObjectModel.Application amApp)
        {
            // The group and process rules are emptied before any rule set is added, so only group
            // and process rules from this configuration end up in the output.
            amApp.Configuration.GroupRules.Clear();
            amApp.Configuration.ProcessRules.Clear();
            foreach (var ruleSet in config.RuleSets)
            {
                switch (ruleSet)
                {
                    case UserRuleSet rs:
                        TranslateRuleSet(rs, amApp);
                        break;
                    case GroupRuleSet rs:
                        TranslateRuleSet(rs, amApp);
                        break;
                    case ScriptedRuleSet rs:
                        TranslateRuleSet(rs, amApp);
                        break;
                    case DeviceRuleSet rs:
                        TranslateRuleSet(rs, amApp);
                        break;
                    case ProcessRuleSet rs:
                        TranslateRuleSet(rs, amApp);
                        break;
                    default:
                        // Any RuleSet subtype without a case here aborts the translation, and the
                        // message names the unexpected type.
                        throw new ApplicationException($"Unexpected rule set type '{ruleSet.GetType()}'");
                }
            }
        }

        /// <summary>
        /// Shared part of every rule kind. Executable control, privilege management and browser
        /// control each write to separate collections of the same AM.Rule, so the three steps do
        /// not overwrite one another.
        /// </summary>
        private void TranslateRuleSetBase(RuleSet ruleSet, AM.Rule amRule)
        {
            TranslateExecutableControl(ruleSet, amRule);
            TranslatePrivilegeManagement(ruleSet, amRule);
            TranslateBrowserControl(ruleSet, amRule);
        }

        /// <summary>
        /// Allowed, denied and redirected URLs all go into the single URLRedirectionURLs
        /// dictionary, in that order; the entry's Action and redirect fields are what tell them
        /// apart.
        /// </summary>
        private void TranslateBrowserControl(RuleSet ruleSet, AM.Rule amRule)
        {
            var browserControl = ruleSet.BrowserControl;
            browserControl.AllowedUrls.ForEach(x => TranslateAllowedUrls(x, amRule.URLRedirectionURLs));
            browserControl.DeniedUrls.ForEach(x => TranslateDeniedUrls(x, amRule.URLRedirectionURLs));
            browserControl.RedirectedUrls.ForEach(x => TranslateRedirectUrls(x, amRule.URLRedirectionURLs));
        }

        /// <summary>
        /// Redirected URL: Action is Redirect with RedirectToCustomUrl set, and the target is
        /// copied from RedirectionUrl.
        /// </summary>
        private void TranslateRedirectUrls(RedirectedUrl x, AM.URLRedirectionDictionary amRule)
        {
            var amUrlRedirection = AM.URLRedirectionItem.ManufactureInstance();
            amUrlRedirection.Path = x.Url;
            amUrlRedirection.Description = x.Notes;
            amUrlRedirection.UseRegularExpression = x.UrlUseRegularExpression;
            amUrlRedirection.Action = AM.URLRedirectionAction.Redirect;
            amUrlRedirection.RedirectToCustomUrl = true;
            amUrlRedirection.CustomRedirectionUrl = x.RedirectionUrl;
            amRule.Add(amUrlRedirection);
        }

        /// <summary>
        /// Denied URL uses the same Redirect action as a redirected one, but with
        /// RedirectToCustomUrl off and an empty custom URL; that pairing is how a denial is
        /// expressed in the output.
        /// </summary>
        private void TranslateDeniedUrls(DeniedUrl x, AM.URLRedirectionDictionary amRule)
        {
            var amUrlRedirection = AM.URLRedirectionItem.ManufactureInstance();
            amUrlRedirection.Path = x.Url;
            amUrlRedirection.Description = x.Notes;
            amUrlRedirection.UseRegularExpression = x.UrlUseRegularExpression;
            amUrlRedirection.Action = AM.URLRedirectionAction.Redirect;
            amUrlRedirection.RedirectToCustomUrl = false;
            amUrlRedirection.CustomRedirectionUrl = String.Empty;
            amRule.Add(amUrlRedirection);
        }

        /// <summary>
        /// Allowed URL: Action is Allow, and the redirect fields keep whatever values
        /// ManufactureInstance gave them.
        /// </summary>
        private void TranslateAllowedUrls(AllowedUrl x, AM.URLRedirectionDictionary amRule)
        {
            var amUrlRedirection = AM.URLRedirectionItem.ManufactureInstance();
            amUrlRedirection.Path = x.Url;
            amUrlRedirection.Description = x.Notes;
            amUrlRedirection.UseRegularExpression = x.UrlUseRegularExpression;
            amUrlRedirection.Action = AM.URLRedirectionAction.Allow;
            amRule.Add(amUrlRedirection);
        }

        /// <summary>
        /// Fills the user-rights and self-elevation parts of the rule. Each privileged item list is
        /// translated into its own UserRightsRules collection, in the order written here.
        /// </summary>
        private void TranslatePrivilegeManagement(RuleSet ruleSet, AM.Rule amRule)
        {
            var privilegeManagement = ruleSet.PrivilegeManagement;
            // Files, folders, hashes and collection references share the URMRuleItemPolicy shape
            // with a named policy reference, while applets use URMRuleItem and the system controls
            // further down use their own control types.
            privilegeManagement.PrivilegedFiles.ForEach(x => TranslatePrivilegedFile(x, amRule.UserRightsRules.URMFiles));
            privilegeManagement.PrivilegedFolders.ForEach(x =>
                TranslatePrivilegedFolder(x, amRule.UserRightsRules.URMFolders));
            privilegeManagement.PrivilegedFileHashes.ForEach(x =>
                TranslatePrivilegedFileHash(x, amRule.UserRightsRules.URMSignatures));
            privilegeManagement.PrivilegedRuleItemCollectionReferences.ForEach(x =>
                TranslatePrivilegedRuleItemCollectionReference(x, amRule.UserRightsRules.URMApplicationGroups));
            privilegeManagement.PrivilegedComponents.ForEach(x =>
                TranslatePrivilegedComponent(x, amRule.UserRightsRules.URMWellKnownControlPanelApplets));

            // A missing SelfElevation block switches self-elevation off for this rule. When it is
            // present, its settings turn self-elevation on, and its files, folders, hashes and
            // collection references are added.
            if (privilegeManagement.SelfElevation != null)
            {
                TranslateSelfElevationSettings(privilegeManagement.SelfElevation, amRule.SelfElevationRules);
                privilegeManagement.SelfElevation.Files.ForEach(x =>
                    TranslateSelfElevationFile(x, amRule.SelfElevationRules.SelfElevationFiles));
                privilegeManagement.SelfElevation.Folders.ForEach(x =>
                    TranslateSelfElevationFolder(x, amRule.SelfElevationRules.SelfElevationFolders));
                privilegeManagement.SelfElevation.FileHashes.ForEach(x =>
                    TranslateSelfElevationFileHash(x, amRule.SelfElevationRules.SelfElevationSignatures));
                privilegeManagement.SelfElevation.RuleItemCollectionReferences.ForEach(x =>
                    TranslateSelfElevationRuleItemCollectionReference(x,
                        amRule.SelfElevationRules.SelfElevationGroups));
            }
            else
            {
                amRule.SelfElevationRules.SelfElevationEnabled = false;
            }

            // Event log, service, uninstall and process termination items all take their policy
            // from ToAmControlPanelUrmPolicy and land in SystemControlDictionary collections.
            privilegeManagement.PrivilegedEventLogs.ForEach(x =>
                TranslatePrivilegedEventLog(x, amRule.UserRightsRules.URMEventlogControls));
            privilegeManagement.PrivilegedServices.ForEach(x =>
                TranslatePrivilegedService(x, amRule.UserRightsRules.URMServiceControls));
            privilegeManagement.PrivilegedUninstalls.ForEach(x =>
                TranslatePrivilegedUninstall(x, amRule.UserRightsRules.URMUninstallControls));
            privilegeManagement.PrivilegedProcessTerminationByFiles.ForEach(x =>
                TranslatePrivilegedTerminationFile(x, amRule.UserRightsRules.URMProcessTerminationFiles));
            privilegeManagement.PrivilegedProcessTerminationByFolders.ForEach(x =>
                TranslatePrivilegedTerminationFolder(x, amRule.UserRightsRules.URMProcessTerminationFolders));
        }

        /// <summary>
        /// Always enables self-elevation, then copies the options. ApplyToOpenSave is the inverse
        /// of ApplyToCommonDialogs, so ApplyToCommonDialogs = true gives ApplyToOpenSave = false.
        /// </summary>
        private void TranslateSelfElevationSettings(SelfElevation se, AM.SelfElevationRules amSelfElevation)
        {
            amSelfElevation.SelfElevationEnabled = true;
            amSelfElevation.ApplyToChildProcesses = se.ApplyToChildProcesses;
            amSelfElevation.ApplyToOpenSave = !se.ApplyToCommonDialogs;
            amSelfElevation.ChangeOwnershipToAdmin = se.InstallAsTrustedOwner;
            amSelfElevation.MakeAccessible = se.MakeAllowed;
            amSelfElevation.TrustedOwnershipChecking = se.AllowEvenIfNotOwnedByTrustedOwner;
            amSelfElevation.HideRunAs = se.HideRunAsAdministratorWindowsMenu;

            // Only ElevatedProcesses maps to AllowAllExcept. Every other FilterMode value,
            // including one not named in the enum, falls to DenyAllExcept instead of throwing.
            if (se.FilterMode == SelfElevationAppliesTo.ElevatedProcesses)
            {
                amSelfElevation.Filtermode = AM.SelfElevationFilterMode.AllowAllExcept;
            }
            else
            {
                amSelfElevation.Filtermode = AM.SelfElevationFilterMode.DenyAllExcept;
            }
        }

        /// <summary>
        /// Privilege on a whole rule item collection. The key is the collection name plus a new
        /// Guid, so "Tools" becomes "Tools &lt;new guid&gt;", and two references to the same
        /// collection in one rule still get distinct keys.
        /// </summary>
        private void TranslatePrivilegedRuleItemCollectionReference(PrivilegedRuleItemCollectionReference x,
            AM.URMRuleItemPolicyDictionary amRule)
        {
            var id = Guid.NewGuid();

            var amUrmRuleItemPolicy = AM.URMRuleItemPolicy.ManufactureInstance();
            amUrmRuleItemPolicy.KeyPath = $"{x.Name} {id}";

            amUrmRuleItemPolicy.ApplyToChildProcesses = x.ApplicationPrivilege.ApplyToChildProcesses;
            amUrmRuleItemPolicy.ApplyToOpenSave = !x.ApplicationPrivilege.ApplyToCommonDialogs;
            amUrmRuleItemPolicy.ChangeOwnershipToAdmin = x.ApplicationPrivilege.InstallAsTrustedOwner;
            amUrmRuleItemPolicy.MakeAccessible = x.ApplicationPrivilege.MakeAllowed;
            amUrmRuleItemPolicy.Policy = TranslateURMPolicyReference(x.ApplicationPrivilege.Privilege);

            var amApplicationGroupReference = TranslateRuleItemCollectionReferenceBase(x);
            amUrmRuleItemPolicy.Application = amApplicationGroupReference;

            // Trusted ownership checking is the inverse of AllowEvenIfNotOwnedByTrustedOwner:
            // allowing files that have no trusted owner turns checking off for this reference.
            amApplicationGroupReference.TrustedOwnershipChecking =
                !x.ApplicationPrivilege.AllowEvenIfNotOwnedByTrustedOwner;

            amRule.Add(amUrmRuleItemPolicy);
        }

        /// <summary>
        /// Self-elevation references carry only the base name and notes; no ownership or audit
        /// flags are set on them.
        /// </summary>
        private void TranslateSelfElevationRuleItemCollectionReference(RuleItemCollectionReference x,
            AM.ApplicationGroupReferenceDictionary amSelfElevationGroups)
        {
            var amApplicationGroupReference = TranslateRuleItemCollectionReferenceBase(x);
            amSelfElevationGroups.Add(amApplicationGroupReference);
        }

        /// <summary>
        /// Self-elevation items reuse the base builders unchanged, so they carry path, hash,
        /// arguments and metadata but no allow or deny flags.
        /// </summary>
        private void TranslateSelfElevationFileHash(FileHash x, AM.SignatureFileCollection amRule)
        {
            var amFile = TranslateFileHashBase(x);
            amRule.Add(amFile);
        }

        private void TranslateSelfElevationFolder(Folder x, AM.FolderCollection amRule)
        {
            var amFolder = TranslateFolderBase(x);
            amFolder.ItemKey = x.GetKey();
            amRule.Add(amFolder);
        }

        private void TranslateSelfElevationFile(File x, AM.FileCollection amRule)
        {
            var amFile = TranslateFileBase(x);
            amRule.Add(amFile);
        }

        /// <summary>
        /// Process termination by folder builds its AM.Folder directly instead of through
        /// TranslateFolderBase. The control's Path and the folder's ItemKey both come from GetKey,
        /// and ExcludeSubFolders is inverted into Recursive.
        /// </summary>
        private void TranslatePrivilegedTerminationFolder(PrivilegedProcessTerminationByFolder x,
            AM.SystemControlDictionary amRule)
        {
            var amProcessTerminationControl = AM.ProcessTerminationControl.ManufactureInstance();
            amProcessTerminationControl.Path = x.GetKey();
            amProcessTerminationControl.UseRegularExpression = x.PathUseRegularExpression;

            var amFolder = AM.Folder.ManufactureInstance();
            amFolder.ItemKey = x.GetKey();
            amFolder.Recursive = !x.ExcludeSubFolders;
            amFolder.Path = x.Path;
            amFolder.Description = x.Notes;
            amFolder.UseRegularExpression = x.PathUseRegularExpression;
            amFolder.Metadata = TranslateMetadata(x.FileMetadata);
            amProcessTerminationControl.Process = amFolder;
            // Termination controls use the AM.ControlPanelURMPolicy enum, not the named policy
            // reference used for file and folder privileges.
            amProcessTerminationControl.Policy = ToAmControlPanelUrmPolicy(x.Privilege);

            amRule.Add(amProcessTerminationControl);
        }

        /// <summary>
        /// Maps the two supported privileges to the built-in control-panel policy values. Any other
        /// Privilege value throws, which ends the translation.
        /// </summary>
        private static AM.ControlPanelURMPolicy ToAmControlPanelUrmPolicy(Privilege privilege)
        {
            if (privilege == Privilege.Elevate)
            {
                return AM.ControlPanelURMPolicy.BuiltinElevate;
            }

            if (privilege == Privilege.Restrict)
            {
                return AM.ControlPanelURMPolicy.BuiltinRestrict;
            }

            throw new ApplicationException($"Unexpected privilege {privilege}");
        }

        /// <summary>
        /// File-based termination: GetKey feeds both the control's Path and the file's CommandLine,
        /// and Notes is copied to both descriptions.
        /// </summary>
        private void TranslatePrivilegedTerminationFile(PrivilegedProcessTerminationByFile x,
            AM.SystemControlDictionary amRule)
        {
            var amProcessTerminationControl = AM.ProcessTerminationControl.ManufactureInstance();
            amProcessTerminationControl.Path = x.GetKey();
            amProcessTerminationControl.UseRegularExpression = x.PathUseRegularExpression;
            amProcessTerminationControl.Description = x.Notes;

            var amFile = AM.File.ManufactureInstance();
            amFile.CommandLine = x.GetKey();
            amFile.Path = x.Path;
            amFile.Description = x.Notes;
            amFile.UseRegularExpression = x.PathUseRegularExpression;
            amFile.Metadata = TranslateMetadata(x.FileMetadata);
            amProcessTerminationControl.Process = amFile;
            amProcessTerminationControl.Policy = ToAmControlPanelUrmPolicy(x.Privilege);

            amRule.Add(amProcessTerminationControl);
        }

        /// <summary>
        /// Uninstall entries are keyed by a Path made from application, publisher and version
        /// joined by single spaces, for example "App Pub 1.0". A null part concatenates as empty,
        /// so a missing publisher gives "App  1.0" with two spaces.
        /// </summary>
        private void TranslatePrivilegedUninstall(PrivilegedUninstall x, AM.SystemControlDictionary amRule)
        {
            var amUninstall = AM.UninstallControl.ManufactureInstance();
            amUninstall.DisplayName = x.Application;
            amUninstall.Version = x.Version;
            amUninstall.Publisher = x.Publisher;
            amUninstall.Path = x.Application + " " + x.Publisher + " " + x.Version;
            amUninstall.Description = x.Notes;
            amUninstall.Policy = ToAmControlPanelUrmPolicy(x.Privilege);

            amRule.Add(amUninstall);
        }

        /// <summary>
        /// Service entries use display name and service name joined by a space as their Path, for
        /// example "My Service MySvc".
        /// </summary>
        private void TranslatePrivilegedService(PrivilegedService x, AM.SystemControlDictionary amRule)
        {
            var amService = AM.ServiceControl.ManufactureInstance();
            amService.ServiceDisplayName = x.ServiceDisplayName;
            amService.ServiceName = x.ServiceName;
            amService.Path = x.ServiceDisplayName + " " + x.ServiceName;
            amService.Description = x.Notes;
            amService.Policy = ToAmControlPanelUrmPolicy(x.Privilege);

            amRule.Add(amService);
        }

        /// <summary>
        /// Event log entries use the log name both as LogName and as Path.
        /// </summary>
        private void TranslatePrivilegedEventLog(PrivilegedEventLog x, AM.SystemControlDictionary amRule)
        {
            var amEventlogControl = AM.EventlogControl.ManufactureInstance();
            amEventlogControl.LogName = x.LogName;
            amEventlogControl.Path = x.LogName;
            amEventlogControl.Policy = ToAmControlPanelUrmPolicy(x.Privilege);
            amEventlogControl.Description = x.Notes;

            amRule.Add(amEventlogControl);
        }

        /// <summary>
        /// Control panel applet privilege. The component enum's name serves as key and path, and it
        /// is also parsed into URMControlPanelConstant, ignoring case, after the Camel extension is
        /// applied. If the result names no member, Enum.Parse throws ArgumentException and the
        /// translation stops.
        /// </summary>
        private void TranslatePrivilegedComponent(PrivilegedComponent x, AM.URMRuleItemDictionary amRule)
        {
            var amUrmRuleItem = AM.URMRuleItem.ManufactureInstance();
            amUrmRuleItem.KeyPath = x.Component.ToString();

            var amWellKnownCPA = AM.WellKnownControlPanelApplet.ManufactureInstance();
            amWellKnownCPA.Path = x.Component.ToString();
            amWellKnownCPA.ControlPanelId =
                (AM.URMControlPanelConstant)Enum.Parse(typeof(AM.URMControlPanelConstant),
                    x.Component.ToString().Camel(), true);
            // The applet holds the enum policy, while the wrapping URMRuleItem carries only the
            // key and the applet.
            amWellKnownCPA.PolicyAction = ToAmControlPanelUrmPolicy(x.Privilege);
            amUrmRuleItem.Application = amWellKnownCPA;
            amWellKnownCPA.Description = x.Notes;
            amRule.Add(amUrmRuleItem);
        }

        /// <summary>
        /// Privileged file: policy options go on the URMRuleItemPolicy, while trusted ownership
        /// checking, the inverse of AllowEvenIfNotOwnedByTrustedOwner, goes on the AM.File built by
        /// TranslateFileBase.
        /// </summary>
        private void TranslatePrivilegedFile(PrivilegedFile x, AM.URMRuleItemPolicyDictionary amRule)
        {
            var amUrmRuleItemPolicy = AM.URMRuleItemPolicy.ManufactureInstance();
            amUrmRuleItemPolicy.KeyPath = x.GetKey();
            amUrmRuleItemPolicy.ApplyToOpenSave = !x.ApplicationPrivilege.ApplyToCommonDialogs;
            amUrmRuleItemPolicy.ApplyToChildProcesses = x.ApplicationPrivilege.ApplyToChildProcesses;
            amUrmRuleItemPolicy.ChangeOwnershipToAdmin = x.ApplicationPrivilege.InstallAsTrustedOwner;
            amUrmRuleItemPolicy.MakeAccessible = x.ApplicationPrivilege.MakeAllowed;
            amUrmRuleItemPolicy.Policy = TranslateURMPolicyReference(x.ApplicationPrivilege.Privilege);

            var amFile = TranslateFileBase(x);
            amFile.TrustedOwnershipChecking = !x.ApplicationPrivilege.AllowEvenIfNotOwnedByTrustedOwner;
            amUrmRuleItemPolicy.Application = amFile;

            amRule.Add(amUrmRuleItemPolicy);
        }

        /// <summary>
        /// Privileged folder, built the same way as a privileged file; ExcludeSubFolders = true
        /// yields Recursive = false.
        /// </summary>
        private void TranslatePrivilegedFolder(PrivilegedFolder x, AM.URMRuleItemPolicyDictionary amRule)
        {
            var amUrmRuleItemPolicy = AM.URMRuleItemPolicy.ManufactureInstance();
            amUrmRuleItemPolicy.KeyPath = x.GetKey();
            amUrmRuleItemPolicy.ApplyToOpenSave = !x.ApplicationPrivilege.ApplyToCommonDialogs;
            amUrmRuleItemPolicy.ApplyToChildProcesses = x.ApplicationPrivilege.ApplyToChildProcesses;
            amUrmRuleItemPolicy.ChangeOwnershipToAdmin = x.ApplicationPrivilege.InstallAsTrustedOwner;
            amUrmRuleItemPolicy.MakeAccessible = x.ApplicationPrivilege.MakeAllowed;
            amUrmRuleItemPolicy.Policy = TranslateURMPolicyReference(x.ApplicationPrivilege.Privilege);

            var amFolder = TranslateFolderBase(x);
            amFolder.TrustedOwnershipChecking = !x.ApplicationPrivilege.AllowEvenIfNotOwnedByTrustedOwner;
            amFolder.Recursive = !x.ExcludeSubFolders;
            amUrmRuleItemPolicy.Application = amFolder;

            amRule.Add(amUrmRuleItemPolicy);
        }

        /// <summary>
        /// Hash privileges key on the hash and the arguments joined by a space, for example "AB12
        /// -q"; with no arguments the key ends in a space. TranslateFileHashBase uses the same
        /// string as the SignatureFile's CommandLine.
        /// </summary>
        private void TranslatePrivilegedFileHash(PrivilegedFileHash x, AM.URMRuleItemPolicyDictionary amRule)
        {
            var amUrmRuleItemPolicy = AM.URMRuleItemPolicy.ManufactureInstance();
            amUrmRuleItemPolicy.KeyPath = x.Hash + " " + x.CommandLineArguments;
            amUrmRuleItemPolicy.ApplyToOpenSave = !x.ApplicationPrivilege.ApplyToCommonDialogs;
            amUrmRuleItemPolicy.ApplyToChildProcesses = x.ApplicationPrivilege.ApplyToChildProcesses;
            amUrmRuleItemPolicy.ChangeOwnershipToAdmin = x.ApplicationPrivilege.InstallAsTrustedOwner;
            amUrmRuleItemPolicy.MakeAccessible = x.ApplicationPrivilege.MakeAllowed;
            amUrmRuleItemPolicy.Policy = TranslateURMPolicyReference(x.ApplicationPrivilege.Privilege);

            var amSignatureFile = TranslateFileHashBase(x);
            amUrmRuleItemPolicy.Application = amSignatureFile;

            amRule.Add(amUrmRuleItemPolicy);
        }

        /// <summary>
        /// Builds a new policy reference naming one of the two policy constants. Elevate and
        /// Restrict are the only accepted privileges, and anything else throws
        /// ApplicationException.
        /// </summary>
        private AM.URMPolicyReference TranslateURMPolicyReference(Privilege privilege)
        {
            var policyReference = AM.URMPolicyReference.ManufactureInstance();
            if (privilege == Privilege.Elevate)
            {
                policyReference.Policy = URMBuiltInAdminElevatePolicyName;
            }
            else if (privilege == Privilege.Restrict)
            {
                policyReference.Policy = URMBuiltInAdminRestrictPolicyName;
            }
            else
            {
                throw new ApplicationException($"Unexpected privilege {privilege}");
            }

            return policyReference;
        }

        /// <summary>
        /// Sets the rule's security level, then adds allowed items before denied ones, each kind to
        /// its own Accessible or Prohibited collection on the rule.
        /// </summary>
        private void TranslateExecutableControl(RuleSet ruleSet, AM.Rule amRule)
        {
            var executableControl = ruleSet.ExecutableControl;
            
            amRule.SecurityLevel = ToAmSecurityLevel(executableControl.SecurityLevel);
            executableControl.AllowedFileHashes.ForEach(x => TranslateAllowedFileHash(x, amRule));
            executableControl.AllowedFiles.ForEach(x => TranslateAllowedFile(x, amRule));
            executableControl.AllowedFolders.ForEach(x => TranslateAllowedFolder(x, amRule));
            executableControl.AllowedDrives.ForEach(x => TranslateAllowedDrive(x, amRule));
            executableControl.AllowedRuleItemCollectionReferences.ForEach(x =>
                TranslateAllowedRuleItemCollectionReference(x, amRule));
            executableControl.DeniedFileHashes.ForEach(x => TranslateDeniedFileHash(x, amRule));
            executableControl.DeniedFiles.ForEach(x => TranslateDeniedFile(x, amRule));
            executableControl.DeniedFolders.ForEach(x => TranslateDeniedFolder(x, amRule));
            executableControl.DeniedDrives.ForEach(x => TranslateDeniedDrive(x, amRule));
            executableControl.DeniedRuleItemCollectionReferences.ForEach(x =>
                TranslateDeniedRuleItemCollectionReference(x, amRule));
        }

        /// <summary>
        /// Shared reference builder. The collection name is written to both Path and Group, so the
        /// reference carries the same string that the matching ApplicationGroup uses as its Path.
        /// </summary>
        private AM.ApplicationGroupReference TranslateRuleItemCollectionReferenceBase(
            RuleItemCollectionReferenceBase rico)
        {
            var amApplicationGroupReference = AM.ApplicationGroupReference.ManufactureInstance();
            amApplicationGroupReference.Path = rico.Name;
            amApplicationGroupReference.Group = rico.Name;
            amApplicationGroupReference.Description = rico.Notes;
            return amApplicationGroupReference;
        }

        /// <summary>
        /// Denied collection references always have trusted ownership checking on. SilentDeny is
        /// copied to both the group-level and the item-level silent flag.
        /// </summary>
        private void TranslateDeniedRuleItemCollectionReference(DeniedRuleItemCollectionReference x,
            AM.Rule amRule)
        {
            var amApplicationGroupReference = TranslateRuleItemCollectionReferenceBase(x);
            amApplicationGroupReference.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;
            amApplicationGroupReference.GroupSilentDeny = x.SilentDeny;
            amApplicationGroupReference.SilentDeny = x.SilentDeny;
            amApplicationGroupReference.TrustedOwnershipChecking = true;
            amRule.ProhibitedApplicationGroups.Add(amApplicationGroupReference);
        }

        /// <summary>
        /// Denied drives take only SilentDeny; unlike the other denied items, they carry no audit
        /// filtering flag.
        /// </summary>
        private void TranslateDeniedDrive(DeniedDrive x, AM.Rule amRule)
        {
            var amDrive = TranslateDriveBase(x);
            amDrive.SilentDeny = x.SilentDeny;
            amRule.ProhibitedDrives.Add(amDrive);
        }

        /// <summary>
        /// Denied folders, files and hashes follow one pattern: the base builder supplies path,
        /// metadata and key, then the audit-filter and silent-deny flags are copied before the item
        /// is added to its prohibited list.
        /// </summary>
        private void TranslateDeniedFolder(DeniedFolder x, AM.Rule amRule)
        {
            var amFolder = TranslateFolderBase(x);
            amFolder.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;
            amFolder.SilentDeny = x.SilentDeny;
            amRule.ProhibitedFolders.Add(amFolder);
        }

        private void TranslateDeniedFile(DeniedFile x, AM.Rule amRule)
        {
            var amFile = TranslateFileBase(x);
            amFile.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;
            amFile.SilentDeny = x.SilentDeny;
            amRule.ProhibitedFiles.Add(amFile);
        }

        private void TranslateDeniedFileHash(DeniedFileHash x, AM.Rule amRule)
        {
            var amSignatureFile = TranslateFileHashBase(x);
            amSignatureFile.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;
            amSignatureFile.SilentDeny = x.SilentDeny;
            amRule.ProhibitedSignatures.Add(amSignatureFile);
        }

        /// <summary>
        /// Allowed collection reference: AllowEvenIfNotOwnedByTrustedOwner = true turns trusted
        /// ownership checking off, and false leaves it on.
        /// </summary>
        private void TranslateAllowedRuleItemCollectionReference(AllowedRuleItemCollectionReference x,
            AM.Rule amRule)
        {
            var amApplicationGroupReference = TranslateRuleItemCollectionReferenceBase(x);
            amApplicationGroupReference.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;
            amApplicationGroupReference.TrustedOwnershipChecking = !x.AllowEvenIfNotOwnedByTrustedOwner;
            amRule.AccessibleApplicationGroups.Add(amApplicationGroupReference);
        }

        /// <summary>
        /// Allowed drives carry only the drive letter and notes from TranslateDriveBase.
        /// </summary>
        private void TranslateAllowedDrive(AllowedDrive x, AM.Rule amRule)
        {
            var amDrive = TranslateDriveBase(x);
            amRule.AccessibleDrives.Add(amDrive);
        }

        /// <summary>
        /// DriveLetter is copied to Path as it is; no format check is made here.
        /// </summary>
        private AM.Drive TranslateDriveBase(DriveBase x)
        {
            var amDrive = AM.Drive.ManufactureInstance();

            amDrive.Description = x.Notes;
            amDrive.Path = x.DriveLetter;
            return amDrive;
        }

        /// <summary>
        /// Allowed hashes get time restrictions from TranslateAllowedTimes. When AllowedTimes is
        /// null, ApplyAccessTimes is false and the empty AccessTimes object is still attached.
        /// </summary>
        private void TranslateAllowedFileHash(AllowedFileHash x, AM.Rule amRule)
        {
            var amFile = TranslateFileHashBase(x);
            amFile.IgnoreAuditEventFiltering = x.IgnoreEventFiltering;

            (amFile.AccessTimes, amFile.ApplyAccessTimes) = TranslateAllowedTimes(x.AllowedTimes);

            amRule.AccessibleSignatures.Add(amFile);
        }

        /// <summary>
        /// Shared hash builder: OriginalPath becomes Path, Hash fills SHA1Hash, and CommandLine is
        /// the hash, a space and the arguments, the same string used as the key of a privileged
        /// hash.
        /// </summary>
        private AM.SignatureFile TranslateFileHashBase(FileHashBase x)
        {
            var amFile = AM.SignatureFile.ManufactureInstance();
            amFile.Path = x.OriginalPath;
            amFile.SHA1Hash = x.Hash;
            amFile.Description = x.Notes;
            amFile.Arguments = x.CommandLineArguments;
            amFile.CommandLine = x.Hash + " " + x.CommandLineArguments;
            return amFile;
        }

        /// <summary>
        /// Allowed folders add time windows, ownership checking (the inverse of
        /// AllowEvenIfNotOwnedByTrustedOwner) and the audit filtering flag to the base folder.
        /// </summary>
        private void TranslateAllowedFolder(AllowedFolder folder, AM.Rule amRule)
        {
            var amFolder = TranslateFolderBase(folder);

            (amFolder.AccessTimes, amFolder.ApplyAccessTimes) = TranslateAllowedTimes(folder.AllowedTimes);

            amFolder.TrustedOwnershipChecking = !folder.AllowEvenIfNotOwnedByTrustedOwner;
            amFolder.IgnoreAuditEventFiltering = folder.IgnoreEventFiltering;
            amRule.AccessibleFolders.Add(amFolder);
        }

        /// <summary>
        /// Returns a new AccessTimes on every call. A null AllowedTimes gives an empty object with
        /// the apply flag false; otherwise each weekday's ranges are copied into that day's
        /// collection and the flag is true.
        /// </summary>
        private (AM.AccessTimes accessTimes, bool applyAccessTimes) TranslateAllowedTimes(AllowedTimes allowedTimes)
        {
            var amAccessTimes = AM.AccessTimes.ManufactureInstance();
            if (allowedTimes != null)
            {
                TranslateTimeRange(allowedTimes.MondayTimeRanges, amAccessTimes.MondayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.TuesdayTimeRanges, amAccessTimes.TuesdayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.WednesdayTimeRanges, amAccessTimes.WednesdayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.ThursdayTimeRanges, amAccessTimes.ThursdayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.FridayTimeRanges, amAccessTimes.FridayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.SaturdayTimeRanges, amAccessTimes.SaturdayTimeRangeCollection);
                TranslateTimeRange(allowedTimes.SundayTimeRanges, amAccessTimes.SundayTimeRangeCollection);
            }

            return (amAccessTimes, allowedTimes != null);
        }

        /// <summary>
        /// Copies StartHour and EndHour unchanged for each range, in order. No checks on hour
        /// values or overlapping ranges happen here, and an empty list leaves that day's collection
        /// as it was created.
        /// </summary>
        private void TranslateTimeRange(List<TimeRange> timeRanges, AM.TimeRangeCollection amTimeRanges)
        {
            foreach (var timeRange in timeRanges)
            {
                var amTimeRange = AM.TimeRange.ManufactureInstance();
                amTimeRange.StartHour = timeRange.StartHour;
                amTimeRange.EndHour = timeRange.EndHour;
                
                amTimeRanges.Add(amTimeRange);
            }
        }

        /// <summary>
        /// Shared folder builder: ExcludeSubFolders is inverted into Recursive, metadata goes
        /// through TranslateMetadata, and ItemKey is taken from GetKey.
        /// </summary>
        private AM.Folder TranslateFolderBase(FolderBase folder)
        {
            var amFolder = AM.Folder.ManufactureInstance();

            amFolder.Path = folder.Path;
            amFolder.UseRegularExpression = folder.PathUseRegularExpression;
            amFolder.Recursive = !folder.ExcludeSubFolders;
            amFolder.Metadata = TranslateMetadata(folder.FileMetadata);
            amFolder.Description = folder.Notes;
            amFolder.ItemKey = folder.GetKey();
            return amFolder;
        }

        /// <summary>
        /// Always returns a metadata object, even for null input. Each criterion is copied and its
        /// Enabled flag set only when the source value is non-null, so a FileMetadata with only
        /// ProductName set yields only ProductNameEnabled = true.
        /// </summary>
        private AM.FileMetadata TranslateMetadata(FileMetadata fileMetadata)
        {
            var amFileMetaData = AM.FileMetadata.ManufactureInstance();
            if (fileMetadata != null)
            {
                if (fileMetadata.CompanyName != null)
                {
                    amFileMetaData.CompanyName = fileMetadata.CompanyName;
                    amFileMetaData.CompanyNameEnabled = true;
                    amFileMetaData.CompanyNameUseRegularExpression = fileMetadata.CompanyNameUseRegularExpression;
                }

                if (fileMetadata.ProductName != null)
                {
                    amFileMetaData.ProductName = fileMetadata.ProductName;
                    amFileMetaData.ProductNameEnabled = true;
                    amFileMetaData.ProductNameUseRegularExpression = fileMetadata.ProductNameUseRegularExpression;
                }

                if (fileMetadata.FileDescription != null)
                {
                    amFileMetaData.FileDescription = fileMetadata.FileDescription;
                    amFileMetaData.FileDescriptionEnabled = true;
                    amFileMetaData.FileDescriptionUseRegularExpression =
                        fileMetadata.FileDescriptionUseRegularExpression;
                }

                if (fileMetadata.VendorName != null)
                {
                    amFileMetaData.VendorName = fileMetadata.VendorName;
                    amFileMetaData.VendorNameEnabled = true;
                    amFileMetaData.VendorNameUseRegularExpression = fileMetadata.VendorNameUseRegularExpression;
                    // Certificate validation is read only inside the VendorName branch, so a
                    // ValidateVendorCertificate with no VendorName is not translated.
                    if (fileMetadata.ValidateVendorCertificate != null)
                    {
                        amFileMetaData.VerifyTrustEnabled = true;
                        amFileMetaData.VerifyTrustEnforceExpiryDate =
                            fileMetadata.ValidateVendorCertificate.EnforceExpiryDate;
                        amFileMetaData.VerifyTrustErrorIgnoreFlags =
                            TranslateIgnoreErrorMask(fileMetadata.ValidateVendorCertificate);
                    }
                }

                if (fileMetadata.FileVersionMinimum != null)
                {
                    amFileMetaData.FileVersionMinimum = fileMetadata.FileVersionMinimum;
                    amFileMetaData.FileVersionMinimumEnabled = true;
                }

                if (fileMetadata.FileVersionMaximum != null)
                {
                    amFileMetaData.FileVersionMaximum = fileMetadata.FileVersionMaximum;
                    amFileMetaData.FileVersionMaximumEnabled = true;
                }

                if (fileMetadata.ProductVersionMinimum != null)
                {
                    amFileMetaData.ProductVersionMinimum = fileMetadata.ProductVersionMinimum;
                    amFileMetaData.ProductVersionMinimumEnabled = true;
                }

                if (fileMetadata.ProductVersionMaximum != null)
                {
                    amFileMetaData.ProductVersionMaximum = fileMetadata.ProductVersionMaximum;
                    amFileMetaData.ProductVersionMaximumEnabled = true;
                }
            }

            return amFileMetaData;
        }

        /// <summary>
        /// Builds a bitmask of X509VerificationFlags, one bit for each ignore option that is true,
        /// and returns it as uint. For example, AllowUntrustedRoots plus IgnoreInvalidNameErrors
        /// gives AllowUnknownCertificateAuthority (16) | IgnoreInvalidName (64) = 80; with no
        /// option set the result is 0.
        /// </summary>
        private uint TranslateIgnoreErrorMask(ValidateVendorCertificate cert)
        {
            var ignoreErrorMask = X509VerificationFlags.NoFlag;
            if (cert.AllowUntrustedRoots)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.AllowUnknownCertificateAuthority;
            }

            if (cert.IgnoreBasicConstraintErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreInvalidBasicConstraints;
            }

            // The revocation options map to the RevocationUnknown flags of X509VerificationFlags:
            // certificate authority, CTL signer, end certificate and root each have their own bit.
            if (cert.IgnoreCertificateAuthorityRevocationErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;
            }

            if (cert.IgnoreCtlNotTimeValidErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreCtlNotTimeValid;
            }

            if (cert.IgnoreCtlRevocationErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreCtlSignerRevocationUnknown;
            }

            if (cert.IgnoreEndCertificateRevocationErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreEndRevocationUnknown;
            }

            if (cert.IgnoreInvalidNameErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreInvalidName;
            }

            if (cert.IgnoreInvalidPolicyErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreInvalidPolicy;
            }

            if (cert.IgnoreInvalidUsageErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreWrongUsage;
            }

            if (cert.IgnoreRootRevocationErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreRootRevocationUnknown;
            }

            if (cert.IgnoreTimeNestingErrors)
            {
                ignoreErrorMask = ignoreErrorMask | X509VerificationFlags.IgnoreNotTimeNested;
            }

            return (uint)ignoreErrorMask;
        }

        /// <summary>
        /// Allowed files add time windows, ownership checking, the audit filtering flag and
        /// ApplicationLimit (copied unchanged) to the base file.
        /// </summary>
        private void TranslateAllowedFile(AllowedFile file, AM.Rule amRule)
        {
            var amFile = TranslateFileBase(file);


            (amFile.AccessTimes, amFile.ApplyAccessTimes) = TranslateAllowedTimes(file.AllowedTimes);
            amFile.TrustedOwnershipChecking = !file.AllowEvenIfNotOwnedByTrustedOwner;
            amFile.ApplicationLimit = file.ApplicationLimit;
            amFile.IgnoreAuditEventFiltering = file.IgnoreEventFiltering;
            amRule.AccessibleFiles.Add(amFile);
        }

        /// <summary>
        /// Shared file builder used by allowed, denied, privileged, self-elevation, process and
        /// collection items. CommandLine is taken from GetKey, and the arguments keep their own
        /// regular-expression flag.
        /// </summary>
        private AM.File TranslateFileBase(FileBase file)
        {
            var amFile = AM.File.ManufactureInstance();
            amFile.Arguments = file.CommandLineArguments;
            amFile.UseRegularExpressionArgs = file.CommandLineArgumentsUseRegularExpression;
            amFile.Description = file.Notes;
            amFile.Metadata = TranslateMetadata(file.FileMetadata);
            amFile.Path = file.Path;
            amFile.UseRegularExpression = file.PathUseRegularExpression;
            amFile.CommandLine = file.GetKey();
            return amFile;
        }

        /// <summary>
        /// One-to-one mapping of the four security levels; a value outside them throws.
        /// </summary>
        private AM.SecurityLevel ToAmSecurityLevel(SecurityLevel securityLevel)
        {
            switch (securityLevel)
            {
                case SecurityLevel.Restricted:
                    return AM.SecurityLevel.Restricted;

                case SecurityLevel.SelfAuthorizing:
                    return AM.SecurityLevel.SelfAuthorizing;

                case SecurityLevel.Unrestricted:
                    return AM.SecurityLevel.Unrestricted;

                case SecurityLevel.AuditOnly:
                    return AM.SecurityLevel.AuditOnly;
            }

            throw new ApplicationException($"Unexpected security level '{securityLevel}'");
        }

        /// <summary>
        /// User and group rules take their name and display name from AccountName and are matched
        /// by SID.
        /// </summary>
        private void TranslateRuleSet(UserRuleSet ruleSet, AM.ObjectModel.Application amApp)
        {
            var rule = AM.UserRule.ManufactureInstance();
            rule.Name = ruleSet.AccountName;
            rule.DisplayName = ruleSet.AccountName;
            rule.SID = ruleSet.Sid;

            TranslateRuleSetBase(ruleSet, rule);

            amApp.Configuration.UserRules.Add(rule);
        }

        private void TranslateRuleSet(GroupRuleSet ruleSet, AM.ObjectModel.Application amApp)
        {
            var rule = AM.GroupRule.ManufactureInstance();
            rule.Name = ruleSet.AccountName;
            rule.DisplayName = ruleSet.AccountName;
            rule.SID = ruleSet.Sid;

            TranslateRuleSetBase(ruleSet, rule);

            amApp.Configuration.GroupRules.Add(rule);
        }

        /// <summary>
        /// Scripted rules record the script language, entry function and source. Only VBScript and
        /// PowerShell scripts are handled, and any other Script subtype throws.
        /// </summary>
        private void TranslateRuleSet(ScriptedRuleSet ruleSet, AM.ObjectModel.Application amApp)
        {
            var rule = AM.ScriptedRule.ManufactureInstance();
            rule.Name = ruleSet.Name;

            switch (ruleSet.Script)
            {
                case VisualBasicScript vbs:
                    rule.ScriptType = AM.ScriptingLanguage.VBScript;
                    rule.EntryFunction = vbs.EntryFunction;
                    rule.Script = vbs.SourceCode;
                    break;
                case PowerShellScript vbs:
                    rule.ScriptType = AM.ScriptingLanguage.PowerShell;
                    // PowerShell scripts get a fixed placeholder entry function; only the VBScript
                    // branch takes EntryFunction from the script.
                    rule.EntryFunction = "NotNeededForPowershell";
                    rule.Script = vbs.SourceCode;
                    break;
                default:
                    throw new ApplicationException($"Unexpected script type '{ruleSet.Script.GetType()}'");
            }

            // Each of the three execution options maps to one execution context, and any other
            // value throws.
            if (ruleSet.ExecutionOption == ExecutionOption.ExecuteOnceAtComputerStartupAsSystem)
            {
                rule.Context = AM.ExecutionContext.PerComputerAsSystem;
            }
            else if (ruleSet.ExecutionOption == ExecutionOption.ExecuteOncePerLogonAsSystem)
            {
                rule.Context = AM.ExecutionContext.PerSessionAsSystem;
            }
            else if (ruleSet.ExecutionOption == ExecutionOption.ExecuteOncePerLogonAsUser)
            {
                rule.Context = AM.ExecutionContext.PerSessionAsUser;
            }
            else
            {
                throw new ApplicationException($"Unexpected Execution Option '{ruleSet.ExecutionOption}'");
            }

            // DoNotExecuteUntilLogonIsComplete becomes WaitForLogin, and TimeoutSeconds is copied
            // into Timeout without conversion.
            rule.WaitForLogin = ruleSet.DoNotExecuteUntilLogonIsComplete;
            rule.Timeout = ruleSet.TimeoutSeconds;

            TranslateRuleSetBase(ruleSet, rule);

            amApp.Configuration.ScriptedRules.Add(rule);
        }

        /// <summary>
        /// Device rules hold one AM.Device per configured device. The first switch fills host
        /// fields by device subtype and the second maps DeviceType to HostType; an unknown subtype
        /// or DeviceType throws.
        /// </summary>
        private void TranslateRuleSet(DeviceRuleSet ruleSet, AM.ObjectModel.Application amApp)
        {
            var amDeviceRule = AM.DeviceRule.ManufactureInstance();

            amDeviceRule.Name = ruleSet.Name;
            foreach (var device in ruleSet.Devices)
            {
                var amDevice = AM.Device.ManufactureInstance();


                switch (device)
                {
                    // Hostname and IP devices each set only the regular-expression match flag for
                    // their own kind and clear the other one.
                    case HostnameDevice hd:
                        amDevice.UseRegularExpression = hd.UseRegularExpression;
                        amDevice.Host = hd.Hostname;
                        amDevice.NameType = AM.HostNameType.HostName;
                        amDevice.MatchHostRegularExpression = hd.UseRegularExpression;
                        amDevice.MatchIPRegularExpression = false;
                        break;

                    case IpDevice ipD:
                        amDevice.UseRegularExpression = ipD.UseRegularExpression;
                        amDevice.Host = ipD.IpAddress;
                        amDevice.NameType = AM.HostNameType.IPAddress;
                        amDevice.MatchIPRegularExpression = ipD.UseRegularExpression;
                        amDevice.MatchHostRegularExpression = false;
                        break;

                    // Group and OU devices use IncludeSubGroups for nested groups or sub-OUs and
                    // leave the regular-expression fields at their manufactured values.
                    case ComputerGroupDevice cgd:
                        amDevice.IncludeSubGroups = cgd.SearchNestedGroups;
                        amDevice.Host = cgd.ComputerGroup;
                        amDevice.NameType = AM.HostNameType.ComputerGroup;
                        break;

                    case OuMembershipDevice lad:
                        amDevice.Host = lad.OrganizationalUnit;
                        amDevice.IncludeSubGroups = lad.IncludeSubOus;
                        amDevice.NameType = AM.HostNameType.OU;
                        break;

                    default:
                        throw new ApplicationException($"Unexpected device type '{device.GetType()}'");
                }

                switch (device.DeviceType)
                {
                    case DeviceType.Computer:
                        amDevice.HostType = AM.DeviceType.Computer;
                        break;
                    case DeviceType.ConnectingDevice:
                        amDevice.HostType = AM.DeviceType.ConnectingDevice;
                        break;
                    // ComputerOrConnectingDevice maps to AM.DeviceType.Either.
                    case DeviceType.ComputerOrConnectingDevice:
                        amDevice.HostType = AM.DeviceType.Either;
                        break;
                    default:
                        throw new ApplicationException($"Unexpected device type enum '{device.DeviceType}'");
                }

                amDeviceRule.Devices.Add(amDevice);
            }

            TranslateRuleSetBase(ruleSet, amDeviceRule);

            amApp.Configuration.DeviceRules.Add(amDeviceRule);
        }

        /// <summary>
        /// Process rules collect file, folder, hash and collection reference items through the
        /// shared builders, so these carry path, metadata and keys but no allow, deny or time
        /// settings; the common rule parts are added afterwards.
        /// </summary>
        private void TranslateRuleSet(ProcessRuleSet ruleSet, AM.ObjectModel.Application amApp)
        {
            var rule = AM.ProcessRule.ManufactureInstance();
            rule.Name = ruleSet.Name;
            foreach (var fileProcessItem in ruleSet.FileProcessItems)
            {
                var amFileBase = TranslateFileBase(fileProcessItem);
                rule.FileProcessItems.Add(amFileBase);
            }

            foreach (var folderProcessItem in ruleSet.FolderProcessItems)
            {
                var amFolderBase = TranslateFolderBase(folderProcessItem);
                rule.FolderProcessItems.Add(amFolderBase);
            }

            foreach (var fileHashProcessItem in ruleSet.FileHashProcessItems)
            {
                var amFileHashBase = TranslateFileHashBase(fileHashProcessItem);
                rule.SignatureProcessItems.Add(amFileHashBase);
            }

            foreach (var collectionReferenceProcessItem in ruleSet.RuleItemCollectionReferenceProcessItems)
            {
                var amRicoBase = TranslateRuleItemCollectionReferenceBase(collectionReferenceProcessItem);
                rule.ApplicationGroupProcessItems.Add(amRicoBase);
            }

            TranslateRuleSetBase(ruleSet, rule);

            amApp.Configuration.ProcessRules.Add(rule);
        }

        /// <summary>
        /// Each rule item collection becomes an ApplicationGroup, added to the application before
        /// its items are filled in; hashes, files, folders and drives use the shared builders.
        /// </summary>
        private void TranslateRuleItemCollections(Configuration config, AM.ObjectModel.Application amApp)
        {
            foreach (var ric in config.RuleItemCollections)
            {
                var amApplicationGroup = AM.ApplicationGroup.ManufactureInstance();
                amApplicationGroup.Path = ric.Name;
                amApplicationGroup.Description = ric.Notes;
                amApp.Configuration.ApplicationGroups.Add(amApplicationGroup);

                foreach (var fileHash in ric.FileHashes)
                {
                    var amFileHashBase = TranslateFileHashBase(fileHash);
                    amApplicationGroup.SignatureFiles.Add(amFileHashBase);
                }

                foreach (var file in ric.Files)
                {
                    var amFileBase = TranslateFileBase(file);
                    amApplicationGroup.Files.Add(amFileBase);
                }

                foreach (var folder in ric.Folders)
                {
                    var amFolderBase = TranslateFolderBase(folder);
                    amApplicationGroup.Folders.Add(amFolderBase);
                }

                foreach (var drive in ric.Drives)
                {
                    var amDriveBase = TranslateDriveBase(drive);
                    amApplicationGroup.Drives.Add(amDriveBase);
                }
            }
        }

        /// <summary>
        /// Copies the reason-prompt flag and rebuilds the supported self-elevation list with one
        /// item per file association, extension and associated application copied unchanged.
        /// </summary>
        private void TranslatePrivilegeManagementSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            SelfElevationSettings selfElevationSettings = config.PrivilegeManagementSettings.SelfElevationSettings;
            AM.Configuration configuration = amApp.Configuration;
            configuration.MessageSettings.SelfElevationRequiresReason = selfElevationSettings.PromptUserForReason;
            // Cleared first so the list holds only this configuration's file associations.
            configuration.SupportedSelfElevationItems.Clear();
            foreach (var fileAssociation in selfElevationSettings.FileAssociations)
            {
                AM.SupportedSelfElevationItem amSelfElevationItem = AM.SupportedSelfElevationItem.ManufactureInstance();
                amSelfElevationItem.FileExtension = fileAssociation.FileExtension;
                amSelfElevationItem.AssociatedApplication = fileAssociation.AssociatedApplication;
                configuration.SupportedSelfElevationItems.Add(amSelfElevationItem);
            }
        }

        /// <summary>
        /// Executable control settings are spread over default rules, application termination
        /// settings and message settings, and each of the five steps fills its own group of
        /// properties.
        /// </summary>
        private void TranslateExecutableControlSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            TranslateTrustedOwnershipSettings(config, amApp);
            TranslateExecutableControlRuleSettings(config, amApp);
            TranslateExecutableControlValidationSettings(config, amApp);
            TranslateApplicationTerminationSettings(config, amApp);
            TranslateAllowedTimeSettings(config, amApp);
        }

        /// <summary>
        /// Allowed-time behaviour is stored in MessageSettings, not in
        /// ApplicationTerminationSettings; DelayBetweenActionsInSeconds becomes WaitTime unchanged.
        /// </summary>
        private void TranslateAllowedTimeSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            var messageSettings = amApp.Configuration.MessageSettings;
            var allowedTimeSettings = config.ExecutableControlSettings.AllowedTimeSettings;
            messageSettings.DisplayInitialWarningMessage = allowedTimeSettings.DisplayInitialWarningMessage;
            messageSettings.CloseApplication = allowedTimeSettings.CloseApplication;
            messageSettings.TerminateApplication = allowedTimeSettings.TerminateApplication;
            messageSettings.WaitTime = allowedTimeSettings.DelayBetweenActionsInSeconds;
        }

        /// <summary>
        /// Appends one event identifier whose EventID is the enum's numeric value; for example,
        /// TimeLimitDenial adds 9005.
        /// </summary>
        private void AddEvent(AM.ObjectModel.Application amApp, AppControlEventId eventId)
        {
            var amEventId = Common.Auditing.EventIdentifier.ManufactureInstance();
            amEventId.EventID = (int)eventId;
            amApp.Auditing.EventsToRaise.Add(amEventId);
        }

        /// <summary>
        /// Writes the auditing choices and the per-file event filter list.
        /// </summary>
        private void TranslateEventSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            EventSettings eventSettings = config.EventSettings;
            // Central sending is switched on regardless of the configuration; only the two
            // anonymisation flags follow the settings.
            amApp.Auditing.SendCentrally = true;
            amApp.Auditing.MakeMachineAnonymous = eventSettings.AnonymizeMachineName;
            amApp.Auditing.MakeUserAnonymous = eventSettings.AnonymizeUserName;

            // Cleared so that only selected events remain, replacing whatever the default auditing
            // XML listed. Each true flag below adds its number in this order; DeniedExecution and
            // UrlRedirection, for example, yield 9000 then 9024.
            amApp.Auditing.EventsToRaise.Clear();
            if (eventSettings.EventSelection.DeniedExecution)
            {
                AddEvent(amApp, AppControlEventId.DeniedExecution);
            }

            if (eventSettings.EventSelection.AllowedExecution)
            {
                AddEvent(amApp, AppControlEventId.AllowedExecution);
            }

            if (eventSettings.EventSelection.OverwriteChangedOwner)
            {
                AddEvent(amApp, AppControlEventId.OverwriteChangedOwner);
            }

            if (eventSettings.EventSelection.RenameChangedOwner)
            {
                AddEvent(amApp, AppControlEventId.RenameChangedOwner);
            }

            if (eventSettings.EventSelection.ApplicationLimitDenial)
            {
                AddEvent(amApp, AppControlEventId.ApplicationLimitDenial);
            }

            if (eventSettings.EventSelection.TimeLimitDenial)
            {
                AddEvent(amApp, AppControlEventId.TimeLimitDenial);
            }

            if (eventSettings.EventSelection.SelfAuthorization)
            {
                AddEvent(amApp, AppControlEventId.SelfAuthorization);
            }

            if (eventSettings.EventSelection.SelfAuthorizedAllow)
            {
                AddEvent(amApp, AppControlEventId.SelfAuthorizedAllow);
            }

            if (eventSettings.EventSelection.ScriptedRuleTimeout)
            {
                AddEvent(amApp, AppControlEventId.ScriptedRuleTimeout);
            }

            if (eventSettings.EventSelection.ScriptedRuleFail)
            {
                AddEvent(amApp, AppControlEventId.ScriptedRuleFail);
            }

            if (eventSettings.EventSelection.ScriptedRuleSuccess)
            {
                AddEvent(amApp, AppControlEventId.ScriptedRuleSuccess);
            }

            if (eventSettings.EventSelection.ApplicationStarted)
            {
                AddEvent(amApp, AppControlEventId.ApplicationStarted);
            }

            if (eventSettings.EventSelection.UnableToChangeOwnership)
            {
                AddEvent(amApp, AppControlEventId.UnableToChangeOwnership);
            }

            if (eventSettings.EventSelection.ApplicationTermination)
            {
                AddEvent(amApp, AppControlEventId.ApplicationTermination);
            }

            if (eventSettings.EventSelection.ApplicationUserPrivilegesChanged)
            {
                AddEvent(amApp, AppControlEventId.ApplicationUserPrivilegesChanged);
            }

            if (eventSettings.EventSelection.SelfElevationAllowed)
            {
                AddEvent(amApp, AppControlEventId.SelfElevationAllowed);
            }

            if (eventSettings.EventSelection.UrlRedirection)
            {
                AddEvent(amApp, AppControlEventId.UrlRedirection);
            }

            if (eventSettings.EventSelection.ApplicationElevated)
            {
                AddEvent(amApp, AppControlEventId.ApplicationElevated);
            }

            if (eventSettings.EventSelection.ServiceStartOrStop)
            {
                AddEvent(amApp, AppControlEventId.ServiceStartOrStop);
            }

            if (eventSettings.EventSelection.UntrustedFileWithMetadataMatch)
            {
                AddEvent(amApp, AppControlEventId.UntrustedFileWithMetadataMatch);
            }

            if (eventSettings.EventSelection.NotLicensed)
            {
                AddEvent(amApp, AppControlEventId.NotLicensed);
            }

            // Filter files are cleared, then each file property becomes one filter whose Events
            // string lists the raised event numbers. Only nine event kinds can be listed per file,
            // from DeniedExecution to ApplicationStarted.
            var amFiltering = amApp.Configuration.AuditEventFilteringSettings;
            amFiltering.Enabled = eventSettings.EventFiltering.Enabled;
            amFiltering.Files.Clear();
            foreach (var fileProperty in eventSettings.EventFiltering.Files)
            {
                // Built by appending the number and a delimiter for each raised event;
                // RaiseAllowedExecution plus RaiseTimeLimitDenial gives "9001;9005;" before
                // trimming.
                var ef = "";
                if (fileProperty.RaiseDeniedExecution)
                {
                    ef += ((int)AppControlEventId.DeniedExecution).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseAllowedExecution)
                {
                    ef += ((int)AppControlEventId.AllowedExecution).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseOverwriteChangedOwner)
                {
                    ef += ((int)AppControlEventId.OverwriteChangedOwner).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseRenameChangedOwner)
                {
                    ef += ((int)AppControlEventId.RenameChangedOwner).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseApplicationLimitDenial)
                {
                    ef += ((int)AppControlEventId.ApplicationLimitDenial).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseTimeLimitDenial)
                {
                    ef += ((int)AppControlEventId.TimeLimitDenial).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseSelfAuthorization)
                {
                    ef += ((int)AppControlEventId.SelfAuthorization).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseSelfAuthorizedAllow)
                {
                    ef += ((int)AppControlEventId.SelfAuthorizedAllow).ToString() + EventDelimiter;
                }

                if (fileProperty.RaiseApplicationStarted)
                {
                    ef += ((int)AppControlEventId.ApplicationStarted).ToString() + EventDelimiter;
                }

                // Removes the trailing delimiter. When no event is raised, nothing was appended
                // and this step is skipped.
                if (ef.EndsWith(EventDelimiter, StringComparison.Ordinal))
                {
                    ef = ef.TrimEnd(EventDelimiter.ToCharArray());
                }

                var amAuditEventFilter = AM.AuditEventFilter.ManufactureInstance();
                amAuditEventFilter.File = fileProperty.FileName;
                amAuditEventFilter.Events = ef;
                amFiltering.Files.Add(amAuditEventFilter, true);
            }
        }

        /// <summary>
        /// Copies termination behaviour and its three triggers field by field; WaitTime is copied
        /// without unit conversion.
        /// </summary>
        private void TranslateApplicationTerminationSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            var amAppTermSettings = amApp.Configuration.ApplicationTerminationSettings;
            var appTermSettings = config.ExecutableControlSettings.ApplicationTerminationSettings;

            amAppTermSettings.Enabled = appTermSettings.Enabled;
            amAppTermSettings.DisplayInitialWarningMessage = appTermSettings.DisplayInitialWarningMessage;
            amAppTermSettings.CloseApplication = appTermSettings.CloseApplication;
            amAppTermSettings.TerminateApplication = appTermSettings.TerminateApplication;
            amAppTermSettings.WaitTime = appTermSettings.WaitTime;
            amAppTermSettings.Triggers.TerminateOnConfigurationChange = appTermSettings.TerminateOnConfigurationChange;
            amAppTermSettings.Triggers.TerminateOnComputerIPAddressChanged =
                appTermSettings.TerminateOnComputerIpAddressChanged;
            amAppTermSettings.Triggers.TerminateOnConnectingDeviceChanged =
                appTermSettings.TerminateOnConnectingDeviceChanged;
        }

        /// <summary>
        /// Each validation switch maps to one DefaultRules flag, for example
        /// ValidateWindowsInstallerMsiPackages to ValidateMSI and ValidateJar to ValidateJAR.
        /// </summary>
        private void TranslateExecutableControlValidationSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            var exeSettings = config.ExecutableControlSettings.ExecutableControlValidationSettings;
            var amDefaultRules = amApp.Configuration.DefaultRules;
            amDefaultRules.ValidateSystemProcesses = exeSettings.ValidateSystemProcesses;
            amDefaultRules.ValidateMSI = exeSettings.ValidateWindowsInstallerMsiPackages;
            amDefaultRules.ValidateWSH = exeSettings.ValidateWindowsScriptHostScripts;
            amDefaultRules.ValidateREG = exeSettings.ValidateRegistryFiles;
            amDefaultRules.ValidatePSH = exeSettings.ValidatePowershellScripts;
            amDefaultRules.ValidateJAR = exeSettings.ValidateJar;
        }

        /// <summary>
        /// Default rule switches are copied one to one; DenyFilesOnRemovableMedia becomes
        /// ProhibitFilesOnRemovableMedia.
        /// </summary>
        private void TranslateExecutableControlRuleSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            var ecrs = config.ExecutableControlSettings.ExecutableControlRuleSettings;
            var amEcrs = amApp.Configuration.DefaultRules;
            amEcrs.LocalDrivesAccessible = ecrs.LocalDrivesAllowedByDefault;
            amEcrs.IgnoreRestrictionsDuringLogon = ecrs.IgnoreRestrictionsDuringLogon;
            amEcrs.AllowCMDForBatchFiles = ecrs.AllowCmdForBatchFiles;
            amEcrs.ExtractSelfExtractingZIPFiles = ecrs.ExtractSelfExtractingZipFiles;
            amEcrs.IgnoreRestrictionsDuringActiveSetup = ecrs.IgnoreRestrictionsDuringActiveSetup;
            amEcrs.ProhibitFilesOnRemovableMedia = ecrs.DenyFilesOnRemovableMedia;
        }

        /// <summary>
        /// Replaces the trusted owner list with the configured accounts, each with its SID and with
        /// AccountName as display name, then copies the enable switch and the ownership-change
        /// switch.
        /// </summary>
        private void TranslateTrustedOwnershipSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            var trustedOwnershipSettings = config.ExecutableControlSettings.TrustedOwnershipSettings;
            AM.Configuration amApplicationConfiguration = amApp.Configuration;
            // Cleared first so only the configured owners remain.
            amApp.Configuration.DefaultRules.TrustedOwners.Clear();
            foreach (var trustedOwner in trustedOwnershipSettings.TrustedOwners)
            {
                var amTrustedOwner = AM.TrustedOwner.ManufactureInstance();
                amTrustedOwner.DisplayName = trustedOwner.AccountName;
                amTrustedOwner.SID = trustedOwner.Sid;
                amTrustedOwner.Description = trustedOwner.Notes;
                amApplicationConfiguration.DefaultRules.TrustedOwners.Add(amTrustedOwner);
            }

            amApplicationConfiguration.DefaultRules.TrustedOwnershipChecking = trustedOwnershipSettings.Enabled;
            amApplicationConfiguration.DefaultRules.ChangeFileOwnershipOnOverwriteOrRename =
                trustedOwnershipSettings.ChangeFileOwnershipOnOverwriteOrRename;
        }

        /// <summary>
        /// Advanced settings become engineering keys, appended to the existing list without
        /// clearing it; the three feature switches and the default hash algorithm go to
        /// DefaultRules.
        /// </summary>
        private void TranslateConfigurationSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            ConfigurationSettings configSettings = config.ConfigurationSettings;

            AM.Configuration amConfiguration = amApp.Configuration;

            foreach (var settings in configSettings.AdvancedSettings)
            {
                var key = AM.EngineeringKey.ManufactureInstance();
                key.Name = settings.Name;
                key.Value = settings.Value;
                amConfiguration.EngineeringKeys.Add(key);
            }

            amConfiguration.DefaultRules.URLRedirectionEnabled = configSettings.BrowserControlEnabled;
            amConfiguration.DefaultRules.ApplicationAccessEnabled = configSettings.ExecutableControlEnabled;
            amConfiguration.DefaultRules.URMEnabled = configSettings.PrivilegeManagementEnabled;

            amConfiguration.DefaultRules.SignatureAlgorithmDefault =
                ToAmSignatureAlgorithm(configSettings.HashAlgorithm);
        }

        /// <summary>
        /// Maps the three supported hash algorithms one to one, and anything else throws.
        /// </summary>
        private AM.SignatureAlgorithm ToAmSignatureAlgorithm(HashAlgorithm hashAlgorithm)
        {
            switch (hashAlgorithm)
            {
                case HashAlgorithm.Sha1:
                    return AM.SignatureAlgorithm.SHA1;

                case HashAlgorithm.Sha256:
                    return AM.SignatureAlgorithm.SHA256;

                case HashAlgorithm.Adler32:
                    return AM.SignatureAlgorithm.Adler32;
            }

            throw new ApplicationException($"Unknown hash algorithm {hashAlgorithm}");
        }

        /// <summary>
        /// Every message block copies Title, Body, Height and Width into the matching Caption, Body
        /// or Message, Height and Width properties; termination messages go under
        /// ApplicationTerminationMessages.
        /// </summary>
        private void TranslateMessageSettings(Configuration config, AM.ObjectModel.Application amApp)
        {
            MessageSettings messageSettings = config.MessageSettings;

            AM.Configuration amConfiguration = amApp.Configuration;

            amConfiguration.MessageSettings.AccessDeniedMessageCaption = messageSettings.ApplicationDenied.Title;
            amConfiguration.MessageSettings.AccessDeniedMessageBody = messageSettings.ApplicationDenied.Body;
            amConfiguration.MessageSettings.AccessDeniedMessageHeight = messageSettings.ApplicationDenied.Height;
            amConfiguration.MessageSettings.AccessDeniedMessageWidth = messageSettings.ApplicationDenied.Width;

            amConfiguration.MessageSettings.TimeLimitsDeniedMessageCaption =
                messageSettings.DeniedOutsideAllowedTimes.Title;
            amConfiguration.MessageSettings.TimeLimitsDeniedMessageBody = messageSettings.DeniedOutsideAllowedTimes.Body;
            amConfiguration.MessageSettings.TimeLimitsDeniedMessageHeight =
                messageSettings.DeniedOutsideAllowedTimes.Height;
            amConfiguration.MessageSettings.TimeLimitsDeniedMessageWidth =
                messageSettings.DeniedOutsideAllowedTimes.Width;

            amConfiguration.MessageSettings.TimeLimitsWarningMessageCaption =
                messageSettings.WarnOutsideAllowedTimes.Title;
            amConfiguration.MessageSettings.TimeLimitsWarningMessageBody = messageSettings.WarnOutsideAllowedTimes.Body;
            amConfiguration.MessageSettings.TimeLimitsWarningMessageHeight =
                messageSettings.WarnOutsideAllowedTimes.Height;
            amConfiguration.MessageSettings.TimeLimitsWarningMessageWidth =
                messageSettings.WarnOutsideAllowedTimes.Width;

            amConfiguration.MessageSettings.ApplicationLimitsExceededMessageCaption =
                messageSettings.ApplicationLimitsExceeded.Title;
            amConfiguration.MessageSettings.ApplicationLimitsExceededMessageBody =
                messageSettings.ApplicationLimitsExceeded.Body;
            amConfiguration.MessageSettings.ApplicationLimitsExceededMessageHeight =
                messageSettings.ApplicationLimitsExceeded.Height;
            amConfiguration.MessageSettings.ApplicationLimitsExceededMessageWidth =
                messageSettings.ApplicationLimitsExceeded.Width;


            // Six termination messages follow: a warning and a terminated notice for each of
            // configuration change, IP address change and connecting device change.
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageCaption =
                messageSettings.WarnApplicationWillBeTerminatedAfterNewConfigApplied.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageBody =
                messageSettings.WarnApplicationWillBeTerminatedAfterNewConfigApplied.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageHeight =
                messageSettings.WarnApplicationWillBeTerminatedAfterNewConfigApplied.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedWarningMessageWidth =
                messageSettings.WarnApplicationWillBeTerminatedAfterNewConfigApplied.Width;

            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageCaption =
                messageSettings.ApplicationWasTerminatedAfterNewConfigApplied.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageBody =
                messageSettings.ApplicationWasTerminatedAfterNewConfigApplied.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageHeight =
                messageSettings.ApplicationWasTerminatedAfterNewConfigApplied.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConfigAppliedTerminateMessageWidth =
                messageSettings.ApplicationWasTerminatedAfterNewConfigApplied.Width;

            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageCaption =
                messageSettings.WarnApplicationWillBeTerminatedAfterIpAddressChanged.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageBody =
                messageSettings.WarnApplicationWillBeTerminatedAfterIpAddressChanged.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageHeight =
                messageSettings.WarnApplicationWillBeTerminatedAfterIpAddressChanged.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedWarningMessageWidth =
                messageSettings.WarnApplicationWillBeTerminatedAfterIpAddressChanged.Width;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageCaption =
                messageSettings.ApplicationWasTerminatedAfterIpAddressChanged.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageBody =
                messageSettings.ApplicationWasTerminatedAfterIpAddressChanged.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageHeight =
                messageSettings.ApplicationWasTerminatedAfterIpAddressChanged.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.IPAddressChangedTerminateMessageWidth =
                messageSettings.ApplicationWasTerminatedAfterIpAddressChanged.Width;

            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageCaption
                = messageSettings.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageBody =
                messageSettings.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageHeight
                = messageSettings.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedWarningMessageWidth =
                messageSettings.WarnApplicationWillBeTerminatedAfterConnectingDeviceChanged.Width;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageCaption
                = messageSettings.ApplicationWasTerminatedAfterConnectingDeviceChanged.Title;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageBody
                = messageSettings.ApplicationWasTerminatedAfterConnectingDeviceChanged.Body;
            amConfiguration.MessageSettings.ApplicationTerminationMessages
                .ConnectingDeviceChangedTerminateMessageHeight =
                messageSettings.ApplicationWasTerminatedAfterConnectingDeviceChanged.Height;
            amConfiguration.MessageSettings.ApplicationTerminationMessages.ConnectingDeviceChangedTerminateMessageWidth
                = messageSettings.ApplicationWasTerminatedAfterConnectingDeviceChanged.Width;

            amConfiguration.MessageSettings.SelfAuthorizationMessageCaption =
                messageSettings.ApplicationRequiresSelfAuthorization.Title;
            amConfiguration.MessageSettings.SelfAuthorizationMessageBody =
                messageSettings.ApplicationRequiresSelfAuthorization.Body;
            amConfiguration.MessageSettings.SelfAuthorizationMessageHeight =
                messageSettings.ApplicationRequiresSelfAuthorization.Height;
            amConfiguration.MessageSettings.SelfAuthorizationMessageWidth =
                messageSettings.ApplicationRequiresSelfAuthorization.Width;

            amConfiguration.MessageSettings.SelfAuthorizationResponseCaption =
                messageSettings.ApplicationSelfAuthorized.Title;
            amConfiguration.MessageSettings.SelfAuthorizationResponseBody =
                messageSettings.ApplicationSelfAuthorized.Body;
            amConfiguration.MessageSettings.SelfAuthorizationResponseHeight =
                messageSettings.ApplicationSelfAuthorized.Height;
            amConfiguration.MessageSettings.SelfAuthorizationResponseWidth =
                messageSettings.ApplicationSelfAuthorized.Width;

            amConfiguration.MessageSettings.AccessRestrictedMessageCaption = messageSettings.PrivilegesRestricted.Title;
            amConfiguration.MessageSettings.AccessRestrictedMessageBody = messageSettings.PrivilegesRestricted.Body;
            amConfiguration.MessageSettings.AccessRestrictedMessageHeight = messageSettings.PrivilegesRestricted.Height;
            amConfiguration.MessageSettings.AccessRestrictedMessageWidth = messageSettings.PrivilegesRestricted.Width;
            // SelfElevation's Body fills SelfElevationMessage, and its size fills the dialog
            // height and width.
            amConfiguration.MessageSettings.SelfElevationCaption = messageSettings.SelfElevation.Title;
            amConfiguration.MessageSettings.SelfElevationMessage = messageSettings.SelfElevation.Body;
            amConfiguration.MessageSettings.SelfElevationDialogHeight = messageSettings.SelfElevation.Height;
            amConfiguration.MessageSettings.SelfElevationDialogWidth = messageSettings.SelfElevation.Width;
            // MenuItemText is the only message field beyond Title, Body, Height and Width, and it
            // supplies the context menu text.
            amConfiguration.MessageSettings.SelfElevationContextMenuText = messageSettings.SelfElevation.MenuItemText;
            amConfiguration.MessageSettings.UninstallControlCaption = messageSettings.UninstallRestricted.Title;
            amConfiguration.MessageSettings.UninstallControlMessage = messageSettings.UninstallRestricted.Body;
            amConfiguration.MessageSettings.UninstallControlMessageHeight = messageSettings.UninstallRestricted.Height;
            amConfiguration.MessageSettings.UninstallControlMessageWidth = messageSettings.UninstallRestricted.Width;
            amConfiguration.MessageSettings.EventlogControlCaption = messageSettings.EventLogClearRestricted.Title;
            amConfiguration.MessageSettings.EventlogControlMessage = messageSettings.EventLogClearRestricted.Body;
            amConfiguration.MessageSettings.EventlogControlMessageHeight =
                messageSettings.EventLogClearRestricted.Height;
            amConfiguration.MessageSettings.EventlogControlMessageWidth = messageSettings.EventLogClearRestricted.Width;
        }
    }
}
