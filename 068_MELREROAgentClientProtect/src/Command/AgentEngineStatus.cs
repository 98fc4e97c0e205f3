using System;
using System.IO;
using System.Xml;

using MELRERO.BusinessObjects.FileDownload;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Agent.Client.Protect.Command
{
    /// <summary>
    /// Defines the status of the state of the engines on an agent.
    /// </summary>
    public sealed class AgentEngineStatus
    {
        #region Fields
        private AssetEngineStatus _assetEngineStatus;
        private EngineStatus _patchEngineStatus;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the status of the asset engine.
        /// </summary>
        public AssetEngineStatus Asset
        {
            get { return _assetEngineStatus; }
            set { _assetEngineStatus = value; }
        }

        /// <summary>
        /// Gets or sets the status of the patch engine.
        /// </summary>
        public EngineStatus Patch
        {
            get { return _patchEngineStatus; }
            set { _patchEngineStatus = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Create a new engine status object based on the xml version of the agent status.
        /// </summary>
        /// <param name="engineStatus">The raw xml version of the agent status to be transformed.</param>
        /// <returns>
        /// The transformed agent status if possible, otherwise <c>null</c>.
        /// </returns>
        public static AgentEngineStatus CreateEngineStatus(byte[] engineStatus)
        {
            // A null payload counts as an absent status, not an error, so null is returned.
            if (engineStatus == null)
            {
                Trace.Out().Verbose("Raw Engine XML status is null");
                return null;
            }

            // The raw bytes are logged as Base64 so that malformed XML can still be seen in the
            // trace.
            Trace.Out().Verbose("Raw Engine XML status '{0}'", Convert.ToBase64String(engineStatus));

            using (var memoryStream = new MemoryStream(engineStatus, writable: false))
            using (var reader = memoryStream.CreateContentOnly())
            {
                try
                {
                    return Parse(reader);
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is XmlException
                    || ex is FormatException || ex is ArgumentException || ex is OverflowException)
                {
                    Trace.Out().Error(ex);
                }
            }

            return null;
        }

        private static AgentEngineStatus Parse(XmlReader reader)
        {
            // Start the reader, there may not be a root element, but attempt to find it.
            reader.ReadToDescendant("agentEngineStatus");
            reader.MustBeOnElement("agentEngineStatus");

            var result = new AgentEngineStatus();
            // Every element under the root is checked; when one engine tag appears more than once,
            // the last one wins, and unknown tags are skipped.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string nodeName = reader.Name;

                    if (ProtectCatalog.IsAssetEngineTag(nodeName))
                    {
                        result.Asset = new AssetEngineStatus(reader);
                    }
                    else if (ProtectCatalog.IsPatchEngineTag(nodeName))
                    {
                        result.Patch = new EngineStatus(reader);
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
