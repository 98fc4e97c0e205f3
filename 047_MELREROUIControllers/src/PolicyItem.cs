using MELRERO.Core;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.BusinessObjects;

namespace MELRERO.UI.Controllers
{
    /// <summary>
    /// Represents a policy list item in the console.
    /// </summary>
    public sealed class PolicyItem : UniqueObject, IUserEntity
    {
        /// <summary>
        /// Holds the policy the item wraps.
        /// </summary>
        private readonly Policy _policy;

        /// <summary>
        /// Initializes a new instance of the <see cref="PolicyItem"/> class.
        /// </summary>
        /// <param name="policy">The policy.</param>
        internal PolicyItem(Policy policy)
        {
            // A policy is required; Name and Creator read it directly.
            Argument.NotNull(policy, "policy");

            _policy = policy;
        }

        /// <summary>
        /// Gets a policy described by the item.
        /// </summary>
        public Policy Policy
        {
            get { return _policy; }
        }

        /// <summary>
        /// Gets name of the policy.
        /// </summary>
        public string Name
        {
            get { return _policy.Name; }
        }

        /// <summary>
        /// Gets the policy's creator.
        /// </summary>
        public string Creator
        {
            get { return _policy.Creator; }
        }
    }
}
