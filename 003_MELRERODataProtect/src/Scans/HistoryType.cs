namespace MELRERO.Data.Protect.Scans
{
    public enum HistoryType
    {
        Invalid = 0,

        /// <summary>
        /// Values jump from 0 to 4; 1 to 3 are not defined here.
        /// </summary>
        Necessary = 4,

        NecessaryExplicitlyInstalled = 5,

        NecessaryExplicitlyAndEffectivelyInstalled = 6,
        // The names the web API uses.
        All,
        // The names the console's forms use.
        HideBulletins = 8,
        ShowAllInstalledAndMissingBulletins = 9,
        ShowBulletinsThatAreMissing = 10,
        ShowBulletinsThatAreMissingAndInstalled = 11,
        // The names the business objects use.
        Include = Necessary,
        Exclude = NecessaryExplicitlyInstalled,
        IncludeAllMaster = NecessaryExplicitlyAndEffectivelyInstalled,
        IncludeAllMasterExcludeMicrosoftSecurity = 12,
    }
}
