using Aom = ValroTro.Aom;

namespace ValroTro.Aom
{
	/// <summary>Base class for all AomMap key clashing avoidance exceptions.</summary>
	public class AomMapClashingKeyException
		: AomApplicationException
	{
		/// <summary>Source of the exception.</summary>
		public readonly Aom::Events.AomEventArgsBase EventArgs;

		/// <summary>The map containing the clashing key.</summary>
		public readonly Aom::Generic.IAomMap Map;

		/// <summary>If you want to resolve the conflict yourself, here is a 
		/// reference as to which object is causing the conflict (for add operations).</summary>
		public readonly AomObjectBase ClashingObject;

		/// <summary>If you need a reference to the value causing the conflict. i.e. the key value.</summary>
		public readonly object ClashingKeyValue;

		/// <summary>Constructor taking string and inner exception.</summary>
		public AomMapClashingKeyException(string str, Aom::Events.AomEventArgsBase eventArgs, Aom::Generic.IAomMap map, AomObjectBase clashingObject, object clashingKeyValue, System.Exception innerException)
			: base(str, innerException)
		{
			// Every argument may be null, including the map and args, so handlers must check
			// before use.
			EventArgs = eventArgs;
			Map = map;
			ClashingKeyValue = clashingKeyValue;
			ClashingObject = clashingObject;
		}
	};
}
