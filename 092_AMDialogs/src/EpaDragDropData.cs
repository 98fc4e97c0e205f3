/*
 * Groups certificates and parent and child file requests in three lists created with the object;
 * the properties have no setters, so callers add to the lists in place and never get null.
 */
using System.Collections.Generic;

namespace AM.Dialogs
{
    public class EpaDragDropData
    {
        private List<EPACertificate> certificates = new List<EPACertificate>();
        private List<EPAFileRequest> childFiles = new List<EPAFileRequest>();
        private List<EPAFileRequest> parentFiles = new List<EPAFileRequest>();

        public List<EPACertificate> Certificates
        {
            get { return certificates; }
        }

        public List<EPAFileRequest> ChildFiles
        {
            get { return childFiles; }
        }

        public List<EPAFileRequest> ParentFiles
        {
            get { return parentFiles; }
        }
    }
}
