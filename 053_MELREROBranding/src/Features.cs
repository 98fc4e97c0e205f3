/*
 * Exposes fixed on/off feature switches as static read-only booleans, all set to true.
 */
namespace MELRERO.Branding
{
    public static class Features
    {
        /// <summary>
        /// Static readonly rather than const, so each value is read when the program runs and is
        /// not copied into code that uses it.
        /// </summary>
        public static readonly bool AllowManualActivation = true;
        public static readonly bool ApplicationControl = true;
        public static readonly bool CloudSync = true;
        public static readonly bool HypervisorPatching = true;
        public static readonly bool CalmeRios = true;
        public static readonly bool Newsfeed = true;
        public static readonly bool Rdp = true;
        public static readonly bool ShowGuidanceComment = true;
        public static readonly bool SubmitFeatureRequests = true;
        public static readonly bool ViewTutorials = true;
    }
}
