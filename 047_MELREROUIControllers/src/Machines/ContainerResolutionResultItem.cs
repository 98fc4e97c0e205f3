/*
 * Builds the display text for one container machine resolution result. The constructor reads the
 * code, discovery filter name and type, machine group name and native message from the result into
 * read-only fields, and ErrorMessage turns those into a localized message the first time it is
 * read. The message is chosen by FindCodeMessage from the result code, and the item keeps it for
 * later reads.
 */
using System.Globalization;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data.Protect.Machines;
using MELRERO.Engines.MachineResolver;

namespace MELRERO.UI.Controllers.Machines
{
    using ResolutionResultCode = MELRERO.Data.Protect.Resolution.ResolutionResultCode;
    /// <summary>
    ///     Provides information about a container machine resolution result.
    /// </summary>
    public sealed class ContainerResolutionResultItem : UniqueObject
    {
        /// <summary>
        /// Set only in the constructor; FindCodeMessage switches on this code to choose which
        /// resource format and which of the other fields go into the message.
        /// </summary>
        private readonly ResolutionResultCode _code;
        private readonly string _discoveryFilterName;
        private readonly DiscoveryFilterType _discoveryFilterType;
        private readonly string _machineGroupName;
        /// <summary>
        /// Raw message carried by the result; it appears in the output only for UnhandledException.
        /// </summary>
        private readonly string _nativeMessage;
        /// <summary>
        /// Null until ErrorMessage is first read, then holds the built message for later reads.
        /// </summary>
        private string _errorMessage;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ContainerResolutionResultItem" /> class.
        /// </summary>
        /// <param name="resolutionResult">The resolution result.</param>
        public ContainerResolutionResultItem(MELRERO.Data.Protect.Resolution.ResolutionResult resolutionResult)
        {
            // A null result is rejected here, before any of its properties are read.
            Argument.NotNull(resolutionResult, "resolutionResult");
            _code = resolutionResult.Code;
            _discoveryFilterName = resolutionResult.DiscoveryFilterName;
            _discoveryFilterType = resolutionResult.DiscoveryFilterType;
            _machineGroupName = resolutionResult.MachineGroupName;
            _nativeMessage = resolutionResult.Message;
        }

        /// <summary>
        ///     Gets the error message describing the actual resolution result, when requested.
        /// </summary>
        /// <value>
        ///     A string containing the error message.
        /// </value>
        [System.ComponentModel.Localizable(true)]
        public string ErrorMessage
        {
            get
            {
                // FindCodeMessage never returns null, because every branch returns string.Empty or
                // a string.Format result. So the message is built on the first read only, and
                // later reads return the stored text, including the empty text for a successful
                // result.
                if (_errorMessage != null)
                {
                    return _errorMessage;
                }

                // Fetch the message to display
                _errorMessage = FindCodeMessage();
                return _errorMessage;
            }
        }

        /// <summary>
        ///     Finds a message associated with the result code, or falls back to native message.
        /// </summary>
        /// <returns>A string containing the error message used to display the results.</returns>
        private string FindCodeMessage()
        {
            switch (_code)
            {
                // A successful resolution has no error, so the message is empty rather than null,
                // which still stops later rebuilding.
                case ResolutionResultCode.Successful:
                    return string.Empty;

                // FailedInMachineGroup_4 takes four arguments in this order: filter name,
                // presentation text of the filter type, machine group name and a reason text. Here
                // the reason is the NoMachinesFound resource, so the message names which filter in
                // which group found nothing.
                case ResolutionResultCode.NoMachinesFound:
                    string noMachinesFound = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        noMachinesFound,
                        _machineGroupName,
                        Properties.Resources.NoMachinesFound);

                // Unlike the other failures, this format takes only three arguments and no
                // separate reason text.
                case ResolutionResultCode.InvalidCredential:
                    string credentialInvalid = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.InvalidCredentialMachineGroup_3,
                        _discoveryFilterName,
                        credentialInvalid,
                        _machineGroupName);

                // Same four-argument format as NoMachinesFound, with the InvalidFileNameOrPath
                // resource as the reason.
                case ResolutionResultCode.FilterInvalid:
                    string filterInvalidType = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        filterInvalidType,
                        _machineGroupName,
                        Properties.Resources.InvalidFileNameOrPath);

                case ResolutionResultCode.InvalidIPFormat:
                    string addressInvalidResults = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        addressInvalidResults,
                        _machineGroupName,
                        Properties.Resources.InvalidIPAddress);

                // The reason is the native message from the result instead of a resource, so its
                // text is not localized by this class.
                case ResolutionResultCode.UnhandledException:
                    string unhandledResults = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        unhandledResults,
                        _machineGroupName,
                        _nativeMessage);

                // Same four-argument format, with AccessIsDenied as the reason.
                case ResolutionResultCode.AccessDenied:
                    string accessDenied = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        accessDenied,
                        _machineGroupName,
                        Properties.Resources.AccessIsDenied);

                case ResolutionResultCode.ItemNotSupported:
                    string itemNotSupported = _discoveryFilterType.ToDiscoveryFilterPresentationValues();
                    return string.Format(
                        CultureInfo.CurrentCulture,
                        Properties.Resources.FailedInMachineGroup_4,
                        _discoveryFilterName,
                        itemNotSupported,
                        _machineGroupName,
                        Properties.Resources.ItemNotSupported);

                // These last three codes format only the discovery filter name into a one-argument
                // resource. The filter type and machine group name are left out of the text.
                case ResolutionResultCode.VirtualInfoNotFound:
                    return string.Format(CultureInfo.CurrentCulture, Properties.Resources.VirtualInfoNotFound_1, _discoveryFilterName);

                case ResolutionResultCode.UnableToConnectToServer:
                    return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToConnectToServer_1, _discoveryFilterName);

                case ResolutionResultCode.ManagedGroupNotAvailable:
                    return string.Format(CultureInfo.CurrentCulture, Properties.Resources.MachineGroupNotAvailable_1, _discoveryFilterName);
            }

            return string.Format(CultureInfo.CurrentCulture, "TODO: map this {0}", _code);
        }
    }
}
