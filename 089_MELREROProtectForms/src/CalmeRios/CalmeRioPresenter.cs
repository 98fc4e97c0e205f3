using System;
using System.Diagnostics;
using System.Globalization;
using System.Management.Automation.Runspaces;
using System.Text;
using DevExpress.XtraEditors;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.UI.Controllers.CalmeRios;
using System.Windows.Forms;
using System.Linq;

namespace MELRERO.Protect.Forms.CalmeRios
{
	/// <summary>Generates and launches a client to connect to a script provider and begin executing scripts in a shell.</summary>
	internal static class CalmeRioPresenter
	{
		/// <summary>Starts a local PowerShell console.</summary>
		internal static void CreateCalmeRioClient()
		{
			Process.Start("PowerShell");
		}

		/// <summary>Creates a PowerShell Remote Client to connect to a remote machine.</summary>
		/// <exception cref="ArgumentNullException">Argument</exception>
		internal static void CreateCalmeRioClient(CalmeRioClientConfiguration configuration)
		{
			Argument.NotNull(configuration, nameof(configuration));

			// Only non-SSL connections are added to the trusted hosts list; an SSL connection
			// skips this step.
			if (configuration.AddToTrustedHosts && !configuration.UseSsl)
			{
				CalmeRioController.AddMachineToTrustedHosts(configuration.MachineName);
			}
			 // The generated script is wrapped in double quotes and passed after -noexit, so the
			 // console stays open inside the remote session once Enter-PSSession runs.
			 var inputForPrompt = string.Format(CultureInfo.InvariantCulture, "-noexit -command \"{0}\"", GenerateInputForPrompt(configuration));
			 Process.Start("PowerShell", inputForPrompt);
		}

		/// <summary>Generates a command to paste into new PowerShell commandline</summary>
		/// <param name="configuration">Configuration for the PowerShell Client.</param>
		/// <returns> Command string for the Powershell commandline. </returns>
		internal static string GenerateInputForPrompt(CalmeRioClientConfiguration configuration)
		{
			Argument.NotNull(configuration, nameof(configuration));

			StringBuilder inputForPrompt = new StringBuilder();
			// The statements run inside a script block invoked with &, so $user, $password and
			// $cred live in that block's scope.
			inputForPrompt.Append("& {");
			GenerateCredentialInputForPrompt(configuration);
			// The credential statements must come before Enter-PSSession because it reads $cred.
			// With a credential and port 5986 over SSL this yields roughly "& { $user = ...;
			// $password = ...; $cred = ...; Enter-PSSession -ComputerName 'host' -Port 5986
			// -UseSSL -Credential $cred; remove-variable cred;}".
			inputForPrompt.AppendFormat(
				CultureInfo.InvariantCulture,
				" {0} Enter-PSSession -ComputerName {1} {2} {3};", GenerateCredentialInputForPrompt(configuration), QuoteLiteral(configuration.MachineName), GeneratePortForPrompt(configuration), GenerateCredentialRemoveForPrompt(configuration));
            inputForPrompt.Append("}");
			return inputForPrompt.ToString();
		}

		/// <summary>
		/// Returns an empty string when no credential is set, so the prompt then carries no
		/// credential statements.
		/// </summary>
		private static string GenerateCredentialInputForPrompt(CalmeRioClientConfiguration configuration)
		{
			string inputForPrompt;
			if (configuration.Credential != null)
			{
				using (var password = configuration.Credential.Password.FromSecureData())
				{
					var secureHostPassword = new StringBuilder();
					secureHostPassword.AppendFormat(
						CultureInfo.InvariantCulture,
						"$user = {0};",
						QuoteLiteral(configuration.Credential.UserName));
					secureHostPassword.AppendFormat(
						CultureInfo.InvariantCulture,
						"$password = ConvertTo-SecureString -string {0};",
						GenerateEncryptedPassword(password));
					secureHostPassword.Append("$cred = New-Object System.Management.Automation.PSCredential -argumentlist $user,$password;");
					inputForPrompt = secureHostPassword.ToString();    // generates a credential PS command
				}
			}
			else
			{
				return string.Empty;
			}
			return inputForPrompt;
		}

		/// <summary>
		/// Single-quoted PowerShell literals expand no variables, and doubling an embedded quote
		/// escapes it. For example, O'Brien becomes 'O''Brien', and null becomes ''.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
		}

		private static string GenerateCredentialRemoveForPrompt(CalmeRioClientConfiguration configuration)
		{
			if (configuration.Credential == null)
			{
				return string.Empty;
			}
			return " -Credential $cred; remove-variable cred"; // passes the credentials to the session, then deletes the credentials object
		}

		/// <summary>
		/// Without a key, ConvertFrom-SecureString protects the text with DPAPI for the current
		/// user. ConvertTo-SecureString in the launched console can reverse it only when run as the
		/// same user on the same machine.
		/// </summary>
		private static string GenerateEncryptedPassword(System.Security.SecureString password)
		{
			var encryptedPassword = new StringBuilder();
			using (Runspace runSpace = RunspaceFactory.CreateRunspace())
			{
				runSpace.Open();
				var scriptText = new StringBuilder();
				scriptText.Append("param($passwordName)");
				scriptText.Append("$encryptedPassword = convertfrom-securestring -secureString $passwordName;");
				scriptText.Append("$encryptedPassword");
				var pipe = runSpace.CreatePipeline();
				pipe.Commands.AddScript(scriptText.ToString());
				// The SecureString is passed as a parameter, so the password never appears in the
				// script text.
				pipe.Commands[0].Parameters.Add("passwordName", password);
				pipe.Commands.Add("Out-String");  //Add to output the encrypted password
				var results = pipe.Invoke();      //Execute commands
				runSpace.Close();
				foreach (var result in results)
				{
					encryptedPassword.Append(result);
				}
			}
			return encryptedPassword.ToString();
		}

		/// <summary>Generates a command to install additional ports (Port) and support for SSL-connections (UseSsl) to PowerShell console input.</summary>
		/// <param name="configuration">Configuration for the PowerShell Client.</param>
		/// <returns> Command for the Port and SSL extention in the Powershell commandline.  When no port is set an empty string will be returned.</returns>
		private static string GeneratePortForPrompt(CalmeRioClientConfiguration configuration)
		{
			// The -UseSSL switch is emitted only together with a port; with a null port the
			// connection uses the defaults.
			if (configuration.Port != null)
			{
				return string.Format(
					CultureInfo.InvariantCulture,
					" -Port {0} {1}",
					configuration.Port.Value,
					configuration.UseSsl ? "-UseSSL" : string.Empty);
			}
			return string.Empty;
		}
	}
}
