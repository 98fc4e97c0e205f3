  /*
   * Stores per-user console preferences as values under the current user's console options key,
   * using RegistryConfigurationSettings. Booleans are kept as DWORD 0 or 1 and the interface
   * culture as its IETF tag. The patch language is kept as an LCID, which the first read moves
   * from an older hex text value to a newer numeric one.
   */
  using System;
using System.Globalization;
using System.Threading;


namespace MELRERO.BusinessObjects.Configuration
{

  public static class UserRegistryConfigurationSettings
  {

    #region Properties 

    public static bool BrowseListOnly
    {
      get
      {
        // Any nonzero stored number reads as true; the setter writes only 0 or 1.
        return Convert.ToBoolean( RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "BrowseListOnly", 0 ) );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "BrowseListOnly", value ? 1 : 0 );
      }
    }

    public static CultureInfo CurrentCulture
    {
      get
      {
        // Passing null as string selects the string overload, so a missing key, a missing value or
        // blank text all return null.
        var languageName = RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "CurrentLanguage", null as string );
        if( languageName == null )
        {
          return Thread.CurrentThread.CurrentCulture;
        }

        try
        {
          // An unknown name throws CultureNotFoundException, which falls back to the thread
          // culture just like an unset value.
          return CultureInfo.GetCultureInfo( languageName );
        }
        catch( CultureNotFoundException )
        {
          return Thread.CurrentThread.CurrentCulture;
        }
      }
      set
      {
        // Null removes the stored value, so later reads fall back to the thread's culture.
        if( value == null )
        {
          RegistryConfigurationSettings.DeleteConsoleOption( ConfigurationLevel.User, "CurrentLanguage" );
        }
        else
        {
          // The IETF tag, such as "en-US", is the name the getter later passes to GetCultureInfo.
          RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "CurrentLanguage", value.IetfLanguageTag );
        }
      }
    }

    public static int DefaultPatchDeploymentTemplateId
    {
      get
      {
        return RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "DeploymentTemplateItem", 1 );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "DeploymentTemplateItem", value );
      }
    }

    public static int DefaultPatchLanguageLcid
    {
      get
      {
        // A fresh GUID serves as the default to mark "no old value", since no stored text can
        // equal it; the comparison then tells a real legacy value apart from a missing one.
        var text = RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "DefaultLangCode", _randomStringToEnsureUpgrade );
        int lcid;
        // The legacy value is hex text, so "409" parses as 1033; text that is not hex is skipped
        // and stays stored.
        if( !String.Equals( text, _randomStringToEnsureUpgrade, StringComparison.OrdinalIgnoreCase ) &&
            Int32.TryParse( text, NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out lcid ) )
        {
          // Old code path, move settings over to new code path.
          RegistryConfigurationSettings.DeleteConsoleOption( ConfigurationLevel.User, "DefaultLangCode" );
          // Writes through the setter to DefaultPatchLanguageId, so the next read takes the path
          // below.
          DefaultPatchLanguageLcid = lcid;

          return lcid;
        }

        // When neither value is stored, the current culture's LCID is returned.
        return RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "DefaultPatchLanguageId", CultureInfo.CurrentCulture.LCID );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "DefaultPatchLanguageId", value );
      }
    }

    public static int DefaultPatchScanTemplateId
    {
      get
      {
        return RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "TemplateItem", 1 );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "TemplateItem", value );
      }
    }

    public static bool UseGlobalExclusion
    {
      get
      {
        return Convert.ToBoolean( RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "UseGlobalExclusion", 0 ) );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "UseGlobalExclusion", value ? 1 : 0 );
      }
    }

    public static bool UseReplacementPatches
    {
      get
      {
        // The stored flag is inverted: DisregardSupersedence 1 means replacement patches are not
        // used, and the default 0 means they are.
        return !Convert.ToBoolean( RegistryConfigurationSettings.FindValue( ConfigurationLevel.User, true, "DisregardSupersedence", 0 ) );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.User, true, "DisregardSupersedence", value ? 0 : 1 );
      }
    }

    #endregion

    /// <summary>
    /// Generated once when the type initialises, so each process run uses a different sentinel.
    /// </summary>
    private static readonly String _randomStringToEnsureUpgrade = Guid.NewGuid().ToString();
  }

}
