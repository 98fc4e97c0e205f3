using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using MELRERO.Core;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// A class for storing mapping meta-data.
    /// </summary>
    public sealed class SerializationInfo
    {
        /// <summary>
        /// Capability names longer than 170 characters are cut to 170 in schedule file names.
        /// </summary>
        private const Int32 MaxCapabilityLength = 170;
        private static readonly Char[] Base64Padding = { '=' };
        private readonly Dictionary<Operation, String> _operationParameterNames;
        private readonly Dictionary<ScheduleItem, String> _scheduleNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializationInfo"/> class. 
        /// </summary>
        /// <param name="policy">The policy whose serialization information is being retrieved.</param>
        public SerializationInfo(Policy policy)
        {
            Argument.NotNull(policy, nameof(policy));

            _operationParameterNames = new Dictionary<Operation, String>();
            _scheduleNames = new Dictionary<ScheduleItem, String>();

            // Operations are deduplicated across capabilities with the same comparer
            // PolicySerializer uses, so both sides produce one name per distinct operation.
            HashSet<Operation> operations = new HashSet<Operation>(new PolicyOperationComparer());
            foreach (Capability capability in policy.Capabilities)
            {
                operations.UnionWith(capability.GetAllOperations());

                foreach (ScheduleItem schedule in capability.GetAllSchedules())
                {
                    // Dictionary.Add throws if a schedule instance is listed twice, whether in one
                    // capability or across capabilities.
                    _scheduleNames.Add(schedule, Markup(schedule, capability.CapabilityName));
                }
            }

            foreach (Operation o in operations)
            {
                _operationParameterNames.Add(o, Markup(o));
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializationInfo"/> class.
        /// This overload is for getting policy reference names for a specific capability in the policy.
        /// </summary>
        /// <param name="capability">The capability whose serialization information is being retrieved.</param>
        public SerializationInfo(Capability capability)
        {
            Argument.NotNull(capability, nameof(capability));

            _operationParameterNames = new Dictionary<Operation, String>();
            _scheduleNames = new Dictionary<ScheduleItem, String>();

            foreach (Operation operation in capability.GetAllOperations())
            {
                _operationParameterNames.Add(operation, Markup(operation));
            }

            foreach (ScheduleItem schedule in capability.GetAllSchedules())
            {
                _scheduleNames.Add(schedule, Markup(schedule, capability.CapabilityName));
            }
        }

        /// <summary>
        /// Given an <see cref="Operation"/> in the policy, returns the name the <see cref="Operation"/> is serialized with.
        /// </summary>
        /// <param name="operation">The <see cref="Operation"/> to lookup.</param>
        /// <returns>The policy reference name for the supplied <see cref="Operation"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "operation", Justification = "Exception thrown for null parameter.")]
        public String GetPolicyReferenceName(Operation operation)
        {
            Argument.NotNull(operation, nameof(operation));

            // Lookup uses the dictionary's default equality for Operation, while the names were
            // built from a set deduplicated with PolicyOperationComparer, so a different instance
            // that the comparer treats as equal may not be found.
            if (!_operationParameterNames.ContainsKey(operation))
            {
                throw new ArgumentOutOfRangeException(nameof(operation));
            }

            return _operationParameterNames[operation];
        }

        /// <summary>
        /// Given an <see cref="ScheduleItem"/> in the policy, returns the name it is serialized with.
        /// </summary>
        /// <param name="schedule">The schedule to lookup.</param>
        /// <returns>The policy reference name for the supplied <see cref="ScheduleItem"/>.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "schedule", Justification = "Exception thrown for null parameter.")]
        public String GetPolicyReferenceName(ScheduleItem schedule)
        {
            Argument.NotNull(schedule, nameof(schedule));

            if (!_scheduleNames.ContainsKey(schedule))
            {
                throw new ArgumentOutOfRangeException(nameof(schedule));
            }

            return _scheduleNames[schedule];
        }

        /// <summary>
        /// Given the user friendly name of a policy item, returns the name the item is serialized with.
        /// </summary>
        /// <param name="item">The name of the policy item to lookup. For an operation this is the parameter name. 
        /// For a schedule, this is the schedule description.</param>
        /// <param name="itemType">The type of item being referenced.</param>
        /// <returns>The policy reference name for the policy item.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Validated in Argument.")]
        public String GetPolicyReferenceName(String item, ItemType itemType)
        {
            Argument.NotNullOrEmpty(item, nameof(item));

            if (itemType == ItemType.Operation)
            {
                // Matching is by operation name ignoring case, and the first match wins if two
                // operations share a name.
                Operation operation = _operationParameterNames.Keys.FirstOrDefault(o => String.Equals(o.OperationName, item, StringComparison.OrdinalIgnoreCase));

                if (operation == null)
                {
                    throw new ArgumentOutOfRangeException(nameof(item));
                }

                return GetPolicyReferenceName(operation);
            }

            // Any item type other than Operation is looked up as a schedule by its description.
            ScheduleItem schedule = _scheduleNames.Keys.FirstOrDefault(s => String.Equals(s.Description, item, StringComparison.OrdinalIgnoreCase));
            if (schedule == null)
            {
                throw new ArgumentOutOfRangeException(nameof(item));
            }

            return GetPolicyReferenceName(schedule);
        }

        /// <summary>
        /// Writes the entire mapping to the supplied stream as xml.
        /// </summary>
        /// <param name="outputStream">The stream to write to.</param>
        internal void WriteTo(Stream outputStream)
        {
            XmlWriterSettings settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true, Encoding = Encoding.UTF8 };
            using (XmlWriter writer = XmlWriter.Create(outputStream, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("serializationInformation");
                writer.WriteStartElement("operations");

                foreach (Operation operation in _operationParameterNames.Keys)
                {
                    writer.WriteStartElement("operation");
                    writer.WriteAttributeString("name", operation.OperationName);
                    writer.WriteAttributeString("policyName", GetPolicyReferenceName(operation));
                    writer.WriteAttributeString("operationId", XmlConvert.ToString(operation.OperationId));
                    writer.WriteAttributeString("engineId", XmlConvert.ToString(operation.EngineId));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();

                writer.WriteStartElement("schedules");
                foreach (ScheduleItem schedule in _scheduleNames.Keys)
                {
                    writer.WriteStartElement("schedule");
                    writer.WriteAttributeString("name", schedule.Description);
                    writer.WriteAttributeString("onDemand", XmlConvert.ToString(schedule.OnDemand));
                    writer.WriteAttributeString("policyName", GetPolicyReferenceName(schedule));
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// Create a safe reference to a schedule.
        /// </summary>
        /// <param name="operationId">The operation id to create a name for.</param>
        /// <param name="description">The description used along with the operation id in creating the name.</param>
        /// <returns>The schedule name part.</returns>
        private static String CreateUriSafeBase64Hash(Guid operationId, String description)
        {
            // The hash covers the 16 GUID bytes followed by the UTF-8 description, so the same
            // description under different operations gives different names.
            using (SHA1 sha1 = SHA1.Create())
            {
                Byte[] guidBytes = operationId.ToByteArray();

                sha1.TransformBlock(guidBytes, 0, guidBytes.Length, null, 0);

                Byte[] nameBytes = Encoding.UTF8.GetBytes(description);

                sha1.TransformFinalBlock(nameBytes, 0, nameBytes.Length);

                // A 20-byte SHA1 hash is 28 Base64 characters with one "=" pad; after trimming it
                // is 27 characters, with "+" and "/" replaced so it can sit in a part name.
                return Convert.ToBase64String(sha1.Hash).TrimEnd(Base64Padding).Replace('+', '-').Replace('/', '_');
            }
        }

        /// <summary>
        /// Creates the file name for an operation.
        /// </summary>
        /// <param name="operation">The operation to create a tag for.</param>
        /// <returns>The unique identifier for the <see cref="Operation"/>.</returns>
        private static String Markup(Operation operation)
        {
            // A reserved parameter name replaces the hashed name entirely.
            if (operation.HasReservedParameterName)
            {
                return operation.ReservedParameterName;
            }

            return PolicySerializer.CreatePolicyDataName(operation.EngineId, operation.OperationName);
        }

        /// <summary>
        /// Creates the file name for a schedule.
        /// </summary>
        /// <param name="schedule">The schedule to create a tag for.</param>
        /// <param name="capabilityName">The name of the capability.</param>
        /// <returns>The unique identifier for the schedule.</returns>
        private static String Markup(ScheduleItem schedule, String capabilityName)
        {
            // The schedule name is "{capability}_{hash}_{cleanedDescription}.xml"; the capability
            // part is not cleaned, so its characters go into the part name as given.
            return String.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}.xml", //// UserFriendlyName+SchedulerID.xml
                capabilityName.Length <= MaxCapabilityLength ? capabilityName : capabilityName.Substring(0, MaxCapabilityLength),
                CreateUriSafeBase64Hash(schedule.Operation.OperationId, schedule.Description),
                PolicySerializer.CleanPartName(schedule.Description));
        }
    }
}
