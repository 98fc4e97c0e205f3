/*
 * Holds a display width and height as strings, with a "WxH" text built once in the constructor and
 * returned by ToString. The int constructor converts its numbers and passes them to the string
 * one. Equality compares only width and height.
 */
using System;
using System.Collections.Generic;

namespace EMWizards.FolderActions.Helpers
{
    public static class EnumerableExtension
    {
        public static void ForEach(this IEnumerable<DisplayResolution> e, Action<DisplayResolution> action)
        {
            foreach (var value in e) action(value);
        }
    }

    public class DisplayResolution : IEquatable<DisplayResolution>
    {
        public DisplayResolution(int width, int height) : this(width.ToString(), height.ToString())
        { }

        public DisplayResolution(string width, string height)
        {
            Width = width;
            Height = height;
            // For width 1920 and height 1080 this gives "1920x1080". Any later assignment to
            // Resolution is what ToString reports.
            Resolution = string.Format(@"{0}x{1}", Width, Height);
        }

        public bool Equals(DisplayResolution other)
        {
            return other.Width.Equals(Width, StringComparison.CurrentCultureIgnoreCase) && other.Height.Equals(Height, StringComparison.CurrentCultureIgnoreCase); 
        }

        public string Height { get; private set; }
        public string Resolution { get; set; }
        public string Width { get; private set; }

        public override string ToString()
        {
            return Resolution;
        }
    }
}
