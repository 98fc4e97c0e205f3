namespace MELRERO.Services.Import.ApplicationControl
{
	using System;
	using System.Linq;
	using MELRERO.Core;
	using MELRERO.Data.Protect.ApplicationControl;
	using MELRERO.Data.Protect.Results;
	using MELRERO.Engines.ResultEntities;
	using MELRERO.Services.Import.BatchImporter;
	using MachineResult = MELRERO.Data.Protect.Results.MachineResult;

	/// <summary>
	/// The top-level result carries nothing to store, so all work happens per resolution entity.
	/// </summary>
	internal sealed class ACResultAdapter : ResultAdapter<object, ACEventsDto, ACEventResultBatch>
	{
		internal ACResultAdapter( ACEventResultBatch model )
			: base( model )
		{}

		internal override void MapResolutionEntityResult( MELRERO.Engines.Site originatorSite, ACEventsDto result, object e )
		{
			MapResult( result );
		}

		internal override object MapTopLevelResult(MELRERO.Engines.ResultEntities.Result<ACEventsDto> result, Data.Protect.Console.ConsoleIdentity console )
		{
			return null;
		}

		internal void MapResult( ACEventsDto acResult )
		{
			// Every event in the result is stored against this one machine, the machine that sent
			// the header.
			MachineResult machineId = MapMachine( acResult.Machine, false );

			// Each event is converted independently; a failed conversion (bad event id or size)
			// throws and stops the whole result.
			ACEvent[] events = acResult.EventList.Select( ToACEvent )
			                           .ToArray();

			this._persistModel.AddEvents( machineId, events );
		}

		private static ACEvent ToACEvent( ACEventDto acEvent )
		{
			(string environmentVariablePath, string fullPath, string relativePath) = NormalizePaths( acEvent );

			// EventId goes through Convert.ToInt16, so an id outside -32768..32767 throws
			// OverflowException. Size is parsed with the current culture and throws on non-numeric
			// text. FileOwner "<Unknown>" is stored as null, and ClientName is dropped when it
			// equals MachineName ignoring case.
			return new ACEvent(
				raisedOn: acEvent.Time,
				userName: acEvent.UserName,
				eventId: Convert.ToInt16( acEvent.EventId ),
				machineName: string.Equals( acEvent.MachineName, "Anonymous", StringComparison.Ordinal ) ? null : acEvent.MachineName,
				processId: acEvent.ProcessId,
				commonPath: fullPath,
				environmentVariablePath: environmentVariablePath,
				resolvedBasePath: relativePath,
				fileHash: string.IsNullOrEmpty( acEvent.FileHash ) ? null : acEvent.FileHash.FromHexString(),
				size: string.IsNullOrEmpty( acEvent.Size ) ? default(long?) : Convert.ToInt64( acEvent.Size, System.Globalization.CultureInfo.CurrentCulture ),
				productVersion: acEvent.ProductVersion,
				fileVersion: acEvent.FileVersion,
				productName: acEvent.ProductName,
				companyName: acEvent.CompanyName,
				vendor: acEvent.Vendor,
				fileDescription: acEvent.FileDescription,
				parentProcess: acEvent.ParentProcess,
				windowsInstallerFile: acEvent.WindowsInstallerFile,
				windowsInstallerVendor: acEvent.WindowsInstallerVendor,
				clientName: string.Equals( acEvent.MachineName, acEvent.ClientName, StringComparison.OrdinalIgnoreCase ) ? null : acEvent.ClientName,
				sessionId: acEvent.SessionId,

				ruleName: acEvent.RuleName,
				auditOnly: acEvent.AuditOnly,
				fileOwner: !string.Equals( acEvent.FileOwner, "<Unknown>" )? acEvent.FileOwner : null,
				actionTaken: acEvent.ActionTaken,
				information: acEvent.Information,

				prohibitedResource: acEvent.ProhibitedResource,
				redirectedResource: acEvent.RedirectedResource,
				serviceName: acEvent.ServiceName,

				source: acEvent.Source,

				privilegeUserName: acEvent.PrivilegeUserName,
				line: acEvent.Line,
				position: acEvent.Position,
				timeoutPeriod: acEvent.TimeoutPeriod
			);
		}

		/// <summary>
		/// Normalizes paths reported by the agent.
		/// </summary>
		/// <returns>The resolved paths.</returns>
		private static (string environmentVariablePath, string fullPath, string relativePath) NormalizePaths( ACEventDto acEvent )
		{
			string environmentVariablePath = acEvent.EnvironmentVariablePath;
			var fullPath = acEvent.FullPath;

			// Without both paths there is nothing to compare, so the agent's values pass through
			// and no relative part is produced.
			if(string.IsNullOrEmpty( environmentVariablePath ) || string.IsNullOrEmpty( fullPath ))
				return (
					environmentVariablePath: environmentVariablePath,
					fullPath: fullPath,
					relativePath: null
				);

			#region Splitting Paths

			/*The environment variable path contains characters to indicate an environment variable.
			These characters need to be removed to get a valid environment variable path.
			The Full Path also contains the file name which also needs to be removed to safely combine
			the folder from environment variable path and the relative path.
			Below loop will find the missing part of the environment variable path and will return the 
			both the environment variable path and the relative path.*/

			int fileIndx = fullPath.Length - 1;
			// Both indices walk backwards together over the common suffix of the two strings.
			int envPathIndx = environmentVariablePath.Length - 1;

			for(; envPathIndx >= 0 && fileIndx >= 0; fileIndx--, envPathIndx --)
			{
				// The loop stops at the first mismatch, leaving each index on the last unmatched
				// character; if one string is fully consumed its index ends at -1.
				if( fullPath[fileIndx] != environmentVariablePath[envPathIndx] )
					break;
			}

			//either complete path matched or only part of path matched.
			environmentVariablePath = (envPathIndx != -1) ? environmentVariablePath.Substring( 0, envPathIndx + 1 ) : null;

			//either part of file matched(or) complete file path didn't match
			var relativePath = (fileIndx != -1) ? fullPath.Substring( 0, fileIndx + 1 ) : null;

			//return just the left over which is unmatched.
			var fileName = (fileIndx != fullPath.Length - 1) ? fullPath.Substring( fileIndx + 1 ) : null;

			#endregion

			// The tuple slots are reused: fullPath carries the unmatched head of the full path and
			// relativePath the shared tail. Example: env "%X%\a.exe" and full "C:\Y\a.exe" share
			// "\a.exe", giving env "%X%", head "C:\Y" and tail "\a.exe".
			return (
				environmentVariablePath: environmentVariablePath,
				fullPath: relativePath,
				relativePath: fileName
			);
		}
	}
}
