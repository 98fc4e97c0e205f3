namespace MELRERO.Protect.Forms.Deploy
{
    /// <summary>
    /// The tab the deployment template editor opens at; the value is the tab's index.
    /// </summary>
    internal enum DeploymentTemplateTabs
    {
        General = 0
    }
}
