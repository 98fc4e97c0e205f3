/*
 * Each WCF operation checks its request, serializes it into an in-memory result payload and hands
 * that payload to ResultSink. Any exception is logged and replaced by a generic server fault. The
 * payload is a binary header naming the result type and the Binary format, followed by a
 * GZip-compressed binary XML encoding of the request written by a cached DataContractSerializer.
 * The one service instance takes concurrent calls, and its only shared state is the two lazily
 * built serializers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using MELRERO.Console.Client;
using MELRERO.Console.Client.Results;
using MELRERO.Core;
using MELRERO.Engines;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Deployment.Tracker.V92;

namespace MELRERO.Services.Deployment.Tracker {
    /// <summary>
    /// Receives machine and patch deployment status updates from external systems and submits
    /// relevant result entities with those updates into the Console result pipeline.
    /// </summary>
    [ServiceBehavior(
        Namespace = "http://schemas.calvavex.com/Services/Deployment/Tracker/V92",
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class TrackerService: ITracker {
        public async Task UpdateMachineDeploymentStatusAsync(MachineDeploymentStatusRequest request) {
            try {
                Argument.NotNull(request, "request");
                // Submission gets CancellationToken.None, so a call cannot be canceled once
                // started.
                await SubmitBatchAsync(request, CancellationToken.None).ConfigureAwait(true);
            }
            catch(Exception ex) {
                Trace.Out().Error(ex);
                // Clients only receive the fixed "Internal error" fault with code Server; the
                // original exception appears only in the trace log.
                throw new FaultException<string>("Internal error", "Internal error", new FaultCode("Server"));
            }
        }

        public async Task UpdatePatchDeploymentStatusAsync(PatchDeploymentStatusRequest request) {
            try {
                Argument.NotNull(request, "request");
                await SubmitBatchAsync(request, CancellationToken.None).ConfigureAwait(true);
            }
            catch(Exception ex) {
                Trace.Out().Error(ex);
                throw new FaultException<string>("Internal error", "Internal error", new FaultCode("Server"));
            }
        }

        private static DataContractSerializer CreateMachineDeploymentStatusSerializer() {
            return new DataContractSerializer(typeof(MachineDeploymentStatusRequest));
        }

        private static DataContractSerializer CreatePatchDeploymentStatusSerializer() {
            return new DataContractSerializer(typeof(PatchDeploymentStatusRequest));
        }

        private static async Task SubmitBatchAsync(MachineDeploymentStatusRequest request, CancellationToken cancellationToken) {
            using(MemoryStream buffer = new MemoryStream()) {
                // The header is written uncompressed; only the bytes after it pass through GZip.
                BinaryHeader.Write(BinaryHeaderExtensions.CreateResultHeader(ResultTypeId.MachineDeploymentStatus, SerializationFormat.Binary), buffer);

                // leaveOpen true keeps buffer usable after the GZip stream is disposed; disposing
                // the writer and then the GZip stream flushes the compressed tail, which must
                // happen before the buffer is rewound.
                using(GZipStream deflate = new GZipStream(buffer, CompressionMode.Compress, true))
                using(XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(deflate)) {
                    _machineDeploymentSerializer.Value.WriteObject(writer, request);
                }

                // Rewind so the sink reads from the header onward.
                buffer.Position = 0;
                await ResultSink.AddLocalAsync(buffer, cancellationToken).ConfigureAwait(false);
            }
        }

        private static async Task SubmitBatchAsync(PatchDeploymentStatusRequest request, CancellationToken cancellationToken) {
            using(MemoryStream buffer = new MemoryStream()) {
                // Same layout as the machine overload, differing only in the result type id and
                // the serializer used.
                BinaryHeader.Write(BinaryHeaderExtensions.CreateResultHeader(ResultTypeId.PatchDeploymentStatus, SerializationFormat.Binary), buffer);

                using(GZipStream deflate = new GZipStream(buffer, CompressionMode.Compress, true))
                using(XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(deflate)) {
                    _patchDeploymentSerializer.Value.WriteObject(writer, request);
                }

                buffer.Position = 0;
                await ResultSink.AddLocalAsync(buffer, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// PublicationOnly lets concurrent first calls each build a serializer, but only one
        /// instance is kept and returned to every caller afterwards.
        /// </summary>
        private static readonly Lazy<DataContractSerializer> _machineDeploymentSerializer = new Lazy<DataContractSerializer>(CreateMachineDeploymentStatusSerializer, LazyThreadSafetyMode.PublicationOnly);
        private static readonly Lazy<DataContractSerializer> _patchDeploymentSerializer = new Lazy<DataContractSerializer>(CreatePatchDeploymentStatusSerializer, LazyThreadSafetyMode.PublicationOnly);
    }
}
