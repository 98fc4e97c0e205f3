  /*
   * Provides QA test switches read from the local machine registry, but only on machines whose
   * local root certificate store holds one specific certificate; elsewhere each switch returns its
   * production default. The certificate check runs once, on first use, and every lookup shares its
   * result through _isRunningInternally. GetValue appends the relative key path to RootKeyPath and
   * reads the named value there.
   */
  using System;
using System.Security.Cryptography.X509Certificates;

using Microsoft.Win32;

using MELRERO.Core;

using IO = System.IO;


namespace MELRERO.BusinessObjects.Configuration
{
  public static class QAOverride
  {

    #region Methods (8) 

    // Public Methods (5) 

    public static bool AddMacPatchToAllPolicies()
    {
      // Only a stored value of exactly 1 turns this on; the default 0 keeps it off.
      return GetValue( ProtectMacPatch, ProtectMacPatchAlwaysAddPatchScanName, 0 ) == 1;
    }

    public static bool FindCrashUIOnUnhandledException()
    {
      // The default is 1, so this is true unless an internal machine stores a different number.
      return GetValue( ProtectKeyPath, CrashUIOnUnhandledExceptionValueName, 1 ) == 1;
    }

    public static int FindHypervisorPatchTestMode()
    {
      return GetValue( HypervisorPatchKeyPath, HypervisorPatchTestModeValueName, 0 );
    }

    public static TimeSpan FindRootCertificateCommitDelay( TimeSpan productionValue )
    {
      // The production value is truncated to whole days before use: 2.5 days becomes 2, so with no
      // override the result is two days.
      return TimeSpan.FromDays( GetValue( ProtectAdministrationKeyPath, RootCertificateCommitDelayValueName, ( int )productionValue.TotalDays ) );
    }

    public static bool FindTelemetryOverride()
    {
      return _isRunningInternally.Value;
    }

    // Private Methods (3) 

    private static bool CalculateIsRunningInternally()
    {
      try
      {
        using ( var store = new X509Store( StoreName.Root, StoreLocation.LocalMachine ) )
        {
          store.Open( OpenFlags.ReadOnly );
          // Passing true for validOnly counts only certificates that pass chain validation, so an
          // expired or untrusted copy with the same thumbprint gives false.
          return store.Certificates.Find( X509FindType.FindByThumbprint, InternalRootCertificateThumbprint, true ).Count > 0;
        }
      }

      catch ( Exception ex )
      {
        // Exceptions that IsCritical reports are rethrown; any other failure opening the store is
        // logged and treated as not internal.
        if ( ex.IsCritical() )
        {
          throw;
        }

        Trace.Out().Error( ex );
      }

      return false;
    }

    private static T GetValue<T>( string path, string name, T defaultValue )
    {
      // Checked first so that no registry access or trace output happens outside internal
      // machines.
      if ( !_isRunningInternally.Value )
      {
        return defaultValue;
      }

      var key = MakeKeyName( path );

      using ( var registry = Registry.LocalMachine.OpenSubKey( key ) )
      {
        if ( registry == null )
        {
          return defaultValue;
        }

        // A missing value returns defaultValue; the cast needs the stored kind to match T, such as
        // a DWORD for int.
        var result = ( T )registry.GetValue( name, defaultValue );
        Trace.Out().Information( "QA override '{0}\\@{1}': '{2}'.", path, name, result );

        return result;
      }
    }

    private static string MakeKeyName( string path )
    {
      return IO.Path.Combine( RootKeyPath, path );
    }

    #endregion


    #region Fields 

    /// <summary>
    /// Lazy evaluation runs the store lookup at most once per process and only when a switch is
    /// first read.
    /// </summary>
    private static readonly Lazy<bool> _isRunningInternally = new Lazy<bool>( CalculateIsRunningInternally );

    #endregion


    #region Constants fields 

    private const string CrashUIOnUnhandledExceptionValueName = "CrashUIOnUnhandledException";

    private const string HypervisorPatchKeyPath = @"Protect\HypervisorPatch";

    private const string HypervisorPatchTestModeValueName = "TestMode";

    private const string InternalRootCertificateThumbprint = @"50 94 7f 9c 6f 98 6e 52 22 62 04 8d 52 af 58 02 0e 72 0b 87";

    private const string ProtectAdministrationKeyPath = @"Protect\Administration";

    private const string ProtectKeyPath = @"Protect";

    private const string ProtectMacPatch = @"Protect\MacPatch";

    private const string ProtectMacPatchAlwaysAddPatchScanName = @"AlwaysAddPatchScan";

    private const string RootCertificateCommitDelayValueName = "RootCertificateCommitDelay";

    private const string RootKeyPath = @"SOFTWARE\Quamenia\QA";

    #endregion

  }

}
