/*
 * Lists the distinct screen sizes, smallest width first, by asking user32 for every display mode
 * of the current display device and keeping only width and height. When the native call is
 * unavailable or returns no modes, the bounds of each attached screen are used instead. Sizes with
 * a zero or negative side are dropped, duplicates are removed, and the rest are wrapped as
 * DisplayResolution values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EMWizards.FolderActions.Helpers
{
    /// <summary>
    /// The screen resolutions this computer's display adapters offer, each once, from the
    /// smallest up. Where the display settings cannot be enumerated (not Windows), the
    /// resolutions of the attached screens are given.
    /// </summary>
    public class DisplaySettingsHelper
    {
        /// <summary>
        /// Sequential Unicode layout matching the Windows DEVMODE structure. The native call writes
        /// into it by position, so field order and sizes must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public int dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        public IEnumerable<DisplayResolution> EnumDisplaySettings()
        {
            var sizes = new List<Tuple<int, int>>();

            try
            {
                var mode = new DEVMODE();
                // The native call reads dmSize to learn which structure size it was given, so it
                // must be set before the first call.
                mode.dmSize = (short)Marshal.SizeOf(typeof(DEVMODE));
                // Mode numbers run from 0 until the call returns false; a null device name means
                // the current display device.
                for (int i = 0; EnumDisplaySettings(null, i, ref mode); i++)
                {
                    // Modes that differ only in colour depth or refresh rate give the same size
                    // pair, for example 1024x768 at 60 Hz and at 75 Hz.
                    sizes.Add(Tuple.Create(mode.dmPelsWidth, mode.dmPelsHeight));
                }
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                // No Windows display settings here.
            }

            if (sizes.Count == 0)
            {
                foreach (Screen screen in Screen.AllScreens)
                {
                    sizes.Add(Tuple.Create(screen.Bounds.Width, screen.Bounds.Height));
                }
            }

            // Tuples compare by value, so Distinct collapses such pairs; for example
            // (1024,768),(800,600),(1024,768) becomes (800,600),(1024,768).
            return sizes
                .Where(size => size.Item1 > 0 && size.Item2 > 0)
                .Distinct()
                .OrderBy(size => size.Item1)
                .ThenBy(size => size.Item2)
                .Select(size => new DisplayResolution(size.Item1, size.Item2))
                .ToList();
        }
    }
}
