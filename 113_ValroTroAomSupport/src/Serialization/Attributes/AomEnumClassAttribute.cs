namespace ValroTro.Aom.Serialization.Attributes
{
	/// <summary>
	/// Names the static schema class an enum was generated from, e.g. "AM.ControlPanelURMPolicy".
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Enum)]
	public class AomEnumClassAttribute : System.Attribute
	{
		public string StaticSchemaClassName;

		public AomEnumClassAttribute()
		{
		}
	}
}
