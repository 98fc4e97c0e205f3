/*
 * A message carrying display text, a caption, an image and an arbitrary state object, all fixed at
 * construction; only Pin can change afterwards.
 */
using System;
using System.ComponentModel;
using MELRERO.Core.Messaging;
using PlatformArgument = MELRERO.Core.Argument;
using Properties = MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers
{
    public sealed class Notification : Message
    {
        private readonly string _caption;
        /// <summary>
        /// Image and state are stored as object and never inspected here; their meaning is up to
        /// the sender and whatever shows the notification.
        /// </summary>
        private readonly object _image;
        private readonly string _message;
        private readonly object _state;
        private bool _pin;

        public Notification([Localizable(true)] string message, [Localizable(true)] string caption, object image, object state)
        {
            _message = message;
            _caption = caption;
            _image = image;
            _state = state;
        }

        /// <summary>
        /// Leaves State null.
        /// </summary>
        public Notification([Localizable(true)] String message, [Localizable(true)] String caption, Object image)
            : this(message, caption, image, null) { }

        public string Caption
        {
            get { return _caption; }
        }

        public Object Image
        {
            get { return _image; }
        }

        public String Message
        {
            get { return _message; }
        }

        /// <summary>
        /// The only settable member; it defaults to false.
        /// </summary>
        public Boolean Pin
        {
            get { return _pin; }
            set { _pin = value; }
        }

        public object State
        {
            get { return _state; }
        }
    }
}
