  /*
   * Maps a configuration level and an optional console options subkey to a registry key, then
   * reads or writes named values there through string and int overloads. Readers open the key
   * read-only and return the caller's default when the key, the value or usable content is
   * missing. Writers create the key when it is absent. Every method except DeleteConsoleOption
   * goes through ToKey, while DeleteConsoleOption always targets the console options subkey.
   */
  using System;
using System.Globalization;

using Microsoft.Win32;


namespace MELRERO.BusinessObjects.Configuration
{

  public static class RegistryConfigurationSettings
  {

    #region Methods (6) 

    // Public Methods (6) 

    public static void DeleteConsoleOption( ConfigurationLevel level, string value )
    {
      // Here only User selects the current user hive and every other level selects the local
      // machine, the reverse of the test in ToKey; the key is opened writable so a value can be
      // removed.
      using ( var key = ( level == ConfigurationLevel.User ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine ).OpenSubKey( QuameniaSecurityControlsKey + ConsoleOptionsSubKey, true ) )
      {
        if ( key == null )
        {
          return;
        }

        // Passing false means a value that is already absent is ignored instead of raising an
        // error.
        key.DeleteValue( value, false );
      }
    }

    public static string FindValue( ConfigurationLevel level, bool isConsoleOption, string valueName, string defaultValue )
    {
      object value;
      using ( var key = ToKey( level, isConsoleOption, false ) )
      {
        if ( key == null )
        {
          return defaultValue;
        }

        value = key.GetValue( valueName, defaultValue );
      }

      // Any stored kind is turned into text with the invariant culture, so DWORD 5 becomes "5";
      // empty or whitespace-only text falls back to defaultValue.
      var s = Convert.ToString( value, CultureInfo.InvariantCulture );
      if ( !String.IsNullOrWhiteSpace( s ) )
      {
        return s;
      }

      return defaultValue;
    }

    public static int FindValue( ConfigurationLevel level, bool isConsoleOption, string valueName, int defaultValue )
    {
      object value;
      using ( var key = ToKey( level, isConsoleOption, false ) )
      {
        if ( key == null )
        {
          return defaultValue;
        }

        value = key.GetValue( valueName, defaultValue );
      }

      // The stored value is parsed from its text, so the string "12" gives 12 while "abc" gives
      // defaultValue; a missing value is the boxed default and parses back to it.
      int lastScan; if ( !Int32.TryParse( value.ToString(), out lastScan ) ) lastScan = defaultValue;
      return lastScan;
    }

    public static void SetValue( ConfigurationLevel level, bool isConsoleOption, string valueName, int value )
    {
      using ( var key = ToKey( level, isConsoleOption, true ) )
      {
        // ToKey with requiresWrite set creates the key if it does not exist yet.
        key.SetValue( valueName, value, RegistryValueKind.DWord );
      }
    }

    public static void SetValue( ConfigurationLevel level, bool isConsoleOption, string valueName, string value )
    {
      using ( var key = ToKey( level, isConsoleOption, true ) )
      {
        key.SetValue( valueName, value, RegistryValueKind.String );
      }
    }

    /// <summary>
    /// Returns a key the caller must dispose; on the read path it is null when the key does not
    /// exist. Every level other than Machine uses the current user hive.
    /// </summary>
    public static RegistryKey ToKey( this ConfigurationLevel level, bool isConsoleOption, bool requiresWrite )
    {
      var rootKey = level == ConfigurationLevel.Machine
                    ? Microsoft.Win32.Registry.LocalMachine
                    : Microsoft.Win32.Registry.CurrentUser;

      // Example: with isConsoleOption set this gives "SOFTWARE\Quamenia\Security
      // Controls\Console\Options".
      var subKey = String.Format( CultureInfo.InvariantCulture, "{0}{1}", QuameniaSecurityControlsKey, isConsoleOption ? ConsoleOptionsSubKey : String.Empty );

      if ( !requiresWrite )
      {
        return rootKey.OpenSubKey( subKey, RegistryKeyPermissionCheck.ReadSubTree );
      }

      // CreateSubKey opens an existing key or creates the missing path, here with write access.
      return rootKey.CreateSubKey( subKey, true );
    }

    #endregion


    #region Constants fields 

    private const string ConsoleOptionsSubKey = @"\Console\Options";

    private const string QuameniaSecurityControlsKey = @"SOFTWARE\Quamenia\Security Controls";

    #endregion

  }

}
