namespace MELRERO.UI.Controllers.CalmeRios
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using MELRERO.Core;
    using MELRERO.Data;
    using MELRERO.Data.Protect;
    using MELRERO.Data.Protect.PowerShell;
    using MELRERO.Data.Protect.Scans;

    #endregion

    /// <summary>
    ///     Represents a template for running an IT script.
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public sealed class CalmeRioTemplateDetails : ISummary, IUserCreated, INamedEntity, IScannerInput, IUserEntity, IKeyedType<int>
    {
        #region Constants and Fields

        private readonly PowerShellTemplate _template;

        /// <summary>
        /// This flag decides whether Save adds or updates the template, and it makes Id report 0
        /// until the first save.
        /// </summary>
        private bool _isNew;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CalmeRioTemplateDetails" /> class.
        /// </summary>
        /// <param name="template">
        ///     The template to wrap.
        /// </param>
        public CalmeRioTemplateDetails(PowerShellTemplate template)
        {
            _template = template;
            // A wrapped existing template counts as already stored, so Save on it updates rather
            // than adds.
            _isNew = false;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="CalmeRioTemplateDetails" /> class.
        /// </summary>
        /// <param name="name">
        ///     The name of the template to create.
        /// </param>
        /// <param name="scriptId">
        ///     The identifier of the script the template runs.
        /// </param>
        /// <param name="useSsl">
        ///     Whether SSL is used for communication with the target machine.
        /// </param>
        /// <param name="remotingPort">
        ///     The port to use for remoting against the computer.
        /// </param>

        public CalmeRioTemplateDetails(string name, int scriptId, bool useSsl, int remotingPort)
        {
            // The owner is always the current user's SID, including for copies made with Copy,
            // whatever the owner of the source was.
            _template = new PowerShellTemplate(name, scriptId, EnvironmentExtensions.GetUserSid(), useSsl, remotingPort);
            // A new template stays unsaved until Save adds it.
            _isNew = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets Description
        /// </summary>
        public string Description
        {
            get
            {
                return _template.Description;
            }

            set
            {
                _template.Description = value;
            }
        }

        /// <summary>
        ///     Gets or sets the execution type.
        /// </summary>
        public ScriptExecutionTypes ExecutionType
        {
            get
            {
                return _template.ExecutionType;
            }

            set
            {
                _template.ExecutionType = value;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this script instance is new.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is new; otherwise, <c>false</c>.
        /// </value>
        public bool IsNew
        {
            get
            {
                return _isNew;
            }
        }

        /// <summary>
        ///     Gets or sets the maximum number of concurrent threads.
        /// </summary>
        public int MaximumThreadCount
        {
            get
            {
                // Maps directly to Concurrency on the stored template.
                return _template.Concurrency;
            }

            set
            {
                _template.Concurrency = value;
            }
        }

        /// <summary>
        ///     Gets or sets the owner of the template.
        /// </summary>
        public System.Security.Principal.SecurityIdentifier Owner
        {
            get
            {
                return _template.Owner;
            }

            set
            {
                _template.Owner = value;
            }
        }

        /// <summary>
        ///     Gets or sets Parameters
        /// </summary>
        public string Parameters
        {
            get
            {
                return _template.Parameters;
            }

            set
            {
                _template.Parameters = value;
            }
        }

        /// <summary>
        ///     Gets or sets the remoting port for the template.
        /// </summary>
        public int Port
        {
            get
            {
                return _template.Port;
            }

            set
            {
                _template.Port = value;
            }
        }

        /// <summary>
        ///     The Powershell Script for this template
        /// </summary>
        public int ScriptId
        {
            get
            {
                return _template.ScriptId;
            }

            set
            {
                _template.ScriptId = value;
            }
        }

        /// <summary>
        ///     Determines if the Target Machine will use Https (SSL) for communication or insecure Http
        /// </summary>
        public bool UseSsl
        {
            get
            {
                return _template.UseSsl;
            }

            set
            {
                _template.UseSsl = value;
            }
        }

        #endregion

        #region Implemented Interfaces

        #region ISummary

        /// <summary>
        ///     Gets the identifier.
        /// </summary>
        /// <value>
        ///     The identifier.
        /// </value>
        public int Id
        {
            get
            {
                // A new instance reports 0 even if the template already has its own Id, so Delete
                // on an unsaved copy passes 0 to Remove.
                if (_isNew)
                {
                    return 0;
                }

                return _template.Id;
            }
        }

        /// <summary>
        ///     Gets the summary type.
        /// </summary>
        /// <value>
        ///     The summary type.
        /// </value>
        public SummaryType SummaryType
        {
            get
            {
                return SummaryType.PowerShellTemplate;
            }
        }

        #endregion

        #region IUserCreated

        /// <summary>
        ///     The creator of the entity.
        /// </summary>
        public string Creator
        {
            get
            {
                // This throws if Owner is null; the constructors assign an owner from GetUserSid,
                // but a wrapped template keeps whatever owner it was stored with.
                return _template.Owner.Value;
            }
        }

        #endregion

        #region INamedEntity

        /// <summary>
        ///     Gets or sets Name
        /// </summary>
        public string Name
        {
            get
            {
                return _template.Name;
            }

            set
            {
                _template.Name = value;
            }
        }

        #endregion

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///     Creates a copy of this instance.
        /// </summary>
        /// <param name="newName">
        ///     The name of the new copy.
        /// </param>
        /// <returns>
        ///     The newly copied template instance.
        /// </returns>
        public CalmeRioTemplateDetails Copy(string newName)
        {
            // Owner is not copied, so the copy belongs to the current user; it is also new, so
            // Save adds it as a separate template.
            return new CalmeRioTemplateDetails(newName, ScriptId, UseSsl, Port)
                       {
                           MaximumThreadCount = MaximumThreadCount, 
                           Description = Description, 
                           ExecutionType = ExecutionType, 
                           Parameters = Parameters, 
                       };
        }

        /// <summary>
        ///     Deletes this instance.
        /// </summary>
        public void Delete()
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            // Deleting uses Id, so an instance that was never saved asks to remove Id 0.
            repo.Remove(Id);
        }

        /// <summary>
        ///     Renames this instance.
        /// </summary>
        /// <param name="newName">
        ///     The new name.
        /// </param>
        public void Rename(string newName)
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            // The rename goes straight through the repository and does not check whether the
            // template is new; it does not need Save.
            repo.Rename(_template, newName);
        }

        /// <summary>
        ///     Saves this instance.
        /// </summary>
        public void Save()
        {
            var repo = RepositoryFactory.Current.CreateInstance<IPowerShellTemplateRepository>();
            if (_isNew)
            {
                repo.Add(_template);
                // The flag is cleared only after Add succeeds, so a failed Add leaves the instance
                // new and a retry adds it again.
                _isNew = false;
            }
            else
            {
                repo.Update(_template);
            }
        }

        /// <summary>
        ///     Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        ///     A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }

        #endregion

        /// <summary>
        ///     Converts a list of <see cref="PowerShellTemplate" /> to an array of the UI model type.
        /// </summary>
        /// <param name="powerShellTemplates">
        ///     The list to convert.
        /// </param>
        /// <returns>
        ///     The UI model array.
        /// </returns>
        internal static CalmeRioTemplateDetails[] Bind(IEnumerable<PowerShellTemplate> powerShellTemplates)
        {
            // Every bound item counts as already stored, so Save on it updates. A null sequence
            // throws, because Select is called on it.
            return powerShellTemplates.Select(template => new CalmeRioTemplateDetails(template)).ToArray();
        }

        /// <summary>
        ///     Converts a <see cref="PowerShellTemplate" /> to the UI model type.
        /// </summary>
        /// <param name="powerShellTemplate">
        ///     The template to convert.
        /// </param>
        /// <returns>
        ///     The UI model instance, or <c>null</c> if no template was given.
        /// </returns>
        internal static CalmeRioTemplateDetails Bind(PowerShellTemplate powerShellTemplate)
        {
            if (powerShellTemplate != null)
            {
                return new CalmeRioTemplateDetails(powerShellTemplate);
            }

            return null;
        }

        #region IScannerInput Members

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        /// <value>The unique id.</value>
        public int UniqueId
        {
            get
            {
                // UniqueId mirrors Id, so it is also 0 until the template is saved.
                return Id;
            }
        }

        #endregion
    }
}
