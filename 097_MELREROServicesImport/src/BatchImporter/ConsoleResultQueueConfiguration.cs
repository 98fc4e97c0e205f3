/*
 * Builds the set of import queues the batch importer watches under the arrivals directory. A
 * private constructor, reached only through CreateAsync, pairs each queue subfolder with a batch
 * accumulator. Each accumulator is made from a serializer (plain XML, compressed data contract, or
 * encrypted and compressed) and a factory for that result type's batch. CreateAccumulator's two
 * overloads choose the accumulator class from the serializer's interface: IResultEntitySerializer
 * gives a BatchAccumulator, and IStatusResultSerializer gives a StatusResultBatchAccumulator.
 * Every accumulator uses the same five-second maximum batch age, and every queue manager uses the
 * same keep-imported-files flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.CA;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.PowerShell;
using MELRERO.Data.Protect.PowerStatus;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services.Configuration;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.ResultEntities.Asset;
using MELRERO.Engines.ResultEntities.HypervisorPatch;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Engines.ResultEntities.Power;
using MELRERO.Engines.ResultEntities.PowerShell;
using MELRERO.Services.Import.ApplicationControl;
using MELRERO.Services.Import.AssetInventory;
using MELRERO.Services.Import.Nix;
using MELRERO.Services.Import.Patch;
using MELRERO.Services.Import.PowerShell;
using MELRERO.Services.Import.PowerStatus;
using MELRERO.Services.Import.Properties;
using MELRERO.Services.Import.Resolution;
using MELRERO.Services.Import.VirtualInventory;
using MELRERO.Services.Interfaces.Deployment;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;

using ACEventResultBatch = MELRERO.Data.Protect.ApplicationControl.ACEventResultBatch;
using ACResultBatch = MELRERO.Services.Import.ApplicationControl.ACResultBatch;
using AssetInventoryResultBatch = MELRERO.Data.Protect.AssetInventory.AssetInventoryResultBatch;
using AssetResultBatch = MELRERO.Services.Import.AssetInventory.AssetResultBatch;
using HypervisorResultBatch = MELRERO.Services.Import.VirtualInventory.HypervisorResultBatch;
using MachineDeploymentStatusBatch = MELRERO.Data.Protect.Deployments.StatusUpdates.MachineDeploymentStatusBatch;
using MachineDeploymentStatusResultBatch = MELRERO.Services.Import.Patch.MachineDeploymentStatusResultBatch;
using PatchDeploymentStatusBatch = MELRERO.Data.Protect.Deployments.StatusUpdates.PatchDeploymentStatusBatch;
using PatchDeploymentStatusResultBatch = MELRERO.Services.Import.Patch.PatchDeploymentStatusResultBatch;
using PatchResultBatch = MELRERO.Services.Import.Patch.PatchResultBatch;
using PatchResultDto = MELRERO.Engines.ResultEntities.Patch.PatchResultDto;
using PowerStatusResultBatch = MELRERO.Services.Import.PowerStatus.PowerStatusResultBatch;
using PowerShellResultBatch = MELRERO.Services.Import.PowerShell.PowerShellResultBatch;
using RescanStatus = MELRERO.Engines.ResultEntities.Patch.RescanStatus;
using RescanStatusBatch = MELRERO.Data.Protect.Deployments.StatusUpdates.RescanStatusBatch;
using RescanStatusResultBatch = MELRERO.Services.Import.Patch.RescanStatusResultBatch;
using ResultBatch = MELRERO.Data.Protect.Nix.ResultBatch;
using ResolutionResultBatch = MELRERO.Data.Protect.Resolution.ResolutionResultBatch;
using ScanResultBatch = MELRERO.Services.Import.Nix.ScanResultBatch;

namespace MELRERO.Services.Import.BatchImporter
{
    /// <summary>
    /// Everything is built once in the constructor and never changes after that. Callers only read
    /// the poll settings and the list of queue definitions.
    /// </summary>
    public sealed class ConsoleResultQueueConfiguration : IQueueMonitorConfiguration
    {
        /// <summary>
        /// Registers fourteen queue monitors, each with its own accumulator and queue manager, so
        /// no batch state is shared between folders. The two fields must be assigned before any
        /// AddQueueMonitor call, because that method reads them to build each folder path and queue
        /// manager.
        /// </summary>
        private ConsoleResultQueueConfiguration(
            string arrivalsDirectory,
            ImporterSettings importerSettings,
            bool keepImportedFiles)
        {
            _arrivalsDirectory = arrivalsDirectory;
            _keepImportedFiles = keepImportedFiles;

            // Only the NonRoutable folder is created here. The monitored queue folders are passed
            // to ResultFileQueueManager as paths and are not created by this class.
            CreateFoldersForNonRoutableResults();

            // The XML, encrypted and data-contract asset queues all take AssetBatchSize, so the
            // three asset formats share one capacity setting but fill separate batches.
            AddQueueMonitor(
                CreateAssetXmlAccumulator(importerSettings.AssetBatchSize),
                AssetXmlFolder);
            AddQueueMonitor(
                CreateAssetCryptZipAccumulator(importerSettings.AssetBatchSize),
                AssetEncryptedCompressedFolder);
            AddQueueMonitor(
                CreateAssetBatchDCAccumulator(importerSettings.AssetBatchSize),
                AssetDCGzipFolder);
            AddQueueMonitor(
                CreateHypervisorResultBatchDcAccumulator(importerSettings.HypervisorBatchSize),
                HypervisorDCGzipFolder);
            // PatchScanBatchSize sizes six queues: patch deployment status, machine deployment
            // status, Nix patch, both patch scan formats, and rescan status.
            AddQueueMonitor(
                CreatePatchDeploymentStatusBatchDcAccumulator(importerSettings.PatchScanBatchSize),
                PatchDeploymentStatusDCzipFolder);
            AddQueueMonitor(
                CreateMachineDeploymentStatusBatchDcAccumulator(importerSettings.PatchScanBatchSize),
                MachineDeploymentStatusDCzipFolder);
            AddQueueMonitor(
                CreatNixBatchCryptZipAccumulator(importerSettings.PatchScanBatchSize),
                NixPatchEncryptedCompressedFolder);
            AddQueueMonitor(
                CreatePatchBatchCryptZipAccumulator(importerSettings.PatchScanBatchSize),
                PatchEncryptedCompressedFolder);
            var patchScanDc = CreatePatchBatchDCAccumulator(importerSettings.PatchScanBatchSize);
            AddQueueMonitor(
                patchScanDc,
                PatchDCGzipFolder);
            AddQueueMonitor(
                CreatePowerStatusBatchAccumulator(importerSettings.PowerStatusBatchSize),
                PowerStatusDCGzipFolder);
            var powerShellAccumulator = CreatePowerShellBatchAccumulator(importerSettings.PowerShellBatchSize);
            // PowerShell results are read from the CalmeRioFolder subfolder and sized by
            // PowerShellBatchSize.
            AddQueueMonitor(
                powerShellAccumulator,
                CalmeRioFolder);
            var rescanCompleteRequestAccumulator = CreateRescanCompleteRequestBatchAccumulator(importerSettings.PatchScanBatchSize);
            AddQueueMonitor(
                rescanCompleteRequestAccumulator,
                RescanStatusRequestDCZipFolder);

            var resolutionBatchQueueManager = CreateResolutionResultBatchAccumulator(importerSettings.ResolutionResultBatchSize);
            AddQueueMonitor(
                resolutionBatchQueueManager,
                ResolutionResultFolder);

            AddQueueMonitor(
                CreateAppControlCryptZipAccumulator(importerSettings.ACEventBatchSize),
                AppControlEncryptedCompressedFolder);
        }

        /// <summary>
        /// The settings are loaded one after the other before the constructor runs, so any failure
        /// or cancellation happens before a single folder or accumulator is created.
        /// </summary>
        public static async Task<IQueueMonitorConfiguration> CreateAsync(CancellationToken cancellationToken)
        {
            var importerSettings = await STEnvironment.LoadImporterSettingsAsync(cancellationToken).ConfigureAwait(false);
            var envSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);

            // KeepImportedFiles comes from the environment's data rollup settings and is given to
            // every queue manager. The arrivals directory is the root that each queue subfolder is
            // joined to.
            return new ConsoleResultQueueConfiguration(
                STEnvironment.ArrivalsDirectory,
                importerSettings,
                envSettings.DataRollupSettings.KeepImportedFiles);
        }

        public int InitialPollTime
        {
            // Both poll values are constants and are not read from the loaded settings.
            get { return DefaultInitialPollTime; }
        }

        public int PollingInterval
        {
            get { return DefaultPollInterval; }
        }

        public IEnumerable<QueueMonitorDefinition> QueueMonitorDefinitions
        {
            // The list is returned as it is. Its order matches the order of the AddQueueMonitor
            // calls in the constructor.
            get { return _queueDefinitions; }
        }

        private void AddQueueMonitor(IBatchAccumulator batchAccumulator, string queueFolder)
        {
            // Each queue manager watches arrivalsDirectory joined with the relative subfolder. For
            // example, "Patch\\DCZip" under the arrivals root is the folder for patch
            // data-contract files.
            _queueDefinitions.Add(
                new QueueMonitorDefinition(
                    batchAccumulator,
                    new ResultFileQueueManager(
                        Path.Combine(_arrivalsDirectory, queueFolder),
                        _keepImportedFiles)));
        }

        /// <summary>
        /// Used for full result entities. Type arguments must be given explicitly at each call,
        /// because TEntityModel appears only in the constraints and cannot be inferred from the
        /// arguments.
        /// </summary>
        private static IBatchAccumulator CreateAccumulator<TDCBatch, TEntityModel, TDCResult>(Func<TDCBatch> createBatch, IResultEntitySerializer<TDCResult> dcSerializer)
            where TDCBatch : ResultBatchBase<TEntityModel, TDCResult>
            where TEntityModel : MELRERO.Data.Protect.Results.IPersistableResultBatch
            where TDCResult : ResolutionEntityDto
        {
            return new BatchAccumulator<TDCBatch, TEntityModel, TDCResult>(_maxBatchAge, createBatch, dcSerializer);
        }

        /// <summary>
        /// Overload resolution picks this version when the serializer is an
        /// IStatusResultSerializer. Unlike the other overload, it does not require the result type
        /// to derive from ResolutionEntityDto.
        /// </summary>
        private static IBatchAccumulator CreateAccumulator<TDCBatch, TEntityModel, TDCResult>(Func<TDCBatch> createBatch, IStatusResultSerializer<TDCResult> dcSerializer)
            where TDCBatch : StatusResultBatchBase<TEntityModel, TDCResult>
            where TEntityModel : MELRERO.Data.Protect.Results.IPersistableResultBatch
        {
            return new StatusResultBatchAccumulator<TDCBatch, TEntityModel, TDCResult>(_maxBatchAge, createBatch, dcSerializer);
        }

        /// <summary>
        /// The encrypted serializer wraps the application-control XML serializer and receives the
        /// console certificate lookup as a delegate, not as a resolved certificate.
        /// </summary>
        private static IBatchAccumulator CreateAppControlCryptZipAccumulator(int batchSize)
        {
            var encryptedCompressedSerializer = new EncryptedCompressedSerializer<MELRERO.Services.Import.ApplicationControl.ACEventsDto>(
                new ACEventsXmlSerializer(),
                ConsoleCertificateManager.FindConsoleCertificateBySubjectKeyIdentifier);

            return CreateAccumulator<ACResultBatch, ACEventResultBatch, MELRERO.Services.Import.ApplicationControl.ACEventsDto>(
                new Func<ACResultBatch>(() => ACResultBatch.CreateBatch(batchSize)),
                encryptedCompressedSerializer);
        }

        /// <summary>
        /// Reads compressed data-contract asset files. The DataContract serializer comes from
        /// SerializerFactory for AssetResultDto.
        /// </summary>
        private static IBatchAccumulator CreateAssetBatchDCAccumulator(
            int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<AssetResultDto>(
                SerializerFactory.CreateSerializer<AssetResultDto>());

            return CreateAccumulator<AssetResultBatch, AssetInventoryResultBatch, AssetResultDto>(
                new Func<AssetResultBatch>(() => AssetResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Uses the same asset XML serializer type as the plain XML queue, wrapped in the encrypted
        /// and compressed layer.
        /// </summary>
        private static IBatchAccumulator CreateAssetCryptZipAccumulator(int batchSize)
        {
            var encryptedCompressedSerializer = new EncryptedCompressedSerializer<AssetResultDto>(
                new Import.AssetInventory.AssetResultXmlSerializer(), ConsoleCertificateManager.FindConsoleCertificateBySubjectKeyIdentifier);

            return CreateAccumulator<AssetResultBatch, AssetInventoryResultBatch, AssetResultDto>(
                new Func<AssetResultBatch>(() => AssetResultBatch.CreateBatch(batchSize)),
                encryptedCompressedSerializer);
        }

        private static IBatchAccumulator CreateAssetXmlAccumulator(int batchSize)
        {
            // LegacyResultSerializer adapts the plain XML serializer to the
            // IResultEntitySerializer interface, so this queue uses the full-result accumulator.
            IResultEntitySerializer<AssetResultDto> serializer = new LegacyResultSerializer<AssetResultDto>(new Import.AssetInventory.AssetResultXmlSerializer());
            return CreateAccumulator<AssetResultBatch, AssetInventoryResultBatch, AssetResultDto>(
                new Func<AssetResultBatch>(() => AssetResultBatch.CreateBatch(batchSize)),
                serializer);
        }

        private void CreateFoldersForNonRoutableResults()
        {
            var path = Path.Combine(_arrivalsDirectory, NonRoutableFolder);
            // The folder is only created when it is missing. When it already exists, nothing is
            // done.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// The short name HypervisorResultBatch is the import batch from the alias, and the
        /// persistence model is written with its full name to tell the two apart.
        /// </summary>
        private static IBatchAccumulator CreateHypervisorResultBatchDcAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<HypervisorScanResultDto>(
                SerializerFactory.CreateSerializer<HypervisorScanResultDto>());

            return CreateAccumulator<HypervisorResultBatch, MELRERO.Data.Protect.Virtual.HypervisorResultBatch, HypervisorScanResultDto>(
                new Func<HypervisorResultBatch>(() => HypervisorResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Status queues build a DataContractSerializer directly for the request type instead of
        /// using SerializerFactory. Their compressed status serializer selects the status
        /// accumulator overload.
        /// </summary>
        private static IBatchAccumulator CreateMachineDeploymentStatusBatchDcAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractStatusResultSerializer<MachineDeploymentStatusRequest>(
                new System.Runtime.Serialization.DataContractSerializer(typeof(MachineDeploymentStatusRequest)));

            return CreateAccumulator<MachineDeploymentStatusResultBatch, MachineDeploymentStatusBatch, MachineDeploymentStatusRequest>(
                new Func<MachineDeploymentStatusResultBatch>(() => MachineDeploymentStatusResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Encrypted and compressed patch scan files are gathered into the same batch and model
        /// types as the data-contract patch queue below.
        /// </summary>
        private static IBatchAccumulator CreatePatchBatchCryptZipAccumulator(int batchSize)
        {
            var encryptedCompressedSerializer = new EncryptedCompressedSerializer<PatchResultDto>(
                new Import.Patch.PatchResultXmlSerializer(), ConsoleCertificateManager.FindConsoleCertificateBySubjectKeyIdentifier);

            return CreateAccumulator<PatchResultBatch, MELRERO.Data.Protect.Patches.Results.PatchResultBatch, PatchResultDto>(
                new Func<PatchResultBatch>(() => PatchResultBatch.CreateBatch(batchSize)),
                encryptedCompressedSerializer);
        }

        private static IBatchAccumulator CreatePatchBatchDCAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<PatchResultDto>(
                SerializerFactory.CreateSerializer<PatchResultDto>());

            return CreateAccumulator<PatchResultBatch, MELRERO.Data.Protect.Patches.Results.PatchResultBatch, PatchResultDto>(
                new Func<PatchResultBatch>(() => PatchResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Patch deployment status requests go through the status path, so batches are limited by a
        /// count of files and not by a count of results.
        /// </summary>
        private static IBatchAccumulator CreatePatchDeploymentStatusBatchDcAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractStatusResultSerializer<PatchDeploymentStatusRequest>(
                new System.Runtime.Serialization.DataContractSerializer(typeof(PatchDeploymentStatusRequest)));

            return CreateAccumulator<PatchDeploymentStatusResultBatch, PatchDeploymentStatusBatch, PatchDeploymentStatusRequest>(
                new Func<PatchDeploymentStatusResultBatch>(() => PatchDeploymentStatusResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        private static IBatchAccumulator CreatePowerShellBatchAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<PowerShellResultDto>(
                SerializerFactory.CreateSerializer<PowerShellResultDto>());

            return CreateAccumulator<PowerShellResultBatch, ScriptResultBatch, PowerShellResultDto>(
                new Func<PowerShellResultBatch>(() => PowerShellResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        private static IBatchAccumulator CreatePowerStatusBatchAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<PowerStatusResultDto>(
                SerializerFactory.CreateSerializer<PowerStatusResultDto>());

            return CreateAccumulator<PowerStatusResultBatch, MachinePowerStatusResultBatch, PowerStatusResultDto>(
                new Func<PowerStatusResultBatch>(() => PowerStatusResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Rescan status results use the status path and are sized by PatchScanBatchSize.
        /// </summary>
        private static IBatchAccumulator CreateRescanCompleteRequestBatchAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractStatusResultSerializer<RescanStatus>(
                new System.Runtime.Serialization.DataContractSerializer(typeof(RescanStatus)));

            return CreateAccumulator<RescanStatusResultBatch, RescanStatusBatch, RescanStatus>(
                new Func<RescanStatusResultBatch>(() => RescanStatusResultBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Resolution results use ResolutionResultImportBatch as the batch and
        /// ResolutionResultBatch as the persistence model. Their size comes from
        /// ResolutionResultBatchSize.
        /// </summary>
        private static IBatchAccumulator CreateResolutionResultBatchAccumulator(int batchSize)
        {
            var dataContractSerializer = new CompressedDataContractResultSerializer<ResolutionResultDto>(
                SerializerFactory.CreateSerializer<ResolutionResultDto>());

            return CreateAccumulator<ResolutionResultImportBatch, ResolutionResultBatch, ResolutionResultDto>(
                new Func<ResolutionResultImportBatch>(() => ResolutionResultImportBatch.CreateBatch(batchSize)),
                dataContractSerializer);
        }

        /// <summary>
        /// Nix results use Import.Nix.PatchResultDto, which is a different type from the Windows
        /// patch DTO alias. The persistence model is the Data.Protect.Nix ResultBatch alias.
        /// </summary>
        private static IBatchAccumulator CreatNixBatchCryptZipAccumulator(int batchSize)
        {
            var encryptedCompressedSerializer = new EncryptedCompressedSerializer<Import.Nix.PatchResultDto>(
                new Import.Nix.PatchResultXmlSerializer(), ConsoleCertificateManager.FindConsoleCertificateBySubjectKeyIdentifier);

            return CreateAccumulator<ScanResultBatch, ResultBatch, Import.Nix.PatchResultDto>(
                new Func<ScanResultBatch>(() => ScanResultBatch.CreateBatch(batchSize)),
                encryptedCompressedSerializer);
        }

        /// <summary>
        /// These are returned as they are through InitialPollTime and PollingInterval. The units
        /// are whatever the queue monitor expects.
        /// </summary>
        private const int DefaultInitialPollTime = 5000;
        private const int DefaultPollInterval = 20000;
        /// <summary>
        /// Shared by every accumulator. A batch that is not yet full is released five seconds after
        /// it was created, even if no more files arrive.
        /// </summary>
        private static readonly TimeSpan _maxBatchAge = TimeSpan.FromSeconds(5);
        private readonly string _arrivalsDirectory;
        private readonly bool _keepImportedFiles;
        /// <summary>
        /// Filled only by AddQueueMonitor during construction.
        /// </summary>
        private readonly List<QueueMonitorDefinition> _queueDefinitions = new List<QueueMonitorDefinition>();

        #region QueueFolderPaths

        /// <summary>
        /// Each folder path is relative to the arrivals directory and joins a result type with a
        /// format segment: CryptZip, DCZip or Xml.
        /// </summary>
        private const string AppControlEncryptedCompressedFolder = "ACEvents\\CryptZip";
        private const string AssetDCGzipFolder = "Asset\\DCZip";
        private const string AssetEncryptedCompressedFolder = "Asset\\CryptZip";
        private const string AssetXmlFolder = "Asset\\Xml";
        private const string HypervisorDCGzipFolder = "Hypervisor\\DCZip";
        private const string CalmeRioFolder = "CalmeRio\\DCZip";
        private const string MachineDeploymentStatusDCzipFolder = "MachineDeploymentStatus\\DCZip";
        private const string NixPatchEncryptedCompressedFolder = "NixPatch\\CryptZip";
        /// <summary>
        /// This folder is created at startup but is not registered as a queue monitor.
        /// </summary>
        private const string NonRoutableFolder = "NonRoutable";
        private const string PatchDCGzipFolder = "Patch\\DCZip";
        private const string PatchDeploymentStatusDCzipFolder = "PatchDeploymentStatus\\DCZip";
        private const string PatchEncryptedCompressedFolder = "Patch\\CryptZip";
        private const string PowerStatusDCGzipFolder = "PowerStatus\\DCZip";
        private const string RescanStatusRequestDCZipFolder = "RescanStatus\\DCZip";
        private const string ResolutionResultFolder = "ResolutionResult\\DCZip";

        #endregion
    }
}
