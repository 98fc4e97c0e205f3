/*
 * Wraps one machine-resolution result with its completion time and derives the error code and
 * message reported for it. Results of type VMwareWorkstationResolutionResult are flagged as not
 * supported, and that flag overrides any error the result itself carries.
 */
using System;
using JetBrains.Annotations;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using MELRERO.Engines.Workflow.Properties;

namespace MELRERO.Engines.Workflow.PowerStatus
{
    internal sealed class PowerScanMachineResult
    {
        internal PowerScanMachineResult([NotNull] MachineResolutionResult result, DateTime completed)
        {
            _itemNotSupported = result is VMwareWorkstationResolutionResult;
            _result = result;
            _completed = completed;
        }

        internal DateTime CompletedOn
        {
            get { return _completed; }
        }

        /// <summary>
        /// Order: not supported gives the unspecified code, no error gives 0, and a
        /// ResolutionException gives its own code. Any other exception gives the unspecified code.
        /// </summary>
        internal int ErrorCode
        {
            get
            {
                if (_itemNotSupported)
                    return ErrorCodes.UnspecifiedErrorCode;

                return _result.Error == null
                           ? 0
                           : (_result.Error as ResolutionException != null
                                  ? (_result.Error as ResolutionException).ErrorCode
                                  : ErrorCodes.UnspecifiedErrorCode);
            }
        }

        internal string ErrorMessage
        {
            get
            {
                // Follows the same order as ErrorCode; for example, a failed result with a plain
                // IOException yields that exception's Message, while a ResolutionException yields
                // its localized text.
                if (_itemNotSupported)
                    return Resources.ItemNotSupported;
                if (_result.Error == null)
                    return String.Empty;

                var resolutionException = _result.Error as ResolutionException;
                return resolutionException != null ? resolutionException.ToLocalizedMessage() : _result.Error.Message;
            }
        }

        internal bool ItemNotSupported
        {
            get { return _itemNotSupported; }
        }

        internal MachineResolutionResult Result
        {
            get { return _result; }
        }

        private readonly DateTime _completed;
        private readonly bool _itemNotSupported;
        private readonly MachineResolutionResult _result;
    }
}
