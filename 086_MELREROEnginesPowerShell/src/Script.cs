/*
 * Holds one script's metadata, parameters and text, reads and writes the metadata as an stScript
 * XML block, and builds the text that is actually run. ReadXml walks the stScript children in a
 * fixed document order, sharing the _lastOptionalElement cursor with ReadToOptionalElement so that
 * optional elements may be absent without losing the reader's place. WriteXml emits the same
 * element order inside a PowerShell block comment, followed by ConsoleBegin, ConsoleEnd and Body.
 * Parameters live in a case-insensitive dictionary used by the add, remove and set methods and by
 * GetScriptText. GetScriptText turns each parameter into an assignment line ahead of the body,
 * expands include directives and, for non-remote runs, wraps everything in impersonation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using MELRERO.Core;
using MELRERO.Core.Xml;

namespace MELRERO.Engines.PowerShell
{
    /// <summary>
    /// Represents a script that can be run in QuadaLia.
    /// </summary>
    [Serializable]
    public sealed class Script : IXmlSerializable
    {
        /// <summary>
        /// The current version of the QuadaLia engine.  This is based on the
        /// version of this assembly.
        /// </summary>
        public static readonly Version CurrentEngineVersion = typeof(Script).Assembly.GetName().Version;

        /// <summary>
        /// The current version of the script XML schema.
        /// </summary>
        public static readonly Version CurrentSchemaVersion = new Version(1, 0, 0, 0);

        #region Private members

        /// <summary>
        /// Readonly and set only by the full constructor; the parameterless constructor followed by
        /// ReadXml always leaves it false.
        /// </summary>
        private readonly bool _isPreOrPostExecution;
        private readonly List<PowerShellModule> _modules;
        /// <summary>
        /// Keyed by parameter name with a case-insensitive comparer, so "Target" and "target" are
        /// the same entry for AddParameter, RemoveParameter, SetParameterValue and ReadXml.
        /// </summary>
        private readonly Dictionary<string, ScriptParameter> _parameters;
        /// <summary>
        /// Only the full constructor sets this; a Script built by the parameterless constructor and
        /// ReadXml keeps a null path.
        /// </summary>
        private readonly string _path;
        private string _author;
        private string _body;
        private string _category;
        private int _concurrency;
        private string _consoleBegin;
        private string _consoleEnd;
        private int _defaultConcurrency;
        private ScriptExecutionTypes _defaultExecutionType;
        private ScriptExecutionTypes _executionType;
        private string _inputDescription;
        private bool _isDeleted;
        private bool _isInteractive;
        /// <summary>
        /// Cursor shared by successive ReadToOptionalElement calls during one ReadXml. It names the
        /// element most recently asked for, so the next call can step past that element if the
        /// reader is still sitting on its start tag.
        /// </summary>
        private string _lastOptionalElement;
        private ScriptLicenseLevel _licenseLevel;
        private Version _minimumEngineVersion;
        private bool _modifiesTarget;
        private string _name;
        private Dictionary<string, string> _options;
        private string _outputDescription;
        private string _purpose;
        private Version _schemaVersion;
        /// <summary>
        /// A flags value that can hold several types at once, while _defaultExecutionType holds a
        /// single type; HandleScriptTypes ORs in one flag per enabled type.
        /// </summary>
        private ScriptExecutionTypes _supportedExecutionTypes;
        private Guid _uid;
        private Version _version;

        #endregion Private members

        #region Construction

        /// <summary>
        /// Constructs an empty <see cref="Script"/> for use in deserialization.
        /// </summary>
        public Script()
        {
            _modules = new List<PowerShellModule>();
            _parameters = new Dictionary<string, ScriptParameter>(StringComparer.OrdinalIgnoreCase);
            _options = new Dictionary<string, string>();
            // 32 is also the fallback ReadXml uses when a concurrency element lacks its default
            // attribute, so an unstated limit means 32 either way.
            _defaultConcurrency = 32;
            _concurrency = _defaultConcurrency;
            // These defaults last only until ReadXml runs. ReadXml always overwrites both the
            // supported set and the default type, either from scriptType or with Console alone.
            _supportedExecutionTypes =
                ScriptExecutionTypes.ConsoleOnly |
                ScriptExecutionTypes.Console |
                ScriptExecutionTypes.Remote;
            _defaultExecutionType = ScriptExecutionTypes.ConsoleOnly;
            _isInteractive = false;
            _modifiesTarget = false;
            _isPreOrPostExecution = false;
            _schemaVersion = CurrentSchemaVersion;
        }

        /// <summary>
        /// Constructs a <see cref="Script"/>.
        /// </summary>
        /// <param name="name">The name of the script.</param>
        /// <param name="version">The script's current version.</param>
        /// <param name="path">The path of the current script.</param>
        /// <param name="executionType">The execution type of the script.</param>
        /// <param name="licenseLevel">The license level required to execute the script.</param>
        /// <param name="isPreOrPostExecution">Indicates if the script is a pre or post execution script.</param>
        public Script(string name, Version version, string path, ScriptExecutionTypes executionType, ScriptLicenseLevel licenseLevel, bool isPreOrPostExecution)
            : this()
        {
            // Runs after the parameterless constructor, so the collections and defaults are
            // already in place. Author, category and the description fields stay null, because
            // only ReadXml assigns them.
            _name = name;
            _version = version;
            _path = path;
            _executionType = executionType;
            _licenseLevel = licenseLevel;
            _isPreOrPostExecution = isPreOrPostExecution;
        }

        #endregion Construction

        #region Public properties

        /// <summary>
        /// An e-mail address of the person or entity responsible for the script.
        /// </summary>
        public string Author
        {
            get { return _author; }
        }

        /// <summary>
        /// The body of the script.
        /// </summary>
        public string Body
        {
            get { return _body; }
            // Set by ScriptFile after the metadata block, the console functions and the signature
            // have been cut away, so it holds only the remaining script text.
            internal set { _body = value; }
        }

        /// <summary>
        /// The category of the script.
        /// </summary>
        public string Category
        {
            get { return _category; }
        }

        /// <summary>
        /// The maximum number of jobs to execute concurrently.
        /// </summary>
        /// <remarks>
        /// This value overrides <see cref="DefaultConcurrency"/> when set.
        /// </remarks>
        public int Concurrency
        {
            get { return _concurrency; }
        }

        /// <summary>
        /// The portion of the script that creates the initial runspace.
        /// </summary>
        public string ConsoleBegin
        {
            // Holds the whole text of the ST-ConsoleBegin function taken out of the file; WriteXml
            // writes it back between the metadata block and the body.
            get { return _consoleBegin; }
            internal set { _consoleBegin = value; }
        }

        /// <summary>
        /// The portion of the script that closes the initial runspace.
        /// </summary>
        public string ConsoleEnd
        {
            get { return _consoleEnd; }
            internal set { _consoleEnd = value; }
        }

        /// <summary>
        /// The default maximum number of jobs to execute concurrently.
        /// </summary>
        public int DefaultConcurrency
        {
            get { return _defaultConcurrency; }
        }

        /// <summary>
        /// The default execution type to use when starting the script.
        /// </summary>
        public ScriptExecutionTypes DefaultExecutionType
        {
            get { return _defaultExecutionType; }
        }

        /// <summary>
        /// The execution type of the script.
        /// </summary>
        public ScriptExecutionTypes ExecutionType
        {
            get { return _executionType; }
            internal set { _executionType = value; }
        }

        /// <summary>
        /// A description of the required input of the script.
        /// </summary>
        public string InputDescription
        {
            get { return _inputDescription; }
        }

        /// <summary>
        /// Indicates if the script is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
        }

        /// <summary>
        /// Indicates if the script is interactive and thus requires special
        /// handling in the console engine.
        /// </summary>
        public bool IsInteractive
        {
            get { return _isInteractive; }
        }

        /// <summary>
        /// Indicates if the script is a pre or post execution script.
        /// </summary>
        public bool IsPreOrPostExecution
        {
            get { return _isPreOrPostExecution; }
        }

        /// <summary>
        /// The minimum license level required to execute the script.
        /// </summary>
        public ScriptLicenseLevel LicenseLevel
        {
            get { return _licenseLevel; }
        }

        /// <summary>
        /// The minimum version of the script engine that can run this script.
        /// </summary>
        public Version MinimumEngineVersion
        {
            get { return _minimumEngineVersion; }
            internal set { _minimumEngineVersion = value; }
        }

        /// <summary>
        /// Indicates if the script modifies the target it is run against.
        /// </summary>
        public bool ModifiesTarget
        {
            get { return _modifiesTarget; }
        }

        /// <summary>
        /// A list of <see cref="PowerShellModule"/>s this script is dependent on.
        /// </summary>
        public IReadOnlyList<PowerShellModule> Modules
        {
            // Exposes the list as read-only to callers; only ReadXml adds modules to it.
            get { return _modules; }
        }

        /// <summary>
        /// An friendly name for the script.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// A <see cref="Dictionary{TKey, TValue}"/> containing the script options.
        /// </summary>
        public Dictionary<string, string> Options
        {
            // Values are text such as "true" and "false". ReadXml seeds four keys before reading
            // the options element, so a script that has been read always has at least those
            // entries.
            get { return _options; }
            internal set { _options = value; }
        }

        /// <summary>
        /// A description of the output of the script.
        /// </summary>
        public string OutputDescription
        {
            get { return _outputDescription; }
        }

        /// <summary>
        /// A <see cref="Dictionary{TKey, TValue}"/> containing script parameters.
        /// </summary>
        public Dictionary<string, ScriptParameter> Parameters
        {
            // Returns the live dictionary rather than a copy, so changes made through it are seen
            // by GetScriptText and WriteXml.
            get { return _parameters; }
        }

        /// <summary>
        /// The path where the script is stored.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        /// <summary>
        /// A description of the purpose of the script.
        /// </summary>
        public string Purpose
        {
            get { return _purpose; }
        }

        /// <summary>
        /// The version of the script XML schema.
        /// </summary>
        public Version SchemaVersion
        {
            get { return _schemaVersion; }
        }

        /// <summary>
        /// The supported run types of the script.
        /// </summary>
        /// <remarks>
        /// Some scripts can be run more than one way, depending on the wishes of the
        /// script author.
        /// </remarks>
        public ScriptExecutionTypes SupportedExecutionTypes
        {
            get { return _supportedExecutionTypes; }
        }

        /// <summary>
        /// The unique identifier of the script.
        /// </summary>
        public Guid Uid
        {
            // Guid.Empty when the stScript element has no uid attribute or an empty one.
            get { return _uid; }
        }

        /// <summary>
        /// The current version of the script.
        /// </summary>
        public Version Version
        {
            get { return _version; }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Adds a <see cref="ScriptParameter"/> to the list of parameters for the script.
        /// </summary>
        /// <param name="parameter">A <see cref="ScriptParameter"/> object.</param>
        /// <returns>True if the parameter was successfully added.  False if the name of the parameter
        /// was already in use for the script.</returns>
        public bool AddParameter(ScriptParameter parameter)
        {
            Argument.NotNull(parameter, nameof(parameter));

            try
            {
                // Relies on Dictionary.Add throwing ArgumentException for a name already present
                // under the case-insensitive comparer. A null Name makes Add throw
                // ArgumentNullException, which derives from ArgumentException, so that case also
                // returns false rather than throwing.
                _parameters.Add(parameter.Name, parameter);

                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a <see cref="ScriptParameter"/> to the list of parameters for the script.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="description">A description of the parameter.</param>
        /// <param name="defaultValue">The default value of the parameter.</param>
        /// <returns>True if the parameter was successfully added.  False if the name of the parameter
        /// was already in use for the script.</returns>
        public bool AddParameter(string name, string description, string defaultValue)
        {
            // Value stays null here until SetParameterValue fills it; until then GetScriptText
            // emits "$name = " with an empty right-hand side.
            ScriptParameter param = new ScriptParameter(name, description, defaultValue);

            return AddParameter(param);
        }

        /// <summary>
        /// Removes a parameter with the specified name.
        /// </summary>
        /// <param name="name">The name of the parameter to remove.</param>
        /// <returns>True if the parameter was successfully removed.  False if the script has no parameter
        /// with the specied name.</returns>
        public bool RemoveParameter(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // The lookup is case-insensitive, so RemoveParameter("TARGET") removes a parameter
            // that was added as "Target".
            if (_parameters.ContainsKey(name))
            {
                _parameters.Remove(name);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the value for a named parameter.
        /// </summary>
        /// <param name="name">The name of the parameter.</param>
        /// <param name="value">The value of the parameter.</param>
        public void SetParameterValue(string name, string value)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            // An unknown name throws ArgumentOutOfRangeException instead of adding a new entry.
            // Only parameters declared in the metadata or through AddParameter can receive a
            // value.
            if (!_parameters.ContainsKey(name))
            {
                throw new ArgumentOutOfRangeException(nameof(name), name, Properties.Resources.UnrecognizedParameterName);
            }

            // The value is stored as raw text, and GetScriptText later pastes it unquoted after
            // "$name = ". It must therefore be a PowerShell expression, for example "server1"
            // including its quotes, or 5.
            _parameters[name].Value = value;
        }

        #endregion Public methods

        #region Internal methods

        /// <summary>
        /// Builds the text to run in this order: an optional try block that impersonates when
        /// $ST_Credential is set, an ST-ForwardMessages call, one "$name = value" line per
        /// parameter, the body with includes resolved, and a finally block that undoes
        /// impersonation. The executionType argument decides the wrapping, not the ExecutionType
        /// property: every type other than Remote gets try/finally. For a parameter Count with
        /// value 5, the line is "$Count = 5".
        /// </summary>
        internal string GetScriptText(bool isPrivilegedRun, ScriptExecutionTypes executionType)
        {
            StringBuilder builder = new StringBuilder();

            if (executionType != ScriptExecutionTypes.Remote)
            {
                // Braces are doubled because AppendFormat treats single ones as placeholders, and
                // {0} is the newline. The result is "try", "{", the if test and the impersonation
                // call, each on its own line, with the try block left open for the body.
                builder.AppendFormat(CultureInfo.InvariantCulture, "try{0}{{{0}" +
                    "if ($ST_Credential -ne $null){0}" +
                    "{{{0}" +
                    "   ST-Impersonate $ST_Credential{0}" +
                    "}}{0}",
                    Environment.NewLine);
            }

            // Emitted for every execution type and ahead of the parameter assignments; on
            // non-remote runs it is the first statement after the impersonation check inside the
            // try block.
            builder.AppendLine("ST-ForwardMessages");

            // Each assignment precedes the body, so the body sees the parameters as ordinary
            // variables; dictionary enumeration order decides the order of the lines.
            foreach (ScriptParameter param in _parameters.Values)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "${0} = {1}{2}",
                    param.Name, param.Value, Environment.NewLine);
            }

            // Works on a local copy of the reference, so include expansion reassigns only text and
            // the stored Body never changes.
            string text = Body;
            ProcessIncludes(ref text, isPrivilegedRun);
            builder.Append(text);

            if (executionType != ScriptExecutionTypes.Remote)
            {
                // Closes the try block opened above; the finally part calls ST-Unimpersonate
                // whether the body completes or throws.
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}}}{0}" +
                    "finally{0}" +
                    "{{{0}" +
                    "   ST-Unimpersonate{0}" +
                    "}}{0}", Environment.NewLine);
            }

            return builder.ToString();
        }

        #endregion Internal methods

        #region Private methods

        /// <summary>
        /// Reads the scriptType element, on which the reader must be positioned. It accepts either
        /// per-type attributes such as console="true" or remote="default", or a single type
        /// attribute. It resets the supported set first, so only what the element lists counts, and
        /// it also reads the optional interactive flag.
        /// </summary>
        private void HandleScriptTypes(XmlReader reader)
        {
            _supportedExecutionTypes = ScriptExecutionTypes.None;

            // Without a type attribute, each listed attribute valued "true" adds its flag, and
            // "default" also makes that type the default. For example, consoleOnly="default"
            // remote="true" gives the supported set ConsoleOnly|Remote with default ConsoleOnly.
            // If no attribute says default, _defaultExecutionType keeps its earlier value, which
            // is ConsoleOnly on a fresh instance.
            if (reader.GetAttribute("type") == null)
            {
                string[] scriptTypes = new[] { "consoleOnly", "console", "remote", "esxServer" };

                foreach (string scriptType in scriptTypes)
                {
                    string val = reader.GetAttribute(scriptType);

                    // Values are compared case-sensitively, so "True" or "yes" leave that type
                    // out.
                    if (val == "true" || val == "default")
                    {
                        ScriptExecutionTypes type = ScriptExecutionTypes.None;

                        switch (scriptType)
                        {
                            case "consoleOnly":
                                type = ScriptExecutionTypes.ConsoleOnly;
                                break;

                            case "any":
                            case "console":
                                type = ScriptExecutionTypes.Console;
                                break;

                            case "remote":
                                type = ScriptExecutionTypes.Remote;
                                break;
                        }

                        _supportedExecutionTypes |= type;

                        if (val == "default")
                        {
                            _defaultExecutionType = type;
                        }
                    }
                }
            }
            else
            {
                // Console is the fallback when the type attribute holds a name the switch below
                // does not list.
                _defaultExecutionType = ScriptExecutionTypes.Console;

                switch (reader.GetAttribute("type"))
                {
                    case "consoleOnly":
                        _defaultExecutionType = ScriptExecutionTypes.ConsoleOnly;
                        break;

                    case "any":
                    case "console":
                        _defaultExecutionType = ScriptExecutionTypes.Console;
                        break;

                    case "remote":
                        _defaultExecutionType = ScriptExecutionTypes.Remote;
                        break;
                }

                // The single-attribute form supports exactly one type, the default; type="remote"
                // makes both Remote.
                _supportedExecutionTypes = _defaultExecutionType;
            }

            string isInteractiveStr = reader.GetAttribute("interactive");
            // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0", with surrounding
            // whitespace allowed, and any other text throws FormatException. An absent attribute
            // means false.
            _isInteractive = (isInteractiveStr != null ? XmlConvert.ToBoolean(isInteractiveStr) : false);

            // Moves off the scriptType start tag, so the next ReadToOptionalElement call scans
            // from the following node.
            reader.Read();
        }

        /// <summary>
        /// Replaces every ST-Include("file") directive in the text. The directive is always
        /// removed, and on a privileged run the named file's contents are inserted where it stood.
        /// The search restarts from the top after each replacement, so directives inside included
        /// files are expanded too. On an unprivileged run the loop ends once every directive has
        /// been removed.
        /// </summary>
        private static void ProcessIncludes(ref string rawScript, bool isPrivilegedRun)
        {
            // Group 1 is the path between the quotes, and spaces are allowed around the
            // parenthesis; for example, ST-Include ( "lib.ps1" ) yields lib.ps1.
            Match match = Regex.Match(rawScript, @"ST-Include *\( *""([^""].*)"" *\)");
            while (match.Success)
            {
                rawScript = rawScript.Remove(match.Index, match.Length);

                // Only process if the script is running with full privileges.
                if (isPrivilegedRun)
                {
                    // The path is used as written, so a relative path resolves against the
                    // process's current directory, and a missing file throws from
                    // File.ReadAllText.
                    string includeText = File.ReadAllText(match.Groups[1].Value);
                    // Drops one trailing CRLF, so the text that followed the directive continues
                    // on the file's last line instead of after an extra line break; a file ending
                    // in a lone LF is inserted unchanged.
                    if (includeText.EndsWith("\r\n", StringComparison.Ordinal))
                    {
                        rawScript = rawScript.Insert(match.Index, includeText.Substring(0, includeText.Length - 2));
                    }
                    else
                    {
                        rawScript = rawScript.Insert(match.Index, includeText);
                    }
                }

                match = Regex.Match(rawScript, @"ST-Include *\( *""([^""].*)"" *\)");
            }
        }

        /// <summary>
        /// Steps one node forward, then reads a text-only element with the given name and returns
        /// its content. The first Read moves off the current node, normally the whitespace after
        /// the previous element or the parent's start tag. Consecutive elements are therefore
        /// expected to be separated by whitespace, as in indented XML. A wrong or missing element
        /// is rethrown as an XmlException that carries the ElementMissing message, the element name
        /// and the original exception.
        /// </summary>
        private static string ReadNextElementText(XmlReader reader, string elementName)
        {
            reader.Read();

            try
            {
                return reader.ReadElementString(elementName);
            }
            catch (XmlException ex)
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementMissing, elementName), ex);
            }
        }

        /// <summary>
        /// Tells whether the next element in document order is the one asked for, and leaves the
        /// reader on it when it is. When it is not, the reader stays on whatever element it found,
        /// so a later call for that element succeeds at once. Optional elements must therefore be
        /// requested in the order the document places them. Returns false when the reader runs out
        /// of nodes.
        /// </summary>
        private bool ReadToOptionalElement(XmlReader reader, string elementName)
        {
            if (reader.IsStartElement(elementName))
            {
                _lastOptionalElement = elementName;

                return true;
            }

            // An optional element that was matched earlier but read only through its attributes,
            // such as license, still holds the reader on its start tag; this Read steps off it so
            // the scan below does not stop there again.
            if (reader.IsStartElement(_lastOptionalElement))
            {
                reader.Read();
            }

            // Skips whitespace, end tags and other non-element nodes up to the next start tag.
            while (!reader.IsStartElement())
            {
                if (!reader.Read())
                {
                    return false;
                }
            }

            // Records the requested name, not the one found. If this call returns false, the next
            // call therefore will not step past the element that is still unconsumed.
            _lastOptionalElement = elementName;

            return (reader.Name == elementName);
        }

        /// <summary>
        /// Leaves the reader on the named element. It stays put if already there; otherwise
        /// ReadToFollowing searches forward through the rest of the document, not just siblings,
        /// skipping everything in between. Throws XmlException with the ElementMissing message if
        /// no such element follows.
        /// </summary>
        private static void ReadToRequiredElement(XmlReader reader, string elementName)
        {
            if (reader.IsStartElement(elementName))
            {
                return;
            }

            if (!reader.ReadToFollowing(elementName))
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementMissing, elementName));
            }
        }

        #endregion Private methods

        #region IXmlSerializable implementation

        /// <summary>
        /// Always returns a null reference.
        /// </summary>
        /// <returns>A null reference.</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the script from an XML stream.
        /// </summary>
        /// <param name="reader">An <see cref="XmlReader"/> to read the script from.</param>
        /// <remarks>
        /// Any existing data for the <see cref="Script"/> may be overwritten as a result of
        /// this call.
        /// </remarks>
        public void ReadXml(XmlReader reader)
        {
            Argument.NotNull(reader, nameof(reader));

            // Finds stScript anywhere below the reader's current position; with the fresh reader
            // ScriptFile passes in, this lands on the root element.
            if (!reader.ReadToDescendant("stScript"))
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementMissing, "stScript"));
            }

            string uidStr = reader.GetAttribute("uid");
            // Any uid text other than empty must be a GUID string, or XmlConvert.ToGuid throws
            // FormatException.
            _uid = (string.IsNullOrEmpty(uidStr) ? Guid.Empty : XmlConvert.ToGuid(uidStr));
            _isDeleted = reader.GetOptionalAttributeAsBoolean("deleted") ?? false;
            string schemaVersionStr = reader.GetOptionalAttributeAsString("schemaVersion") ?? CurrentSchemaVersion.ToString();
            _schemaVersion = new Version(schemaVersionStr);
            // Returns the reader from any attribute node to the stScript element itself, so the
            // following Read steps into its children.
            reader.MoveToElement();

            // name, version and author are required and must come first, in that order; each read
            // throws XmlException if the expected element is not next.
            _name = ReadNextElementText(reader, "name");
            string versionStr = ReadNextElementText(reader, "version");
            _version = new Version(versionStr);
            _author = ReadNextElementText(reader, "author");

            // With no scriptType element, a script supports only Console and runs that way by
            // default, unlike the three-type default set by the constructor.
            if (ReadToOptionalElement(reader, "scriptType"))
            {
                HandleScriptTypes(reader);
            }
            else
            {
                _defaultExecutionType = ScriptExecutionTypes.Console;
                _supportedExecutionTypes = ScriptExecutionTypes.Console;
                _isInteractive = false;
            }

            // Because ReadToOptionalElement only looks forward, the lookups from here must follow
            // the document order scriptType, minEngineVersion, modifiesTarget, license, options,
            // concurrency. Without this element, the minimum becomes the running assembly's own
            // version.
            if (ReadToOptionalElement(reader, "minEngineVersion"))
            {
                // ReadElementString consumes the whole element, leaving the reader past it for the
                // next optional lookup.
                _minimumEngineVersion = new Version(reader.ReadElementString("minEngineVersion"));
            }
            else
            {
                _minimumEngineVersion = CurrentEngineVersion;
            }

            // The && short-circuit reads the element only when it is present. An absent element
            // gives false, and present text must be an XmlConvert boolean such as "true" or "1".
            _modifiesTarget = (ReadToOptionalElement(reader, "modifiesTarget") && XmlConvert.ToBoolean(reader.ReadElementString("modifiesTarget")));

            if (ReadToOptionalElement(reader, "license"))
            {
                // The level attribute is an integer cast straight to ScriptLicenseLevel, and a
                // license element without it gives level 3. The reader stays on the license tag,
                // which the next ReadToOptionalElement call steps past.
                _licenseLevel = (ScriptLicenseLevel)(reader.GetOptionalAttributeAsInt32("level") ?? 3);
            }
            else
            {
                // A script with no license element at all gets Premium.
                _licenseLevel = ScriptLicenseLevel.Premium;
            }

            // Read script options - set defaults as a precaution in case they
            // are not present in the script
            _options.Add("OutputMachineResults", "true");
            _options.Add("OutputRunResults", "true");
            _options.Add("CombineOutputFiles", "false");
            _options.Add("DeleteMachineFiles", "false");

            // Entries in the options element overwrite the seeded defaults by name through the
            // indexer, and unknown names are added. Keys are compared case-sensitively here,
            // unlike parameter names.
            if (ReadToOptionalElement(reader, "options"))
            {
                // Moves from the options start tag to its first option child. Each pass reads that
                // option's name and value attributes, and ReadToNextSibling advances until no
                // option is left.
                reader.ReadToDescendant("option");

                do
                {
                    // A missing name attribute makes the key null, which the indexer rejects with
                    // ArgumentNullException; a missing value attribute stores null.
                    _options[reader.GetAttribute("name")] = reader.GetAttribute("value");
                }
                while (reader.ReadToNextSibling("option"));
            }

            // Without a concurrency element, the constructor's 32 and 32 stay. With one, default
            // falls back to 32 and value falls back to default. So <concurrency default="8"/>
            // gives 8 and 8, and <concurrency default="8" value="4"/> gives 8 and 4.
            if (ReadToOptionalElement(reader, "concurrency"))
            {
                _defaultConcurrency = reader.GetOptionalAttributeAsInt32("default") ?? 32;
                _concurrency = reader.GetOptionalAttributeAsInt32("value") ?? _defaultConcurrency;
            }

            // Read script description
            ReadToRequiredElement(reader, "description");

            // description is required. Its category child must exist, and purpose, inputs and
            // outputs must follow category directly, in that order.
            if (!reader.ReadToDescendant("category"))
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ElementMissing, "category"));
            }

            _category = reader.ReadElementString("category");
            _purpose = ReadNextElementText(reader, "purpose");
            _inputDescription = ReadNextElementText(reader, "inputs");
            _outputDescription = ReadNextElementText(reader, "outputs");

            // Read script parameters
            if (ReadToOptionalElement(reader, "parameters") && reader.ReadToDescendant("parameter"))
            {
                // An empty parameters or modules element skips its loop, because ReadToDescendant
                // finds no child and the && short-circuits.
                do
                {
                    ScriptParameter param = new ScriptParameter();
                    // Each pass consumes one parameter element.
                    param.ReadXml(reader);

                    // Dictionary.Add throws ArgumentException when two parameter elements share a
                    // name, compared case-insensitively, so the read stops with that exception.
                    _parameters.Add(param.Name, param);
                }
                while (reader.ReadToNextSibling("parameter"));
            }

            // Read PowerShell module dependencies
            if (ReadToOptionalElement(reader, "modules") && reader.ReadToDescendant("module"))
            {
                do
                {
                    // Each pass hands the reader, positioned on a module element, to the
                    // PowerShellModule constructor.
                    PowerShellModule module = new PowerShellModule(reader);
                    _modules.Add(module);
                }
                while (reader.ReadToNextSibling("module"));
            }
        }

        /// <summary>
        /// Writes the script to an XML stream.
        /// </summary>
        /// <param name="writer">An <see cref="XmlWriter"/> to write the script to.</param>
        public void WriteXml(XmlWriter writer)
        {
            Argument.NotNull(writer, nameof(writer));

            // Opens a PowerShell block comment so the metadata sits inside the script as a
            // comment. ScriptFile looks for this <# ... #> wrapper when reading the file back.
            // WriteRaw writes the text without XML escaping.
            writer.WriteRaw("<#\r\n");

            writer.WriteStartElement("stScript");
            writer.WriteAttributeString("uid", XmlConvert.ToString(_uid));
            writer.WriteAttributeString("schemaVersion", _schemaVersion.ToString());
            // deleted is written only when true, which matches ReadXml's default of false when the
            // attribute is absent.
            if (_isDeleted)
            {
                writer.WriteAttributeString("deleted", "true");
            }

            // Written in the fixed order ReadXml expects; Version must be non-null here for
            // ToString to succeed.
            writer.WriteElementString("name", Name);
            writer.WriteElementString("version", Version.ToString());
            writer.WriteElementString("author", Author);

            writer.WriteStartElement("scriptType");

            string scriptType;

            // Only the default type is written, as the single type attribute, so reading the
            // result back sets the supported set to that one type. Any default other than
            // ConsoleOnly or Remote is written as console.
            switch (DefaultExecutionType)
            {
                case ScriptExecutionTypes.ConsoleOnly:
                    scriptType = "consoleOnly";
                    break;

                case ScriptExecutionTypes.Remote:
                    scriptType = "remote";
                    break;

                default:
                    scriptType = "console";
                    break;
            }

            writer.WriteAttributeString("type", scriptType);

            // interactive is omitted when false, and ReadXml reads an absent attribute as false.
            if (IsInteractive)
            {
                writer.WriteAttributeString("interactive", XmlConvert.ToString(IsInteractive));
            }

            writer.WriteEndElement();

            // After ReadXml this is always set, either from the element or from the running engine
            // version.
            writer.WriteElementString("minEngineVersion", MinimumEngineVersion.ToString());

            writer.WriteElementString("modifiesTarget", XmlConvert.ToString(ModifiesTarget));

            writer.WriteStartElement("license");
            // Stored as the enum's integer value, which is the form ReadXml casts back.
            writer.WriteAttributeString("level", XmlConvert.ToString((int)LicenseLevel));
            writer.WriteEndElement();

            // After ReadXml this is never empty, because the four default options are always
            // seeded.
            if (Options.Count > 0)
            {
                writer.WriteStartElement("options");

                foreach (KeyValuePair<string, string> option in Options)
                {
                    writer.WriteStartElement("option");
                    writer.WriteAttributeString("name", option.Key);
                    writer.WriteAttributeString("value", option.Value);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // Write script concurrency
            writer.WriteStartElement("concurrency");
            // Only the default attribute is written, so Concurrency itself is not saved. On reread
            // the value attribute is absent, and Concurrency comes back equal to
            // DefaultConcurrency.
            writer.WriteAttributeString("default", XmlConvert.ToString(DefaultConcurrency));
            writer.WriteEndElement();

            // Write description
            writer.WriteStartElement("description");
            // The four description children are written in the order ReadXml reads them.
            writer.WriteElementString("category", Category);
            writer.WriteElementString("purpose", Purpose);
            writer.WriteElementString("inputs", InputDescription);
            writer.WriteElementString("outputs", OutputDescription);
            writer.WriteEndElement();

            // Write parameters
            if (Parameters.Count > 0)
            {
                // Parameters are written inline rather than through ScriptParameter.WriteXml, and
                // without their Value, so a parameter read back has a null Value.
                writer.WriteStartElement("parameters");

                foreach (ScriptParameter param in Parameters.Values)
                {
                    writer.WriteStartElement("parameter");
                    writer.WriteElementString("name", param.Name);
                    writer.WriteElementString("description", param.Description);
                    writer.WriteElementString("default", param.DefaultValue);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            // Write PowerShell module dependencies
            if (_modules.Count <= 0)
            {
                // With no modules this closes stScript; the other branch closes modules and then
                // stScript, so both paths end the root element exactly once.
                writer.WriteEndElement();
            }
            else
            {
                writer.WriteStartElement("modules");

                foreach (PowerShellModule module in _modules)
                {
                    writer.WriteStartElement("module");
                    writer.WriteAttributeString("name", module.Name);
                    writer.WriteAttributeString("version", module.Version.ToString());
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            // Ends the block comment. The console functions and the body are then appended as raw
            // text in the order ScriptFile removes them, and blank console parts are skipped so no
            // empty gap is written.
            writer.WriteRaw("\r\n#>\r\n\r\n");

            if (!string.IsNullOrWhiteSpace(ConsoleBegin))
            {
                writer.WriteRaw(ConsoleBegin);
                writer.WriteRaw("\r\n\r\n");
            }

            if (!string.IsNullOrWhiteSpace(ConsoleEnd))
            {
                writer.WriteRaw(ConsoleEnd);
                writer.WriteRaw("\r\n\r\n");
            }

            // Body is written last and unchanged; because ScriptFile trimmed it, the output ends
            // at the body's last non-whitespace character.
            writer.WriteRaw(Body);
        }

        #endregion IXmlSerializable implementation
    }
}
