/*
 * Base of the agent policy task models, holding a read-only id and links plus an editable name,
 * and implementing IValidatableObject so Validate can be called by the validation framework.
 * Derived tasks extend Validate by starting from the list built here. ToModel dispatches a stored
 * task by its TaskType to WindowsPatchTask or LinuxPatchTask, and each of those builds its self
 * link through BuildLinks. The collection overload first drops task types that neither class
 * handles, so on that path the switch only sees supported types.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.Core;
using MELRERO.Data.Protect.Policies;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;

namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
    public abstract class PolicyTask : IValidatableObject
    {
        #region Fields

        /// <summary>
        /// Set only by constructors; Guid.Empty for models built through the parameterless
        /// constructor.
        /// </summary>
        private readonly Guid _id;
        private readonly Links _links;
        private string _name;

        protected PolicyTask()
        {
            _id = Guid.Empty;
        }

        /// <summary>
        /// Both arguments must be non-null; the name copied here can later be replaced through the
        /// Name setter.
        /// </summary>
        protected PolicyTask(MELRERO.Data.Protect.Policies.PolicyTask dataPolicyTask, Links links)
        {
            MELRERO.Core.Argument.NotNull<MELRERO.Data.Protect.Policies.PolicyTask>(dataPolicyTask, "dataPolicyTask");
            MELRERO.Core.Argument.NotNull<Links>(links, "links");
            _id = dataPolicyTask.Id;
            _name = dataPolicyTask.Name;
            _links = links;
        }

        #endregion Fields
        #region Public Properties

        public Guid Id
        {
            get { return _id; }
        }

        public Links Links
        {
            get { return _links; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public abstract PolicyTaskType PolicyTaskType { get; }

        #endregion Public Properties
        #region Public Methods

        public virtual IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> errors = new List<ValidationResult>();

            ValidationResult result = Validator.ValidateName(Name, "Name");
            if (result != null)
            {
                errors.Add(result);
            }

            // Length is measured after trimming, so surrounding blanks don't count: a
            // 258-character name with one space at each end passes. A null name gives a null
            // length, and the lifted comparison with 256 is false, so no error is added here.
            var trimmedName = _name?.Trim();
            if (trimmedName?.Length > 256)
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Resources.MaximumVarLengthViolation_3, "Name", trimmedName, 256)));
            }

            return errors;
        }

        #endregion Public Methods
        #region Protected Methods

        /// <summary>
        /// Produces a single self entry from the v1.0_Policy_Task route, filling id with the policy
        /// id and taskId with the task id; controller must not be null.
        /// </summary>
        protected static Links BuildLinks(Guid policyId, Guid taskId, ApiController controller)
        {
            Argument.NotNull(controller, "controller");

            var value = controller.Url.Link("v1.0_Policy_Task", new { id = policyId, taskId });
            var link = new Link(value);
            return new Links {
                { "self", link }
            };
        }

        #endregion Protected Methods
        #region Internal Methods

        internal static PolicyTask ToModel(Guid policyId, MELRERO.Data.Protect.Policies.PolicyTask policyTask, ApiController controller)
        {
            // Only the two patch types map; any other TaskType throws ArgumentOutOfRangeException
            // carrying the value. The casts rely on the stored object's class matching its
            // TaskType.
            switch (policyTask.TaskType)
            {
                case MELRERO.Data.Protect.Policies.PolicyTaskType.WindowsPatch:
                    return WindowsPatchTask.ToModel(policyId, (MELRERO.Data.Protect.Policies.PatchTask)policyTask, controller);

                case MELRERO.Data.Protect.Policies.PolicyTaskType.LinuxPatch:
                    return LinuxPatchTask.ToModel(policyId, (MELRERO.Data.Protect.Policies.LinuxPatchTask)policyTask, controller);

                default:
                    throw new ArgumentOutOfRangeException(nameof(policyTask), policyTask.TaskType, string.Empty);
            }
        }

        /// <summary>
        /// An empty input yields an empty result at once; otherwise unsupported task types are
        /// skipped without error, so three tasks of which one has another type give a result of
        /// two.
        /// </summary>
        internal static Results<PolicyTask> ToModel(Guid policyId, IReadOnlyCollection<MELRERO.Data.Protect.Policies.PolicyTask> policyTasks, ApiController controller)
        {
            return policyTasks.Count == 0
                ? Results.Create(Array.Empty<PolicyTask>()) 
                : Results.Create(
                    policyTasks.Where(IsTaskTypeSupported)
                        .Select(task => ToModel(policyId, task, controller))
                        .ToArray());
        }

        /// <summary>
        /// Must list the same types as the switch in ToModel; a type handled there but missing here
        /// would be dropped from collections.
        /// </summary>
        static bool IsTaskTypeSupported(MELRERO.Data.Protect.Policies.PolicyTask task)
        {
            return task.TaskType == MELRERO.Data.Protect.Policies.PolicyTaskType.LinuxPatch || task.TaskType == MELRERO.Data.Protect.Policies.PolicyTaskType.WindowsPatch;
        }

        #endregion Internal Methods
    }
}
