/*
 * Makes a BarManager subclass that, outside design mode, turns off end-user customization and
 * binds itself to the shared default BarAndDockingController, whose bar properties it also sets.
 * Two static SetDefaultOptions helpers apply similar locked-down options to a single Bar or to a
 * ToolbarFormManager. Callers invoke these helpers themselves; the class never calls them.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.ToolbarForm;
using MELRERO.Core;

namespace MELRERO.UI.UserControls
{
    [ToolboxItem(true)]
    public sealed class STBarManager : BarManager
    {
        /// <summary>
        /// Both constructors apply defaults only when IsActuallyDesignMode returns false, so the
        /// designer works with the stock BarManager settings.
        /// </summary>
        public STBarManager(IContainer container) : base(container)
        {
            if(ControlExtensions.IsActuallyDesignMode() == false)
                SetDefaults();
        }

        public STBarManager()
        {
            if (ControlExtensions.IsActuallyDesignMode() == false)
                SetDefaults();
        }

        /// <summary>
        /// Sets defaults for a <see cref="Bar"/> control.
        /// </summary>
        /// <param name="bar">Bar control to set defaults for.</param>
        public static void SetDefaultOptions(Bar bar)
        {
            Argument.NotNull(bar, "bar");

            bar.OptionsBar.AllowCollapse = false;
            bar.OptionsBar.AllowDelete = false;
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.AllowRename = false;
            // Together with the Allow flags above, these two settings stop the user from closing,
            // deleting, renaming or customizing the bar.
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.DrawDragBorder = false;
            // MultiLine lets the bar wrap its items onto more rows, and UseWholeRow makes it span
            // the full dock row.
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
        }

        public static void SetDefaultOptions(ToolbarFormManager barManager)
        {
            Argument.NotNull(barManager, "barManager");

            //
            // Apply all defaults.
            barManager.AllowCustomization = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.OptionsLayout.AllowRemoveOldItems = true;
            barManager.ShowFullMenus = true;
            barManager.ShowFullMenusAfterDelay = true;
        }

        private void SetDefaults()
        {
            // 
            // bar manager defaults
            // 
            BarAndDockingController.Default.PropertiesBar.ScaleEditors = true;
            // BarAndDockingController.Default is shared by the whole process, so these values
            // reach every manager that uses it, and each new STBarManager writes them again.
            BarAndDockingController.Default.PropertiesBar.DefaultGlyphSize = STUserLookAndFeel.DefaultGlyphSize;

            AllowCustomization = false;
            AllowMoveBarOnToolbar = false;
            AllowQuickCustomization = false;
            // Binding to the default controller is what makes the glyph size and editor scaling
            // set above apply to this manager.
            Controller = BarAndDockingController.Default;
            ShowFullMenus = true;
        }
    }
}
