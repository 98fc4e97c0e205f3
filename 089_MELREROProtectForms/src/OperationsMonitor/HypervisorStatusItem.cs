/*
 * Holds one immutable grid row for a host: the run id, the host name, the status message it was
 * built from and its local creation time. HostName, RunId and TimeUpdated are fixed in the
 * constructor, while Status and StatusCode read through to the stored message.
 */
using System;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.UI.Controllers.Tasks;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class HypervisorStatusItem : UniqueObject
    {
        private readonly HypervisorPatchOperationStatusMessage _data;
        private readonly string _hostName;
        private readonly Guid _runId;
        private readonly DateTime _updated;

        public HypervisorStatusItem(Guid runId, string hostName, HypervisorPatchOperationStatusMessage data)
        {
            Argument.NotNullOrEmpty(hostName, "hostName");
            Argument.NotNull(data, "data");

            // TimeUpdated records when this row was built from DateTime.Now, not a time carried by
            // the message.
            _updated = DateTime.Now;
            _runId = runId;
            _hostName = hostName;
            _data = data;
        }

        public string HostName
        {
            get { return _hostName; }
        }

        public Guid RunId
        {
            get { return _runId; }
        }

        public string Status
        {
            get { return _data.StatusMessage; }
        }

        public Engines.HypervisorPatch.Data.HypervisorOperationStatusCode StatusCode
        {
            get { return _data.StatusCode; }
        }

        public DateTime TimeUpdated
        {
            get { return _updated; }
        }
    }
}
