/*
 * Supports the named-pipe connection with a connection-string builder for the pipe name and ping
 * frequency, and with wrappers over a native library whose calls start operations identified by a
 * long. Each start call fills that identifier through a ref parameter. WaitForCompletionHelper
 * then polls the identifier every 100 ms until the operation's status is no longer
 * DCOMHelpers.E_PENDING, the manager asks to stop, or the manager is tearing down. A result comes
 * back as a status code plus text in a buffer, which is regrown when the query returns
 * DCOMHelpers.E_ERROR_MORE_DATA.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Threading;


namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// Keeps the typed fields in step with the NameValuePairs dictionary inherited from
	/// ConnectionStringBuilder, under the keys PIPENAME and PINGFREQUENCY.
	/// </summary>
	public class PipeConnectionStringBuilder : ConnectionStringBuilder
	{
		protected string m_pipeName;
		/// <summary>
		/// Milliseconds between pings; it starts at 1000, which is the smallest value the setter
		/// accepts.
		/// </summary>
		protected int m_pingFrequency;

		public PipeConnectionStringBuilder()
		{
			m_pingFrequency = 1000;
		}

		/// <summary>
		/// The base class parses the string first, then PIPENAME and PINGFREQUENCY are copied
		/// through the setters, which write the same values back into the dictionary.
		/// Convert.ToInt32 throws on a non-numeric frequency, and a value below 1000 throws from
		/// the setter. Keys absent from the string leave the typed fields as they were.
		/// </summary>
		public override void Parse(string strConnectionString, bool clear, bool overwrite)
		{
			base.Parse(strConnectionString, clear, overwrite);

			if (NameValuePairs.ContainsKey("PIPENAME"))  PipeName = NameValuePairs["PIPENAME"];
			if (NameValuePairs.ContainsKey("PINGFREQUENCY"))  PingFrequency = Convert.ToInt32(NameValuePairs["PINGFREQUENCY"]);
		}

		#region Properties

		[System.ComponentModel.Category("Connection Parameters")]
		public string PipeName
		{
			get { return m_pipeName; }

			set
			{
				// value.ToString() throws for a null name before either store changes.
				NameValuePairs["PIPENAME"] = value.ToString();
				m_pipeName = value;
			}
		}

		[System.ComponentModel.Category("Server Parameters")]
		public int PingFrequency
		{
			get { return m_pingFrequency; }

			set
			{
				// Values under 1000 are rejected before either store is touched: 500 throws, while
				// 1000 is stored as "1000".
				if (value < 1000) throw new ArgumentOutOfRangeException("value", "The value must be more than or equal to 1000. This is the number of milliseconds between each Ping operation. ");

				NameValuePairs["PINGFREQUENCY"] = value.ToString();
				m_pingFrequency = value;
			}
		}

		#endregion
	}

	/// <summary>
	/// Static P/Invoke entry points into the native pipe library, plus a polling helper; most
	/// native calls return an operation identifier through a ref long, to be passed to
	/// AomPipeQueryOperation.
	/// </summary>
	public class PipeHelpers
	{
		#region Native defines

		/// <summary>
		/// The cookie returned here is the value AomPipeUninitialize takes.
		/// </summary>
		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeInitialize", CharSet = CharSet.Unicode)]
		public static extern int AomPipeInitialize(ref long cookie);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeUninitialize", CharSet = CharSet.Unicode)]
		public static extern int AomPipeUninitialize(long cookie);

		/// <summary>
		/// The sync and update modes are passed as plain Int32, so the enums' numeric values are
		/// what the native side receives.
		/// </summary>
		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeConnect", CharSet = CharSet.Unicode)]
		public static extern int AomPipeConnect([In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPipeName, Int32 dwInitialSynchronizationMode, Int32 dwConnectionUpdateMode, ref long operationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeDisconnect", CharSet = CharSet.Unicode)]
		public static extern int AomPipeDisconnect(long connectionIdentifier, ref long operationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeQueryOperation", CharSet = CharSet.Unicode)]
		public static extern int AomPipeQueryOperation(long ullOperationIdentifier, ref int hResult, [Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, [In()] int bufferSize, out int actualSize);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeDoSetProperty", CharSet = CharSet.Unicode)]
		public static extern int AomPipeDoSetProperty(long connectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchName, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPath, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszValue, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchCookie, ref long pUllOperationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeQueryCookie", CharSet = CharSet.Unicode)]
		public static extern int AomPipeQueryCookie(long connectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchName, ref long pUllOperationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeDoGetPropertyEx", CharSet = CharSet.Unicode)]
		public static extern int AomPipeDoGetPropertyEx(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranch, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszPath, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszBranchCookie, ref long pUllOperationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeScheduleTask", CharSet = CharSet.Unicode)]
		public static extern int AomPipeScheduleTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTask, ref long pUllOperationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeQueryTask", CharSet = CharSet.Unicode)]
		public static extern int AomPipeQueryTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTaskIdentifier, Int32 slice, ref long pUllOperationIdentifier);

		[DllImport("AomPipeConnectionManagerNative.dll", EntryPoint = "AomPipeCancelTask", CharSet = CharSet.Unicode)]
		public static extern int AomPipeCancelTask(long ullConnectionIdentifier, [In(), MarshalAs(UnmanagedType.LPWStr)] string pwszTaskIdentifier, ref long pUllOperationIdentifier);

		#endregion

		public static Int32 WaitForCompletionHelper(long operationIdentifier, ConnectionManager mgr, ref int hResult, out string stringResult)
		{
			Int32 localHresult = 0;
			// Starts at the default capacity; if the query reports more data, the buffer is
			// rebuilt at the length it asks for.
			StringBuilder strBuilder = new StringBuilder();
			stringResult = "";

			// The loop condition is checked only after a pending status, so even with a manager
			// already tearing down, one poll still happens before E_ABORT is returned.
			do
			{
				//// Sleep by 100 milliseconds before the current thread asks for completion of the operation.
				Thread.Sleep(100);

				int actualLength;
				Int32 hr = PipeHelpers.AomPipeQueryOperation(operationIdentifier, ref localHresult, strBuilder, strBuilder.Capacity, out actualLength);
				// The query is repeated once into a buffer of exactly actualLength characters; for
				// example, 4000 gives a 4000-character buffer. If actualLength is 0, hr keeps the
				// more-data code and is returned below.
				if (hr == DCOMHelpers.E_ERROR_MORE_DATA)
				{
					if (actualLength > 0)
					{
						strBuilder = new StringBuilder(actualLength);
						hr = PipeHelpers.AomPipeQueryOperation(operationIdentifier, ref localHresult, strBuilder, strBuilder.Capacity, out actualLength);
					}
				}

				// Any nonzero code from the native query ends the wait and is returned unchanged,
				// leaving hResult untouched.
				if (hr != 0)
					return hr;

				if (mgr != null)
				{
					// A true result from OnQueryContinue stops the wait: hResult becomes E_ABORT
					// and the text is emptied. This check runs before the status check, so an
					// operation that completed on this poll is still reported as aborted.
					if (mgr.OnQueryContinue())
					{
						localHresult = DCOMHelpers.E_ABORT;
						hResult = localHresult;
						stringResult = "";
						return localHresult;
					}
				}

				// Once the status is not pending, hResult takes it and the text is kept only for a
				// zero status; the method returns hr, which is 0 here, not the status.
				if (localHresult != DCOMHelpers.E_PENDING)
				{
					hResult = localHresult;

					if (hResult != 0)
						stringResult = "";
					else
						stringResult = strBuilder.ToString();

					return hr;
				}
			} while (mgr == null || mgr.State != ConnectionState.TearingDown);

			// Reached when the manager enters TearingDown while the operation is still pending;
			// hResult is not updated on this path.
			return DCOMHelpers.E_ABORT;
		}
	}
}
