using System;
using System.Collections.Generic;

namespace AMConsole
{
    public class FileDroppedEventArgs : EventArgs
    {
        private int xPosition;
        private int yPosition;
        private List<string> files = new List<string>();

        /// <summary>
        /// The list passed in is kept as given, not copied, so later changes by the caller show
        /// through Files; a null list gives a null Files.
        /// </summary>
        public FileDroppedEventArgs(List<string> files, int x, int y)
        {
            this.files = files;
            this.xPosition = x;
            this.yPosition  = y;
        }

        public List<string> Files { get { return files; } }
        /// <summary> X-Position of where the files where dropped.  </summary>
        public int XPosition { get { return xPosition; } }
        /// <summary>Y-Position of where the files where dropped.  </summary>
        public int YPosition { get{ return yPosition; } }
    }
}
