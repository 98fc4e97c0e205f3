using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Deployment.Tracking;
using MELRERO.Services.VirtualDeployment.Properties;

namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Implementation of deployment status reader for monitoring virtual machine deployment status.
    /// </summary>
    /// <remarks>Thread safety note.  Only one instance of this class will be created and monitor
    /// a deployment status file for a virtual machine. Therefore, only one thread should ever
    /// access an instance of this class. </remarks>
    public sealed class DeploymentStatusReader
    {

        #region Member Data

        /// <summary>
        /// Both record kinds carry this many pipe-separated fields.
        /// </summary>
        private const int RecordFieldCount = 9;

        /// <summary>
        /// Path of the status file; it is opened anew on each parse, so the reader holds no handle
        /// between polls.
        /// </summary>
        private readonly string                               _fileName;
        /// <summary>
        /// Records are buffered here until sent and cleared only after the send completes, so a
        /// failed send leaves them to go out on the next successful poll.
        /// </summary>
        private readonly Queue<MachineDeploymentStatus>       _machineDeploymentStatusQueue = new Queue<MachineDeploymentStatus>();
        private readonly Queue<PatchDeploymentStatus>         _patchDeploymentStatusQueue   = new Queue<PatchDeploymentStatus>();
        private readonly VirtualMachineState                  _virtualMachineState;
        private          bool                                 _deploymentComplete;

        #endregion

        #region member functions

        /// <summary>
        /// Structured to reflect message types in the status file we are reading.
        /// </summary>
        private enum MessageType
        {
            /// <summary>
            /// Enum values are the integer codes in the first field of each line: 0 marks a patch
            /// record, 1 a machine record. Reordering these members changes how existing files are
            /// read.
            /// </summary>
            PatchDeploymentStatus,
            MachineDeploymentStatus
        }

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="DeploymentStatusReader"/> class.
        /// </summary>
        /// <param name="fileName">Fully qualified file name of machine state status file to monitor.</param>
        /// <param name="virtualMachineState">Virtual machine state.</param>
        public DeploymentStatusReader(string fileName, VirtualMachineState virtualMachineState)
        {
            Argument.NotNullOrEmpty(fileName,          "fileName");
            Argument.NotNull(virtualMachineState, "virtualMachineState");

            _fileName             = fileName;
            _virtualMachineState  = virtualMachineState;
        }

        /// <summary>
        /// True if virtual machine deployment is complete; otherwise, false.
        /// </summary>
        public bool DeploymentComplete
        {
            get { return _deploymentComplete; }
        }

        /// <summary>
        /// Monitors the machine state status file for the virtual machine. If the status file
        /// has been updated, status is sent for any new status records.
        /// </summary>
        /// <returns>True if records were sent; false if no records were sent.</returns>
        public async Task<bool> MonitorStatusAsync()
        {
            // The last write time and read offset live on the shared machine state, not here, so a
            // new reader for the same machine resumes where the last one stopped.
            DateTime lastWriteTimeUtc = File.GetLastWriteTimeUtc(_fileName);
            // An unchanged timestamp means nothing was appended since the last poll, so the file
            // is not opened at all.
            if (lastWriteTimeUtc.CompareTo(_virtualMachineState.PingbackLastWrite) == 0)
            {
                return false;
            }

            ParseFileContents();
            // The timestamp is stored only after parsing succeeds; if parsing throws, the next
            // poll sees the file as changed and tries again from the saved offset.
            _virtualMachineState.PingbackLastWrite = lastWriteTimeUtc;

            // The offset and timestamp are already advanced before the send, so if the send fails
            // the parsed lines are not read again; their records stay queued instead.
            await SendDeploymentStatusAsync().ConfigureAwait(false);

            return true;
        }

        /// <summary>
        /// Reads any new data from the file and packages into various deployment status records.
        /// </summary>
        private void ParseFileContents()
        {
            using(StreamReader stream = new StreamReader(_fileName))
            {
                try
                {
                    // Resumes from the byte just after the last whole line handled, so earlier
                    // records are never parsed twice.
                    stream.BaseStream.Seek(_virtualMachineState.PingbackFileOffset, SeekOrigin.Begin);

                    string text   = stream.ReadToEnd();
                    long   offset = stream.BaseStream.Position - stream.CurrentEncoding.GetByteCount(text);
                    int    lineStart = 0;
                    while(lineStart < text.Length)
                    {
                        int    lineEnd     = text.IndexOf('\n', lineStart);
                        int    nextStart   = lineEnd >= 0 ? lineEnd + 1 : text.Length;
                        string rawLine     = text.Substring(lineStart, nextStart - lineStart);
                        string currentLine = rawLine.TrimEnd('\r', '\n');
                        // An unterminated last line is taken when it holds a whole record; a
                        // shorter one may still be being written, so it is left for the next poll.
                        if(lineEnd < 0 && currentLine.Split(new[] {'|'}).Length != RecordFieldCount)
                        {
                            break;
                        }
                        Trace.Out().Verbose("{0}", currentLine);
                        ParseLine(currentLine);
                        // The offset advances after each line parses, so a line that throws is
                        // read again on the next poll. It counts only the bytes of the lines
                        // handled.
                        offset += stream.CurrentEncoding.GetByteCount(rawLine);
                        _virtualMachineState.PingbackFileOffset = offset;
                        lineStart = nextStart;
                    }
                }
                catch(Exception exception)
                {
                    Trace.Out().Error(exception);
                    throw;
                }
            }
        }

        /// <summary>
        /// Parses deployment strings to build a DeploymentStatusInformation object.
        /// </summary>
        /// <param name="data">String containing serialized deployment status information.</param>
        private void ParseLine(string data)
        {
            // Both record kinds carry exactly nine pipe-separated fields. A line with any other
            // count, including an empty line, is skipped silently rather than rejected.
            string[] deploymentData = data.Split(new[] {'|'});

            if(deploymentData.Length == RecordFieldCount)
            {
                // A non-numeric type field throws FormatException here; an unknown number throws
                // below. Either way the whole parse stops at this line.
                int currentMessageType = int.Parse(deploymentData[0], CultureInfo.InvariantCulture);
                switch(currentMessageType)
                {
                    case ((int) MessageType.PatchDeploymentStatus):
                        ParsePatchDeploymentStatus(deploymentData, currentMessageType);
                        break;

                    case ((int) MessageType.MachineDeploymentStatus):
                        ParseMachineDeploymentStatus(deploymentData, currentMessageType);
                        break;

                    default:
                        throw new InvalidOperationException(Resources.InvalidStatusInFile);
                }
            }
        }

        /// <summary>
        /// Convert string of data into a machine deployment status record.
        /// </summary>
        /// <param name="deploymentData">Array of strings containing deployment data.</param>
        /// <param name="currentMessageType">Type of message we are parsing.</param>
        private void ParseMachineDeploymentStatus(string[] deploymentData, int currentMessageType)
        {
            // Field layout for a machine record: 1 deployment id, 2 machine id, 3 status, 4
            // overall state, 5 timestamp, 6 message, 7 native code, 8 patch result. Empty optional
            // fields become null.
            int?                    nativeCode    = !String.IsNullOrEmpty(deploymentData[7]) ? int.Parse(deploymentData[7], CultureInfo.InvariantCulture) : (int?) null;
            Guid                    deploymentId  = Guid.Parse(deploymentData[1]);
            int                     machineId     = int.Parse(deploymentData[2], CultureInfo.InvariantCulture);
            int                     status        = int.Parse(deploymentData[3], CultureInfo.InvariantCulture);
            int?                    patchStatus   = nativeCode;
            string                  message       = deploymentData[6];
            int                     overallState  = int.Parse(deploymentData[4], CultureInfo.InvariantCulture);
            // Each record takes the next workflow sequence number as it is parsed, so sequence
            // order follows line order in the file.
            short                   sequence      = _virtualMachineState.Workflow.NextSequence();
            // RoundtripKind keeps the Kind the file's timestamp text carries instead of converting
            // to local time.
            DateTime                timeStamp     = DateTime.Parse(deploymentData[5], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            TrackerStatus?          patchResult   = !String.IsNullOrEmpty(deploymentData[8]) ? (TrackerStatus?) int.Parse(deploymentData[8], CultureInfo.InvariantCulture) : (TrackerStatus?) null;    
            MachineDeploymentStatus machineDeploymentStatus = new MachineDeploymentStatus(deploymentId, machineId, (TrackerStatus) status, patchStatus, message, (OverallTrackerState) overallState, sequence, timeStamp, patchResult);
            
            Trace.Out().Verbose("{0}|{1}|{2}|{3}|{4}|{5:o}|{6}|{7}|{8}|{9}<", currentMessageType, machineDeploymentStatus.DeploymentId, machineDeploymentStatus.MachineId, (int) machineDeploymentStatus.Status, (int) machineDeploymentStatus.OverallState, machineDeploymentStatus.Timestamp, machineDeploymentStatus.Message, machineDeploymentStatus.NativeCode, (int) machineDeploymentStatus.PatchStatus.GetValueOrDefault(), machineDeploymentStatus.Sequence);

            // The flag is overwritten by every machine record, so it reflects only the most recent
            // one. A later non-final record clears it again.
            _deploymentComplete = ((machineDeploymentStatus.Status == TrackerStatus.Finished) || (machineDeploymentStatus.OverallState == OverallTrackerState.Cancelled) || (machineDeploymentStatus.OverallState == OverallTrackerState.Failed));

            // A finishing, cancelled or failed record is never queued, so the parent service
            // receives no machine record for that final state.
            if(DeploymentComplete == false)
            {
                _machineDeploymentStatusQueue.Enqueue(machineDeploymentStatus);
            }
        }

        /// <summary>
        /// Convert string of data into a patch deployment status record.
        /// </summary>
        /// <param name="deploymentData">Array of strings containing deployment data.</param>
        /// <param name="currentMessageType">Type of message we are parsing.</param>
        private void ParsePatchDeploymentStatus(string[] deploymentData, int currentMessageType)
        {
            // Field layout for a patch record: 1 deployment id, 2 machine id, 3 patch id, 4
            // status, 5 overall state, 7 timestamp, 8 native code. Field 6 is not read.
            int?                  nativeCode       = !String.IsNullOrEmpty(deploymentData[8]) ? int.Parse(deploymentData[8], CultureInfo.InvariantCulture) : (int?) null;
            Guid                  deploymentId     = Guid.Parse(deploymentData[1]);
            int                   machineId        = int.Parse(deploymentData[2], CultureInfo.InvariantCulture);
            long                  patchId          = long.Parse(deploymentData[3], CultureInfo.InvariantCulture);
            short                 sequence         = _virtualMachineState.Workflow.NextSequence();
            TrackerStatus         status           = (TrackerStatus) int.Parse(deploymentData[4], CultureInfo.InvariantCulture);
            OverallTrackerState   overallState     = (OverallTrackerState) int.Parse(deploymentData[5], CultureInfo.InvariantCulture);
            DateTime              timeStamp        = DateTime.Parse(deploymentData[7], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            PatchDeploymentStatus patchDeploymentStatus = new PatchDeploymentStatus(deploymentId, machineId, nativeCode, overallState, patchId, sequence, status, timeStamp);

            _patchDeploymentStatusQueue.Enqueue(patchDeploymentStatus);

            Trace.Out().Verbose("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7:o}|{8}<", currentMessageType, patchDeploymentStatus.DeploymentId, patchDeploymentStatus.MachineId, patchDeploymentStatus.PatchId, (int) patchDeploymentStatus.Status, (int) patchDeploymentStatus.OverallState, patchDeploymentStatus.Sequence, patchDeploymentStatus.Timestamp, patchDeploymentStatus.NativeCode);
        }

        /// <summary>
        /// Iterates the status queues sending deployment status up to the parent service.
        /// </summary>
        private async Task SendDeploymentStatusAsync()
        {
            // Patch records are sent before machine records, so on a single poll the parent sees
            // patch progress before any machine state change.
            if(_patchDeploymentStatusQueue.Count > 0)
            {
                await VirtualDeploymentManager.VirtualDeployment.SendPatchDeploymentStatusAsync(_patchDeploymentStatusQueue).ConfigureAwait(false);

                // Clearing only after the await completes means a send that throws leaves the
                // queue intact for the next call.
                _patchDeploymentStatusQueue.Clear();
            }

            if(_machineDeploymentStatusQueue.Count > 0)
            {
                await VirtualDeploymentManager.VirtualDeployment.SendMachineDeploymentStatusAsync(_machineDeploymentStatusQueue).ConfigureAwait(false);

                _machineDeploymentStatusQueue.Clear();
            }
        }

    }
}
