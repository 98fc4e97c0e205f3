using System;
using System.Collections.Generic;
using System.Globalization;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core.Cli;
using MELRERO.Core.Security;
using MELRERO.Management.Cli.Properties;

namespace MELRERO.Management.Cli
{
	/// <summary>
	/// Represents a request for this program.
	/// </summary>
	internal sealed class CommandLineRequest
	{
        #region Methods

        // Parameters collected from the command line, keyed by argument name.
        private readonly Dictionary<string, object> _commandParameters = new Dictionary<string, object>();

        // The command selected on the command line.
        private CommandType _command;

	    // expose command to the rest of the application.
	    internal CommandType Command => _command;

	    /// <summary>
		/// Factory method for CommandLineRequest
		/// </summary>
		/// <param name="args">Array of command line arguments.</param>
		/// <param name="onError">An Action that receives the error/warning
		/// message string and gets called upon error.</param>
		/// <returns>A new CommandLineRequest initialized with the state represented
		/// by the specified command line arguments. Returns null on error and calls
		/// onError() first.</returns>
		internal static CommandLineRequest Create(string[] args, Action<string> onError)
		{
			// The argument delegates fill clr's fields while ArgumentParser processes args, so clr
			// already holds the command and parameters when it is returned.
			CommandLineRequest clr = new CommandLineRequest();			
			ArgumentParser argx = new ArgumentParser(clr.GetArgumentDefinitions(), args);
			if (argx.ArgumentErrorsFound == false)
			{
				// Create our request object.
				return clr;
			}
			// onError must not be null on this path. The caller gets null and learns why only
			// through onError.
			onError(argx.ArgumentMessages);
			return null;
		}

        /// <summary>
        /// Casts the stored value to T, so asking with the wrong type throws InvalidCastException.
        /// Examples: "count" holds an int, "console_id" a Guid, "set_cloud_poll_time" a TimeSpan.
        /// </summary>
        internal T GetOptionalParameter<T>(string name, T defaultValue = default)
        {
            return !_commandParameters.ContainsKey(name) ? defaultValue : (T) _commandParameters[name];
        }

        internal T GetParameter<T>(string name)
        {
            if (!_commandParameters.ContainsKey(name))
            {
                // Unlike TryGetParameter, a parameter that was not supplied is an error here.
                throw new ArgumentOutOfRangeException(name, nameof(name), Resources.UnknownParameterName);
            }
            return (T)_commandParameters[name];
        }

        /// <summary>
        /// Returns false and default(T) when the parameter is absent. A stored value of another
        /// type still throws on the cast.
        /// </summary>
        internal bool TryGetParameter<T>(string name, out T parameter)
        {
            if (!_commandParameters.ContainsKey(name))
            {
                parameter = default(T);
                return false;
            }
            parameter = (T)_commandParameters[name];
            return true;
        }

        // Delegate used for Accept Agent option.
        private string AcceptAgentDelegate()
		{
		    _command = CommandType.AcceptAgent;
			return string.Empty;
		}

        // Delegate used for Accept Console option.
        private string AcceptConsoleDelegate()
		{
		    _command = CommandType.AcceptConsole;
			return string.Empty;
		}
		
		// Delegate used for Accept Subordinate Certificate Authority option.
		private string AcceptSubAuthorityDelegate()
		{
		    _command = CommandType.AcceptSubAuthority;
		    return string.Empty;
		}

		// Delegate used for Activation Key argument.
		private string ActivationKeyDelegate(string key)
		{
		    // Dictionary.Add throws ArgumentException if the same option appears twice on the
		    // command line. The same applies to every parameter delegate below.
		    _commandParameters.Add("ak", key.Trim());
			return string.Empty;
		}

		// Delegate for additional properties for cloud agent.
		private string AdditionalProperties(string assignedGroupValue)
		{
		    _commandParameters.Add("additional_properties", assignedGroupValue.Trim());
			return string.Empty;
		}
        // Delegate used for Agent Check In option.
        private string CheckInDelegate()
		{
		    _command = CommandType.AgentCheckin;
			return string.Empty;
		}
		
		// Delegate for commiting certificate.
	    private string CommitRootDelegate()
		{
            _command = CommandType.CommitRoot;
		    return string.Empty;
		}

        // Delegate used for Console Id argument.
        private string ConsoleIdDelegate(string id)
		{
		    // Guid.Parse throws FormatException on input that is not a GUID, instead of returning
		    // an error message.
		    _commandParameters.Add("console_id", Guid.Parse(id.Trim()));
			return string.Empty;
		}

		// Delegate used for Console Installation option.
		private string ConsoleInstallationDelegate()
		{
		    _command = CommandType.ConsoleInstallation;
			return string.Empty;
		}

        // Delegate used for Count argument.
        private string CountDelegate(int count)
		{
		    _commandParameters.Add("count", count);
			return string.Empty;
		}

        // Delegate used for Create Activation Key option.
        private string CreateActivationKeyDelegate()
		{
		    _command = CommandType.CreateActivationKey;
			return string.Empty;
		}

        // Delegate used for Create User Certificate option.
        private string CreateUserCertificateDelegate()
        {
            _command = CommandType.CreateUserCertificate;
            return string.Empty;
        }

        // Delegate used for Destroy Activation Key option.
        private string DestroyActivationKeyDelegate()
		{
		    _command = CommandType.DestroyActivationKey;
			return string.Empty;
		}
		
		// Delegate for distributing a certificate.
        private string DistributeCertificateDelegate()
		{
            _command = CommandType.DistributeCertificate;
		    return string.Empty;
		}
		
		// Delegate for engien status.
	    private string EngineStatusDelegate()
		{
            _command = CommandType.EngineStatus;
		    return string.Empty;
		}
		
		// Delegate for File Name argumaent.
		private string FileNameDelegate(string fileName)
		{
		    _commandParameters.Add("fileName", fileName);
			return string.Empty;
		}

        // Delegate used for Force option.
        private string ForceDelegate()
		{
		    _commandParameters.Add("force", true);
			return string.Empty;
		}

        // Delegate used for Get Activation Key Information option.
        private string GetActivationKeyInfoDelegate()
		{
		    _command = CommandType.GetActivationKeyInfo;
			return string.Empty;
		}

        // Delegate used for Get All Activation Key Policies option.
        private string GetActivationKeyPoliciesDelegate()
		{
		    _command = CommandType.GetAllActivationKeyPolicies;
			return string.Empty;
		}
		
		// Delegate for getting all activation keys.
	    private string GetAllActivationKeysDelegate()
		{
            _command = CommandType.GetAllActivationKeys;
		    return string.Empty;
		}
		
        /// <summary>
        /// Gets a group of argument definitions for this application.
        /// </summary>
        /// <returns>An array of ConsoleArguments.</returns>
        private Argument[] GetArgumentDefinitions()
        {
            // Each command option assigns _command, and if several are given the last one
            // processed wins. Parameter options add entries keyed by their own name.
            Argument[] arguments = {
					new Argument("?", HelpDelegate),
					new Argument("h", HelpDelegate),
					new Argument("hh", UnsupportedHelpDelegate),
                    // option cases used for configuring/managing the console.
                    new Argument("console_installation", ConsoleInstallationDelegate),
					new Argument("cu", CreateUserCertificateDelegate), 
                    new Argument("rc", RequestConsoleDelegate),
                    new Argument("ac", AcceptConsoleDelegate),
                    new Argument("ic", IssueConsoleDelegate),
                    new Argument("renew_console", RenewConsoleDelegate),
                    // options valid only for cloud consoles.
                    new Argument("ra", RequestAgentDelegate),
                    new Argument("aa", AcceptAgentDelegate),
                    new Argument("ia", IssueAgentDelegate),
                    // for managing console activation keys.
                    new Argument("get_ak_policies",
						GetActivationKeyPoliciesDelegate),
	                new Argument("get_all_ak", GetAllActivationKeysDelegate),
                    new Argument("create_ak", CreateActivationKeyDelegate),
                    new Argument("destroy_ak", DestroyActivationKeyDelegate),
                    new Argument("get_ak_info", GetActivationKeyInfoDelegate),
					// for monitoring and managing the console.
					new Argument("checkin", CheckInDelegate),
					new Argument("status", StatusDelegate),
					new Argument("engine_status", EngineStatusDelegate),
					new Argument("test_console", TestConsoleDelegate),
					new Argument("unregister_console", UnregisterConsoleDelegate),
					new Argument("view_registered_consoles", ViewRegisteredConsolesDelegate),
					new Argument("revoke_trust", RevokeTrustDelegate),
					new Argument("renew_root", RenewRootDelegate),
					new Argument("request_subauthority", RequestSubAuthorityDelegate),
					new Argument("accept_subauthority", AcceptSubAuthorityDelegate),
                    new Argument("select_subauthority", SelectSubAuthorityDelegate),
                    new Argument("commit_authority", CommitRootDelegate),
                    new Argument("distribute_certificate", DistributeCertificateDelegate),
                    new Argument("reissue", ReissueDelegate),
					// singular force mnemonic which may be used to bypass an error state
					// in one or more configuration commands.
					new Argument("force", ForceDelegate),
					new Argument("test", TestDelegate),
					// option cases that take an argument.
					new Argument("additional_properties", AdditionalProperties),
                    new Argument("id", IdDelegate),
					new Argument("if", InputFileDelegate),
					new Argument("of", OutputFileDelegate),
					new Argument("rp", RpDelegate),
					new Argument("user", UserDelegate),
                    new Argument("password", PasswordDelegate),
					new Argument("ak", ActivationKeyDelegate), 
                    new Argument("console_id", ConsoleIdDelegate),
					new Argument("policy_id", PolicyIdDelegate),
					new Argument("count", CountDelegate),
					new Argument("fileName", FileNameDelegate),
					new Argument("host", HostDelegate),
					new Argument("port", PortDelegate),
					new Argument("set_cloud_poll_time", SetCloudPollTimeDelegate),
					new Argument("view", ViewDelegate),
					new Argument("output_policy", OutputPolicyDelegate),
					new Argument("thumbprint", ThumbprintDelegate),
					new Argument("store_name", StoreNameDelegate)
                    };
            return arguments;
        }
		
		// Delegate used for Help argument.
		private string HelpDelegate()
		{
		    _command = CommandType.Help;
			return string.Empty;
		}

        // Delegate used for Host option.
        private string HostDelegate(string host)
		{
		    _commandParameters.Add("host", host);
			return string.Empty;
		}

		// Delegate used for ID argument.
		private string IdDelegate(string id)
		{
		    _commandParameters.Add("id", id);
		    return string.Empty;
		}

		// Delegate for inFile.
	    private string InputFileDelegate(string inFile)
		{
            _commandParameters.Add("if", inFile.Trim());
		    return string.Empty;
		}
		
        // Delegate used for Issue Agent option.
        private string IssueAgentDelegate()
		{
		    _command = CommandType.IssueAgent;
			return string.Empty;
		}

        // Delegate used for Issue Console option.
        private string IssueConsoleDelegate()
		{
		    _command = CommandType.IssueConsole;
			return string.Empty;
		}
		
		// Delegate for OutFile
	    private string OutputFileDelegate(string outFile)
		{
            _commandParameters.Add("of", outFile.Trim());
		    return string.Empty;
		}

		// Delegate used for Output Policy option.
		private string OutputPolicyDelegate(string name)
		{
			_command = CommandType.OutputPolicy;
			_commandParameters.Add("output_policy", name);
			return string.Empty;
		}

        // Delegate used for Password option.
        private string PasswordDelegate(string password)
        {
            // The clear-text characters are wrapped and disposed once the secure copy has been
            // stored. Only the result of ToSecureData is kept.
            using (var ss = password.Trim().ToCharArray().FromClearTextCharArray())
            {
                _commandParameters.Add("password", ss.ToSecureData());
            }
            return string.Empty;
        }

        // Delegate used for Policy Id argument.
        private string PolicyIdDelegate(string id)
		{
		    // The value is stored as a Guid, and text that is not a GUID throws FormatException.
		    _commandParameters.Add("policy_id", Guid.Parse(id.Trim()));
			return string.Empty;
		}

        // Delegate used for Port option.
        private string PortDelegate(int port)
		{
		    _commandParameters.Add("port", port);
			return string.Empty;
		}
		
		// Delegate for Reissue a certificate.
        private string ReissueDelegate()
        {
            _commandParameters.Add("reissue", true);
            return string.Empty;
        }

        // Delegate used for Renew Console option.
        private string RenewConsoleDelegate()
		{
		    _command = CommandType.RenewConsole;
			return string.Empty;
		}
		
		// Delegate used for Renew Root.
		private string RenewRootDelegate()
		{
            _command = CommandType.RenewRoot;
		    return string.Empty;
		}
		
		// Delegate for requesting agent.
		private string RequestAgentDelegate()
		{
            _command = CommandType.RequestAgent;
		    return string.Empty;
		}
		
		// Delegate for requesting console.
	    private string RequestConsoleDelegate()
		{
            _command = CommandType.RequestConsole;
		    return string.Empty;
		}
		
		// Delegate used for Request Subordinate Certificate Authority option.
		private string RequestSubAuthorityDelegate()
		{
		    _command = CommandType.RequestSubAuthority;
		    return string.Empty;
		}
		
		// Delegate for REvoking trust.
		private string RevokeTrustDelegate()
		{
            _command = CommandType.RevokeTrust;
		    return string.Empty;
		}
		
		// Delegate used for Results_Policy argument.
		private string RpDelegate(string rp)
		{
		    // new Uri throws UriFormatException on text that is not an absolute URI.
		    _commandParameters.Add("rp", new Uri(rp.Trim()));
			return string.Empty;
		}
		
		// Delegate for selecting sub authority.
		private string SelectSubAuthorityDelegate()
		{
            _command = CommandType.SelectSubAuthority;
		    return string.Empty;
		}

		// Delegate used for managing cloud agent poll interval.
		private string SetCloudPollTimeDelegate(int minutes)
		{
            _command = CommandType.SetCloudPollTime;
		    // The value is a number of minutes; for example, 15 becomes a TimeSpan of 00:15:00.
		    // Zero and negative values are stored as given.
		    _commandParameters.Add("set_cloud_poll_time", TimeSpan.FromMinutes(minutes));
			return string.Empty;
		}

        // Delegate used for Status option.
        private string StatusDelegate()
		{
		    _command = CommandType.AgentStatus;
			return string.Empty;
		}
		
		// Delegate for store name argument.
		private string StoreNameDelegate(string storeName)
		{
			// Returning a non-empty string reports an argument error. The parameter is then left
			// unset.
			if (string.IsNullOrEmpty(storeName))
				return Resources.StoreNameInvalid;
			_commandParameters.Add("store_name", storeName);
			return string.Empty;
		}

        // Delegate used for Test Console option.
        private string TestConsoleDelegate()
		{
		    _command = CommandType.TestConsole;
			return string.Empty;
		}

		// Delegate used for Test arguement.
		private string TestDelegate()
		{
		    _commandParameters.Add("test", true);
			return string.Empty;
		}
		
		// Delegate for thumbprint argument.
		private string ThumbprintDelegate(string thumbprint)
		{
			// An empty thumbprint is reported as an error and not stored. Other text is stored
			// unchecked.
			if (string.IsNullOrEmpty(thumbprint))
				return Resources.ThumbprintInvalid;
			_commandParameters.Add("thumbprint", thumbprint);
			return string.Empty;
		}

        // Delegate used for Unregister Console option.
        private string UnregisterConsoleDelegate()
		{
		    _command = CommandType.UnregisterConsole;
			return string.Empty;
		}

        private string UnsupportedHelpDelegate()
        {
            _command = CommandType.UnsupportedHelp;
            return string.Empty;
        }

        // Delegate used for User option.
        private string UserDelegate(string user)
		{
		    _commandParameters.Add("user", user.Trim());
			return string.Empty;
		}
	
		// Delegate used for "-view".
		private string ViewDelegate(string property)
		{
		    // The command is set and the value stored before the check, so an unsupported property
		    // still leaves View selected alongside the error message.
		    _command = CommandType.View;
		    string property1 = property.Trim();
		    _commandParameters.Add("view", property1);
		    // The check is done on the trimmed text, but the error message shows the untrimmed
		    // input.
		    if (property1 == "sn")
		    {
		        return string.Empty;
		    }
		    return string.Format(CultureInfo.CurrentCulture, Resources.UnsupportedProperty_1, property);
		}
		
		// Delegate for Viewing registered servers.
	    private string ViewRegisteredConsolesDelegate()
		{
            _command = CommandType.ViewRegisteredConsoles;
		    return string.Empty;
		}
        #endregion
	}
}
