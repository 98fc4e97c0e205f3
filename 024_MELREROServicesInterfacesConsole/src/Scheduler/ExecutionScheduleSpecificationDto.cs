namespace MELRERO.Services.Interfaces.Console.Scheduler
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Xml;
    using MELRERO.Engines.ResultEntities.Patch;

    /// <summary>
    /// Data transfer object for ExecutionScheduleSpecification.
    /// </summary>
    [DataContract(Name = "ExecutionScheduleSpecification", Namespace = "http://schemas.vendor.example/Services/Protect/Scheduler")]
    public sealed class ExecutionScheduleSpecificationDto
    {
        /// <summary>
        /// Null means no fixed date was set.
        /// </summary>
        private DateTime? _executionDate;
        /// <summary>
        /// Null means no time span was set.
        /// </summary>
        private TimeSpan? _executionTimeSpan;
        private DeploymentTypeDto _executionType;

        /// <summary>
        /// Gets and sets Date of execution.
        /// </summary>
        [DataMember]
        public DateTime? ExecutionDate
        {
            get
            {
                return _executionDate;
            }
            set
            {
                _executionDate = value;
            }
        }

        /// <summary>
        /// Gets and sets Execution Timespan.
        /// </summary>
        [DataMember]
        public TimeSpan? ExecutionTimeSpan
        {
            get
            {
                return _executionTimeSpan;
            }
            set
            {
                _executionTimeSpan = value;
            }
        }

        /// <summary>
        /// Gets and sets execution type.
        /// </summary>
        [DataMember]
        public DeploymentTypeDto ExecutionType
        {
            get
            {
                return _executionType;
            }
            set
            {
                _executionType = value;
            }
        }

        /// <summary>
        /// Reads an execution scheduleSpecification from a stream.
        /// </summary>
        /// <param name="stream">A stream</param>
        /// <returns></returns>
        public static ExecutionScheduleSpecificationDto Deserialize(Stream stream)
        {
            // Reads the binary XML form that Serialize writes; plain text XML will not parse.
            // Default quotas limit how large strings and arrays in the stream can be.
            DataContractSerializer ser = new DataContractSerializer(typeof(ExecutionScheduleSpecificationDto));
            // The reader is disposed at the end; any effect that has on the caller's stream is
            // left to the library.
            using (XmlDictionaryReader reader = XmlDictionaryReader.CreateBinaryReader(stream, new XmlDictionaryReaderQuotas()))
            {
                return (ExecutionScheduleSpecificationDto)ser.ReadObject(reader);
            }
        }

        /// <summary>
        /// Serializes a execution scheduleSpecification to a stream.
        /// </summary>
        /// <param name="scheduledReport">A deployment scheduleSpecification</param>
        /// <param name="stream">A stream</param>
        public static void Serialize(ExecutionScheduleSpecificationDto scheduledReport, Stream stream)
        {
            DataContractSerializer ser = new DataContractSerializer(typeof(ExecutionScheduleSpecificationDto));
            // Writes binary XML, so only readers built with CreateBinaryReader can read it back.
            // Disposing the writer flushes it before the method returns.
            using (XmlDictionaryWriter writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                ser.WriteObject(writer, scheduledReport);
            }
        }
    }
}
