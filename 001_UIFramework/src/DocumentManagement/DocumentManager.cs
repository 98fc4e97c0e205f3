/*
 * Tracks the active document's name, origin, originating machine and read-only, modified and
 * ignored flags, and builds a display title from them. Property setters raise PropertyChanged
 * under their own name. The SetDocument overloads write the fields directly, reset the modified
 * and ignored flags and raise a single change for ActiveDocumentDisplayName.
 */
using System.ComponentModel;
using System.IO;
using System.Text;

namespace UIFramework.DocumentManagement
{
    public class DocumentManager : INotifyPropertyChanged
    {
        const string readOnlySuffix = " (Read-Only)";
        private string _activeDocument;
        private DocumentOrigin _activeDocumentOrigin;
        private bool _documentModified;
        private bool _haveIgnored;
        /// <summary>
        /// Left unchanged by the SetDocument overloads that take no machine argument.
        /// </summary>
        private string _originatingMachine;
        private bool _readOnly;

        public DocumentManager()
        {
            _readOnly = false;
            _documentModified = false;
            _activeDocument = string.Empty;
            _activeDocumentOrigin = DocumentOrigin.None;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public string ActiveDocumentDisplayName
        {
            get
            {
                // Built as name, then the read-only suffix, then an asterisk when modified. A
                // file-origin document at C:\docs\report.txt that is read-only and modified gives
                // "report.txt (Read-Only)*"; a memory document that is only modified gives
                // "Untitled*".
                StringBuilder newTitle = new StringBuilder();
                // Origin values outside these cases add no name, so the title can be just "*" or
                // empty.
                switch (_activeDocumentOrigin)
                {
                    case DocumentOrigin.None:
                    case DocumentOrigin.Memory:
                        newTitle.Append("Untitled");
                        if (ReadOnly)
                        {
                            newTitle.Append(readOnlySuffix);
                        }
                        break;
                    case DocumentOrigin.File:
                        // Path.GetFileName drops the directory part, so an empty stored name
                        // leaves only the suffixes.
                        newTitle.Append(Path.GetFileName(_activeDocument));
                        if (ReadOnly)
                        {
                            newTitle.Append(readOnlySuffix);
                        }
                        break;
                }
                // add the modified indicator
                if (Modified)
                {
                    newTitle.Append("*");
                }
                return newTitle.ToString();
            }
            // Stores the given text as the document name itself; reading the property back applies
            // the origin, read-only and modified decoration again.
            set
            {
                _activeDocument = value;
                NotifyChange("ActiveDocumentDisplayName");
            }
        }
        public string ActiveDocumentName
        {
            get { return _activeDocument; }
            set
            {
                _activeDocument = value;
                NotifyChange("ActiveDocumentName");
            }
        }
        public DocumentOrigin ActiveDocumentOrigin
        {
            get { return _activeDocumentOrigin; }
            set
            {
                _activeDocumentOrigin = value;
                NotifyChange("ActiveDocumentOrigin");
            }
        }
        /// <summary>
        /// A plain flag with no change notification; every SetDocument overload clears it.
        /// </summary>
        public bool HaveIgnored
        {
            get { return _haveIgnored; }
            set { _haveIgnored = value; }
        }
        public bool Modified
        {
            get { return _documentModified; }
            set
            {
                _documentModified = value;
                NotifyChange("Modified");
            }
        }
        public string OriginatingMachine
        {
            get { return _originatingMachine; }
            set
            {
                _originatingMachine = value;
                NotifyChange("OriginatingMachine");
            }
        }
        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                NotifyChange("ReadOnly");
            }
        }
        /// <summary>
        /// Writes the fields directly rather than through the setters, so only
        /// ActiveDocumentDisplayName is notified, not Modified, ReadOnly or ActiveDocumentName;
        /// read-only is reset and the machine is kept.
        /// </summary>
        public void SetDocument(string file, DocumentOrigin origin)
        {
            _activeDocument = file;
            _activeDocumentOrigin = origin;
            _documentModified = false;
            _readOnly = false;
            _haveIgnored = false;
            NotifyChange("ActiveDocumentDisplayName");
        }
        public void SetDocument(string file, DocumentOrigin origin, bool readOnly)
        {
            _activeDocument = file;
            _activeDocumentOrigin = origin;
            _documentModified = false;
            _readOnly = readOnly;
            _haveIgnored = false;
            NotifyChange("ActiveDocumentDisplayName");
        }
        /// <summary>
        /// Also records the machine, and clears read-only.
        /// </summary>
        public void SetDocument(string file, string machine, DocumentOrigin origin)
        {
            _activeDocument = file;
            _activeDocumentOrigin = origin;
            _documentModified = false;
            _originatingMachine = machine;
            _readOnly = false;
            _haveIgnored = false;
            NotifyChange("ActiveDocumentDisplayName");
        }
        public void SetDocument(string file, string machine, DocumentOrigin origin, bool readOnly)
        {
            _activeDocument = file;
            _activeDocumentOrigin = origin;
            _originatingMachine = machine;
            _documentModified = false;
            _readOnly = readOnly;
            _haveIgnored = false;
            NotifyChange("ActiveDocumentDisplayName");
        }
        /// <summary>
        /// Does nothing when no listener is attached.
        /// </summary>
        private void NotifyChange(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
