namespace MELRERO.Protect.Forms
{
    /// <summary>
    /// The confirmation <see cref="IConsoleStateInteraction.PromptForConfirmation"/> asks for.
    /// </summary>
    public enum StateRecoveryPromptType
    {
        None,
        ActivateAgain,
        ConfirmLaunchDatabaseConfiguration,
        CoreFilesProblem,
        PromptOnBadLicense,
        PromptUserRecertification
    }
}
