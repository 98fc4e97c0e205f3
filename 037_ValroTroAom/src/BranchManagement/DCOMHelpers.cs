/*
 * Declares the managed entry points of the native DCOM connection manager, and the HRESULT values
 * the callers compare results against. Connect, Disconnect, property, cookie and task calls do not
 * return results directly; each fills an operation identifier through its ref parameter.
 * WaitForCompletionHelper then polls AomDComQueryOperation with that identifier until the
 * operation is no longer pending, gathering its status and any string result. A ConnectionManager
 * passed to the helper can cut the wait short.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// The native DCOM connection manager that ComConnectionProxy talks to an agent through, and
	/// the HRESULTs its callers test. Like PipeHelpers, every call starts an operation and gives
	/// back an operation identifier; WaitForCompletionHelper polls it until it is done.
	/// </summary>
	public class DCOMHelpers
	{
		#region HRESULTs

		public const int E_ABORT = unchecked((int)0x80004004);
		/// <summary>
		/// Reported as the operation's status, not the query's return value, while the operation is
		/// still running; WaitForCompletionHelper loops on it.
		/// </summary>
		public const int E_PENDING = unchecked((int)0x8000000A);
		public const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);
		/// <summary>HRESULT_FROM_WIN32(ERROR_INVALID_DATA).</summary>
		public const int E_ERROR_INVALID_DATA = unchecked((int)0x8007000D);
		/// <summary>HRESULT_FROM_WIN32(ERROR_MORE_DATA).</summary>
		public const int E_ERROR_MORE_DATA = unchecked((int)0x800700EA);
		/// <summary>HRESULT_FROM_WIN32(ERROR_CANCELLED).</summary>
		public const int E_ERROR_CANCELLED = unchecked((int)0x800704C7);
		/// <summary>HRESULT_FROM_WIN32(RPC_S_SERVER_UNAVAILABLE).</summary>
		public const int RPC_S_SERVER_UNAVAILBLE = unchecked((int)0x800706BA);

		#endregion

		#region Native defines

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComInitialize", CharSet = CharSet.Unicode)]
		public static extern int AomDComInitialize(ref long cookie);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComUninitialize", CharSet = CharSet.Unicode)]
		public static extern int AomDComUninitialize(long cookie);

		/// <summary>
		/// Returns only whether the connection could be started. The outcome of the connect is read
		/// later by passing the filled operationIdentifier to WaitForCompletionHelper.
		/// </summary>
		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComConnect", CharSet = CharSet.Unicode)]
		public static extern int AomDComConnect([In(), MarshalAs(UnmanagedType.LPWStr)] string pwszAgentGuid, Int32 dwInitialSynchronizationMode, Int32 dwConnectionUpdateMode,
			[In(), MarshalAs(UnmanagedType.LPWStr)] string pwszServer, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszUserName, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPassword, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszDomain,
			Int32 dwAuthnSvc, Int32 dwAuthzSvc, Int32 dwAuthnLevel, Int32 dwImpLevel, ref long operationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComDisconnect", CharSet = CharSet.Unicode)]
		public static extern int AomDComDisconnect(long connectionIdentifier, ref long operationIdentifier);

		/// <summary>
		/// The return value says whether the query itself worked, while hResult receives the status
		/// of the queried operation. When buffer is too small, the query returns E_ERROR_MORE_DATA
		/// and actualSize reports the length needed.
		/// </summary>
		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComQueryOperation", CharSet = CharSet.Unicode)]
		public static extern int AomDComQueryOperation(long ullOperationIdentifier, ref int hResult, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, [In()] int bufferSize, out int actualSize);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComDoSetProperty", CharSet = CharSet.Unicode)]
		public static extern int AomDComDoSetProperty(long connectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchName, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPath, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszValue, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchCookie, ref long pUllOperationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComQueryCookie", CharSet = CharSet.Unicode)]
		public static extern int AomDComQueryCookie(long connectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchName, ref long pUllOperationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComDoGetPropertyEx", CharSet = CharSet.Unicode)]
		public static extern int AomDComDoGetPropertyEx(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranch, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPath, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchCookie, ref long pUllOperationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComScheduleTask", CharSet = CharSet.Unicode)]
		public static extern int AomDComScheduleTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTask, ref long pUllOperationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComQueryTask", CharSet = CharSet.Unicode)]
		public static extern int AomDComQueryTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTaskIdentifier, Int32 slice, ref long pUllOperationIdentifier);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComCancelTask", CharSet = CharSet.Unicode)]
		public static extern int AomDComCancelTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTaskIdentifier, ref long pUllOperationIdentifier);

		/// <summary>
		/// The three output StringBuilders must be given their capacity before the call, because
		/// the native side writes into them. PipeConnectionProxy uses 1000 characters each.
		/// </summary>
		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComPromptForCredentialsUI", CharSet = CharSet.Unicode)]
		public static extern int AomDComPromptForCredentialsUI([In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTargetName, Int32 dwFlags,
			[In(), MarshalAs(UnmanagedType.LPWStr)] string pwszCaption, Int32 hwndParent, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszMessageText, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBannerText,
			[In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPresetUserName, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPresetDomain,
			[Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder userName, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder password, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder domain, ref int saveCredentials);

		[DllImport("AomDComConnectionManagerNative.dll", EntryPoint = "AomDComPromptForCredentialsCmd", CharSet = CharSet.Unicode)]
		public static extern int AomDComPromptForCredentialsCmd([In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTargetName, Int32 dwFlags,
			[In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPresetUserName, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPresetDomain,
			[Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder userName, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder password, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder domain, ref int saveCredentials);

		#endregion

		/// <summary>
		/// Polls an operation every 100 ms until it stops reporting E_PENDING, as
		/// PipeHelpers.WaitForCompletionHelper does for the pipe manager. It returns the query
		/// status, or E_ABORT when the manager asks to stop or is TearingDown.
		/// </summary>
		public static Int32 WaitForCompletionHelper(long operationIdentifier, ConnectionManager mgr, ref int hResult, out string stringResult)
		{
			// Starts at 0 so that a pending operation is never assumed before the first query
			// fills it in.
			Int32 localHresult = 0;
			// A new StringBuilder has a default capacity of 16, so longer results trigger the
			// E_ERROR_MORE_DATA retry below.
			StringBuilder strBuilder = new StringBuilder();
			// Stays empty on every path except a successful operation, and a failing query leaves
			// hResult as the caller passed it.
			stringResult = "";

			do
			{
				// The sleep comes before the first query, so even an operation that has already
				// finished costs at least 100 ms.
				Thread.Sleep(100);

				int actualLength;
				Int32 hr = AomDComQueryOperation(operationIdentifier, ref localHresult, strBuilder, strBuilder.Capacity, out actualLength);
				// One retry with a buffer of the reported size; the larger buffer is kept for
				// later polls. If the retry also fails, its code is returned just below.
				if (hr == E_ERROR_MORE_DATA && actualLength > 0)
				{
					strBuilder = new StringBuilder(actualLength);
					hr = AomDComQueryOperation(operationIdentifier, ref localHresult, strBuilder, strBuilder.Capacity, out actualLength);
				}

				// A failing query ends the wait with the query's own code; the operation status is
				// not copied to hResult.
				if (hr != 0)
					return hr;

				// A true answer from OnQueryContinue stops the wait: hResult and the return value
				// both become E_ABORT.
				if (mgr != null && mgr.OnQueryContinue())
				{
					localHresult = E_ABORT;
					hResult = localHresult;
					stringResult = "";
					return localHresult;
				}

				// The operation finished. Its status goes to hResult, but the string is only read
				// when that status is 0; the method then returns hr, which is 0 here.
				if (localHresult != E_PENDING)
				{
					hResult = localHresult;
					stringResult = hResult != 0 ? "" : strBuilder.ToString();
					return hr;
				}
			} while (mgr == null || mgr.State != ConnectionState.TearingDown);

			// Reached only after a pending poll finds the manager TearingDown. With a null mgr the
			// loop polls until the operation ends. Here hResult is left unchanged.
			return E_ABORT;
		}
	}
}
