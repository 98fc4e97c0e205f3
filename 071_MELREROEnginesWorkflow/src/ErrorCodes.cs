namespace MELRERO.Engines.Workflow
{
    /// <summary>
    /// Error codes the workflow reports when an error carries no code of its own.
    /// </summary>
    internal static class ErrorCodes
    {
        /// <summary>E_FAIL, the Windows "Unspecified error".</summary>
        internal const int UnspecifiedErrorCode = unchecked((int)0x80004005);
    }
}
