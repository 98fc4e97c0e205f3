/*
 * Provides named vector icons as static properties and turns them into raster images for screen or
 * print. Each property is expression-bodied with no backing field, so every read takes a stream
 * from the Svgs resource class and parses it again with SvgImage.FromStream. A few properties
 * reuse another property or another resource under a different name. The extension methods at the
 * end wrap an SvgImage in an SvgBitmap and render it at a requested size, either with the default
 * look-and-feel palette or with no palette provider. A null image is swapped for the Blank icon
 * before rendering.
 */
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using MELRERO.UI.BrandingResources;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// The class is static so the conversion methods below can be extension methods on SvgImage. It
    /// holds no fields, so any property can be read at any time without setup.
    /// </summary>
    public static class SvgImages
    {
        /// <summary>
        /// Because the getter parses the resource on each read, two reads yield two separately
        /// parsed images. Code that needs one shared instance, or reads a property in a loop,
        /// should keep the result itself.
        /// </summary>
        public static SvgImage ApplicationLogo => SvgImage.FromStream(Svgs.ApplicationLogo);
        public static SvgImage ProductBanner => SvgImage.FromStream(Svgs.ProductBanner);
        /// <summary>
        /// VirtualMachine below returns this property, so changing this resource reference changes
        /// both icons.
        /// </summary>
        public static SvgImage OnlineHosted => SvgImage.FromStream(Svgs.OnlineHosted);

        #region Nav Bar
        public static SvgImage Search => SvgImage.FromStream(Svgs.Search);
        /// <summary>
        /// This is an alias that calls the OnlineHosted getter, so it still parses a fresh copy on
        /// every read and has no resource of its own.
        /// </summary>
        public static SvgImage VirtualMachine => OnlineHosted;
        public static SvgImage VCenter => SvgImage.FromStream(Svgs.VCenter);
        public static SvgImage Api => SvgImage.FromStream(Svgs.Api);
        public static SvgImage Export => SvgImage.FromStream(Svgs.Export);
        public static SvgImage Rdp => SvgImage.FromStream(Svgs.Rdp);
        public static SvgImage NetworkSquares => SvgImage.FromStream(Svgs.NetworkSquares);
        public static SvgImage Hardware => SvgImage.FromStream(Svgs.Hardware);
        public static SvgImage WrenchAndScrewdriver => SvgImage.FromStream(Svgs.WrenchAndScrewdriver);
        public static SvgImage Machine => SvgImage.FromStream(Svgs.Machine);
        /// <summary>
        /// VMTemplate draws the Copy resource rather than one named after itself. To give templates
        /// their own icon, change the stream here.
        /// </summary>
        public static SvgImage VMTemplate => SvgImage.FromStream(Svgs.Copy);
        public static SvgImage AgentDefault => SvgImage.FromStream(Svgs.AgentDefault);
        public static SvgImage Help => SvgImage.FromStream(Svgs.Help);
        public static SvgImage Info => SvgImage.FromStream(Svgs.Info);
        public static SvgImage InfoWhite => SvgImage.FromStream(Svgs.InfoWhite);
        public static SvgImage ProductLevel => SvgImage.FromStream(Svgs.ProductLevel);
        public static SvgImage Save => SvgImage.FromStream(Svgs.Save);
        public static SvgImage PowerShell => SvgImage.FromStream(Svgs.PowerShell);
        public static SvgImage Splash => SvgImage.FromStream(Svgs.Splash);
        public static SvgImage Splash2 => SvgImage.FromStream(Svgs.Splash2);
        public static SvgImage Tux => SvgImage.FromStream(Svgs.Tux);
        public static SvgImage Refresh => SvgImage.FromStream(Svgs.Refresh);
        public static SvgImage Play => SvgImage.FromStream(Svgs.Play);
        public static SvgImage Stop => SvgImage.FromStream(Svgs.Stop);
        public static SvgImage Test => SvgImage.FromStream(Svgs.Test);
        #endregion

        #region Top Nav Bar
        /// <summary>
        /// Both converters fall back to this property when handed a null image. Renaming or
        /// removing it breaks ConvertToImage and ConvertToPrintImage.
        /// </summary>
        public static SvgImage Blank => SvgImage.FromStream(Svgs.Blank);
        public static SvgImage Gear => SvgImage.FromStream(Svgs.Gear);
        public static SvgImage Plus => SvgImage.FromStream(Svgs.Plus);
        public static SvgImage PlusSquare => SvgImage.FromStream(Svgs.PlusSquare);
        public static SvgImage MinusSquare => SvgImage.FromStream(Svgs.MinusSquare);
        public static SvgImage Link => SvgImage.FromStream(Svgs.Link);
        public static SvgImage Document => SvgImage.FromStream(Svgs.Document);
        public static SvgImage Edit => SvgImage.FromStream(Svgs.Edit);
        public static SvgImage Delete => SvgImage.FromStream(Svgs.Delete);
        public static SvgImage Mac => SvgImage.FromStream(Svgs.Mac);
        public static SvgImage HistoryLinux => SvgImage.FromStream(Svgs.HistoryLinux);
        public static SvgImage HistoryWindows => SvgImage.FromStream(Svgs.HistoryWindows);
        public static SvgImage MachineFile => SvgImage.FromStream(Svgs.MachineFile);
        public static SvgImage ApplicationControl => SvgImage.FromStream(Svgs.ApplicationControl);
        public static SvgImage ApplicationControlEventsViewer => SvgImage.FromStream(Svgs.ApplicationControlEventsViewer);
        public static SvgImage ApplicationControlComparisonOne => SvgImage.FromStream(Svgs.ApplicationControlComparisonOne);
        public static SvgImage ApplicationControlComparisonTwo => SvgImage.FromStream(Svgs.ApplicationControlComparisonTwo);
        public static SvgImage ApplicationControlRedBorder => SvgImage.FromStream(Svgs.ApplicationControlRedBorder);
        public static SvgImage MachineGroup => SvgImage.FromStream(Svgs.MachineGroup);
        public static SvgImage Bug => SvgImage.FromStream(Svgs.Bug);
        public static SvgImage Software => SvgImage.FromStream(Svgs.Software);
        public static SvgImage PatchWindows => SvgImage.FromStream(Svgs.PatchWindows);
        public static SvgImage PatchLinux => SvgImage.FromStream(Svgs.PatchLinux);
        public static SvgImage PatchBandage => SvgImage.FromStream(Svgs.PatchBandage);
        public static SvgImage PatchBandageGreen => SvgImage.FromStream(Svgs.PatchBandageGreen);
        public static SvgImage PatchDeployTemplate => SvgImage.FromStream(Svgs.PatchDeployTemplate);
        public static SvgImage PatchesAll => SvgImage.FromStream(Svgs.PatchesAll);
        public static SvgImage PatchView => SvgImage.FromStream(Svgs.PatchView);
        public static SvgImage Policy => SvgImage.FromStream(Svgs.Policy);
        public static SvgImage TakeOwnership => SvgImage.FromStream(Svgs.TakeOwnership);
        public static SvgImage AssetScan => SvgImage.FromStream(Svgs.AssetScan);
        public static SvgImage AssetScanTemplate => SvgImage.FromStream(Svgs.AssetScanTemplate);
        public static SvgImage PatchScan => SvgImage.FromStream(Svgs.PatchScan);
        public static SvgImage PatchScanTemplate => SvgImage.FromStream(Svgs.PatchScanTemplate);
        public static SvgImage Share => SvgImage.FromStream(Svgs.Share);
        public static SvgImage SyncGreen => SvgImage.FromStream(Svgs.SyncGreen);
        public static SvgImage Sync => SvgImage.FromStream(Svgs.Sync);
        public static SvgImage Lock => SvgImage.FromStream(Svgs.Lock);
        public static SvgImage Key => SvgImage.FromStream(Svgs.Key);
        public static SvgImage KeyGray => SvgImage.FromStream(Svgs.KeyGray);
        /// <summary>
        /// Empty reads the same Blank resource as Blank, so the two differ only in name.
        /// </summary>
        public static SvgImage Empty => SvgImage.FromStream(Svgs.Blank);
        public static SvgImage PowerShellTemplate => SvgImage.FromStream(Svgs.PowerShellTemplate);
        public static SvgImage ScriptRun => SvgImage.FromStream(Svgs.ScriptRun);
        public static SvgImage Download => SvgImage.FromStream(Svgs.Download);
        public static SvgImage DownloadGreen => SvgImage.FromStream(Svgs.DownloadGreen);
        public static SvgImage Newsfeed => SvgImage.FromStream(Svgs.Newsfeed);
        public static SvgImage Bulletin => SvgImage.FromStream(Svgs.Bulletin);
        public static SvgImage Charts => SvgImage.FromStream(Svgs.Charts);
        public static SvgImage Calendar => SvgImage.FromStream(Svgs.Calendar);
        public static SvgImage Results => SvgImage.FromStream(Svgs.Results);
        public static SvgImage OperationsMonitor => SvgImage.FromStream(Svgs.OperationsMonitor);
        #endregion

        #region Search
        public static SvgImage ArrowRight => SvgImage.FromStream(Svgs.ArrowRight);
        public static SvgImage ArrowLeft => SvgImage.FromStream(Svgs.ArrowLeft);
        public static SvgImage ArrowDoubleRight => SvgImage.FromStream(Svgs.ArrowDoubleRight);
        public static SvgImage ArrowDoubleLeft => SvgImage.FromStream(Svgs.ArrowDoubleLeft);
        public static SvgImage LightningYellow => SvgImage.FromStream(Svgs.LightningYellow);
        public static SvgImage LightningGray => SvgImage.FromStream(Svgs.LightningGray);
        public static SvgImage LightningOrange => SvgImage.FromStream(Svgs.LightningOrange);
        public static SvgImage LightningRed => SvgImage.FromStream(Svgs.LightningRed);
        public static SvgImage FlagYellow => SvgImage.FromStream(Svgs.FlagYellow);
        public static SvgImage FlagBrown => SvgImage.FromStream(Svgs.FlagBrown);
        public static SvgImage FlagOrange => SvgImage.FromStream(Svgs.FlagOrange);
        public static SvgImage FlagRed => SvgImage.FromStream(Svgs.FlagRed);
        public static SvgImage FlagGreen => SvgImage.FromStream(Svgs.FlagGreen);
        public static SvgImage ChevronUp => SvgImage.FromStream(Svgs.ChevronUp);
        public static SvgImage ChevronDown => SvgImage.FromStream(Svgs.ChevronDown);
        public static SvgImage XRed => SvgImage.FromStream(Svgs.XRed);
        public static SvgImage XBlue => SvgImage.FromStream(Svgs.XBlue);
        public static SvgImage Circle => SvgImage.FromStream(Svgs.Circle);
        public static SvgImage CompanyLogo => SvgImage.FromStream(Svgs.CompanyLogo);
        public static SvgImage Windows => SvgImage.FromStream(Svgs.Windows);
        public static SvgImage Database => SvgImage.FromStream(Svgs.Database);
        public static SvgImage CheckGreenArrowRight => SvgImage.FromStream(Svgs.CheckGreenArrowRight);
        public static SvgImage CheckBlue => SvgImage.FromStream(Svgs.CheckBlue);
        public static SvgImage CheckGreen => SvgImage.FromStream(Svgs.CheckGreen);
        public static SvgImage Check => SvgImage.FromStream(Svgs.Check);
        /// <summary>
        /// MachineOnline reuses the Check getter. The next property, MachineOffline, reads the
        /// PowerGray stream directly, so it draws the same as PowerGray further down.
        /// </summary>
        public static SvgImage MachineOnline => Check;
        public static SvgImage MachineOffline => SvgImage.FromStream(Svgs.PowerGray);
        public static SvgImage CheckGreenCircle => SvgImage.FromStream(Svgs.CheckGreenCircle);
        public static SvgImage MailYellow => SvgImage.FromStream(Svgs.MailYellow);
        public static SvgImage MailGray => SvgImage.FromStream(Svgs.MailGray);
        public static SvgImage WarningRed => SvgImage.FromStream(Svgs.WarningRed);
        public static SvgImage WarningYellow => SvgImage.FromStream(Svgs.WarningYellow);
        public static SvgImage Favorite => SvgImage.FromStream(Svgs.Favorite);
        public static SvgImage User => SvgImage.FromStream(Svgs.User);
        public static SvgImage Users => SvgImage.FromStream(Svgs.Users);
        public static SvgImage Folder => SvgImage.FromStream(Svgs.Folder);
        public static SvgImage FolderBlue => SvgImage.FromStream(Svgs.FolderBlue);
        public static SvgImage UndoRed => SvgImage.FromStream(Svgs.UndoRed);
        public static SvgImage SecurityYellow => SvgImage.FromStream(Svgs.SecurityYellow);
        public static SvgImage Hypervisor => SvgImage.FromStream(Svgs.Hypervisor);
        public static SvgImage HypervisorPatch => SvgImage.FromStream(Svgs.HypervisorPatch);
        public static SvgImage Deploy => SvgImage.FromStream(Svgs.Deploy);
        public static SvgImage PatchRedX => SvgImage.FromStream(Svgs.PatchRedX);
        public static SvgImage NewActivation => SvgImage.FromStream(Svgs.NewActivation);
        public static SvgImage TrialActivation => SvgImage.FromStream(Svgs.TrialActivation);
        public static SvgImage SecurityGreen => SvgImage.FromStream(Svgs.SecurityGreen);
        public static SvgImage Cloud => SvgImage.FromStream(Svgs.Cloud);
        /// <summary>
        /// This reads the same resource as MachineOffline. The two are separate references, so
        /// editing only one of them makes the icons diverge.
        /// </summary>
        public static SvgImage PowerGray => SvgImage.FromStream(Svgs.PowerGray);
        public static SvgImage PowerGreen => SvgImage.FromStream(Svgs.PowerGreen);
        public static SvgImage PowerGreenCheck => SvgImage.FromStream(Svgs.PowerGreenCheck);
        public static SvgImage PowerRed => SvgImage.FromStream(Svgs.PowerRed);
        public static SvgImage EndOfLife => SvgImage.FromStream(Svgs.EndOfLife);
        public static SvgImage GlobeComputerBlue => SvgImage.FromStream(Svgs.GlobeComputerBlue);
        public static SvgImage Globe => SvgImage.FromStream(Svgs.Globe);
        public static SvgImage InProgress => SvgImage.FromStream(Svgs.InProgress);
        public static SvgImage Clock => SvgImage.FromStream(Svgs.Clock);
        public static SvgImage ClockDelete => SvgImage.FromStream(Svgs.ClockDelete);
        public static SvgImage ImportCve => SvgImage.FromStream(Svgs.ImportCve);
        public static SvgImage SafeReboot => SvgImage.FromStream(Svgs.SafeReboot);
        public static SvgImage QuameniaIcon => SvgImage.FromStream(Svgs.QuameniaIcon);
        #endregion

        /// <summary>
        /// Renders the icon to a bitmap coloured by the current default skin. For example,
        /// icon.ConvertToImage(new Size(16, 16)) gives a 16 by 16 image using the default
        /// look-and-feel palette in its Normal state. The palette is read at the moment of the
        /// call. An image converted before a skin change keeps its old colours and must be
        /// converted again.
        /// </summary>
        public static Image ConvertToImage(this SvgImage image, Size imageSize)
        {
            // The local function keeps the Render arguments in one place. The palette comes from
            // UserLookAndFeel.Default rather than from any particular control, so a control with
            // its own skin still gets the default skin's colours.
            Image convert(SvgBitmap bitmap) =>
                bitmap.Render(imageSize,
                    DevExpress.Utils.Svg.SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default,
                        DevExpress.Utils.Drawing.ObjectState.Normal),
                    DefaultBoolean.Default, DefaultBoolean.True);

            // A null image is replaced by a freshly parsed Blank icon before the SvgBitmap is
            // built, so the caller always gets a rendered image of the requested size.
            return convert(image is null ? new SvgBitmap(Blank) : new SvgBitmap(image));
        }

        /// <summary>
        /// This is the print variant. It does not consult the skin palette, so the output is the
        /// same whichever skin is active. The size argument sets the pixel dimensions of the
        /// returned image.
        /// </summary>
        public static Image ConvertToPrintImage(this SvgImage image, Size imageSize)
        {
            // The cast fixes which Render overload receives the null palette argument. The
            // remaining two DefaultBoolean arguments match those in ConvertToImage, so the two
            // methods differ only in the palette used.
            Image convert(SvgBitmap bitmap) => bitmap.Render(imageSize, (DevExpress.Utils.Design.ISvgPaletteProvider)null, DefaultBoolean.Default, DefaultBoolean.True);

            // This uses the same null fallback as ConvertToImage, so printing a missing icon
            // yields the Blank icon at the requested size.
            return convert(image is null ? new SvgBitmap(Blank) : new SvgBitmap(image));
        }

        /// <summary>
        /// This overload fixes the size at 20 by 20 pixels. image.ConvertToPrintImage() is the same
        /// as image.ConvertToPrintImage(new Size(20, 20)), and a null image gives Blank at 20 by
        /// 20.
        /// </summary>
        public static Image ConvertToPrintImage(this SvgImage image) => ConvertToPrintImage(image, new Size(20, 20));
    }
}
