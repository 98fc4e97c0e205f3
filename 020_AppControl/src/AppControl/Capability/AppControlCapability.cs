/*
 * Builds the policy capability for the application control engine from a packaged policy buffer or
 * from prepared policy parts. CreateFromAamp reads the package once, under a shared static lock,
 * only to learn whether auditing asks for central sending; that answer decides whether the
 * buffer-based constructor gets an upload trigger. Both constructors hand the base class the same
 * engine metadata and an on-demand collect-events operation. They differ only in their policy
 * parts and their scheduled items, which CreateEventUploadSchedules derives from the trigger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AM.ObjectModel;
using Common.Auditing;
using Common.Deployment;
using MELRERO.Engines;
using MELRERO.Engines.Policy;
using Application = AM.ObjectModel.Application;

namespace AppControl.Capability
{
    /// <summary>
    /// Implementation of the AppControl Capability.
    /// </summary>
    public partial class AppControlCapability : MELRERO.Engines.Policy.Capability
    {
        /// <summary>
        /// Engine identity; CollectEventsOperation passes this same value to its base so that the
        /// operation targets this engine.
        /// </summary>
        public static readonly Guid ApplicationManagerEngineGuid = new Guid(1270042035, 40166, 16605, 182, 232, 129, 28, 103, 225, 43, 35);

        public static readonly string ApplicationManagerEngineDescription = ValroTro.Properties.ACEngineServiceDescription;

        public static readonly string ApplicationManagerEngineName = ValroTro.Properties.ACEngineServiceName;

        /// <summary>
        /// Install package key for 32-bit Windows; CreateEngineMetadata pairs it with x86, and it
        /// matches the first manifest key in AppControlCapabilityPlugin.
        /// </summary>
        public static readonly string ApplicationManagerPackageId = "AGENTAC";

        /// <summary>
        /// Install package key for 64-bit Windows, paired with x64 in CreateEngineMetadata.
        /// </summary>
        public static readonly string ApplicationManagerPackageId64 = "AGENTAC64";

        /// <summary>
        /// The object to lock on while a package is read.
        /// </summary>
        private static object _lockObject = new object();

        public static AppControlCapability CreateFromAamp(byte[] aampBuffer)
        {
            // Default upload trigger starts at the current UTC time, with two-minute values for
            // both of its spans.
            return CreateFromAamp(
                aampBuffer,
                new TimeTrigger(
                    DateTime.UtcNow,
                    TimeSpan.FromMinutes(2),
                    TimeSpan.FromMinutes(2)));
        }

        public static AppControlCapability CreateFromAamp(byte[] aampBuffer, TimeTrigger eventUploadTimeTrigger)
        {
            var activateEventUpload = false;
            // The stream wraps the caller's buffer as read-only, so reading the package cannot
            // alter the bytes that later become the policy part.
            using (var stream = new MemoryStream(aampBuffer, false))
            {
                // The static lock serializes package reads across every thread that calls
                // CreateFromAamp.
                lock (_lockObject)
                {
                    var application = new Application();
                    var packageManager = new PackageManager();
                    packageManager.ReadPackage(stream, application);

                    var auditingConfiguration = application.Auditing;

                    // Only this flag is kept from the parsed application; the buffer itself is
                    // passed on unchanged.
                    activateEventUpload = auditingConfiguration.SendCentrally;
                }
            }
            // When central sending is off, a null trigger leaves the capability with no scheduled
            // collection.
            return new AppControlCapability(aampBuffer, activateEventUpload ? eventUploadTimeTrigger : null);
        }

        /// <summary>
        /// The parts are copied to an array at construction, and no schedule items are given, so
        /// this overload never collects events on a timer.
        /// </summary>
        public AppControlCapability(IEnumerable<PolicyDataItemWriter> policyParts)
            : base(
                "ApplicationManager",
                policyParts.ToArray<PolicyDataItemWriter>(),
                CreateEngineMetadata(),
                Enumerable.Empty<Operation>(),
                Enumerable.Empty<ScheduleItem>(),
                Enumerable.Empty<ScheduleItem>(),
                new[] { new CollectEventsOperation() })
        {
        }

        /// <summary>
        /// A capability holding the given package as its policy part. With a trigger, events are
        /// also collected (uploaded) on that schedule without being asked; with null they are
        /// collected only on demand.
        /// </summary>
        public AppControlCapability(byte[] aampBuffer, TimeTrigger eventUploadTimeTrigger)
            : base(
                "ApplicationManager",
                new PolicyDataItemWriter[] { new ByteArrayAsPolicyDataItemWriterAdaptor("AcConfig.aamp", aampBuffer) },
                CreateEngineMetadata(),
                Enumerable.Empty<Operation>(),
                CreateEventUploadSchedules(eventUploadTimeTrigger),
                Enumerable.Empty<ScheduleItem>(),
                new[] { new CollectEventsOperation() })
        {
        }

        /// <summary>
        /// The scheduled event collection for the trigger, or none when there is no trigger.
        /// </summary>
        private static IEnumerable<ScheduleItem> CreateEventUploadSchedules(TimeTrigger eventUploadTimeTrigger)
        {
            // A null trigger yields an empty sequence rather than null, because the result goes
            // straight to the base constructor.
            if (eventUploadTimeTrigger == null)
            {
                return Enumerable.Empty<ScheduleItem>();
            }

            // One scheduled item, fired by the single given trigger; the false argument is the
            // item's onDemand value.
            return new ScheduleItem[]
            {
                new ScheduledCollectEventsOperation("Collect events", new CollectEventsOperation(), new Trigger[] { eventUploadTimeTrigger }, false)
            };
        }

        /// <summary>
        /// Creates the engine metadata.
        /// </summary>
        /// <returns>Eng info.</returns>
        private static IReadOnlyList<EngineInfo> CreateEngineMetadata()
        {
            // One engine with two install packages, chosen by architecture; both use normal
            // install behavior, and the engine exposes the collect-events operation by its guid.
            return new EngineInfo[] 
            {
                new EngineInfo(ApplicationManagerEngineGuid, ApplicationManagerEngineDescription, ApplicationManagerEngineName, ExecutionType.Service, new[]
                {
                    new InstallPackageIdentifier(new PlatformDescription(OSType.Windows,Architecture.x86), ApplicationManagerPackageId, InstallBehavior.Normal),
                    new InstallPackageIdentifier(new PlatformDescription(OSType.Windows,Architecture.x64), ApplicationManagerPackageId64, InstallBehavior.Normal)
                }, ValroTroSignerInfo, new[] { new OperationInfo(CollectEventsOperation.OperationGuid, "Collect events operation") })
            };
        }

        /// <summary>
        /// Each read returns a newly constructed SignerInfo.
        /// </summary>
        internal static SignerInfo ValroTroSignerInfo
        {
            get
            {
                return new SignerInfo();
            }
        }
    }
}
