namespace MELRERO.Data.Protect.PowerShell
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Text;

    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Protect.PowerShell.DbAccess;

    /// <summary>
    /// Encapsulates all information that composes a PowerShell script, including code, version information, metadata, etc.
    /// </summary>
    public sealed class PowerShellScript
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of this class using the specified arguments.
        /// </summary>
        /// <param name="name">The friendly name of this script.</param>
        /// <param name="uid">The globally unique identifier of this script.</param>
        /// <param name="displayVersion">The major.minor.build version of this script.</param>
        /// <param name="schemaVersion">The version of the root schema this script was written for.</param>
        /// <param name="author">The author of this script.</param>
        /// <param name="rawScript">The raw script code.</param>
        public PowerShellScript(String name, Guid uid, Version displayVersion, Version schemaVersion, String author, String rawScript)
        {
            Argument.NotNullOrEmpty(name, "name");
            Argument.NotEmpty(uid, "uid");
            Argument.NotNull(displayVersion, "displayVersion");
            Argument.NotNull(schemaVersion, "schemaVersion");
            Argument.NotNullOrEmpty(author, "author");
            Argument.NotNullOrEmpty(rawScript, "rawScript");

            // The accessor is created first because every property setter below writes through it;
            // assigning a property before this line would dereference a null field.
            _accessor = new PowerShellScriptAccessor { Uid = uid };
            this.Name = name;
            this.DisplayVersion = displayVersion;
            this.SchemaVersion = schemaVersion;
            this.Author = author;
            this.RawScript = rawScript;
            // Updated and Created are each stamped with their own UtcNow call, so they can differ
            // by a tick.
            this.Updated = DateTime.UtcNow;
            this.Created = DateTime.UtcNow;
            this.LicenseLevel = ScriptLicenseLevel.None;
            this.ExecutionTypes = ScriptExecutionTypes.None;
            this.IsInteractive = false;
            this.IsUserScript = false;
            this.IsApproved = false;
            this.IsDeleted = false;
            // A new script defaults to requiring engine version 8.0 until the caller sets a
            // different minimum.
            this.MinimumEngineVersion = new Version(8, 0);
            this.ModifiesTarget = false;
            this.UsageCount = 0;
        }

        /// <summary>
        /// Used only by Bind to wrap a row loaded from the store; no argument checks run, so the
        /// cached Version and SID fields stay null until first read.
        /// </summary>
        private PowerShellScript(PowerShellScriptAccessor accessor)
        {
            _accessor = accessor;
        }

        #endregion

        #region Properties

        internal PowerShellScriptAccessor Accessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// Gets or sets the author of this script.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is <see cref="String.Empty"/>.</exception>
        public String Author
        {
            get { return _accessor.Author; }
            set
            {
                Argument.NotNullOrEmpty(value, "value");
                _accessor.Author = value;
            }
        }

        /// <summary>
        /// Gets or sets the category to which this script belongs.
        /// </summary>
        public String Category
        {
            get { return _accessor.Category; }
            set { _accessor.Category = value; }
        }

        /// <summary>
        /// Gets or sets the UTC date this script was created.
        /// </summary>
        public DateTime Created
        {
            get { return _accessor.Created; }
            set { _accessor.Created = value; }
        }

        /// <summary>
        /// Gets the creator of this script, or null if this script was not created by a logged on user.
        /// </summary>
        public SecurityIdentifier Creator
        {
            get
            {
                // The SID is parsed lazily from the stored bytes and cached; a null byte array
                // leaves the cache null, so the lookup is retried on each read.
                if (_creatorSid == null)
                {
                    if (_accessor.CreatorSid != null)
                    {
                        _creatorSid = new SecurityIdentifier(_accessor.CreatorSid, 0);
                    }
                }

                return _creatorSid;
            }
            set
            {
                _creatorSid = value;
                // The cached object and the stored binary form are set together, so the getter
                // never returns a SID that disagrees with what will be saved.
                _accessor.CreatorSid = (value == null) ? null : value.ToBinaryForm();
            }
        }

        /// <summary>
        /// Gets the user facing version of this script in major.minor.patch sequence.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        public Version DisplayVersion
        {
            // Parsed from the stored string on first read and then cached; a malformed or null
            // stored value throws here rather than at load time.
            get { return _displayVersion ?? (_displayVersion = new Version(_accessor.DisplayVersion)); }
            set
            {
                Argument.NotNull(value, "value");
                _displayVersion = value;
                // Stored as Version.ToString, so 1.2.3 is saved as "1.2.3" and a two-part version
                // such as 8.0 as "8.0"; the getter's parse round-trips both.
                _accessor.DisplayVersion = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the types of excution that this script supports.
        /// </summary>
        public ScriptExecutionTypes ExecutionTypes
        {
            // The enum is stored as its integer value, so reordering or renumbering
            // ScriptExecutionTypes changes the meaning of rows already saved.
            get { return (ScriptExecutionTypes)_accessor.ExecutionType; }
            set { _accessor.ExecutionType = (Int32)value; }
        }

        /// <summary>
        /// Gets the unique integral identifier of this script.
        /// </summary>
        public Int32 Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Gets or sets the inputs that this script accepts.
        /// </summary>
        public String Inputs
        {
            get { return _accessor.Inputs; }
            set { _accessor.Inputs = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this script has been approved as trusted.
        /// </summary>
        public Boolean IsApproved
        {
            get { return _accessor.IsApproved; }
            set { _accessor.IsApproved = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this script has been deleted.
        /// </summary>
        public Boolean IsDeleted
        {
            get { return _accessor.IsDeleted; }
            set { _accessor.IsDeleted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this script is interactive in nature.
        /// </summary>
        public Boolean IsInteractive
        {
            get { return _accessor.IsInteractive; }
            set { _accessor.IsInteractive = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating if this script was created by a user or is part of the default set.
        /// </summary>
        public Boolean IsUserScript
        {
            get { return _accessor.IsUserScript; }
            set { _accessor.IsUserScript = value; }
        }

        /// <summary>
        /// Gets the licensing level that this script requires, if applicable.
        /// </summary>
        public ScriptLicenseLevel LicenseLevel
        {
            // Stored as an integer like ExecutionTypes, so the enum's numeric values must stay
            // stable.
            get { return (ScriptLicenseLevel)_accessor.LicenseLevel; }
            set { _accessor.LicenseLevel = (Int32)value; }
        }

        /// <summary>
        /// Gets the minimum version of the PowerShell engine required to run this script.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        public Version MinimumEngineVersion
        {
            get { return _minimumEngineVersion ?? (_minimumEngineVersion = new Version(_accessor.MinEngineVersion)); }
            set
            {
                Argument.NotNull(value, "value");
                _minimumEngineVersion = value;
                _accessor.MinEngineVersion = value.ToString();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if this script modifies its execution target.
        /// </summary>
        public Boolean ModifiesTarget
        {
            get { return _accessor.ModifiesTarget; }
            set { _accessor.ModifiesTarget = value; }
        }

        /// <summary>
        /// Gets or sets the friendly name of this script.
        /// </summary>
        public String Name
        {
            get { return _accessor.Name; }
            set
            {
                Argument.NotNullOrEmpty(value, "value");
                _accessor.Name = value;
            }
        }

        /// <summary>
        /// Gets or sets the outputs that this script provides.
        /// </summary>
        public String Outputs
        {
            get { return _accessor.Outputs; }
            set { _accessor.Outputs = value; }
        }

        /// <summary>
        /// Gets or sets optional information about the purpose of this script.
        /// </summary>
        public String Purpose
        {
            get { return _accessor.Purpose; }
            set { _accessor.Purpose = value; }
        }

        /// <summary>
        /// Gets the PowerShell script code to execute.
        /// </summary>
        public String RawScript
        {
            get
            {
                // An empty cache is treated as not loaded; because the setter rejects empty text,
                // a decompressed value is never empty for scripts set through it.
                if (String.IsNullOrEmpty(_rawScript))
                {
                    _rawScript = DecompressString(_accessor.RawScript);
                }

                return _rawScript;
            }
            set
            {
                Argument.NotNullOrEmpty(value, "value");
                // The store holds only the GZip-compressed UTF-8 bytes; the plain text is cached
                // alongside so reads after a set skip decompression.
                _accessor.RawScript = CompressString(value);
                _rawScript = value;
            }
        }

        /// <summary>
        /// Gets the version of the schema that this script conforms to.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="value"/> is <c>null</c>.</exception>
        public Version SchemaVersion
        {
            get { return _schemaVersion ?? (_schemaVersion = new Version(_accessor.SchemaVersion)); }
            set
            {
                Argument.NotNull(value, "value");
                _schemaVersion = value;
                _accessor.SchemaVersion = value.ToString();
            }
        }

        /// <summary>
        /// Gets the unique identifier of this script.
        /// </summary>
        public Guid Uid
        {
            get { return _accessor.Uid; }
        }

        /// <summary>
        /// Gets or sets the UTC date this script was last revised.
        /// </summary>
        public DateTime Updated
        {
            get { return _accessor.Updated; }
            set { _accessor.Updated = value; }
        }

        /// <summary>
        /// Gets the runspace pool usage count.
        /// </summary>
        public Int32 UsageCount
        {
            get { return _accessor.UsageCount; }
            set { _accessor.UsageCount = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets a value indicating if this script entity has changed since it was last saved.
        /// </summary>
        public Boolean IsDirty()
        {
            return _accessor.IsDirty();
        }

        #endregion

        #region Internal

        /// <summary>
        /// Returns null for a null accessor so a missed lookup yields null rather than an empty
        /// script.
        /// </summary>
        internal static PowerShellScript Bind(PowerShellScriptAccessor accessor)
        {
            return (accessor != null) ? new PowerShellScript(accessor) : null;
        }

        internal static PowerShellScript[] Bind(IEnumerable<PowerShellScriptAccessor> accessors)
        {
            // Null entries in the sequence become null elements in the result; a null sequence
            // throws.
            return accessors.Select(Bind).ToArray();
        }

        #endregion

        #region Helper Methods

        private static Byte[] CompressString(String input)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                using (MemoryStream inputStream = new MemoryStream(Encoding.UTF8.GetBytes(input), false))
                {
                    // leaveOpen is true so disposing the GZip stream flushes the trailer without
                    // closing outputStream, which is still read below.
                    using (GZipStream zipStream = new GZipStream(outputStream, CompressionMode.Compress, true))
                    {
                        inputStream.CopyTo(zipStream);
                    }
                }

                // ToArray is called only after the GZip stream is disposed; reading earlier would
                // return truncated data missing the final block.
                return outputStream.ToArray();
            }
        }

        private static String DecompressString(Byte[] input)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                using (MemoryStream inputStream = new MemoryStream(input, false))
                {
                    using (GZipStream zipStream = new GZipStream(inputStream, CompressionMode.Decompress, true))
                    {
                        zipStream.CopyTo(outputStream);
                    }
                }

                // Decoding as UTF-8 mirrors CompressString; any other encoding would corrupt
                // non-ASCII script text.
                return Encoding.UTF8.GetString(outputStream.ToArray());
            }
        }

        #endregion

        #region Fields

        private readonly PowerShellScriptAccessor _accessor;

        private SecurityIdentifier _creatorSid;
        private Version _displayVersion;
        private Version _minimumEngineVersion;
        private String _rawScript;
        private Version _schemaVersion;

        #endregion
    }
}
