/*
 * Supplies a catalogue of event-grid column definitions as static properties, each pairing a
 * caption from the resource class with a column name and a bound field name. Every getter builds a
 * new EventsGridColumnDefinition on each access, so a caller may change a returned instance
 * without affecting later reads. In every entry Name and FieldName hold the same string, but four
 * File-prefixed properties bind to a string without that prefix, as FileSize binds to "Size". Only
 * RaisedOn sets a FormatType.
 */
using MELRERO.AC.EventViewer.Properties;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// Holds no state and caches nothing, so two reads of one property never give the same object;
    /// compare definitions by Name or FieldName, not by reference.
    /// </summary>
    internal static class EventsGridColumnDefinitions
    {
        /// <summary>
        /// Binds to the ActionTaken field; like every entry except RaisedOn, FormatType keeps its
        /// enum default.
        /// </summary>
        internal static EventsGridColumnDefinition ActionTaken
        {
            get
            {
                // A fresh object on each call matters because the definition's setters let callers
                // change it; a shared instance would carry one caller's edits into every other
                // caller.
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionActionTaken,
                    Name = "ActionTaken",
                    FieldName = "ActionTaken"
                };
            }
        }

        /// <summary>
        /// Name and FieldName are both "AuditOnly", so lookup by either finds this column.
        /// </summary>
        internal static EventsGridColumnDefinition AuditOnly
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionAuditOnly,
                    Name = "AuditOnly",
                    FieldName = "AuditOnly"
                };
            }
        }

        /// <summary>
        /// The caption is read from the resource class when the getter runs, not once when the type
        /// loads.
        /// </summary>
        internal static EventsGridColumnDefinition ClientName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionClientName,
                    Name = "ClientName",
                    FieldName = "ClientName"
                };
            }
        }

        /// <summary>
        /// Name and field are EnvironmentVariablePath, but the caption comes from the
        /// NormalizedPath resource entry, so header text and bound field use different wording.
        /// </summary>
        internal static EventsGridColumnDefinition EnvironmentVariablePath
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionNormalizedPath,
                    Name = "EnvironmentVariablePath",
                    FieldName = "EnvironmentVariablePath"
                };
            }
        }

        /// <summary>
        /// Binds to the EventId field; as with every getter here, each read yields a separate
        /// instance.
        /// </summary>
        internal static EventsGridColumnDefinition EventId
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionEventId,
                    Name = "EventId",
                    FieldName = "EventId"
                };
            }
        }

        /// <summary>
        /// The property says FileCompanyName, but the grid name and bound field are "CompanyName";
        /// code that finds this column by name must use "CompanyName".
        /// </summary>
        internal static EventsGridColumnDefinition FileCompanyName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileCompanyName,
                    Name = "CompanyName",
                    FieldName = "CompanyName"
                };
            }
        }

        /// <summary>
        /// Unlike FileCompanyName, this entry keeps the File prefix in both Name and FieldName.
        /// </summary>
        internal static EventsGridColumnDefinition FileDescription
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileDescription,
                    Name = "FileDescription",
                    FieldName = "FileDescription"
                };
            }
        }

        /// <summary>
        /// Name and field match the property name exactly: "FileHash".
        /// </summary>
        internal static EventsGridColumnDefinition FileHash
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileHash,
                    Name = "FileHash",
                    FieldName = "FileHash"
                };
            }
        }

        /// <summary>
        /// Binds to "FileOwner", keeping the File prefix as the property name does.
        /// </summary>
        internal static EventsGridColumnDefinition FileOwner
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileOwner,
                    Name = "FileOwner",
                    FieldName = "FileOwner"
                };
            }
        }

        /// <summary>
        /// Drops the File prefix: Name and FieldName are "ProductName", and the caption uses the
        /// ProductName resource entry.
        /// </summary>
        internal static EventsGridColumnDefinition FileProductName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionProductName,
                    Name = "ProductName",
                    FieldName = "ProductName"
                };
            }
        }

        /// <summary>
        /// Also drops the prefix, binding to "ProductVersion", while FileVersion below keeps it as
        /// "FileVersion".
        /// </summary>
        internal static EventsGridColumnDefinition FileProductVersion
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionProductVersion,
                    Name = "ProductVersion",
                    FieldName = "ProductVersion"
                };
            }
        }

        /// <summary>
        /// Binds to "Size", not "FileSize"; FormatType is left unset here, unlike RaisedOn.
        /// </summary>
        internal static EventsGridColumnDefinition FileSize
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileSize,
                    Name = "Size",
                    FieldName = "Size"
                };
            }
        }

        /// <summary>
        /// Binds to "Vendor", though its caption resource entry keeps the FileVendor name.
        /// </summary>
        internal static EventsGridColumnDefinition FileVendor
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileVendor,
                    Name = "Vendor",
                    FieldName = "Vendor"
                };
            }
        }

        /// <summary>
        /// Keeps the prefix: Name and FieldName are "FileVersion", distinct from the
        /// "ProductVersion" column above.
        /// </summary>
        internal static EventsGridColumnDefinition FileVersion
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionFileVersion,
                    Name = "FileVersion",
                    FieldName = "FileVersion"
                };
            }
        }

        /// <summary>
        /// Binds to the Information field with no format type set.
        /// </summary>
        internal static EventsGridColumnDefinition Information
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionInformation,
                    Name = "Information",
                    FieldName = "Information"
                };
            }
        }

        /// <summary>
        /// Binds to "Line"; Name and FieldName match, as in every entry.
        /// </summary>
        internal static EventsGridColumnDefinition Line
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionLine,
                    Name = "Line",
                    FieldName = "Line"
                };
            }
        }

        /// <summary>
        /// Binds to the MachineName field, named to match.
        /// </summary>
        internal static EventsGridColumnDefinition MachineName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionMachineName,
                    Name = "MachineName",
                    FieldName = "MachineName"
                };
            }
        }

        /// <summary>
        /// Binds to "ParentProcess", separate from the ProcessId column below.
        /// </summary>
        internal static EventsGridColumnDefinition ParentProcess
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionParentProcess,
                    Name = "ParentProcess",
                    FieldName = "ParentProcess"
                };
            }
        }

        /// <summary>
        /// Binds to "Path", a separate field and caption from EnvironmentVariablePath above.
        /// </summary>
        internal static EventsGridColumnDefinition Path
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionPath,
                    Name = "Path",
                    FieldName = "Path"
                };
            }
        }

        /// <summary>
        /// Binds to the Position field, with Name and caption key matching.
        /// </summary>
        internal static EventsGridColumnDefinition Position
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionPosition,
                    Name = "Position",
                    FieldName = "Position"
                };
            }
        }

        /// <summary>
        /// A separate column from UserName, with its own field, name and caption entry.
        /// </summary>
        internal static EventsGridColumnDefinition PrivilegeUserName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionPrivilegeUserName,
                    Name = "PrivilegeUserName",
                    FieldName = "PrivilegeUserName"
                };
            }
        }

        /// <summary>
        /// Binds to "ProcessId"; no FormatType is given, so it keeps the default.
        /// </summary>
        internal static EventsGridColumnDefinition ProcessId
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionProcessId,
                    Name = "ProcessId",
                    FieldName = "ProcessId"
                };
            }
        }

        /// <summary>
        /// Binds to "ProhibitedResource", paired in naming with RedirectedResource below.
        /// </summary>
        internal static EventsGridColumnDefinition ProhibitedResource
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionProhibitedResource,
                    Name = "ProhibitedResource",
                    FieldName = "ProhibitedResource"
                };
            }
        }

        /// <summary>
        /// The only definition that sets FormatType, marking RaisedOn as a DateTime value; its
        /// caption comes from the TimeRaised resource entry rather than one named RaisedOn.
        /// </summary>
        internal static EventsGridColumnDefinition RaisedOn
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionTimeRaised,
                    Name = "RaisedOn",
                    FieldName = "RaisedOn",
                    FormatType = DevExpress.Utils.FormatType.DateTime
                };
            }
        }

        /// <summary>
        /// Binds to the RedirectedResource field, named to match.
        /// </summary>
        internal static EventsGridColumnDefinition RedirectedResource
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionRedirectedResource,
                    Name = "RedirectedResource",
                    FieldName = "RedirectedResource"
                };
            }
        }

        /// <summary>
        /// Binds to "RuleName", with Name and FieldName equal.
        /// </summary>
        internal static EventsGridColumnDefinition RuleName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionRuleName,
                    Name = "RuleName",
                    FieldName = "RuleName"
                };
            }
        }

        /// <summary>
        /// Binds to the ServiceName field.
        /// </summary>
        internal static EventsGridColumnDefinition ServiceName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionServiceName,
                    Name = "ServiceName",
                    FieldName = "ServiceName"
                };
            }
        }

        /// <summary>
        /// Binds to "SessionId"; FormatType stays at its default.
        /// </summary>
        internal static EventsGridColumnDefinition SessionId
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionSessionId,
                    Name = "SessionId",
                    FieldName = "SessionId"
                };
            }
        }

        /// <summary>
        /// Binds to the Source field, named to match.
        /// </summary>
        internal static EventsGridColumnDefinition Source
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionSource,
                    Name = "Source",
                    FieldName = "Source"
                };
            }
        }

        /// <summary>
        /// Binds to "TimeoutPeriod" with no FormatType, unlike the date-typed RaisedOn.
        /// </summary>
        internal static EventsGridColumnDefinition TimeoutPeriod
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionTimeoutPeriod,
                    Name = "TimeoutPeriod",
                    FieldName = "TimeoutPeriod"
                };
            }
        }

        /// <summary>
        /// Binds to the Total field; no format type is set.
        /// </summary>
        internal static EventsGridColumnDefinition Total
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionTotal,
                    Name = "Total",
                    FieldName = "Total"
                };
            }
        }

        /// <summary>
        /// Binds to "UserCount", separate from the UserName column below.
        /// </summary>
        internal static EventsGridColumnDefinition UserCount
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionUserCount,
                    Name = "UserCount",
                    FieldName = "UserCount"
                };
            }
        }

        /// <summary>
        /// Binds to "UserName"; PrivilegeUserName above is a different column.
        /// </summary>
        internal static EventsGridColumnDefinition UserName
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionUserName,
                    Name = "UserName",
                    FieldName = "UserName"
                };
            }
        }

        /// <summary>
        /// Binds to "WindowsInstallerFile", with Name and FieldName equal.
        /// </summary>
        internal static EventsGridColumnDefinition WindowsInstallerFile
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionWindowsInstallerFile,
                    Name = "WindowsInstallerFile",
                    FieldName = "WindowsInstallerFile"
                };
            }
        }

        /// <summary>
        /// A new column follows this same pattern: a getter returning a new definition, with a
        /// caption entry in Resources and equal Name and FieldName.
        /// </summary>
        internal static EventsGridColumnDefinition WindowsInstallerVendor
        {
            get
            {
                return new EventsGridColumnDefinition
                {
                    Caption = Resources.EventColumnCaptionWindowsInstallerVendor,
                    Name = "WindowsInstallerVendor",
                    FieldName = "WindowsInstallerVendor"
                };
            }
        }
    }
}
