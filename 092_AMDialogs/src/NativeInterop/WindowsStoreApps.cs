/*
 * Enumerates locally installed packaged apps through a native helper library and turns each one
 * into a LogoWindowsStoreApp with a logo bitmap and an optional background colour.
 * GetLocalWindowsStoreApps creates the native helper object, asks it to load the installed
 * packages, then walks them with first and next calls. It copies each app's fields into
 * fixed-capacity StringBuilder buffers and finally disposes the helper. ObtainLogo loads the logo
 * from the path the native side reports and parses the background colour, and PopulateNoLogo
 * supplies an embedded default icon on a white background when no usable logo exists. Apps whose
 * Path is already in the list are skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using AM.ObjectModel;

namespace AM.Dialogs.NativeInterop
{
    /// <summary>
    /// Adds logo and display data to the base store-app record. The Available flags tell callers
    /// whether Logo and BackColour hold real values.
    /// </summary>
    internal class LogoWindowsStoreApp : WindowsStoreAppCustom
    {
        bool addToRule;
        Color backColour;
        bool backColourAvailable;
        Bitmap logo;
        bool logoAvailable;

        public bool AddToRule
        {
            get => addToRule;
            set => addToRule = value;
        }
        public Color BackColour
        {
            get => backColour;
            set => backColour = value;
        }
        public bool BackColourAvailable
        {
            get => backColourAvailable;
            set => backColourAvailable = value;
        }
        public Bitmap Logo
        {
            get => logo;
            set => logo = value;
        }
        public bool LogoAvailable
        {
            get => logoAvailable;
            set => logoAvailable = value;
        }
        public string PublisherDisplayName { get; set; }
    }

    /// <summary>
    /// Wraps the native packaged-app library; the private constructor leaves only the static
    /// members usable.
    /// </summary>
    internal class PackagedAppInterop
    {
        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern IntPtr CreatePackagedAppsClass();

        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern void DisposePackagedAppsClass(IntPtr pPackagedAppsClassObject);

        /// <summary>
        /// The bool is marshalled as a single byte to match a one-byte native boolean; a nonzero
        /// return means the packages were loaded.
        /// </summary>
        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern int CallGetLocallyInstalledPackages(IntPtr pPackagedAppsClassObject,
            [MarshalAs(UnmanagedType.U1)] bool bIncludeBrowsers);

        /// <summary>
        /// CallGetFirstApp and CallGetNextApp return a pointer to the current app's information,
        /// and a zero pointer ends the walk.
        /// </summary>
        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern IntPtr CallGetFirstApp(IntPtr pPackagedAppsClassObject);

        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
        public static extern IntPtr CallGetNextApp(IntPtr pPackagedAppsClassObject);

        /// <summary>
        /// Fills the caller's buffers with one app's fields and writes the app type into the first
        /// byte of appType. A return of zero means success.
        /// </summary>
        [DllImport("AMPackagedApp.DLL", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode,
            ExactSpelling = true)]
        public static extern int UnpackageFields(IntPtr pPackagedAppsInfo, byte[] appType, StringBuilder displayName,
            StringBuilder packageName, StringBuilder publisherID, StringBuilder publisher,
            StringBuilder version, StringBuilder publisherDisplayName, StringBuilder logoPath,
            StringBuilder logoBackground, int bufferSize);

        private PackagedAppInterop()
        {
        }

        /// <summary>
        /// Returns an empty list if the native helper cannot be created or reports that no packages
        /// were loaded.
        /// </summary>
        public static List<LogoWindowsStoreApp> GetLocalWindowsStoreApps(bool includeBrowsers = true)
        {
            var result = new List<LogoWindowsStoreApp>();
            var pPackagedAppsClass = IntPtr.Zero;
            pPackagedAppsClass = CreatePackagedAppsClass();
            if( IntPtr.Zero == pPackagedAppsClass )
            {
                Trace.WriteLine("ERROR: Initial creation of Packaged Apps interop helper failed\n");
                return result;
            }

            // The walk runs only after a successful load, and the helper is disposed whatever this
            // returns.
            if( CallGetLocallyInstalledPackages(pPackagedAppsClass, includeBrowsers) != 0 )
            {
                try
                {
                    var pPackagedAppsInfo = CallGetFirstApp(pPackagedAppsClass);
                    while( pPackagedAppsInfo != IntPtr.Zero )
                    {
                        var displayName = new StringBuilder(null, 1024);
                        var packageName = new StringBuilder(null, 1024);
                        var publisherID = new StringBuilder(null, 1024);
                        var publisher = new StringBuilder(null, 8192);
                        var publisherDisplayName = new StringBuilder(null, 1024);
                        var version = new StringBuilder(null, 1024);
                        var logoPath = new StringBuilder(null, 1024);
                        var logoBackground = new StringBuilder(null, 1024);
                        // One-byte out buffer for the app type, which is later cast to AM.AppType.
                        var appType = new byte[] {0};

                        // The value 1024 is passed as the buffer size for every field.
                        if( UnpackageFields(pPackagedAppsInfo, appType, displayName, packageName, publisherID, publisher,
                                version, publisherDisplayName, logoPath, logoBackground, 1024) == 0 )
                        {
                            var app = new LogoWindowsStoreApp
                            {
                                AppType = (AM.AppType) appType[0],
                                DisplayName = displayName.ToString(),
                                PackageName = packageName.ToString(),
                                PublisherID = publisherID.ToString(),
                                Publisher = publisher.ToString(),
                                PublisherDisplayName = publisherDisplayName.ToString(),
                                PackageVersion = version.ToString()
                            };
                            // Sets Logo, LogoAvailable, BackColour and BackColourAvailable before
                            // the duplicate check, so even a skipped duplicate has its bitmap
                            // loaded.
                            ObtainLogo(app, logoPath, logoBackground);

                            // IsNullOrWhiteSpace already covers the empty case, so for example a
                            // display name of "   " falls back to the package name.
                            if( (string.IsNullOrEmpty(app.DisplayName) || string.IsNullOrWhiteSpace(app.DisplayName)) )
                            {
                                // If their display name is blank then there is a problem with mapping
                                // the data properly, just use the package name.
                                app.DisplayName = app.PackageName;
                            }

                            // Keeps only the first app seen for each Path value; later entries
                            // with the same Path are dropped.
                            if( result.Exists(x => x.Path == app.Path) == false )
                            {
                                result.Add(app);
                            }
                        }
                        else
                        {
                            Trace.WriteLine(
                                "ERROR: Skipped invalid Packaged App due to validation error in UnpackageFields");
                        }

                        pPackagedAppsInfo = CallGetNextApp(pPackagedAppsClass);
                    }
                }
                catch( Exception )
                {
                    Trace.WriteLine("Done");
                }
            }

            // Reached whenever the helper was created, whether the load succeeded or not, so the
            // native object is always released.
            DisposePackagedAppsClass(pPackagedAppsClass);
            pPackagedAppsClass = IntPtr.Zero;

            return result;
        }

        /// <summary>
        /// Loads the embedded 16-pixel Windows apps icon as the logo and sets a white background,
        /// marking both as available.
        /// </summary>
        public static void PopulateNoLogo(LogoWindowsStoreApp app)
        {
            var overlay =
                new Bitmap(Assembly.GetExecutingAssembly()
                    .GetManifestResourceStream("AM.Dialogs.Resources.Active_WindowsApps_16.png"));
            app.Logo = overlay;
            app.LogoAvailable = true;
            app.BackColour = Color.White;
            app.BackColourAvailable = true;
        }

        /// <summary>
        /// Falls back to the default icon when the path is empty, the file does not exist or the
        /// image cannot be loaded. In those cases the white background from PopulateNoLogo stands
        /// and the colour string is never read.
        /// </summary>
        private static void ObtainLogo(LogoWindowsStoreApp app, StringBuilder logoPath, StringBuilder logoBackground)
        {
            if( logoPath.Length == 0 )
            {
                PopulateNoLogo(app);
                return;
            }

            if( System.IO.File.Exists(logoPath.ToString()) == false )
            {
                PopulateNoLogo(app);
                return;
            }

            try
            {
                var bitmap = new Bitmap(logoPath.ToString());
                app.Logo = bitmap;
                app.LogoAvailable = true;
            }
            catch( Exception )
            {
                PopulateNoLogo(app);
                return;
            }

            // The colour is parsed only after a real logo has loaded. Blank text marks the colour
            // as unavailable, and text that ColorTranslator.FromHtml rejects does the same.
            var bgColour = logoBackground.ToString();

            if( string.IsNullOrEmpty(bgColour) || string.IsNullOrWhiteSpace(bgColour) )
            {
                app.BackColourAvailable = false;
                return;
            }

            try
            {
                // Accepts HTML forms such as "#RRGGBB" or a named colour; for example "#FF0000"
                // gives red.
                app.BackColour = ColorTranslator.FromHtml(bgColour);
                app.BackColourAvailable = true;
            }
            catch( Exception )
            {
                app.BackColourAvailable = false;
            }
        }
    }
}
