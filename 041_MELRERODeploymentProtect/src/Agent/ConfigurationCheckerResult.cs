/*
 * The outcome of a Linux agent configuration check: a success flag and an error text, which cannot
 * change after creation. Only code in the same assembly can create one.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Net.Ssh;

namespace MELRERO.Deployment.Protect.Agent
{
    /// <summary>
    /// Class used to return the result of the agent configuration check
    /// </summary>
    public class ConfigurationCheckerResult
    {
        #region Fields

        private readonly String _detailedError;
        private readonly Boolean _success;

        #endregion

        #region Constructors

        /// <summary>
        /// On success the configuration checker passes null as detailedError; on failure it passes
        /// either a message built from an exception or the script's collected output.
        /// </summary>
        internal ConfigurationCheckerResult(Boolean success, String detailedError)
        {
            _success = success;
            _detailedError = detailedError;
        }

        #endregion

        #region Properties

        public String DetailedError
        {
            get { return _detailedError; }
        }

        public Boolean Success
        {
            get { return _success; }
        }

        #endregion
    }
}
