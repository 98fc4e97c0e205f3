namespace MELRERO.Data.Protect.PowerShell
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Principal;

    using MELRERO.Core;
    using MELRERO.Core.Win32;
    using MELRERO.Data.Protect.PowerShell.DbAccess;
    using MELRERO.Data.Protect.Scans;

    /// <summary>
	/// Represents a PowerShell template that defines custom policies for PowerShell code inspections.
	/// </summary>
	public sealed class PowerShellTemplate : IScannerInput
    {
        #region Construction

        /// <summary>
        /// Initializes a new instince of this class with the specified arguments.
        /// </summary>
        /// <param name="name">The desired name of this policy.</param>
        /// <param name="scriptId">The script for this policy.</param>
        /// <param name="owner">The security identifier of the user who owns this policy.</param>
        /// <param name="useSsl">Indicates when to use ssl.</param>
        /// <param name="port">The default port for the policy</param>
        public PowerShellTemplate(String name, Int32 scriptId, SecurityIdentifier owner, Boolean useSsl, Int32 port)
        {
            // Only null is rejected; an empty name and any Id, port or script Id value are
            // accepted here.
            Argument.NotNull(name, "name");
            Argument.NotNull(owner, "owner");

            _accessor = new PowerShellTemplateAccessor
            {
                Name = name,
                ScriptId = scriptId,
                OwnerSid = owner.ToBinaryForm(),
                UseSsl = useSsl,
                Port = port
            };
        }

        /// <summary>
        /// Used only by Bind for rows loaded from the store, with no argument checks.
        /// </summary>
        private PowerShellTemplate(PowerShellTemplateAccessor accessor)
        {
            _accessor = accessor;
        }

        #endregion

        #region IScannerInput Members

        /// <summary>
        /// Gets the unique, Integral identifier of the policy.
        /// </summary>
        public Int32 Id
        {
            get { return _accessor.Id; }
        }

        /// <summary>
        /// Obtains the name of the query template; which corresponds to the friendly policy name through the Sentinel Web UI.
        /// </summary>
        public String Name
        {
            get { return _accessor.Name; }
            set { _accessor.Name = value; }
        }

        #endregion

        #region Properties

        internal PowerShellTemplateAccessor Accessor
        {
            get { return _accessor; }
        }

        /// <summary>
        /// Gets or sets the max number of concurrent runspaces used during code execution.
        /// </summary>
        public Int32 Concurrency
        {
            get { return _accessor.Concurrency; }
            set { _accessor.Concurrency = value; }
        }

        /// <summary>
        /// Gets or sets a value that describes this policy.
        /// </summary>
        public String Description
        {
            get { return _accessor.Description; }
            set { _accessor.Description = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="ScriptExecutionTypes"/> for this policy.
        /// </summary>
        public ScriptExecutionTypes ExecutionType
        {
            // Stored as an integer, so ScriptExecutionTypes values must not be renumbered.
            get { return (ScriptExecutionTypes)_accessor.ExecutionType; }
            set { _accessor.ExecutionType = (Int32)value; }
        }

        /// <summary>
        /// Gets a value indicating if the contents of this entity have been modified since they were last saved.
        /// </summary>
        public Boolean IsDirty
        {
            get { return _accessor.IsDirty(); }
        }

        /// <summary>
        /// The security identifier of the owner of the policy.
        /// </summary>
        public SecurityIdentifier Owner
        {
            // A new SID object is built on every read, and a null stored owner makes this throw,
            // though the setter allows null.
            get { return new SecurityIdentifier(_accessor.OwnerSid, 0); }
            set { _accessor.OwnerSid = (value == null) ? null : value.ToBinaryForm(); }
        }

        /// <summary>
        /// Represents the input parameters to scan with. Format is 'key=value,key=value,...' where key is the parameter variable name and value is it definition.
        /// </summary>
        public String Parameters
        {
            get { return _accessor.Parameters; }
            set { _accessor.Parameters = value; }
        }

        /// <summary>
        /// The target node's port for this template.
        /// </summary>
        public Int32 Port
        {
            get { return _accessor.Port; }
            set { _accessor.Port = value; }
        }

        /// <summary>
        /// The script id that this template will execute.
        /// </summary>
        public Int32 ScriptId
        {
            get { return _accessor.ScriptId; }
            set { _accessor.ScriptId = value; }
        }

        /// <summary>
        /// Indicates whether or not the connection to the targets is done with an secure SSL connection.
        /// </summary>
        public Boolean UseSsl
        {
            get { return _accessor.UseSsl; }
            set { _accessor.UseSsl = value; }
        }
        #endregion

        #region Metadata

        /// <summary>
        /// The maximum length of a user's description for any policy.
        /// </summary>
        public const Int32 MaxDescriptionLength = 400;

        /// <summary>
        /// The maximum length of a policy's name.
        /// </summary>
        public const Int32 MaxNameLength = 100;

        /// <summary>
        /// Gets a summary of this query template.
        /// </summary>
        public override String ToString()
        {
            // Returns null when Name is null, since the setter does not reject null.
            return Name;
        }

        #endregion

        #region Internal

        internal static PowerShellTemplate Bind(PowerShellTemplateAccessor accessor)
        {
            // Returns null for a null accessor so a missing row maps to a null template.
            return (accessor != null) ? new PowerShellTemplate(accessor) : null;
        }

        internal static PowerShellTemplate[] Bind(IList<PowerShellTemplateAccessor> accessors)
        {
            // A null list throws; an empty list yields an empty array.
            return accessors.Select(Bind).ToArray();
        }

        #endregion

        #region Fields

        private readonly PowerShellTemplateAccessor _accessor;

        #endregion
    }
}
