/*
 * Turns a connection string into typed COM connection settings. The base Parse splits the string
 * into NameValuePairs, and this override copies each recognised key into a property. Every
 * property setter writes both its backing field and one canonical NameValuePairs key, so the two
 * stay in step whether a value comes from parsing or from direct assignment. The constructor sets
 * the defaults on the fields only, so they are not added to NameValuePairs until a setter runs.
 */
using System;
using System.Collections.Generic;

namespace ValroTro.Aom.BranchManagement
{
	/// <summary>
	/// A class that deals with parsing and generating COM connection strings.
	/// </summary>
	public class ComConnectionStringBuilder : ConnectionStringBuilder
	{
		#region Internal Data
		protected string m_userName;
		protected string m_password;
		protected string m_domain;
		protected bool m_credPromptUI;
		protected bool m_credPromptCmd;
		protected string m_server;
		protected RpcAuthenticationService m_rpcAuthenticationService;
		protected RpcAuthorizationService m_rpcAuthorizationService;
		protected RpcAuthenticationLevel m_rpcAuthenticationLevel;
		protected RpcImpersonationLevel m_rpcImpersonationLevel;
		protected int m_pingFrequency;
		#endregion

		/// <summary>
		/// Defaults bypass the setters. The ping default of 1000 is exactly the lowest value the
		/// PingFrequency setter accepts.
		/// </summary>
		public ComConnectionStringBuilder()
		{
			// Initialise COM Settings to the AOM COM settings.
			m_rpcAuthenticationService = RpcAuthenticationService.Default;
			m_rpcAuthorizationService = RpcAuthorizationService.None;
			m_rpcAuthenticationLevel = RpcAuthenticationLevel.Default;
			m_rpcImpersonationLevel = RpcImpersonationLevel.Impersonate;
			m_pingFrequency = 1000;
		}

		#region ConnectionStringBuilder
		/// <summary>
		/// Keys missing from the string leave their fields at prior values. If a conversion throws,
		/// the keys handled before it stay applied.
		/// </summary>
		public override void Parse(string strConnectionString, bool clear, bool overwrite)
		{
			// Base Unpacks to NameValue String.
			base.Parse(strConnectionString, clear, overwrite);

			if (NameValuePairs.ContainsKey("USERNAME"))
			{
				UserName = NameValuePairs["USERNAME"];
			}
			// Aliases are checked in order, so a later one wins. With USER=a and USR=b, UserName
			// ends as "b", and the setter also stores "b" under USERNAME. The alias entries
			// themselves stay in NameValuePairs.
			if (NameValuePairs.ContainsKey("USER"))
			{
				UserName = NameValuePairs["USER"];
			}
			if (NameValuePairs.ContainsKey("USR"))
			{
				UserName = NameValuePairs["USR"];
			}
			if (NameValuePairs.ContainsKey("PASSWORD"))
			{
				this.Password = NameValuePairs["PASSWORD"];
			}
			// PWD overrides PASSWORD, in the same way that SVR overrides SERVER below.
			if (NameValuePairs.ContainsKey("PWD"))
			{
				this.Password = NameValuePairs["PWD"];
			}
			if (NameValuePairs.ContainsKey("SERVER"))
			{
				this.Server = NameValuePairs["SERVER"];
			}
			if (NameValuePairs.ContainsKey("SVR"))
			{
				this.Server = NameValuePairs["SVR"];
			}
			if (NameValuePairs.ContainsKey("DOMAIN"))
			{
				this.Domain = NameValuePairs["DOMAIN"];
			}
			// Enum.Parse is called with ignoreCase true, so member names match in any case. A name
			// that matches no member throws ArgumentException. A numeric string is accepted even
			// if no member has that value.
			if (NameValuePairs.ContainsKey("RPCAUTHENTICATIONSERVICE"))
			{
				this.RpcAuthenticationService = (RpcAuthenticationService)Enum.Parse(
					typeof(RpcAuthenticationService), NameValuePairs["RPCAUTHENTICATIONSERVICE"], true);
			}
			if (NameValuePairs.ContainsKey("RPCAUTHORIZATIONSERVICE"))
			{
				this.RpcAuthorizationService = (RpcAuthorizationService)Enum.Parse(
					typeof(RpcAuthorizationService), NameValuePairs["RPCAUTHORIZATIONSERVICE"], true);
			}
			if (NameValuePairs.ContainsKey("RPCAUTHENTICATIONLEVEL"))
			{
				this.RpcAuthenticationLevel = (RpcAuthenticationLevel)Enum.Parse(
					typeof(RpcAuthenticationLevel), NameValuePairs["RPCAUTHENTICATIONLEVEL"], true);
			}
			if (NameValuePairs.ContainsKey("RPCIMPERSONATIONLEVEL"))
			{
				this.RpcImpersonationLevel = (RpcImpersonationLevel)Enum.Parse(
					typeof(RpcImpersonationLevel), NameValuePairs["RPCIMPERSONATIONLEVEL"], true);
			}
			if (NameValuePairs.ContainsKey("PINGFREQUENCY"))
			{
				// Convert.ToInt32 throws FormatException for non-numeric text. A number below 1000
				// passes here but is rejected by the setter, so PINGFREQUENCY=500 throws
				// ArgumentOutOfRangeException.
				this.PingFrequency = Convert.ToInt32(NameValuePairs["PINGFREQUENCY"]);
			}
			if (NameValuePairs.ContainsKey("CREDPROMPTUI"))
			{
				// Convert.ToBoolean accepts "true" or "false" in any case. Text such as "1" or
				// "yes" throws FormatException.
				this.CredPromptUI = Convert.ToBoolean(NameValuePairs["CREDPROMPTUI"]);
			}
			if (NameValuePairs.ContainsKey("CREDPROMPTCMD"))
			{
				this.CredPromptCmd = Convert.ToBoolean(NameValuePairs["CREDPROMPTCMD"]);
			}
		}
		#endregion

		#region Properties

		[System.ComponentModel.Category("User Authentication")]
		public string UserName
		{
			get
			{
				return m_userName;
			}
			set
			{
				// A null value is stored in the dictionary as null rather than removed. Only
				// Password treats null differently.
				NameValuePairs["USERNAME"] = value;
				m_userName = value;
			}
		}
		[System.ComponentModel.Category("User Authentication")]
		public string Password
		{
			get
			{
				return m_password;
			}
			set
			{
				// Null removes the PASSWORD key but keeps an empty string in the field, so the
				// getter returns "" rather than null.
				if (value == null)
				{
					NameValuePairs.Remove( "PASSWORD");
					m_password = string.Empty;
				}
				else
				{
					NameValuePairs["PASSWORD"] = value;
					m_password = value;
				}
			}
		}
		[System.ComponentModel.Category("User Authentication")]
		public string Domain
		{
			get
			{
				return m_domain;
			}
			set
			{
				NameValuePairs["DOMAIN"] = value;
				m_domain = value;
			}
		}
		[System.ComponentModel.Category("User Authentication")]
		public bool CredPromptUI
		{
			get
			{
				return m_credPromptUI;
			}
			set
			{
				// bool.ToString writes "True" or "False", which Convert.ToBoolean in Parse reads
				// back.
				NameValuePairs["CREDPROMPTUI"] = value.ToString();
				m_credPromptUI = value;
			}
		}
		[System.ComponentModel.Category("User Authentication")]
		public bool CredPromptCmd
		{
			get
			{
				return m_credPromptCmd;
			}
			set
			{
				NameValuePairs["CREDPROMPTCMD"] = value.ToString();
				m_credPromptCmd = value;
			}
		}
		[System.ComponentModel.Category("Server Parameters")]
		public string Server
		{
			get
			{
				return m_server;
			}
			set
			{
				NameValuePairs["SERVER"] = value;
				m_server = value;
			}
		}
		[System.ComponentModel.Category("Server Parameters")]
		public int PingFrequency
		{
			get
			{
				return m_pingFrequency;
			}
			set
			{
				// The check runs before either write, so a rejected value changes neither
				// NameValuePairs nor the field.
				if (value < 1000)
				{
					throw new ArgumentOutOfRangeException("value", 
						"The value must be more than or equal to 1000. This is the number of milliseconds between each Ping operation. "); 
				}

				NameValuePairs["PINGFREQUENCY"] = value.ToString();
				m_pingFrequency = value;
			}
		}
		[System.ComponentModel.Category("Permissions")]
		public RpcAuthenticationService RpcAuthenticationService
		{
			get
			{
				return m_rpcAuthenticationService;
			}
			set
			{
				// The enum's ToString writes the member name, which Parse reads back through
				// Enum.Parse. A value with no named member is written as its number.
				NameValuePairs["RPCAUTHENTICATIONSERVICE"] = value.ToString();
				m_rpcAuthenticationService = value;
			}
		}
		[System.ComponentModel.Category("Permissions")]
		public RpcAuthorizationService RpcAuthorizationService
		{
			get
			{
				return m_rpcAuthorizationService;
			}
			set
			{
				NameValuePairs["RPCAUTHORIZATIONSERVICE"] = value.ToString();
				m_rpcAuthorizationService = value;
			}
		}
		[System.ComponentModel.Category("Permissions")]
		public RpcAuthenticationLevel RpcAuthenticationLevel
		{
			get
			{
				return m_rpcAuthenticationLevel;
			}
			set
			{
				NameValuePairs["RPCAUTHENTICATIONLEVEL"] = value.ToString();
				m_rpcAuthenticationLevel = value;
			}
		}
		[System.ComponentModel.Category("Permissions")]
		public RpcImpersonationLevel RpcImpersonationLevel
		{
			get
			{
				return m_rpcImpersonationLevel;
			}
			set
			{
				NameValuePairs["RPCIMPERSONATIONLEVEL"] = value.ToString();
				m_rpcImpersonationLevel = value;
			}
		}
		#endregion
	}
}
