namespace TELVANO.TextTemplating
{
    /// <summary>
    /// Constants needed to run the Generator
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The name of the directive processor the host resolves for the branding templates
        /// </summary>
        public static string DirectiveProcessorName = "AomHelpersBrandingDirectiveProcessor";
    }
}
