  /*
   * Switches the current thread and the process-wide default culture to one culture, either passed
   * in or taken from the user's stored CurrentLanguage setting, and logs the culture state before
   * changing anything.
   */
  using System;
using System.Globalization;
using System.Threading;

using MELRERO.Core;


namespace MELRERO.BusinessObjects.Configuration
{

  public static class ProtectCulture
  {

    #region Methods (2) 

    public static void ApplyInterfaceLanguage()
    {
      OverwriteInterfaceLanguage( UserRegistryConfigurationSettings.CurrentCulture );
    }

    public static void OverwriteInterfaceLanguage( CultureInfo cultureInfo )
    {
      Argument.NotNull( cultureInfo, "cultureInfo" );

      Trace.Out().Information( "cultureInfo = {0}", cultureInfo );
      Trace.Out().Information( "Thread.CurrentThread.CurrentCulture = {0}, Thread.CurrentThread.CurrentUICulture = {1}", Thread.CurrentThread.CurrentCulture, Thread.CurrentThread.CurrentUICulture );
      Trace.Out().Information( "CultureInfo.DefaultThreadCurrentCulture = {0}, CultureInfo.DefaultThreadCurrentUICulture = {1}", CultureInfo.DefaultThreadCurrentCulture, CultureInfo.DefaultThreadCurrentUICulture );

      // Only the UI culture is compared; when it already equals the argument, the formatting
      // culture and both defaults are left untouched even if they differ.
      if ( Thread.CurrentThread.CurrentUICulture.Equals( cultureInfo ) )
      {
        return;
      }

      Thread.CurrentThread.CurrentCulture = cultureInfo;
      Thread.CurrentThread.CurrentUICulture = cultureInfo;
      // Setting the defaults as well gives threads created later, which have no culture of their
      // own, the same culture.
      CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
      CultureInfo.DefaultThreadCurrentUICulture = cultureInfo;
    }

    #endregion

  }

}
