/*
 * Wraps three remote Win32 queries in the same retry loop. Each call runs the native function and,
 * on success, copies the returned buffer into the caller's structure and returns 0. Up to
 * MaxRetryAttempts calls are made, retrying after a 1 ms sleep only when the result is one of four
 * RPC failure codes; any other code stops the loop at once. After the loop the last code is logged
 * and returned, and the ref structure is left as the caller passed it.
 */
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using MELRERO.Core;
using MELRERO.Core.Win32;
using MELRERO.Engines.MachineResolver.Win32;

namespace MELRERO.Engines.MachineResolver
{
    internal static class NativeImplementation
    {
        /// <summary>
        /// Total number of calls, not extra retries. Five retryable failures in a row give five
        /// calls and five 1 ms sleeps, because the sleep also runs after the last attempt.
        /// </summary>
        private const int MaxRetryAttempts = 5;

        // https://msdn.microsoft.com/en-us/library/aa370649.aspx
        internal static uint DsRoleGetPrimaryDomainInformation(string machineNameOrIPAddress, ref NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC info)
        {
            // Holds the last native result, which is returned when the loop ends without success.
            uint returnValue = 0;

            for (int retryAttempt = 0; retryAttempt < MaxRetryAttempts; retryAttempt++)
            {
                SafeDSRoleMemoryHandle bufferHandle;
                returnValue = NativeMethods.DsRoleGetPrimaryDomainInformation(
                    machineNameOrIPAddress, 
                    NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_LEVEL.DsRolePrimaryDomainInfoBasic,
                    out bufferHandle);

                // The using block frees the native buffer on every attempt, so ToStructure must
                // copy the data before the block ends.
                using (bufferHandle)
                {
                    // This applies only to this query: a not-found result that still comes back
                    // with a buffer is treated as success, and the buffer is read.
                    if ((returnValue == NativeMethods.ERROR_FILE_NOT_FOUND) && (bufferHandle != null))
                    {
                        Trace.Out().Warning("Ignoring 'file not found' error from DsRoleGetPrimaryDomainInformation - {0}", machineNameOrIPAddress);
                        returnValue = 0;
                    }

                    if (returnValue == 0)
                    {
                        info = bufferHandle.ToStructure<NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC>();
                        return 0;
                    }
                }

                // Only these four RPC codes are worth retrying. Access or name errors break out at
                // once, after a single call.
                if ((returnValue != NativeMethods.RPC_S_SERVER_UNAVAILABLE)
                    && (returnValue != NativeMethods.RPC_S_SERVER_TOO_BUSY)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED_DNE))
                {
                    break;
                }

                Thread.Sleep(1);
            }

            // Reached after a non-retryable code, or after five retryable ones.
            Trace.Out().Warning("DsRoleGetPrimaryDomainInformation for '{0}' failed: {1}.", machineNameOrIPAddress, returnValue);

            return returnValue;
        }

        // https://msdn.microsoft.com/en-us/library/aa370662.aspx
        internal static uint NetServerGetInfo(string machineNameOrIPAddress, ref NativeMethods.SERVER_INFO_101 info)
        {
            uint returnValue = 0;

            for (var retryAttempt = 0; retryAttempt < MaxRetryAttempts; retryAttempt++)
            {
                SafeNetApiBufferHandle bufferHandle;
                // The info level must match the SERVER_INFO_101 layout that is marshalled below.
                returnValue = NativeMethods.NetServerGetInfo(machineNameOrIPAddress, 101, out bufferHandle);

                using (bufferHandle)
                {
                    if (returnValue == 0)
                    {
                        info = bufferHandle.ToStructure<NativeMethods.SERVER_INFO_101>();
                        return 0;
                    }
                }

                if ((returnValue != NativeMethods.RPC_S_SERVER_UNAVAILABLE)
                    && (returnValue != NativeMethods.RPC_S_SERVER_TOO_BUSY)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED_DNE))
                {
                    break;
                }

                Thread.Sleep(1);
            }

            Trace.Out().Warning("NetServerGetInfo for '{0}' failed: {1}.", machineNameOrIPAddress, returnValue);

            return returnValue;
        }

        // https://msdn.microsoft.com/en-us/library/aa370672.aspx
        internal static uint NetWkstaGetInfo(string machineNameOrIPAddress, ref NativeMethods.WKSTA_INFO_100 info)
        {
            uint returnValue = 0;

            for (var retryAttempt = 0; retryAttempt < MaxRetryAttempts; retryAttempt++)
            {
                SafeNetApiBufferHandle bufferHandle;
                // The info level must match the WKSTA_INFO_100 layout that is marshalled below.
                returnValue = NativeMethods.NetWkstaGetInfo(machineNameOrIPAddress, 100, out bufferHandle);

                using (bufferHandle)
                {
                    if (returnValue == 0)
                    {
                        info = bufferHandle.ToStructure<NativeMethods.WKSTA_INFO_100>();
                        return 0;
                    }
                }

                if ((returnValue != NativeMethods.RPC_S_SERVER_UNAVAILABLE)
                    && (returnValue != NativeMethods.RPC_S_SERVER_TOO_BUSY)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED)
                    && (returnValue != NativeMethods.RPC_S_CALL_FAILED_DNE))
                {
                    break;
                }

                Thread.Sleep(1);
            }

            // Unlike the other two wrappers, this log line does not name the failing function.
            Trace.Out().Warning("machineName = {0}, error = {1}.", machineNameOrIPAddress, returnValue);

            return returnValue;
        }
    }
}
