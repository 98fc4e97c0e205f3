/*
 * Turns machine-resolution failures into user-facing text taken from the resource strings. The
 * ContainerResolutionResult overload hands off to the exception overload when the stored error is
 * a ResolutionException. Otherwise it returns that error's own Message, or null when there is no
 * error. The exception overload sends VMware exceptions to a separate switch because the two
 * switches cover different ResolutionResultCode values. In both switches, a code without a case
 * falls back to the exception's Message.
 */
using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;

namespace MELRERO.BusinessObjects.MachineResolver
{
	public static class ResolutionExceptionExtensions
	{
		public static string ToLocalizedMessage(this ContainerResolutionResult resolutionResult)
		{
			Argument.NotNull(resolutionResult, nameof(resolutionResult));

			// Example: an ordinary non-resolution exception yields its Message unchanged. A null
			// Error yields null instead of throwing.
			return resolutionResult.Error is ResolutionException resolutionException ? ToLocalizedMessage(resolutionException) : resolutionResult.Error?.Message;
		}

		public static string ToLocalizedMessage(this ResolutionException exception)
		{
			Argument.NotNull(exception, nameof(exception));

			// The VMware check comes first, so a VMware exception never reaches the general
			// switch, even when its code also has a case there.
			if (exception is VMwareResolutionException)
			{
				return ToVMwareLocalizedMessage(exception);
			}

			// ErrorCode is read as a ResolutionResultCode. The formatted cases take their argument
			// from exception.Data under a fixed key such as "item", so the throwing side must
			// store the value under that exact key.
			switch ((ResolutionResultCode)exception.ErrorCode)
			{
				case ResolutionResultCode.Canceled:
					return Properties.Resources.MachineResolverResolutionCanceled;

				// Both exclusion codes map to the same message.
				case ResolutionResultCode.MachineIsExcluded:
				case ResolutionResultCode.MachineWasExcluded:
					return Properties.Resources.MachineResolverMachineWasExcluded;

				case ResolutionResultCode.FailedToEnumerate:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.FailedToEnumerate_1, exception.Data["item"]);

				case ResolutionResultCode.InvalidDns:
					return Properties.Resources.InvalidDnsEntry;

				case ResolutionResultCode.EndpointNotAvailable:
					return Properties.Resources.EndpointNotAvailable;

				case ResolutionResultCode.NetworkResourcesUnavailable:
					return Properties.Resources.NoNetworkResources;

				case ResolutionResultCode.DirectoryEntryNotContainer:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.DirectoryEntryNotContainer_1, exception.Data["item"]);

				case ResolutionResultCode.AccessDenied:
					return Properties.Resources.AccessDenied;

				case ResolutionResultCode.MissingIpAddress:
					return Properties.Resources.MachineResolverNoIP;

				case ResolutionResultCode.NetworkError:
					return Properties.Resources.NetworkError;

				case ResolutionResultCode.RpcServerAvailable:
					return Properties.Resources.SystemNotFound;

				case ResolutionResultCode.MachineNameMismatch:
					// The found name fills the first placeholder and the expected name the second,
					// so swapping these two arguments would reverse the message.
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.ResolutionMismatch_2, exception.Data["foundName"], exception.Data["expectedName"]);

				case ResolutionResultCode.ConnectionRefused:
					return Properties.Resources.ConnectionRefused;

				case ResolutionResultCode.UnableToConnect:
					return Properties.Resources.UnableToConnectMachine;
				default:
					return exception.Message;
			}
		}

		/// <summary>
		/// Reached only for VMwareResolutionException instances and covers only VMware-specific
		/// codes. Its formatted cases read the directory, file or server from exception.Data.
		/// </summary>
		private static string ToVMwareLocalizedMessage(ResolutionException exception)
		{
			switch ((ResolutionResultCode)exception.ErrorCode)
			{
				case ResolutionResultCode.VmFailedToRetrieveVmxFile:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.FailedToRetrieveVmx_1, exception.Data["directory"]);

				case ResolutionResultCode.VmFileNotFound:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.FileNotFound_1, exception.Data["file"]);

				case ResolutionResultCode.VmInvalidCertificate:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidCertificate_1, exception.Data["server"]);

				case ResolutionResultCode.VmUnableToContactHost:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToConnect_1, exception.Data["server"]);

				case ResolutionResultCode.VmwareUnableToOpenVmxFile:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToOpenVmxFile_1, exception.Data["file"]);

				case ResolutionResultCode.VmUnableToRetrieveVirtualMachines:
					return string.Format(CultureInfo.CurrentCulture, Properties.Resources.UnableToRetrieveVMs_1, exception.Data["server"]);

				case ResolutionResultCode.VmVirtualMachineNotFound:
					return Properties.Resources.VirtualMachineNotFound;

				case ResolutionResultCode.VmVirtualMachineOffline:
					return Properties.Resources.VirtualMachineOffline;

				case ResolutionResultCode.VmwareToolsNotRunning:
					return Properties.Resources.VMwareToolsNotRunning;

				case ResolutionResultCode.VmOfflineOperationNotSupported:
					return Properties.Resources.OfflineOperationsNotSupported;

				default:
					return exception.Message;
			}
		}
	}
}
