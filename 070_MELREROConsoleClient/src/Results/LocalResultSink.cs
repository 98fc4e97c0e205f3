/*
 * Sorts result streams into journal folders and sends them to local or remote sinks. The local
 * sink's AddAsync hands the stream to ResultSink.AddLocalAsync, which calls JournalResults.
 * JournalResults reads the binary header and works out a queue folder from the result type and
 * serialization format. It then writes the header and the rest of the stream to a uniquely named
 * file in the arrivals directory, and moves that file into the queue folder.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Console.Client.Results
{
    using Engines = MELRERO.Engines;

    internal sealed class LocalResultSink : Engines.IResultSink
    {
        public Task AddAsync(Stream result, CancellationToken cancellationToken)
        {
            return ResultSink.AddLocalAsync(result, cancellationToken);
        }

        /// <summary>
        /// The file is first written and closed under a new GUID in the arrivals root, then moved
        /// into ArrivalsDirectory\&lt;queue&gt;, so it appears in the queue folder only as a
        /// complete file. The same GUID names both paths, so the move target cannot collide with an
        /// earlier journaled result.
        /// </summary>
        internal static void JournalResults(Stream results)
        {
            (string unqualifiedQueue, Engines.BinaryHeader header) = IdentifyQueue(results);

            string uniqueFileName = Guid.NewGuid().ToString();
            File.Move(JournalResults(results, uniqueFileName, header), Path.Combine(BusinessObjects.Configuration.STEnvironment.ArrivalsDirectory, unqualifiedQueue, uniqueFileName));
        }

        /// <summary>Identifies the direction of the results from the header.</summary>
        /// <param name="result">The header of the result set</param>
        /// <returns>The directory and file under which the result is stored for further processing.</returns>
        private static (string queue, Engines.BinaryHeader header) IdentifyQueue(Stream result)
        {
            // The serialization type id is read with Get and is required, while the format tag is
            // optional.
            Engines.BinaryHeader header = Engines.BinaryHeader.Read(result);
            Guid typeId = header.Get(Engines.BinaryHeaderTag.SerializationTypeId).AsGuid();
            // A missing format tag makes TryGet yield null, so the cast receives 0. That value
            // then goes through the format switch below like any other, and lands in NonRoutable
            // unless it matches one of the cases.
            Engines.SerializationFormat serializationFormat = (Engines.SerializationFormat)(header.TryGet(Engines.BinaryHeaderTag.SerializationFormat)?.AsInt16() ?? 0);

            string unqualifiedQueue;
            // Each known result type id maps to a top-level queue folder name. Patch and Asset can
            // be reached both directly and through Dispatcher results, and both paths give the
            // same folder.
            if (typeId == Engines.ResultEntities.ResultTypeId.HypervisorPatchScan)
            {
                unqualifiedQueue = "Hypervisor";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.PowerStatus)
            {
                unqualifiedQueue = "PowerStatus";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.Patch)
            {
                unqualifiedQueue = "Patch";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.Asset)
            {
                unqualifiedQueue = "Asset";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.PowerShell)
            {
                unqualifiedQueue = "CalmeRio";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.ResolutionResult)
            {
                unqualifiedQueue = "ResolutionResult";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.MachineDeploymentStatus)
            {
                unqualifiedQueue = "MachineDeploymentStatus";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.PatchDeploymentStatus)
            {
                unqualifiedQueue = "PatchDeploymentStatus";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.RescanStatus)
            {
                unqualifiedQueue = "RescanStatus";
            }
            else if (typeId == LinuxPatchResult)
            {
                unqualifiedQueue = "NixPatch";
            }
            else if (typeId == Engines.ResultEntities.ResultTypeId.Dispatcher)
            {
                // Dispatcher results carry the producing engine in an agent header. A header that
                // cannot be built, or an engine id with no folder, sends the result to
                // NonRoutable.
                Agent.Common.AgentResultHeader agentHeader = Agent.Common.AgentResultHeader.TryCreate(header);
                if (agentHeader == null)
                {
                    Trace.Out().Error("Invalid agent result header, journal to NonRoutable.");
                    return ("NonRoutable", header);
                }

                if (agentHeader.EngineId == Engines.Policy.AgentEngineId.WindowsPatchEngine)
                {
                    unqualifiedQueue = "Patch";
                }
                else if (agentHeader.EngineId == Engines.Policy.AgentEngineId.AssetEngine)
                {
                    unqualifiedQueue = "Asset";
                }
                else if (agentHeader.EngineId == Engines.Policy.AgentEngineId.LinuxPatchEngineId)
                {
                    unqualifiedQueue = "NixPatch";
                }
                else
                {
                    Trace.Out().Error("Invalid engine type '{0}', journal to NonRoutable.", agentHeader.EngineId);
                    return ("NonRoutable", header);
                }
            }
            else if (typeId == AppControl.Capability.CollectEventsOperation.OperationGuid)
            {
                unqualifiedQueue = "ACEvents";
            }
            else
            {
                // Unknown type ids return NonRoutable straight away, with no format sub-folder,
                // unlike routed results.
                return ("NonRoutable", header);
            }

            // The sub-folder comes from the format: Zip goes to DCZip, while Xml and CryptZip keep
            // their own names. For example, a Patch result in Xml ends up under Patch\Xml, and an
            // unlisted format falls back to plain NonRoutable.
            string subQueue;
            switch (serializationFormat)
            {
                case Engines.SerializationFormat.Zip:
                    subQueue = "DCZip";
                    break;

                case Engines.SerializationFormat.Xml:
                    subQueue = "Xml";
                    break;

                case Engines.SerializationFormat.CryptZip:
                    subQueue = "CryptZip";
                    break;

                default:
                    return ("NonRoutable", header);
            }

            return ( Path.Combine(unqualifiedQueue, subQueue), header );
        }

        /// <summary>
        /// Writes the header back before copying the remaining stream content, so the journaled
        /// file starts with the same header that was read. A null header writes only the stream
        /// content. Returns the full path of the file, which the caller then moves.
        /// </summary>
        private static string JournalResults(Stream results, string uniqueFileName, Engines.BinaryHeader header)
        {
            string resultFile = Path.Combine(BusinessObjects.Configuration.STEnvironment.ArrivalsDirectory, uniqueFileName);
            using (FileStream resultOutput = File.OpenWrite(resultFile))
            {
                if (header != null)
                {
                    Engines.BinaryHeader.Write(header, resultOutput);
                }

                results.CopyTo(resultOutput);
            }

            return resultFile;
        }

        /// <summary>
        /// Type id of the results routed to the NixPatch queue.
        /// </summary>
        private static readonly Guid LinuxPatchResult = new Guid("f69fb6e9-873c-4834-b73c-5ade9d9c103c");
    }
}
