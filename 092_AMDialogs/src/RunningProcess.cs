namespace AM.Dialogs
{
    /// <summary>
    /// A class represents a running process.
    /// </summary>
    public sealed class RunningProcess
    {
        #region Private Fields

        /// <summary>
        /// The text fields start empty rather than null; User has no default and starts null.
        /// </summary>
        private string description = string.Empty;
        private string fileName = string.Empty;
        private string fullPath = string.Empty;
        private int processId = 0;
        private string user;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// The running process description.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// The running process file name, this is similar to FullPath
        /// but containing file name only.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// The running process full path, example c:\dir1\dir2\app.exe.
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }

        /// <summary>
        /// The running process id.
        /// </summary>
        public int ProcessId
        {
            get { return processId; }
            set { processId = value; }
        }

        /// <summary>
        /// The running process owner.
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        #endregion Public Properties
    }
}
