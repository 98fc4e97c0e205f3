/*
 * Builds the configuration objects that the branch-management interface asks for, using the
 * revision-800 model types. Each ManufactureInstance overload creates an empty Configuration and
 * passes it to InitializeDataStructure. The XML overloads then parse the caller's input into it as
 * the last step. InitializeDataStructure first sets up a transaction manager rooted at the path
 * "Configuration", with two reference resolvers and one business-logic callback. It then fills the
 * object with defaults that DefaultConfigurationSetup builds on a separate instance. Those
 * defaults reach the target only as text: the separate instance's Xml is parsed into the target
 * through ParseXml.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Security.Principal;

using ValroTro.Aom;
using ValroTro.Aom.Transactions;
using ValroTro.Aom.BranchManagement;

using AM;

using Teltero.AM;

namespace AM.ObjectModel.DataStructureManagers
{
	// Revision 800 objects are the Teltero model's; these names would otherwise find the AM ones first.
	using ArchiveFolder = Teltero.AM.ArchiveFolder;
	using AuditEventFilter = Teltero.AM.AuditEventFilter;
	using Configuration = Teltero.AM.Configuration;
	using File = Teltero.AM.File;
	using Folder = Teltero.AM.Folder;
	using GroupRule = Teltero.AM.GroupRule;
	using TrustedOwner = Teltero.AM.TrustedOwner;

	/// <summary>
	/// The class has no fields, so no state carries over between calls, and each overload returns a
	/// newly created object.
	/// </summary>
	public class TelteroConfigurationManager : IBranchManager
	{
		/// <summary>
		/// Returns a Configuration that holds only the defaults, with its transaction setup already
		/// in place.
		/// </summary>
		AomObjectBase IBranchManager.ManufactureInstance()
		{
			Configuration theConfig = Configuration.ManufactureInstance();
			InitializeDataStructure(theConfig);

			return theConfig;
		}

		/// <summary>
		/// Applies the defaults first, then parses the given XML over them. Parse problems are only
		/// reported through validatorResult.
		/// </summary>
		AomObjectBase IBranchManager.ManufactureInstance(String xml, out ValidatorResult validatorResult)
		{
			validatorResult = null;

			Configuration theConfig = Configuration.ManufactureInstance();
			InitializeDataStructure(theConfig);
			validatorResult = theConfig.ParseXml(xml);

			return theConfig;
		}

		/// <summary>
		/// Follows the same steps as the overload above, but the ValidatorResult stays local, so
		/// the caller has no way to see parse problems.
		/// </summary>
		AomObjectBase IBranchManager.ManufactureInstance(String xml)
		{
			ValidatorResult validatorResult = null;

			Configuration theConfig = Configuration.ManufactureInstance();
			InitializeDataStructure(theConfig);
			validatorResult = theConfig.ParseXml(xml);

			return theConfig;
		}

		/// <summary>
		/// Reader variant of the XML overload, with the same order: apply the defaults first, then
		/// parse.
		/// </summary>
		AomObjectBase IBranchManager.ManufactureInstance(XmlTextReader xmlReader, out ValidatorResult validatorResult)
		{
			validatorResult = null;

			Configuration theConfig = Configuration.ManufactureInstance();
			InitializeDataStructure(theConfig);
			validatorResult = theConfig.ParseXml(xmlReader);

			return theConfig;
		}

		/// <summary>
		/// Precondition: theObject must be a Configuration. The as-cast gives null for any other
		/// type, and at the latest the theConfig.ParseXml call below then throws
		/// NullReferenceException.
		/// </summary>
		protected void InitializeDataStructure(AomObjectBase theObject)
		{
			Configuration theConfig = theObject as Configuration;

			// AppManager utilises a transaction framework to manage the ValroTro Object Models. It requires an in-line mapping
			// between a transaction path and the property with the transaction path set. 
			// One must build the correctly populated transaction hierarchy and associated resolver list.
			Manager transactionManager = new Manager();
			ReferenceResolvers referenceResolvers = new ReferenceResolvers();
			// Each resolver is stored under the same name it is built with, and it points at a
			// collection path under the root "Configuration" that Initialize receives below.
			referenceResolvers["AM.SignatureGroups.Resolver"] = new ReferenceResolverCollection("AM.SignatureGroups.Resolver", "Configuration.SignatureGroups");
			referenceResolvers["AM.NetworkConnectionGroups.Resolver"] = new ReferenceResolverCollection("AM.NetworkConnectionGroups.Resolver", "Configuration.NetworkConnectionGroups");
			Dictionary<String, Manager.onExecuteBusinessLogic> businessLogicResolvers = new Dictionary<String, Manager.onExecuteBusinessLogic>();
			// The business-logic callback is keyed by the same string as the root path passed to
			// Initialize.
			businessLogicResolvers["Configuration"] = new Manager.onExecuteBusinessLogic(Validate_Configuration);
			// This must run before the defaults are parsed in, so the object already has its
			// transaction setup when its content is filled.
			transactionManager.Initialize("Configuration", theObject, businessLogicResolvers, referenceResolvers, null, null);

			// Populate the default object...
			Configuration defaultConfig = Configuration.ManufactureInstance();
			DefaultConfigurationSetup(defaultConfig);
			theConfig.ParseXml(defaultConfig.Xml);

			BusinessRuleViolations violations = theConfig.TransactionManager.DetermineBusinessRuleViolations();
		}

		protected void Configuration_Precommitting_Handler(Manager transactionManager, String path, Record transactionRecord) {}

		protected void Validate_Configuration(Manager transactionManager, String path, BusinessRuleViolations violations)
		{
		}

		/// <summary>
		/// Same precondition as InitializeDataStructure: theObject must be a Configuration, or the
		/// first property access throws NullReferenceException. The method only adds entries:
		/// trusted owners, one trusted application, two group rules, audit filters and one archive
		/// folder, plus the revision level.
		/// </summary>
		protected void DefaultConfigurationSetup(AomObjectBase theObject)
		{
			Configuration myConfiguration = theObject as Configuration;

			// Sets the revision level.
            myConfiguration.Info.RevisionLevel = 800;

			// Populate the new object...
			SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null);
			// Translate looks the account name up on the running machine, so DisplayName gets the
			// local name while SID gets the SID's string form. Translate throws
			// IdentityNotMappedException when the SID cannot be mapped.
			NTAccount nt = sid.Translate(typeof(NTAccount)) as NTAccount;

			TrustedOwner trustedOwner = TrustedOwner.ManufactureInstance();
			trustedOwner.DisplayName = nt.Value;
			trustedOwner.SID = sid.Value;

			myConfiguration.DefaultRules.TrustedOwners.Add(trustedOwner);

			sid = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
			nt = sid.Translate(typeof(NTAccount)) as NTAccount;

			trustedOwner = TrustedOwner.ManufactureInstance();
			trustedOwner.DisplayName = nt.Value;
			trustedOwner.SID = sid.Value;

			myConfiguration.DefaultRules.TrustedOwners.Add(trustedOwner);

			// This owner is named by a text pattern that keeps the %COMPUTERNAME% variable
			// unexpanded, and no SID is translated for it here.
			trustedOwner = TrustedOwner.ManufactureInstance();
			trustedOwner.DisplayName = "%COMPUTERNAME%\\Administrator";
			trustedOwner.SID = "";

			myConfiguration.DefaultRules.TrustedOwners.Add(trustedOwner);

			// Both the name and the SID are literals here and no Translate call is made, so this
			// entry does not depend on lookups on the local machine.
			trustedOwner = TrustedOwner.ManufactureInstance();
			trustedOwner.DisplayName = "NT SERVICE\\TrustedInstaller";
			trustedOwner.SID = "S-1-5-80-956008885-3418522649-1831038044-1853292631-2271478464";

			myConfiguration.DefaultRules.TrustedOwners.Add(trustedOwner);

			// Adds one trusted application, identified by a path with an unexpanded %SystemRoot%
			// variable, with two file patterns in its AccessibleFiles: *.exe and *.dll.
			TrustedApplication theApplication = TrustedApplication.ManufactureInstance();
			theApplication.FileName = "%SystemRoot%\\system32\\msiexec.exe";

			File file = File.ManufactureInstance();
			file.Path = "*.exe";
			theApplication.AccessibleFiles.Add(file);

			file = File.ManufactureInstance();
			file.Path = "*.dll";
			theApplication.AccessibleFiles.Add(file);

			myConfiguration.TrustedApplications.Add(theApplication);

			// Order matters here. sid and nt still hold the built-in Administrators account from
			// the second trusted owner, and the Everyone lookup below overwrites them. This rule
			// must therefore stay above that reassignment.
			GroupRule theGroupRule = GroupRule.ManufactureInstance();

			if (theGroupRule != null)
			{
				theGroupRule.DisplayName = nt.Value;
				theGroupRule.SID = sid.Value;
				// Written out in full because an unqualified SecurityLevel would resolve to
				// AM.SecurityLevel from the enclosing namespace, and the aliases above do not
				// cover this type.
				theGroupRule.SecurityLevel = Teltero.AM.SecurityLevel.Unrestricted;
				myConfiguration.GroupRules.Add(theGroupRule);
			}

			sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
			nt = sid.Translate(typeof(NTAccount)) as NTAccount;

			// The Everyone rule gets no SecurityLevel here. It receives four recursive folders,
			// covering both the plain and the (x86) forms of the program-files and common-files
			// variables.
			GroupRule ageEveryoneGroup = GroupRule.ManufactureInstance();
			ageEveryoneGroup.DisplayName = nt.Value;
			ageEveryoneGroup.SID = sid.Value;

			myConfiguration.GroupRules.Add(ageEveryoneGroup);

			Folder folder = Folder.ManufactureInstance();
			folder.Path = "%ProgramFiles%\\ValroTro";
			folder.Recursive = true;
			ageEveryoneGroup.AccessibleFolders.Add(folder);

			folder = Folder.ManufactureInstance();
			folder.Path = "%ProgramFiles(x86)%\\ValroTro";
			folder.Recursive = true;
			ageEveryoneGroup.AccessibleFolders.Add(folder);

			folder = Folder.ManufactureInstance();
			folder.Path = "%CommonProgramFiles%\\ValroTro";
			folder.Recursive = true;
			ageEveryoneGroup.AccessibleFolders.Add(folder);

			folder = Folder.ManufactureInstance();
			folder.Path = "%CommonProgramFiles(x86)%\\ValroTro";
			folder.Recursive = true;
			ageEveryoneGroup.AccessibleFolders.Add(folder);

			// The catch-all *.* filter gets its own semicolon-separated event list. Each of the
			// twenty extension patterns after it gets one shared list, and code 9013 appears in
			// both lists.
			AuditEventFilter auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.*";
			auditDefaultFilter.Events = "9000;9004;9005;9006;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.dll";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.exe";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.bat";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.cmd";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.wsh";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.csh";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.scr";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.ocx";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.msi";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.reg";
			auditDefaultFilter.Events = "9002;9003;9013";
			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.drv";
			auditDefaultFilter.Events = "9002;9003;9013";
			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.sys";
			auditDefaultFilter.Events = "9002;9003;9013";
			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.vbs";
			auditDefaultFilter.Events = "9002;9003;9013";
			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.com";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.manifest";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.config";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.rll";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.pif";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.x32";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			auditDefaultFilter = AuditEventFilter.ManufactureInstance();
			auditDefaultFilter.File = "*.ime";
			auditDefaultFilter.Events = "9002;9003;9013";

			myConfiguration.AuditEventFilteringSettings.Files.Add(auditDefaultFilter);

			// The archive path keeps %SystemDrive% and %UserName% unexpanded; nothing in this
			// method expands them.
			ArchiveFolder theArchiveFolder = ArchiveFolder.ManufactureInstance();
			theArchiveFolder.Path = "%SystemDrive%\\ValroTroLogs\\ApplicationManager\\%UserName%";

			myConfiguration.ArchivingSettings.ArchiveFolders.Add(theArchiveFolder);
		}
	}
}
