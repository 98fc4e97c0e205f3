/*
 * A simple command that also carries a description and an image; when ContextCommandSet builds a
 * new item for it, ItemImage replaces the node's own glyph.
 */
using System;
using System.Drawing;

namespace UIFramework.Ribbons.Command
{
    public class GalleryCommand : SimpleCommand
    {
        private readonly Image m_Image;
        private readonly string m_Description = string.Empty;

        public GalleryCommand(
            string commandName,
            string caption,
            string description,
            Image image,
            EventHandler<CommandExecuteEventArgs> handler,
            bool enabled,
            object tag) : base(commandName, caption, handler, enabled, tag)
        {
            // Replaces the empty default, so a null argument leaves Description null.
            m_Description = description;
            m_Image = image;
        }

        public string Description => m_Description;

        public Image ItemImage => m_Image;
    }
}
