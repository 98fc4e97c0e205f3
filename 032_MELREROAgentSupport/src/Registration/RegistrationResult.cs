/*
 * Returns what a successful registration yields to the agent: certificates as raw bytes and the
 * two service endpoints it should call next. RegistrationService is the only code shown that
 * builds one, using the store's result and its configured URIs.
 */
using System;
using System.Diagnostics;

namespace MELRERO.AgentSupport.Registration
{
	/// <summary>Registration response.</summary>
	public sealed class RegistrationResult
	{
		/// <summary>
		/// Holds the store's certification chain exported as PKCS#7.
		/// </summary>
		private readonly byte[] _certChain;
		/// <summary>
		/// This is null when the store issued no certificate, which is the case RegisterCookieAsync
		/// traces as a provisional response.
		/// </summary>
		private readonly byte[] _certResponse;
		private readonly byte[] _consoleCert;
		/// <summary>
		/// Holds the store's AgentStateUri at the time of registration.
		/// </summary>
		private readonly Uri _supportRPUri;
		private readonly Uri _supportStsUri;

		internal RegistrationResult( byte[] certChain, byte[] certResponse, byte[] consoleCert, Uri supportRPUri,
			Uri supportStsUri )
		{
			_certChain = certChain;
			_certResponse = certResponse;
			_consoleCert = consoleCert;
			_supportRPUri = supportRPUri;
			_supportStsUri = supportStsUri;
		}

		/// <summary>Certificate chain including service certificate.</summary>
		public byte[] CertChain
		{
			[DebuggerStepThrough]
			get { return _certChain; }
		}

		/// <summary>Certificate response.</summary>
		public byte[] CertResponse
		{
			[DebuggerStepThrough]
			get { return _certResponse; }
		}

		/// <summary>Console Certificate.</summary>
		public byte[] ConsoleCert
		{
			[DebuggerStepThrough]
			get { return _consoleCert; }
		}

		/// <summary>
		/// Gets service State URI.
		/// </summary>
		public Uri SupportRPUri
		{
			[DebuggerStepThrough]
			get { return _supportRPUri; }
		}

		/// <summary>Gets support STS URI.</summary>
		public Uri SupportStsUri
		{
			[DebuggerStepThrough]
			get { return _supportStsUri; }
		}
	}
}
