using System.Globalization;
using MELRERO.Core;
using MELRERO.Data.Protect.Console;
using MELRERO.Engines;

namespace MELRERO.BusinessObjects.Configuration
{
  /// <summary>
  /// Builds the <see cref="Site"/> that names this console as the origin of scans, deployments and
  /// exported results.
  /// </summary>
  public static class SiteCreator
  {
    /// <summary>A console site identified by the console's uid and named by its name.</summary>
    public static Site CreateFromLocalConsole( ConsoleIdentity consoleIdentity )
    {
      Argument.NotNull( consoleIdentity, nameof( consoleIdentity ) );

      return new Site( consoleIdentity.Name, Site.ConsoleType, consoleIdentity.Uid.ToString( "D", CultureInfo.InvariantCulture ) );
    }
  }
}
