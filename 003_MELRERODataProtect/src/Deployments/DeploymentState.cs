using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// Summarises a whole deployment across its jobs, separate from per-job DeploymentResult.
    /// </summary>
    [SuppressMessage("ReSharper", "CommentTypo")]
    [SuppressMessage("ReSharper", "CommentTypo")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    public enum DeploymentState
    {
        /// <summary>
        /// This code indicates an invalid state of the deployment status (server side error).
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// This code indicates that there are some deployment jobs still in progress. Nothing sets this value today.
        /// </summary>
        InProgress = 0,

        /// <summary>
        /// This code indicates that all aspects of the deployment have completed (success or failure).
        /// </summary>
        Complete = 1,

        /// <summary>
        /// This code indicates that all deployment jobs have failed. Nothing sets this value today.
        /// </summary>
        Failed = 2,

        /// <summary>
        /// This code indicates that some of the deployment jobs have completed with mixed deployment results. Nothing sets this value today.
        /// </summary>
        Mixed = 3,
        // The names the web API uses.
        NotStarted,
        // The names the web API uses.
        WaitOn_Manual = 5,
        // The names the console's forms use.
        Aborted = 6,
        NotFinished = 7,
        NotSelected = 8,
        Pending = 9,
        Schedule = 10,
        Success = 11,
        Unknown = 12,
        // The name the business objects use.
        Completed = Complete,
    }
}
