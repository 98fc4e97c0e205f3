namespace MELRERO.Services.Import.ApplicationControl
{
	using System;
	using System.Xml.Serialization;

	using MELRERO.Core;

#pragma warning disable IDE1006 // Hide the writing style of the generated code.
	/// <summary>
	/// Data transfer object where AppControl event data will be loaded into.
	/// </summary>
	public sealed class ACXmlEventDto
	{
		/// <summary>
		/// Fields carry the XmlElement names so the serializer and ParseNamedValueParams write the
		/// same storage.
		/// </summary>
		private bool _auditOnly;
		private string _clientName;
		private string _companyName;
		[XmlElement( "EventDefinitionKey" )]
		private int _eventId;
		private string _fileDescription;
		private string _fileHash;
		private string _fileOwner;
		private string _fileVersion;
		private string _fullPath;
		[XmlElement( "MachineName" )]
		private string _machineName;
		private string _environmentVariablePath;
		private string _knownFolderIdPath;
		/// <summary>
		/// Holds raw Param elements only until ParseNamedValueParams copies them into the typed
		/// fields.
		/// </summary>
		private ACXmlEventParametersDto[] _parameters;
		private string _parentProcess;
		[XmlElement( "PID" )]
		private int _processId;
		private string _productName;
		private string _productVersion;
		private string _ruleName;
		private int _sessionId;
		private string _size;
		private string _actionTaken;
		private string _information;
		private string _prohibitedResource;
		private string _redirectedResource;
		private string _serviceName;
		private string _source;
		private string _privilegeUserName;
		private int _line;
		private int _position;
		private int _timeoutPeriod;
		[XmlElement( "Time" )]
		private DateTime _time;
		private string _userName;
		private string _vendor;
		private string _windowsInstallerFile;
		private string _windowsInstallerVendor;

		/// <summary>
		/// Gets or sets whether the event was an audit (Allow) or blocked (Deny).
		/// </summary>
		public bool AuditOnly { get { return _auditOnly; } set { _auditOnly = value; } }

		/// <summary>
		/// Gets or sets the name of the client.
		/// </summary>
		public string ClientName { get { return _clientName; } set { _clientName = value; } }

		/// <summary>
		/// Gets or sets the company name of the executable.
		/// </summary>
		public string CompanyName { get { return _companyName; } set { _companyName = value; } }

		/// <summary>
		/// Gets or sets the event id of the event definition key that raised the event.
		/// </summary>
		[XmlElement( "EventDefinitionKey" )]
		public int EventId { get { return _eventId; } set { _eventId = value; } }

		/// <summary>
		/// Gets or sets the description of the executable.
		/// </summary>
		public string FileDescription { get { return _fileDescription; } set { _fileDescription = value; } }

		/// <summary>
		/// Gets or sets the sha1 hash displayed as hex.
		/// </summary>
		public string FileHash { get { return _fileHash; } set { _fileHash = value; } }

		/// <summary>
		/// Gets or sets the name of the file owner.
		/// </summary>
		public string FileOwner { get { return _fileOwner; } set { _fileOwner = value; } }

		/// <summary>
		/// Gets or sets the file version.  If this is blank the version was not read successfully.
		/// </summary>
		public string FileVersion { get { return _fileVersion; } set { _fileVersion = value; } }

		/// <summary>
		/// Gets or sets the full path.
		/// </summary>
		public string FullPath { get { return _fullPath; } set { _fullPath = value; } }

		/// <summary>
		/// Gets or sets the name of the machine.
		/// </summary>
		public string MachineName { get { return _machineName; } set { _machineName = value; } }

		public string EnvironmentVariablePath { get { return _environmentVariablePath; } set { _environmentVariablePath = value; } }

		public string KnownFolderIdPath { get { return _knownFolderIdPath; } set { _knownFolderIdPath = value; } }

		/// <summary>
		/// Gets or sets the array of event parameters.
		/// </summary>
		[XmlElement( "Param" )]
		public ACXmlEventParametersDto[] Parameters { get { return _parameters; } set { _parameters = value; } }

		/// <summary>
		/// Gets or sets the path of the process that spawned this executable.
		/// </summary>
		public string ParentProcess { get { return _parentProcess; } set { _parentProcess = value; } }

		[XmlElement( "PID" )]
		public int ProcessId { get { return _processId; } set { _processId = value; } }

		/// <summary>
		/// Gets or sets the product name of the executable.
		/// </summary>
		public string ProductName { get { return _productName; } set { _productName = value; } }

		/// <summary>
		/// Gets or sets the product version of the executable.
		/// </summary>
		public string ProductVersion { get { return _productVersion; } set { _productVersion = value; } }

		/// <summary>
		/// Gets or sets the rule name.
		/// </summary>
		public string RuleName { get { return _ruleName; } set { _ruleName = value; } }

		/// <summary>
		/// Gets or sets the session id.
		/// </summary>
		public int SessionId { get { return _sessionId; } set { _sessionId = value; } }

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
		public string Size { get { return _size; } set { _size = value; } }

		/// <summary>
		/// Gets or sets the timestamp from windows log.
		/// </summary>
		public DateTime Time { get { return _time; } set { _time = value; } }

		/// <summary>
		/// Gets or sets the name of the user.
		/// </summary>
		public string UserName { get { return _userName; } set { _userName = value; } }

		/// <summary>
		/// Gets or sets the vendor of the file.
		/// </summary>
		public string Vendor { get { return _vendor; } set { _vendor = value; } }

		/// <summary>
		/// Gets or sets the name of the windows installer file.
		/// </summary>
		public string WindowsInstallerFile { get { return _windowsInstallerFile; } set { _windowsInstallerFile = value; } }

		/// <summary>
		/// Gets or sets the vendor of the windows installer.
		/// </summary>
		public string WindowsInstallerVendor { get { return _windowsInstallerVendor; } set { _windowsInstallerVendor = value; } }

		public string ActionTaken { get { return _actionTaken; } set { _actionTaken = value; } }

		public string Information { get { return _information; } set { _information = value; } }

		public string ProhibitedResource { get { return _prohibitedResource; } set { _prohibitedResource = value; } }
		
		public string RedirectedResource { get { return _redirectedResource; } set { _redirectedResource = value; } }

		public string ServiceName { get { return _serviceName; } set { _serviceName = value; } }

		public string Source { get { return _source; } set { _source = value; } }

		public string PrivilegeUserName { get { return _privilegeUserName; } set { _privilegeUserName = value; } }

		public int Line { get { return _line; } set { _line = value; } }

		public int Position { get { return _position; } set { _position = value; } }

		public int TimeoutPeriod { get { return _timeoutPeriod; } set { _timeoutPeriod = value; } }

#pragma warning restore IDE1006 // Hide the writing style of the generated code.

		/// <summary>
		/// Parses the AppControl event's params which is in Name/Value pair format.
		/// </summary>
		internal void ParseNamedValueParams()
		{
			// Safe to call on an event with no parameters or a second time, because the array is
			// cleared after parsing.
			if(_parameters == null)
				return;

			foreach(var param in this._parameters )
			{
				switch(param.Name)
				{
					case "Audit Only":
						// Any non-empty value counts as true, so text such as "False" still sets
						// audit-only.
						_auditOnly = param.Value.Length > 0;
						continue;
					case "Action Taken":
						ActionTaken = param.Value;
						continue;
					case "Client Name":
						_clientName = param.Value;
						continue;
					case "Company Name":
						_companyName = param.Value;
						continue;
					case "Computer Name":
						_machineName = param.Value;
						continue;
					case "Description":
						// Many parameter names share Information; when several appear, the last
						// one in document order wins. ActionTaken and rule name behave the same
						// way.
						Information = param.Value;
						continue;
					case "Error Code":
						Information = param.Value;
						continue;
					case "Error Text":
						Information = param.Value;
						continue;
					case "File":
						Information = param.Value;
						continue;
					case "File Description":
						_fileDescription = param.Value;
						continue;
					case "File Hash":
						_fileHash = param.Value;
						continue;
					case "File Owner":
						_fileOwner = param.Value;
						continue;
					case "File Version":
						_fileVersion = param.Value;
						continue;
					case "For How Long":
						Information = param.Value;
						continue;
					case "Full File Path":
						_fullPath = param.Value;
						continue;
					case "Information":
						Information = param.Value;
						continue;
					case "EnvVar Normalized Path":
						this.EnvironmentVariablePath = param.Value;
						continue;
					case "KnownFolderId Normalized Path":
						this.KnownFolderIdPath = param.Value;
						continue;
					case "Line":
						// A value that does not parse leaves the previous field value and only
						// logs a warning; Position, Session ID and Timeout Period follow the same
						// pattern.
						if( Int32.TryParse( param.Value, out int line ) )
						{
							this._line = line;
							continue;
						}

						Trace.Out().Warning( "Unable to parse 'Line' ACEvent parameter value '{0}'.", param.Value );

						continue;
					case "Parent Process":
						_parentProcess = param.Value;
						continue;
					case "Policy Name":
						_ruleName = param.Value;
						continue;
					case "Position":
						if( Int32.TryParse( param.Value, out int position ) )
						{
							this._position = position;
							continue;
						}

						Trace.Out().Warning( "Unable to parse 'Position' ACEvent parameter value '{0}'.", param.Value );

						continue;
					case "Privilege Username":
						this._privilegeUserName = param.Value;
						continue;
					case "Product Name":
						_productName = param.Value;
						continue;
					case "Product Version":
						_productVersion = param.Value;
						continue;
					case "Prohibited URL":
						this.ProhibitedResource = param.Value;
						continue;
					case "Reason":
						ActionTaken = param.Value;
						continue;
					case "Redirected URL":
						this.RedirectedResource = param.Value;
						continue;
					case "Rule Name":
						this._ruleName = param.Value;
						continue;
					case "Scripted Rule Name":
						this._ruleName = param.Value;
						continue;
					case "Scripted Rule Result":
						this.ActionTaken = param.Value;
						continue;
					case "Service Name":
						ServiceName = param.Value;
						continue;
					case "Session ID":
						if( Int32.TryParse( param.Value, out int sessionId ) )
						{
							this._sessionId = sessionId;
							continue;
						}

						Trace.Out().Warning( "Unable to parse 'Session ID' ACEvent parameter value '{0}'.", param.Value );

						continue;
					case "Size":
						_size = param.Value;
						continue;
					case "Source":
						this.Source = param.Value;
						continue;
					case "StartedOrStopped":
						Information = param.Value;
						continue;
					case "State":
						Information = param.Value;
						continue;
					case "Termination Trigger":
						Information = param.Value;
						continue;
					case "Timeout Period":
						if( Int32.TryParse( param.Value, out int timeout ) )
						{
							this._timeoutPeriod = timeout;
							continue;
						}

						Trace.Out().Warning( "Unable to parse 'Timeout Period' ACEvent parameter value '{0}'.", param.Value );

						continue;
					case "User Privilege Policy":
						this.Information = param.Value;
						continue;
					case "Vendor":
						_vendor = param.Value;
						continue;
					case "Windows Installer File":
						_windowsInstallerFile = param.Value;
						continue;
					case "Windows Installer Vendor":
						_windowsInstallerVendor = param.Value;
						continue;
					default:
						// Unknown names are logged and skipped so a newer agent's extra parameters
						// do not fail the import.
						Trace.Out().Warning( "Unexpected ACEvent parameter. Name '{0}'.", param.Name );
						continue;
				}
			}

			// Releases the raw pairs once they are mapped, and keeps a second call from parsing
			// them again.
			this._parameters = null;
		}
	}
}
