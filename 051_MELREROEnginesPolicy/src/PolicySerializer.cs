/*
 * Packs a Policy into a signed System.IO.Packaging package written to a stream. WriteTo builds a
 * serializer whose SerializationInfo, made once from the same policy, gives every operation and
 * schedule its part name. AddPolicyParts then writes the fixed parts, then per capability its data
 * items, schedules and custom result routes, then one parameter part per distinct operation, and
 * finally the engine manifest, vendor signer part and optional UI parts. Every part is created
 * through CreateStandardPolicyPart, which also adds a package-level relationship to it. Signing
 * runs only after all parts exist, still inside the package's using block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.Policy.Properties;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// An object that handles writing a <see cref="Policy"/> to a <see cref="Stream"/>.
    /// </summary>
    public sealed class PolicySerializer
    {
        /// <summary>
        /// Folder prefix for result route parts, which are named
        /// "customResultRoutes/{DocumentType}".
        /// </summary>
        private const string CustomResultRoutesFolder = "customResultRoutes";

        /// <summary>
        /// Used by CleanPartName: a cleaned name of 60 characters is cut to its first 50.
        /// </summary>
        private const int MaximumScheduleNameLength = 50;
        private const string MsiFileTag = "msiDatabaseFileRef";

        /// <summary>
        /// Chosen instead of SchedulesFolder when a ScheduleItem has OnDemand set.
        /// </summary>
        private const string OnDemandFolder = "onDemandSchedules";

        private const string SchedulesFolder = "schedules";

        /// <summary>
        /// Used both for the parameter part path and for the STDispatcher engineArgumentID, so a
        /// schedule action and its parameter part carry the same "tasks/{name}" string.
        /// </summary>
        private const string TasksFolder = "tasks";
        /// <summary>
        /// Matches any character other than letters, digits, dot, underscore and hyphen, so
        /// replacing matches with nothing turns "Daily Scan #1" into "DailyScan1"; slashes are
        /// removed too.
        /// </summary>
        private static readonly Regex _cleanerRegex = new Regex(@"[^a-zA-Z0-9._\-]", RegexOptions.Compiled);

        /// <summary>
        /// Same set as the cleaner plus '/' and '\', because it checks whole paths such as
        /// "tasks/{name}" rather than single names.
        /// </summary>
        private static readonly Regex _validatorRegex = new Regex(@"[^a-zA-Z0-9._\-/\\]", RegexOptions.Compiled);
        private readonly Policy _policy;
        private readonly SerializationInfo _serializationInfo;

        private PolicySerializer(Policy policy)
        {
            _policy = policy;
            // Built here, before any part is written, so every Write method can look names up; its
            // lookups throw ArgumentOutOfRangeException for an operation or schedule not found in
            // the policy's capabilities.
            _serializationInfo = new SerializationInfo(_policy);
        }

        /// <summary>
        /// Creates a (unique to the combination of parameters passed) identifier for a <see cref="PolicyDataItemWriter"/>.
        /// </summary>
        /// <param name="engineId">The id of the engine.</param>
        /// <param name="userFriendlyName">The user friendly name of the operation we are creating for.</param>
        /// <returns>A unique identifier based on the input parameters.</returns>
        [SuppressMessage(
            "Microsoft.Security",
            "CA5350:DoNotUseWeakCryptographicAlgorithms",
            Justification = "SHA1 is 1) Collision-resistant 2) fast 3) relatively short")]
        [SuppressMessage(
            "Microsoft.Security",
            "CA5351:DoNotUseBrokenCryptographicAlgorithms",
            Justification = "SHA1 is 1) Collision-resistant 2) fast 3) relatively short")]
        public static String CreatePolicyDataName(Guid engineId, String userFriendlyName)
        {
            // Joins the engine id and the name as "{engineId}-{name}" in invariant culture and
            // hashes its UTF-8 bytes, so the same pair always yields the same name across runs and
            // machines.
            Byte[] nameBytes = Encoding.UTF8.GetBytes(
                String.Format(CultureInfo.InvariantCulture, "{0}-{1}", engineId, userFriendlyName));
            using (SHA1 sha1 = SHA1.Create())
            {
                return ConvertExtensions.ToHexString(sha1.ComputeHash(nameBytes));
            }
        }

        /// <summary>
        /// Returns a value indicating whether the supplied name is a valid part name.
        /// </summary>
        /// <param name="name">The name to check.</param>
        /// <returns><c>True</c> if the name is valid, <c>False</c> otherwise.</returns>
        public static Boolean IsValidPartName(String name)
        {
#pragma warning disable CA1062 // Validate arguments of public methods
            // True only when no character falls outside the allowed set; an empty string therefore
            // passes.
            return !_validatorRegex.IsMatch(name);
#pragma warning restore CA1062 // Validate arguments of public methods
        }

        /// <summary>
        /// Writes the supplied <see cref="Policy"/> to the stream.
        /// </summary>
        /// <param name="policy">The policy to write.</param>
        /// <param name="stream">The stream to write the policy to.</param>
        /// <param name="settings">The serialization settings necessary to sign the policy.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="stream"/>, or <paramref name="policy"/>, is null.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// If an exception occurs while creating the policy package.
        /// </exception>
        public static void WriteTo(Policy policy, Stream stream, PolicySerializationSettings settings)
        {
            Argument.NotNull(policy, nameof(policy));
            Argument.NotNull(stream, nameof(stream));
            Argument.NotNull(settings, nameof(settings));

            PolicySerializer policySerializer = new PolicySerializer(policy);

            // FileMode.Create starts a new package on the stream; disposing the package at the end
            // of the block writes out the parts and signatures.
            using (Package package = Package.Open(stream, FileMode.Create))
            {
                // All parts are added before the signing calls below so those calls see the
                // finished set of parts.
                policySerializer.AddPolicyParts(package);

                package.SignAllPackageParts(settings.SigningCertificate);

                // SHA-2 signature and timestamp options are always requested; the legacy option is
                // added only when the settings ask for it.
                ExtendedSignatureOptions options = ExtendedSignatureOptions.WriteCertificatesAndTimestamp
                                                   | ExtendedSignatureOptions.WriteRsaSha2Signature
                                                   | ExtendedSignatureOptions.WriteRsaSha2Timestamp;

                if (settings.IncludeLegacySignature)
                {
                    options |= ExtendedSignatureOptions.WriteLegacySignatureAndTimestamp;
                }

                package.AddExternalSignaturePart(settings.SigningCertificate, options, HashAlgorithmName.SHA1);
            }
        }

        /// <summary>
        /// Strips disallowed characters, then truncates to MaximumScheduleNameLength; a null name
        /// throws from Regex.Replace.
        /// </summary>
        internal static String CleanPartName(String name)
        {
#pragma warning disable CA1062 // Validate arguments of public methods
            String result = _cleanerRegex.Replace(name, String.Empty);
#pragma warning restore CA1062 // Validate arguments of public methods
            return result.Length > MaximumScheduleNameLength ? result.Substring(0, MaximumScheduleNameLength) : result;
        }

        /// <summary>
        /// Writes the parts in a fixed order: policy info, serialization info, per-capability
        /// parts, task parameters, engine manifest, vendor info, then optional UI parts.
        /// </summary>
        private void AddPolicyParts(Package package)
        {
            WritePolicyInfo(package);

            WriteSerializationInfo(package);

            // Engines are collected as a plain list, so every capability's engine entries are
            // kept, including repeats.
            List<EngineInfo> engines = new List<EngineInfo>();
            // Operations that the comparer treats as equal collapse to one entry, so an operation
            // reached from several capabilities gets a single task part.
            HashSet<Operation> operations = new HashSet<Operation>(new PolicyOperationComparer());

            foreach (Capability capability in _policy.Capabilities)
            {
                engines.AddRange(capability.EngineInformation);

                operations.UnionWith(capability.GetAllOperations());

                WriteCapabilityDataItems(package, capability);

                WriteSchedules(package, capability);

                WriteCustomResultRoutes(package, capability);
            }

            // Runs after the capability loop so each distinct operation is written once, whichever
            // capability listed it.
            foreach (Operation operation in operations)
            {
                WriteTaskParameterData(operation, package);
            }

            // The agent's supported platforms decide which engine install packages appear in the
            // manifest.
            WriteEngineManifest(package, engines, _policy.AgentConfiguration.SupportedPlatforms);

            WritePlatformUpdaterInformation(package, _policy.PlatformInstallerSigner);

            // The UI manifest and UI data items are written only when the policy has a user
            // interface.
            if (_policy.UserInterface != null)
            {
                WriteUserInterfaceManifest(package, _policy.UserInterface);

                foreach (PolicyDataItemWriter item in _policy.UserInterface.BuildDataItems(_policy.Capabilities))
                {
                    WriteDataItem(package, item);
                }
            }
        }

        /// <summary>
        /// Every part gets content type text/plain and a package relationship whose id is the part
        /// name plus "_Relationship"; creating a second part with the same name fails in
        /// Package.CreatePart.
        /// </summary>
        private static PackagePart CreateStandardPolicyPart(Package package, String partName, Boolean compress)
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append('/');
            stringBuilder.Append(partName);

            // A leading '/' is added because CreatePartUri expects a relative URI rooted at the
            // package, e.g. "tasks/x" becomes "/tasks/x".
            Uri partUri = PackUriHelper.CreatePartUri(new Uri(stringBuilder.ToString(), UriKind.Relative));
            PackagePart packagePart = package.CreatePart(partUri, "text/plain", compress ? CompressionOption.Normal : CompressionOption.NotCompressed);

            // We donot automatically generate relationships for parts, this policy package structure requires quite a bit so we need to 
            // manage that ourself through this part creation method.
            package.CreateRelationship(partUri, TargetMode.Internal, partName + "_Relationship");

            return packagePart;
        }

        /// <summary>
        /// Maps each known ExecutionType to its manifest string; any other value throws
        /// ArgumentOutOfRangeException, which stops the whole write.
        /// </summary>
        private static String GetExecutionTypeString(ExecutionType executionType)
        {
            switch (executionType)
            {
                case ExecutionType.CommandLine:
                    {
                        return "CommandLine";
                    }

                case ExecutionType.Rpcv1:
                    {
                        return "RPCV1";
                    }

                case ExecutionType.Service:
                    {
                        return "Service";
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException(nameof(executionType), executionType, Resources.InvalidExecutionType);
                    }
            }
        }

        /// <summary>
        /// Writes the capability's data items in the order the capability lists them.
        /// </summary>
        private void WriteCapabilityDataItems(Package package, Capability capability)
        {
            foreach (PolicyDataItemWriter dataItemWriter in capability.DataItems)
            {
                WriteDataItem(package, dataItemWriter);
            }
        }

        /// <summary>
        /// Writes one UTF-8 part per result route, named after its DocumentType, so two routes of
        /// one capability with the same DocumentType would need the same part.
        /// </summary>
        private static void WriteCustomResultRoutes(Package package, Capability capability)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.UTF8 };

            foreach (ResultRoute resultRoute in capability.CustomResultRoutes)
            {
                String partName = String.Format(CultureInfo.InvariantCulture, "{0}/{1}", CustomResultRoutesFolder, resultRoute.DocumentType);

                using (Stream stream = CreateStandardPolicyPart(package, partName, true).GetStream())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
                    {
                        xmlWriter.WriteStartDocument();
                        // The route writes its own content inside a "route" root element added
                        // here.
                        xmlWriter.WriteStartElement("route");

                        resultRoute.WriteXml(xmlWriter);

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndDocument();
                    }
                }
            }
        }

        /// <summary>
        /// The item's ItemPath is used as the part name as given, with no cleaning or validation,
        /// unlike task parameter parts.
        /// </summary>
        private void WriteDataItem(Package package, PolicyDataItemWriter element)
        {
            using (Stream stream = CreateStandardPolicyPart(package, element.ItemPath, true).GetStream())
            {
                element.WriteTo(stream, _serializationInfo);
            }
        }

        /// <summary>
        /// engines.xml is written as UTF-16 (Encoding.Unicode), while vendor.xml, ui.xml and route
        /// parts use UTF-8.
        /// </summary>
        private static void WriteEngineManifest(Package package, IEnumerable<EngineInfo> manifestData, IEnumerable<InstallPackageIdentifier> supportedAgentPlatforms)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.Unicode };

            using (Stream stream = CreateStandardPolicyPart(package, "engines.xml", true).GetStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    WriteEngineManifestDocument(manifestData, supportedAgentPlatforms, writer);
                }
            }
        }

        private static void WriteEngineManifestDocument(
            IEnumerable<EngineInfo> manifestData,
            IEnumerable<InstallPackageIdentifier> supportedAgentPlatforms,
            XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("engines");

            // Copies the agent's platforms into a list so an extra entry can be appended without
            // touching the policy.
            List<PlatformDescription> supportedPlatformDescriptions = supportedAgentPlatforms.Select(p => p.PlatformDescription).ToList();

            // If any Windows platform is supported, Win x86 is added so x86 engine packages also
            // pass the join below.
            if (supportedPlatformDescriptions.Any(p => p.OSType == OSType.Win))
            {
                supportedPlatformDescriptions.Add(new PlatformDescription(OSType.Win, Architecture.X86));
            }

            foreach (EngineInfo engineInfo in manifestData)
            {
                writer.WriteStartElement("engine");

                writer.WriteAttributeString("id", XmlConvert.ToString(engineInfo.Id));
                writer.WriteAttributeString("executionPrefix", engineInfo.ExecutionPrefix);
                writer.WriteAttributeString("description", engineInfo.Description);
                writer.WriteAttributeString("executionType", GetExecutionTypeString(engineInfo.ExecutionType));
                // Takes the tag of the engine's first install identifier, so each engine needs at
                // least one identifier.
                writer.WriteAttributeString("msiDatabaseFileRef", engineInfo.InstallPackageIdentifiers[0].Tag);

                writer.WriteStartElement("platformUpgradeBehavior");
                writer.WriteAttributeString(
                    "removeOnPlatformUpgrade",
                    XmlConvert.ToString(engineInfo.PlatformUpgradeBehavior.RemoveOnPlatformUpgrade));
                writer.WriteAttributeString(
                    "leaveServiceEngineOperations",
                    XmlConvert.ToString(engineInfo.PlatformUpgradeBehavior.LeaveServiceEngineOperations));
                writer.WriteAttributeString(
                    "terminateCommandLineOperations",
                    XmlConvert.ToString(engineInfo.PlatformUpgradeBehavior.TerminateCommandLineOperations));
                // The cast drops the fractional part of the timeout, e.g. 90.7 seconds is written
                // as 90.
                writer.WriteAttributeString(
                    "operationCancellationTimeoutSeconds",
                    XmlConvert.ToString((Int32) engineInfo.PlatformUpgradeBehavior.OperationCancellationTimeout.TotalSeconds));
                writer.WriteEndElement();

                writer.WriteStartElement("packages");
                // Inner join on PlatformDescription keeps only identifiers whose platform is in
                // the supported list, in identifier order. Example: identifiers Win X64 "A" and
                // Win Arm64 "B" with only Win X64 supported; the list becomes X64 and X86, so only
                // "A" is written, followed by its extra Win32 entry.
                foreach (InstallPackageIdentifier enginePackageIdentifier in engineInfo.InstallPackageIdentifiers.Join(
                             supportedPlatformDescriptions,
                             identifierKey => identifierKey.PlatformDescription,
                             archDescription => archDescription,
                             (identifier, archDesc) => identifier))
                {
                    writer.WriteStartElement("package");

                    writer.WriteAttributeString("installBehavior", enginePackageIdentifier.InstallBehavior.ToString());
                    writer.WriteAttributeString("platformId", enginePackageIdentifier.PlatformDescription.AsPlatformTag());
                    writer.WriteAttributeString("tag", enginePackageIdentifier.Tag);

                    writer.WriteEndElement();

                    // If we find an x64 engine package then we should stamp out an x86 package as well to support STSCAN.x64.exe
                    if (enginePackageIdentifier.PlatformDescription.OSType == OSType.Win && enginePackageIdentifier.PlatformDescription.Architecture == Architecture.X64)
                    {
                        // Repeats the X64 package under platform id "Win32", reusing the same tag
                        // and install behavior.
                        writer.WriteStartElement("package");

                        writer.WriteAttributeString("installBehavior", enginePackageIdentifier.InstallBehavior.ToString());
                        writer.WriteAttributeString("platformId", "Win32");
                        writer.WriteAttributeString("tag", enginePackageIdentifier.Tag);

                        writer.WriteEndElement();
                    }
                    else if (enginePackageIdentifier.PlatformDescription.OSType == OSType.Win && enginePackageIdentifier.PlatformDescription.Architecture == Architecture.Arm64)
                    {
                        // An Arm64 package is likewise repeated under platform id "Win64" with the
                        // same tag.
                        writer.WriteStartElement("package");

                        writer.WriteAttributeString("installBehavior", enginePackageIdentifier.InstallBehavior.ToString());
                        writer.WriteAttributeString("platformId", "Win64");
                        writer.WriteAttributeString("tag", enginePackageIdentifier.Tag);

                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();

                // Each operation's access attribute is always "EnableAll"; the nested access
                // element carries its elevation and remote flags.
                writer.WriteStartElement("operations");
                foreach (OperationInfo operationInfo in engineInfo.SupportedOperations)
                {
                    writer.WriteStartElement("engineOperation");

                    writer.WriteAttributeString("id", XmlConvert.ToString(operationInfo.Id));
                    writer.WriteAttributeString("description", operationInfo.Description);
                    writer.WriteAttributeString("access", "EnableAll");

                    writer.WriteStartElement("access");
                    writer.WriteAttributeString("requireElevation", XmlConvert.ToString(operationInfo.RequireElevation));
                    writer.WriteAttributeString("disableRemote", XmlConvert.ToString(operationInfo.DisableRemote));
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                // Signer info is written last inside each engine element.
                WriteSignerInfo(engineInfo.SignerInfo, writer);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// vendor.xml holds only the signer info of the platform installer.
        /// </summary>
        private static void WritePlatformUpdaterInformation(Package package, SignerInfo signerInfo)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.UTF8 };

            using (Stream stream = CreateStandardPolicyPart(package, "vendor.xml", true).GetStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartElement("vendor");
                    WriteSignerInfo(signerInfo, writer);
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Delegates the content of policyInformation.xml to the policy itself.
        /// </summary>
        private void WritePolicyInfo(Package package)
        {
            using (Stream stream = CreateStandardPolicyPart(package, "policyInformation.xml", true).GetStream())
            {
                _policy.WriteMetaInformation(stream);
            }
        }

        /// <summary>
        /// Writes one Task Scheduler action pointing at an engine operation; the operation must be
        /// known to SerializationInfo, or the name lookup throws.
        /// </summary>
        private void WriteScheduleDispatchOperation(XmlWriter writer, Operation operation)
        {
            writer.WriteStartElement("STDispatcher");

            writer.WriteAttributeString("engineID", XmlConvert.ToString(operation.EngineId));
            writer.WriteAttributeString("engineOperationID", XmlConvert.ToString(operation.OperationId));
            writer.WriteAttributeString(
                "engineArgumentID",
                String.Format(CultureInfo.InvariantCulture, "{0}/{1}", TasksFolder, _serializationInfo.GetPolicyReferenceName(operation)));

            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds a Task Scheduler task document, schema version 1.2, for one ScheduleItem.
        /// </summary>
        private void WriteScheduleDocument(ScheduleItem task, XmlWriter writer)
        {
            writer.WriteStartDocument();

            writer.WriteStartElement("Task", "http://schemas.microsoft.com/windows/2004/02/mit/task");
            writer.WriteAttributeString("version", "1.2");

            writer.WriteStartElement("RegistrationInfo");
            // The author is the account running the serialization, so the same policy serialized
            // by different users gives different schedule parts.
            using (WindowsIdentity currentUser = WindowsIdentity.GetCurrent())
            {
                writer.WriteElementString("Author", currentUser.Name);
            }

            // Used to identify where the tasks came from. Must be Protect by contract
            writer.WriteElementString("Source", "Protect");

            writer.WriteElementString("Description", task.Description);
            writer.WriteEndElement();

            writer.WriteStartElement("Triggers");

            // Boot triggers are not written as triggers; they only switch on StartWhenAvailable in
            // Settings below.
            Boolean bootTriggerPresent = false;
            Duration bootTriggerDelay = null;

            foreach (Trigger trigger in task.Schedule)
            {
                BootTrigger bootTrigger = trigger as BootTrigger;

                if (bootTrigger != null)
                {
                    bootTriggerPresent = true;
                    // With several boot triggers the last one wins, including a null delay that
                    // replaces an earlier one.
                    bootTriggerDelay = bootTrigger.Delay;
                }
                else if (trigger is PolicyFragmentTrigger)
                {
                    // Calls WriteXml directly, so no wrapping element is written here for this
                    // trigger.
                    trigger.WriteXml(writer);
                }
                else
                {
                    // XmlSerializer writes the root element from the trigger type's XmlRoot, such
                    // as TimeTrigger, and then calls its WriteXml for the content.
                    XmlSerializer triggerSerializer = new XmlSerializer(trigger.GetType());
                    triggerSerializer.Serialize(writer, trigger);
                }
            }

            writer.WriteEndElement();

            // Written as an empty element.
            writer.WriteStartElement("Principals");
            writer.WriteEndElement();

            writer.WriteStartElement("Settings");

            // This must be written first if the boot trigger is present...
            if (bootTriggerPresent)
            {
                // Carries the boot delay as a startDelay attribute when one exists, with the text
                // "true".
                writer.WriteStartElement("StartWhenAvailable");

                if (bootTriggerDelay != null)
                {
                    writer.WriteAttributeString("startDelay", bootTriggerDelay.ToString());
                }

                writer.WriteString(XmlConvert.ToString(true));
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement("Actions");

            // Pre-run actions are written before the main operation, so they come first in the
            // action list.
            foreach (Operation preRunAction in task.Operation.PreRunActions)
            {
                WriteScheduleDispatchOperation(writer, preRunAction);
            }

            WriteScheduleDispatchOperation(writer, task.Operation);

            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>
        /// Recurring and on-demand schedules differ only in folder; both are written as UTF-16 XML.
        /// </summary>
        private void WriteSchedules(Package package, Capability capability)
        {
            XmlWriterSettings xmlSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.Unicode };

            // Recurring and OnDemand schedule handling is the same except for paths to the task files in the zip archive.
            foreach (ScheduleItem scheduleItem in capability.GetAllSchedules())
            {
                // The name comes from SerializationInfo, e.g.
                // "schedules/{capability}_{hash}_{cleaned description}.xml".
                String schedulePath = String.Format(CultureInfo.InvariantCulture, "{0}/{1}", scheduleItem.OnDemand ? OnDemandFolder : SchedulesFolder, _serializationInfo.GetPolicyReferenceName(scheduleItem));

                using (Stream stream = CreateStandardPolicyPart(package, schedulePath, true).GetStream())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(stream, xmlSettings))
                    {
                        WriteScheduleDocument(scheduleItem, xmlWriter);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the operation and schedule name mapping so the package's part names can be traced
        /// back to policy items.
        /// </summary>
        private void WriteSerializationInfo(Package package)
        {
            using (Stream stream = CreateStandardPolicyPart(package, "serializationInformation.xml", true).GetStream())
            {
                _serializationInfo.WriteTo(stream);
            }
        }

        /// <summary>
        /// When any signer is trusted, only trustAnySigner="true" is written and no signer elements
        /// follow; otherwise each trusted subject gets one signer element.
        /// </summary>
        private static void WriteSignerInfo(SignerInfo signerInfo, XmlWriter writer)
        {
            writer.WriteStartElement("signerInfo");
            writer.WriteAttributeString("trustAnySigner", XmlConvert.ToString(signerInfo.TrustAnySigner));

            if (!signerInfo.TrustAnySigner)
            {
                foreach (String cn in signerInfo.TrustedSigners)
                {
                    writer.WriteStartElement("signer");
                    writer.WriteAttributeString("subject", cn);
                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The same "tasks/{name}" path is used by WriteScheduleDispatchOperation, so the two must
        /// stay in step.
        /// </summary>
        private void WriteTaskParameterData(Operation task, Package package)
        {
            String taskPath = String.Format(CultureInfo.InvariantCulture, "{0}/{1}", TasksFolder, _serializationInfo.GetPolicyReferenceName(task));

            // A reserved parameter name with characters outside the validator's set makes the
            // whole write fail with InvalidOperationException.
            if (!IsValidPartName(taskPath))
            {
                throw new InvalidOperationException(Resources.InvalidParameterDataName);
            }

            using (Stream stream = CreateStandardPolicyPart(package, taskPath, true).GetStream())
            {
                task.WriteTo(stream, _serializationInfo);
            }
        }

        /// <summary>
        /// Unlike the engine manifest, UI packages are not filtered by supported platform and carry
        /// no installBehavior; the first identifier's tag is required.
        /// </summary>
        private static void WriteUserInterfaceManifest(Package package, AgentUserInterface userInterface)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = Encoding.UTF8 };

            using (Stream stream = CreateStandardPolicyPart(package, "ui.xml", true).GetStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartElement("userInterface");

                    writer.WriteAttributeString("description", userInterface.Description);
                    writer.WriteAttributeString("msiDatabaseFileRef", userInterface.InstallPackageIdentifiers[0].Tag);

                    writer.WriteStartElement("packages");
                    foreach (InstallPackageIdentifier packageIdentifier in userInterface.InstallPackageIdentifiers)
                    {
                        writer.WriteStartElement("package");

                        writer.WriteAttributeString("platformId", packageIdentifier.PlatformDescription.AsPlatformTag());
                        writer.WriteAttributeString("tag", packageIdentifier.Tag);

                        writer.WriteEndElement();

                        // If we find an x64 UI package then we should stamp out an x86 package as well to support MELRERO.x64.exe
                        if (packageIdentifier.PlatformDescription.OSType == OSType.Win && packageIdentifier.PlatformDescription.Architecture == Architecture.X64)
                        {
                            writer.WriteStartElement("package");

                            writer.WriteAttributeString("platformId", "Win32");
                            writer.WriteAttributeString("tag", packageIdentifier.Tag);

                            writer.WriteEndElement();
                        }
                        else if (packageIdentifier.PlatformDescription.OSType == OSType.Win && packageIdentifier.PlatformDescription.Architecture == Architecture.Arm64)
                        {
                            writer.WriteStartElement("package");

                            writer.WriteAttributeString("platformId", "Win64");
                            writer.WriteAttributeString("tag", packageIdentifier.Tag);

                            writer.WriteEndElement();
                        }
                    }

                    writer.WriteEndElement();

                    WriteSignerInfo(userInterface.SignerInfo, writer);

                    writer.WriteEndElement();
                }
            }
        }
    }
}
