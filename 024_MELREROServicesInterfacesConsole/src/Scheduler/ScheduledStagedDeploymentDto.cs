/*
 * Data contract for a scheduled staged deployment: an int deployment id and a Guid, a template id,
 * an install flag, and nested execution and stage schedule specifications. Deserialize and
 * Serialize move it to and from the binary XML format through DataContractSerializer, so a stream
 * written by Serialize reads back with Deserialize. The nested specifications travel inside the
 * same payload. No constructor or setter validates values, and either nested specification may be
 * null.
 */
namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using MELRERO.Core;
    using MELRERO.Engines.ResultEntities.Patch;

    [DataContract(Name = "ScheduledStagedDeployment", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class ScheduledStagedDeploymentDto
    {
        private int _deploymentId;
        private Guid _deploymentUid;
        private int _deployTemplateId;
        /// <summary>
        /// A nested DTO carried inside this contract. Serialize writes it as part of the same
        /// payload, and it is null unless set.
        /// </summary>
        private ExecutionScheduleSpecificationDto _executionScheduleSpecificationDto;
        private bool _install;
        private StageScheduleSpecificationDto _stageScheduleSpecificationDto;

        [DataMember]
        public int DeploymentId
        {
            get
            {
                return _deploymentId;
            }
            set
            {
                _deploymentId = value;
            }
        }

        [DataMember]
        public Guid DeploymentUid
        {
            get
            {
                return _deploymentUid;
            }
            set
            {
                _deploymentUid = value;
            }
        }

        [DataMember]
        public int DeployTemplateId
        {
            get
            {
                return _deployTemplateId;
            }
            set
            {
                _deployTemplateId = value;
            }
        }

        [DataMember]
        public ExecutionScheduleSpecificationDto ExecutionScheduleSpecificationDto
        {
            get
            {
                return _executionScheduleSpecificationDto;
            }
            set
            {
                _executionScheduleSpecificationDto = value;
            }
        }

        [DataMember]
        public bool Install
        {
            get
            {
                return _install;
            }
            set
            {
                _install = value;
            }
        }

        [DataMember]
        public StageScheduleSpecificationDto StageScheduleSpecificationDto
        {
            get
            {
                return _stageScheduleSpecificationDto;
            }
            set
            {
                _stageScheduleSpecificationDto = value;
            }
        }

        public static ScheduledStagedDeploymentDto Deserialize(Stream stream)
        {
            // Only Deserialize checks its stream for null; Serialize passes its stream straight to
            // the writer.
            Argument.NotNull(stream, "stream");
            // A new serializer is built on every call. It knows this type and the types its
            // members declare.
            DataContractSerializer ser = new DataContractSerializer(typeof(ScheduledStagedDeploymentDto));
            // Reads binary XML, not text XML, so the stream must hold what a binary writer
            // produced. XmlDictionaryReaderQuotas.Max lifts the reader's size and depth limits,
            // unlike the default quotas the two specification types use when they read.
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
            {
                return (ScheduledStagedDeploymentDto)ser.ReadObject(reader);
            }
        }

        /// <summary>
        /// Serializes a staged deployment schedule to a stream.
        /// </summary>
        /// <param name="scheduledStagedDeployment">A staged deployment</param>
        /// <param name="stream">A stream</param>
        public static void Serialize(ScheduledStagedDeploymentDto scheduledStagedDeployment, Stream stream)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(ScheduledStagedDeploymentDto));
            // Writes the binary XML counterpart of what Deserialize reads. The writer is disposed
            // before the method returns, which flushes its buffered output to the stream.
            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                ser.WriteObject(writer, scheduledStagedDeployment);
            }
        }
    }
}
