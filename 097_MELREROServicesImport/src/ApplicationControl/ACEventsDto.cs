/*
 * Turns an application-control events XML document into an ACEventsDto. An XmlSerializer first
 * reads the whole document into the intermediate ACXmlEventsDto. Each event in it is then prepared
 * and copied, property by property, into a new ACEventDto that is added to EventList. Parse
 * failures reach the caller only as XmlException, and a document with no events yields an empty,
 * non-null list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using MELRERO.Agent.Common;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Import.Properties;

namespace MELRERO.Services.Import.ApplicationControl
{
    [DataContract(Name = "ACEvents", Namespace = "http://schemas.vendor.example/Engines/ResultEntites/ApplicationControl")]
    public sealed class ACEventsDto : MachineResult
    {
        [DataMember]
        public AgentIdentity AgentIdentity { get; set; }

        [DataMember]
        public ICollection<ACEventDto> EventList { get; set; } = new List<ACEventDto>();

        public static ACEventsDto LoadFromXml(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(ACXmlEventsDto));

            ACXmlEventsDto ret;
            try
            {
                ret = (ACXmlEventsDto)serializer.Deserialize(reader);
            }
            catch (InvalidOperationException ex)
            {
                // XmlSerializer reports malformed input as an InvalidOperationException that wraps
                // the cause. An inner XmlException is rethrown as it is, and any other cause is
                // wrapped in a new XmlException carrying a resource message, so callers need to
                // catch only XmlException.
                throw ex.InnerException as XmlException ?? new XmlException(Resources.UnableToParseACEventsXml, ex);
            }

            var output = new ACEventsDto();
            // When the document has no events collection, the new object is returned with an empty
            // EventList. AgentIdentity is not set on this path or on the one below.
            if (ret.Events == null)
            {
                return output;
            }

            foreach (var xmlEventDto in ret.Events)
            {
                // Called before the copy, so whatever it fills in on the XML event is already in
                // place when that event's properties are read below.
                xmlEventDto.ParseNamedValueParams();
                output.EventList.Add(new ACEventDto
                {
                    Time = xmlEventDto.Time,
                    UserName = xmlEventDto.UserName,
                    EventId = xmlEventDto.EventId,
                    MachineName = xmlEventDto.MachineName,
                    ProcessId = xmlEventDto.ProcessId,
                    FullPath = xmlEventDto.FullPath,
                    EnvironmentVariablePath = xmlEventDto.EnvironmentVariablePath,
                    KnownFolderIdPath = xmlEventDto.KnownFolderIdPath,
                    FileHash = xmlEventDto.FileHash,
                    Size = xmlEventDto.Size,
                    ProductVersion = xmlEventDto.ProductVersion,
                    FileVersion = xmlEventDto.FileVersion,
                    ProductName = xmlEventDto.ProductName,
                    CompanyName = xmlEventDto.CompanyName,
                    Vendor = xmlEventDto.Vendor,
                    FileDescription = xmlEventDto.FileDescription,
                    ParentProcess = xmlEventDto.ParentProcess,
                    WindowsInstallerFile = xmlEventDto.WindowsInstallerFile,
                    WindowsInstallerVendor = xmlEventDto.WindowsInstallerVendor,
                    ClientName = xmlEventDto.ClientName,
                    SessionId = xmlEventDto.SessionId,
                    RuleName = xmlEventDto.RuleName,
                    AuditOnly = xmlEventDto.AuditOnly,
                    FileOwner = xmlEventDto.FileOwner,
                    ActionTaken = xmlEventDto.ActionTaken,
                    Information = xmlEventDto.Information,
                    Line = xmlEventDto.Line,
                    Position = xmlEventDto.Position,
                    ProhibitedResource = xmlEventDto.ProhibitedResource,
                    RedirectedResource = xmlEventDto.RedirectedResource,
                    ServiceName = xmlEventDto.ServiceName,
                    Source = xmlEventDto.Source,
                    TimeoutPeriod = xmlEventDto.TimeoutPeriod,
                    PrivilegeUserName = xmlEventDto.PrivilegeUserName
                });
            }

            return output;
        }
    }
}
