/*
 * Wraps an ACEvent as a read-only view model for display, passing most fields straight through and
 * computing a hex file hash and two joined paths once, in the constructor. A second constructor
 * takes an ExecutableEventSummary, turns it into an ACEvent with placeholder values for fields the
 * summary does not carry, and then sets Total and UserCount. These two counts stay null for view
 * models built directly from an ACEvent. The extension methods at the end map sequences of either
 * input type to read-only lists of view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.AC.EventViewer.Properties;

namespace MELRERO.AC.EventViewer
{
    public sealed class ACEventViewModel
    {
        /// <summary>
        /// Derived strings are computed once at construction, so later reads return the same value
        /// without recomputing it.
        /// </summary>
        readonly string _environmentVariablePath;
        readonly ACEvent _eventData;
        readonly string _fileHash;
        readonly string _path;

        internal ACEventViewModel(ACEvent eventData)
        {
            _eventData = eventData;
            // A null hash becomes an empty string, so FileHash never returns null to the display.
            _fileHash = eventData.FileHash != null ? eventData.FileHash.ToHexString() : string.Empty;

            // Both paths share CommonPath and differ only in their base: one keeps the
            // environment-variable form of the base, the other uses the resolved base.
            _environmentVariablePath = BuildPath(eventData.EnvironmentVariableBasePath, eventData.CommonPath);
            _path = BuildPath(eventData.ResolvedBasePath, eventData.CommonPath);
        }

        /// <summary>
        /// ToACEvent runs in the constructor initializer, before this body, so a null summary fails
        /// its argument check before Total or UserCount is read.
        /// </summary>
        internal ACEventViewModel(ExecutableEventSummary summaryData) : this(ToACEvent(summaryData))
        {
            Total = summaryData.Total;
            UserCount = summaryData.UserCount;
        }

        public string ActionTaken
        {
            get
            {
                return _eventData.ActionTaken;
            }
        }

        public string AuditOnly
        {
            get
            {
                // Turns the boolean into localized yes/no text from the resources.
                return _eventData.AuditOnly ? Resources.AuditOnlyModeYes : Resources.AuditOnlyModeNo;
            }
        }

        public string ClientName
        {
            get
            {
                return _eventData.ClientName;
            }
        }

        public string CompanyName
        {
            get
            {
                return _eventData.CompanyName;
            }
        }

        public string EnvironmentVariablePath
        {
            get
            {
                return _environmentVariablePath;
            }
        }

        public short EventId
        {
            get
            {
                return _eventData.EventId;
            }
        }

        public string FileDescription
        {
            get
            {
                return _eventData.FileDescription;
            }
        }

        public string FileHash
        {
            get
            {
                return _fileHash;
            }
        }

        public string FileOwner
        {
            get
            {
                return _eventData.FileOwner;
            }
        }

        public string FileVersion
        {
            get
            {
                return _eventData.FileVersion;
            }
        }

        public string Information
        {
            get
            {
                return _eventData.Information;
            }
        }

        public int? Line
        {
            get
            {
                return _eventData.Line;
            }
        }

        public string MachineName
        {
            get
            {
                return _eventData.MachineName;
            }
        }

        public string ParentProcess
        {
            get
            {
                return _eventData.ParentProcess;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
        }

        public int? Position
        {
            get
            {
                return _eventData.Position;
            }
        }

        public string PrivilegeUserName
        {
            get
            {
                return _eventData.PrivilegeUserName;
            }
        }

        public int ProcessId
        {
            get
            {
                return _eventData.ProcessId;
            }
        }

        public string ProductName
        {
            get
            {
                return _eventData.ProductName;
            }
        }

        public string ProductVersion
        {
            get
            {
                return _eventData.ProductVersion;
            }
        }

        public string ProhibitedResource
        {
            get
            {
                return _eventData.ProhibitedResource;
            }
        }

        public DateTime RaisedOn
        {
            get
            {
                // Converted on every read. For summary rows RaisedOn is DateTime.Now, which is
                // already local, so the conversion leaves it unchanged.
                return _eventData.RaisedOn.ToLocalTime();
            }
        }

        public string RedirectedResource
        {
            get
            {
                return _eventData.RedirectedResource;
            }
        }

        public string RuleName
        {
            get
            {
                return _eventData.RuleName;
            }
        }

        public string ServiceName
        {
            get
            {
                return _eventData.ServiceName;
            }
        }

        public int SessionId
        {
            get
            {
                return _eventData.SessionId;
            }
        }

        public long? Size
        {
            get
            {
                return _eventData.Size;
            }
        }

        public string Source
        {
            get
            {
                return _eventData.Source;
            }
        }

        public int? TimeoutPeriod
        {
            get
            {
                return _eventData.TimeoutPeriod;
            }
        }

        /// <summary>
        /// Set only by the summary constructor. For view models built from a plain ACEvent it stays
        /// null.
        /// </summary>
        public int? Total
        {
            get;
            set;
        }

        public int? UserCount
        {
            get;
            set;
        }

        public string UserName
        {
            get
            {
                return _eventData.UserName;
            }
        }

        public string Vendor
        {
            get
            {
                return _eventData.Vendor;
            }
        }

        public string WindowsInstallerFile
        {
            get
            {
                return _eventData.WindowsInstallerFile;
            }
        }

        public string WindowsInstallerVendor
        {
            get
            {
                return _eventData.WindowsInstallerVendor;
            }
        }

        /// <summary>
        /// Joins the two parts by plain concatenation with no separator, so any separator must
        /// already be in one of the parts. For example, "C:\Apps" and "\tool.exe" give
        /// "C:\Apps\tool.exe". If either part is null or empty, the other is returned unchanged: a
        /// null base with "tool.exe" gives "tool.exe". When both are null or empty, commonPath is
        /// returned as it is, which may be null.
        /// </summary>
        private static string BuildPath(string basePath, string commonPath)
        {
            if (string.IsNullOrEmpty(basePath) || string.IsNullOrEmpty(commonPath))
            {
                if (string.IsNullOrEmpty(basePath))
                {
                    return commonPath;
                }
                return basePath;
            }
            return basePath + commonPath;
        }

        /// <summary>
        /// Builds an ACEvent from summary fields and fills the fields a summary lacks with
        /// placeholders: the current time, empty strings, zeros, nulls and false. The positional
        /// arguments must stay in the order the ACEvent constructor expects, or values land in the
        /// wrong fields.
        /// </summary>
        static ACEvent ToACEvent(ExecutableEventSummary summaryData)
        {
            Argument.NotNull(summaryData, "summaryData");
            return new ACEvent
                (
                    System.DateTime.Now,
                    string.Empty,
                    summaryData.EventId,
                    string.Empty,
                    0,
                    summaryData.CommonPath,
                    summaryData.EnvironmentVariableBasePath,
                    summaryData.ResolvedBasePath,
                    summaryData.FileHash,
                    summaryData.Size,
                    summaryData.ProductVersion,
                    summaryData.FileVersion,
                    summaryData.ProductName,
                    summaryData.CompanyName,
                    summaryData.Vendor,
                    summaryData.FileDescription,
                    null,
                    summaryData.WindowsInstallerFile,
                    summaryData.WindowsInstallerVendor,
                    null,
                    0,
                    null,
                    false,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    0,
                    0,
                    0
                );
        }
    }

    /// <summary>
    /// Each extension maps every input element through the matching ACEventViewModel constructor.
    /// </summary>
    internal static class ACEventViewModelExtensions
    {
        /// <summary>
        /// Plain events produce view models whose Total and UserCount are null.
        /// </summary>
        internal static IReadOnlyList<ACEventViewModel> ToACEventViewModel(this IEnumerable<ACEvent> events)
        {
            return events.Select(x => new ACEventViewModel(x)).AsReadOnlyList();
        }

        /// <summary>
        /// Summary events produce view models with Total and UserCount copied from each summary.
        /// </summary>
        internal static IReadOnlyList<ACEventViewModel> ToACEventViewModel(this IEnumerable<ExecutableEventSummary> summaryEvents)
        {
            return summaryEvents.Select(x => new ACEventViewModel(x)).AsReadOnlyList();
        }
    }
}
