namespace MELRERO.Data.Protect.Virtual
{
    public enum VirtualManagementServerType
    {
        //ATTENTION: Don't change any value, because it is persisted in database

        Unknown = 0,

        /// <summary>
        /// Persisted in the database, so values must not change.
        /// </summary>
        VCenter = 1,

        Esx = 2,
        Hypervisor,
        Qumulo,
        // The names the web API uses.
        VirtualCenter = VCenter,
        // The names the console's forms use.
        VCenterServer = 5,
    }
}
