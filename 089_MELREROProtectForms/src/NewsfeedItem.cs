/*
 * Immutable holder for one news feed entry: title, description, link and timestamp are stored as
 * given, without null checks, and only Timestamp is public while the rest are internal to this
 * assembly.
 */
using System;

namespace MELRERO.Protect.Forms
{
    public sealed class NewsfeedItem
    {
        private readonly string _description;
        private readonly DateTime _timestamp;
        private readonly string _title;
        private readonly Uri _titleLink;

        public NewsfeedItem(string title, string description, Uri link, DateTime timestamp)
        {
            _title = title;
            _description = description;
            // The link argument is kept as the title's link and read back through TitleLink.
            _titleLink = link;
            _timestamp = timestamp;
        }

        internal string Description
        {
            get { return _description; }
        }

        public DateTime Timestamp
        {
            get { return _timestamp; }
        }

        internal string Title
        {
            get { return _title; }
        }

        internal Uri TitleLink
        {
            get { return _titleLink; }
        }
    }
}
