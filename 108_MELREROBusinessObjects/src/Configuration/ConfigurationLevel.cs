namespace MELRERO.BusinessObjects.Configuration
{
  /// <summary>
  /// Where a console setting is kept in the registry: under the current user (User, Local) or for
  /// every user of the machine (Machine, System).
  /// </summary>
  public enum ConfigurationLevel
  {
    User = 0,
    Local = User,
    Machine = 1,
    System = Machine,
    /// <summary>A machine-wide setting that each user may override; read from the user's hive.</summary>
    MachineAndUser = 2,
  }
}
