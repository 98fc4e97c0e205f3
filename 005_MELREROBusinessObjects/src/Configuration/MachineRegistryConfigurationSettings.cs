  /*
   * Reads and writes two machine-level scan connection timeouts through
   * RegistryConfigurationSettings, falling back to the default constants when a value is missing
   * or cannot be parsed.
   */
  using System;


namespace MELRERO.BusinessObjects.Configuration
{

  public static class MachineRegistryConfigurationSettings
  {

    #region Constants fields 

    public const short ConnectionTimeoutDefaultValue = 5;

    public const short ConnectionTimeoutMaxValue = 300;

    public const short ConnectionTimeoutMinValue = 1;

    public const short NixConnectionTimeoutDefaultValue = 10;

    #endregion


    #region Properties 

    public static short NixScanConnectionTimeout
    {
      get
      {
        // The short default widens to int, so the int overload of FindValue is used;
        // Convert.ToInt16 then throws OverflowException for a stored number outside the short
        // range, such as 40000.
        return Convert.ToInt16( RegistryConfigurationSettings.FindValue( ConfigurationLevel.Machine, true, "NixConnectionTimeout", NixConnectionTimeoutDefaultValue ) );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.Machine, true, "NixConnectionTimeout", value );
      }
    }

    public static short ScanConnectionTimeout
    {
      get
      {
        // Kept under the value name "PingDelay" outside the console options subkey
        // (isConsoleOption false), unlike the Nix timeout.
        return Convert.ToInt16( RegistryConfigurationSettings.FindValue( ConfigurationLevel.Machine, false, "PingDelay", ConnectionTimeoutDefaultValue ) );
      }
      set
      {
        RegistryConfigurationSettings.SetValue( ConfigurationLevel.Machine, false, "PingDelay", value );
      }
    }

    #endregion

  }

}
