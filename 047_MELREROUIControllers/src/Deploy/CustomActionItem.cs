using MELRERO.Core;
using MELRERO.Data.Protect.Deployments;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Deploy
{
    /// <summary>
    /// Container for a custom action.
    /// </summary>
    public sealed class CustomActionItem : IKeyedType<int>
    {
        /// <summary>
        /// The internal action
        /// </summary>
        private CustomDeploymentAction _action;

        /// <summary>
        /// The action type
        /// </summary>
        private string _actionType;

        /// <summary>
        /// The internal command
        /// </summary>
        private string _command;

        /// <summary>
        /// The custom action
        /// </summary>
        private CustomAction _data;

        /// <summary>
        /// The internal file name
        /// </summary>
        private string _fileName;

        /// <summary>
        /// The internal file type
        /// </summary>
        private CustomActionFileType _fileType;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomActionItem"/> class.
        /// </summary>
        public CustomActionItem()
        {
            // The default constructor starts as a pre-install action that applies to all file
            // types.
            _action = CustomDeploymentAction.PreInstall;
            _fileType = CustomActionFileType.All;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomActionItem"/> class.
        /// </summary>
        /// <param name="action">The action type.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="command">The command.</param>
        public CustomActionItem(CustomDeploymentAction action, CustomActionFileType fileType, string fileName,
            string command)
        {
            _action = action;
            _fileType = fileType;
            _fileName = fileName;
            _command = command;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomActionItem" /> class.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <exception cref="System.ArgumentNullException">source</exception>
        public CustomActionItem(CustomActionItem source)
        {
            Argument.NotNull(source, "source");

            _action = source._action;
            _command = source._command;
            _fileName = source._fileName;
            _fileType = source._fileType;
            // The copy shares the source's values but not its Data, so UniqueId on the copy throws
            // until Data is set.
            _actionType = source._actionType;
        }

        /// <summary>
        /// Gets or sets the type of the action.
        /// </summary>
        /// <value>The type of the action.</value>
        public string ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Gets or sets the custom action.
        /// </summary>
        /// <value>The custom action.</value>
        public CustomDeploymentAction CustomAction
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets or sets the custom action being presented.
        /// </summary>
        /// <value>The data.</value>
        public CustomAction Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Gets or sets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Gets or sets the type of the file.
        /// </summary>
        /// <value>The type of the file.</value>
        public CustomActionFileType FileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        /// <summary>
        /// Gets the item to deploy.
        /// </summary>
        /// <value>The item to deploy.</value>
        public string WhenInstalling
        {
            // An empty or null file name means the action runs for every install and shows the
            // localized "Always".
            get { return string.IsNullOrEmpty(_fileName) ? Resources.Always : _fileName; }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns null when no file name is set.
            return _fileName;
        }

        #region IKeyedType<box>

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <value>The unique identifier.</value>
        public int UniqueId
        {
            // Throws when Data has not been assigned.
            get { return _data.Id; }
        }

        #endregion IKeyedType<box>
    }
}
