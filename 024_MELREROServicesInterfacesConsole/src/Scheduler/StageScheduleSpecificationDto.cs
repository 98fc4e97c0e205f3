namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;
    using MELRERO.Engines.ResultEntities.Patch;

    /// <summary>
    /// Data transfer object for StageScheduleSpecification.
    /// </summary>
    [DataContract(Name = "StageScheduleSpecification", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class StageScheduleSpecificationDto
    {
        /// <summary>
        /// Null means no fixed staging date was set.
        /// </summary>
        private DateTime? _stageDate;
        /// <summary>
        /// Null means no staging time span was set.
        /// </summary>
        private TimeSpan? _stageTimeSpan;
        private StageTypeDto _stageType;

        /// <summary>
        /// Gets and sets Date of staging.
        /// </summary>
        [DataMember]
        public DateTime? StageDate
        {
            get
            {
                return _stageDate;
            }
            set
            {
                _stageDate = value;
            }
        }

        /// <summary>
        /// Gets and sets Staging Timespan.
        /// </summary>
        [DataMember]
        public TimeSpan? StageTimeSpan
        {
            get
            {
                return _stageTimeSpan;
            }
            set
            {
                _stageTimeSpan = value;
            }
        }

        /// <summary>
        /// Gets and sets stage type.
        /// </summary>
        [DataMember]
        public StageTypeDto StageType
        {
            get
            {
                return _stageType;
            }
            set
            {
                _stageType = value;
            }
        }

        /// <summary>
        /// Reads a stage schedule specification from a stream.
        /// </summary>
        /// <param name="stream">A stream</param>
        /// <returns></returns>
        public static StageScheduleSpecificationDto Deserialize(Stream stream)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(StageScheduleSpecificationDto));
            // Reads the binary XML form that Serialize writes, limited by the default reader
            // quotas, which are tighter than the Max quotas used for staged deployments.
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(stream, new XmlDictionaryReaderQuotas()))
            {
                return (StageScheduleSpecificationDto)ser.ReadObject(reader);
            }
        }

        /// <summary>
        /// Serializes a stage schedule specification to a stream.
        /// </summary>
        /// <param name="scheduledReport">A stage schedule specification</param>
        /// <param name="stream">A stream</param>
        public static void Serialize(StageScheduleSpecificationDto scheduledReport, Stream stream)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(StageScheduleSpecificationDto));
            // Binary XML output; Deserialize expects this format and no other.
            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                ser.WriteObject(writer, scheduledReport);
            }
        }
    }
}
