namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// The dialog a patch deployment shows to the user of the target machine: its title and caption.
    /// </summary>
    public sealed class RemoteDialogConfig
    {
        private string _caption;
        private string _title;

        public RemoteDialogConfig()
        {
        }

        internal RemoteDialogConfig(string title, string caption)
        {
            _title = title;
            _caption = caption;
        }

        public string Caption
        {
            get => _caption;
            set => _caption = value;
        }

        public string Title
        {
            get => _title;
            set => _title = value;
        }
    }
}
