/*
 * Request data contract listing recipients by integer id, with a subject, an attachment file path
 * and a flag named for deleting the attachment after the email is sent. The path is plain text
 * that this class never checks against the file system, and every member can be null or default.
 */
namespace MELRERO.Services.Interfaces.Console.Messaging
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "SendMessageRequest", Namespace = "http://schemas.vendor.example/Services/Protect/Messaging")]
    public sealed class SendMessageRequest
    {
        private string _attachmentPath;
        /// <summary>
        /// Defaults to false, so the flag is off unless a sender sets it explicitly.
        /// </summary>
        private bool _deleteAttachmentAfterEmailSent;
        /// <summary>
        /// Stored and returned by reference, so changes to the caller's array show up here.
        /// </summary>
        private int[] _recipientIds;
        private string _subject;

        [DataMember]
        public string AttachmentPath
        {
            get
            {
                return _attachmentPath;
            }
            set
            {
                _attachmentPath = value;
            }
        }

        [DataMember]
        public bool DeleteAttachmentAfterEmailSent
        {
            get
            {
                return _deleteAttachmentAfterEmailSent;
            }
            set
            {
                _deleteAttachmentAfterEmailSent = value;
            }
        }

        [DataMember]
        public int[] RecipientIds
        {
            get
            {
                return _recipientIds;
            }
            set
            {
                _recipientIds = value;
            }
        }

        [DataMember]
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }
    }
}
