namespace Common.Auditing.Schema
{
  /// <summary>
  /// The one shared schema definition of the Common.Auditing object model: what the generated
  /// classes return as AomSchemaDefinition and read attribute defaults from.
  /// </summary>
  [System.Serializable]
  public class CommonAuditingSchema
  {
    public static CommonAuditingSchemaHelper Definition = new CommonAuditingSchemaHelper();
  }
}
