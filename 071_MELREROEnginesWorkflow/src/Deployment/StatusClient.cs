namespace MELRERO.Engines.Workflow.Deployment
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml;
    using MELRERO.Console.Client.Results;
    using MELRERO.Core;
    using MELRERO.Engines.ResultEntities;
    using MELRERO.Engines.ResultEntities.Patch;
    using MELRERO.Services.Interfaces.Deployment.Tracker.V92;
    using MachineDeploymentStatusDto = MELRERO.Services.Interfaces.Deployment.Tracker.V92.MachineDeploymentStatusDto;

    /// <summary>
    /// Represents a client used to send status updates to the tracker.
    /// </summary>
    public static class StatusClient
    {
        /// <summary>
        /// PublicationOnly lets concurrent first calls each build a serializer, but only one
        /// instance is kept. A failed creation is retried instead of being cached.
        /// </summary>
        private static readonly Lazy<DataContractSerializer> _machineDeploymentSerializer = new Lazy<DataContractSerializer>(CreateMachineDeploymentStatusSerializer, LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<DataContractSerializer> _patchDeploymentSerializer = new Lazy<DataContractSerializer>(CreatePatchDeploymentStatusSerializer, LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<DataContractSerializer> _rescanRequestSerializer = new Lazy<DataContractSerializer>(CreateRescanStatusRequestSerializer, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// Submits machine deployment statuses to the server as a batch request.
        /// </summary>
        /// <param name="statuses">
        /// A collection of deployment status updates.
        /// </param>
        /// <param name="cancellationToken">
        /// Allows the operation to be cancelled for the asynchronous task.
        /// </param>
        /// <returns>
        /// A Task that represents the asynchronous task.
        /// </returns>
        public static async Task SubmitBatchAsync(IReadOnlyCollection<MachineDeploymentStatusDto> statuses, CancellationToken cancellationToken)
        {
            // Rejects a null or empty batch, so an empty request is never queued.
            Argument.NotNullOrEmpty(statuses, nameof(statuses));

            using (var buffer = new MemoryStream())
            {
                // The uncompressed header identifying the result type is written first. The
                // compressed payload follows it in the same buffer.
                BinaryHeader.Write(ResultTypeId.MachineDeploymentStatus.CreateResultHeader(SerializationFormat.Xml), buffer);
                // leaveOpen is true so that disposing the gzip stream flushes its final block
                // without closing the buffer, which is still needed for AddLocalAsync.
                using (var wrapper = new GZipStream(buffer, CompressionMode.Compress, true))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(wrapper))
                {
                    // The writer and gzip stream must be disposed before the buffer is rewound,
                    // otherwise the compressed data is incomplete.
                    _machineDeploymentSerializer.Value.WriteObject(writer, new MachineDeploymentStatusRequest(statuses.ToArray()));
                }

                // Rewinds the buffer so the sink reads from the header onward.
                buffer.Position = 0;

                await ResultSink.AddLocalAsync(buffer, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Submits patch deployment statuses to the server as a batch request.
        /// </summary>
        /// <param name="statuses">
        /// A collection of deployment status updates.
        /// </param>
        /// <param name="cancellationToken">
        /// Allows the operation to be cancelled for the asynchronous task.
        /// </param>
        /// <returns>
        /// A Task that represents the asynchronous task.
        /// </returns>
        public static async Task SubmitBatchAsync(IReadOnlyCollection<PatchDeploymentStatusDto> statuses, CancellationToken cancellationToken)
        {
            Argument.NotNullOrEmpty(statuses, nameof(statuses));

            using (var buffer = new MemoryStream())
            {
                // Same layout as the machine batch, but with the patch result type in the header.
                BinaryHeader.Write(ResultTypeId.PatchDeploymentStatus.CreateResultHeader(SerializationFormat.Xml), buffer);
                using (var wrapper = new GZipStream(buffer, CompressionMode.Compress, true))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(wrapper))
                {
                    _patchDeploymentSerializer.Value.WriteObject(writer, new PatchDeploymentStatusRequest(statuses.ToArray()));
                }

                buffer.Position = 0;

                await ResultSink.AddLocalAsync(buffer, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Submits a rescan status to the server.
        /// </summary>
        /// <param name="request">
        /// The rescan request.
        /// </param>
        /// <param name="cancellationToken">
        /// Allows the operation to be cancelled for the asynchronous task.
        /// </param>
        /// <returns>
        /// A Task that represents the asynchronous task.
        /// </returns>
        public static async Task SubmitBatchAsync(RescanStatus request, CancellationToken cancellationToken)
        {
            Argument.NotNull(request, nameof(request));

            using (var buffer = new MemoryStream())
            {
                // A single rescan request is sent without a batch wrapper, using the same header
                // and gzip layout.
                BinaryHeader.Write(ResultTypeId.RescanStatus.CreateResultHeader(SerializationFormat.Xml), buffer);
                using (var wrapper = new GZipStream(buffer, CompressionMode.Compress, true))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(wrapper))
                {
                    _rescanRequestSerializer.Value.WriteObject(writer, request);
                }

                buffer.Position = 0;

                await ResultSink.AddLocalAsync(buffer, cancellationToken).ConfigureAwait(false);
            }
        }

        private static DataContractSerializer CreateMachineDeploymentStatusSerializer()
        {
            return new DataContractSerializer(typeof(MachineDeploymentStatusRequest));
        }

        private static DataContractSerializer CreatePatchDeploymentStatusSerializer()
        {
            return new DataContractSerializer(typeof(PatchDeploymentStatusRequest));
        }

        private static DataContractSerializer CreateRescanStatusRequestSerializer()
        {
            return new DataContractSerializer(typeof(RescanStatus));
        }
    }
}
