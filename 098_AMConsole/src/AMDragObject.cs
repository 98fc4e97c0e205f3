/*
 * Carries the state of one drag between policy object grids: the dragged items, the grid
 * controller and rule they came from, which list they left, and a flag for removing them from that
 * source. Each member is a plain get/set pair with no checks, so any of them may still be null or
 * default when read.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UIFramework.Controllers;
using System.Windows.Forms;
using ValroTro.Aom.Generic;



namespace AMConsole
{
     /// <summary>
     /// object to hold data when dragging between policy objects
     /// </summary>
    internal class AMDragObject<T> where T : AomObject
    {
        #region Private Members

        private bool _deleteFromSource;
        private List<T> _dragObjects;
        private DraggingFromSourceList _fromSourceList;
        private BaseGridViewController _sourceController;
        private object _sourceRule;

        #endregion
        #region Public Properties
        public bool DeleteFromSource
        {
            get { return _deleteFromSource; }
            set { _deleteFromSource = value; }
        }

        public List<T> DragObjects
        {
            get { return _dragObjects; }
            set { _dragObjects = value; }
        }

        public DraggingFromSourceList FromSourceList
        {
            get { return _fromSourceList; }
            set { _fromSourceList = value; }
        }

        public BaseGridViewController SourceController
        {
            get { return _sourceController; }
            set { _sourceController = value; }
        }

        public object SourceRule
        {
            get { return _sourceRule; }
            set { _sourceRule = value; }
        }

        #endregion


        /// <summary>
        /// Numbers here differ from the same-named enum in AMClipboardObject: UrlRedirection is 9
        /// here but 11 there, and 9 there is URMSystemControls, so a value cast by number between
        /// the two lands on a different list.
        /// </summary>
        public enum DraggingFromSourceList
        {
            AccessibleCollection = 0,
            ProhibitedCollection = 1,
            TrustedVendorsCollection = 2,
            GroupCollection = 3,
            ProcessList = 4,
            URMCollection = 5,
            URMWebInstallations = 6,
            URMSelfElevation = 7,
            URMSystemControls = 8,
            UrlRedirection = 9
        }
    }

}
