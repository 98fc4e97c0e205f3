namespace PlugInActions.Dialogs.Controllers
{
    /// <summary>
    /// One file type listed by the file extension dialog.
    /// </summary>
    public class FileExtInfo
    {
    }
}
