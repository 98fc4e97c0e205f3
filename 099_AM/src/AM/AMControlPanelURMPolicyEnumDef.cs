//-----------------------------------------------------------------------------
using System;
using ValroTro.Aom;
using ValroTro.Aom.Generic;
using ValroTro.Aom.Events;
using ValroTro.Aom.Schema;
using ValroTro.Aom.Schema.Structures;
#pragma warning disable 162

using ValroTro.Aom.Serialization.Attributes;

namespace AM
{
  // ENUM ControlPanelURMPolicy
  [AomEnumClassAttribute(StaticSchemaClassName = "AM.ControlPanelURMPolicy")]
  public enum ControlPanelURMPolicy : int { BuiltinElevate = 0, BuiltinRestrict = 1, BuiltinDefault = 2, };

  /// <summary>
  /// Checks and describes ControlPanelURMPolicy values against pipe-delimited lists of the allowed
  /// integers.
  /// </summary>
  public class ControlPanelURMPolicyHelpers
  {
    public static string AllowedValues = @"|0|1|2|";
    public static string AllowedValuesDescription = @"|0 (BuiltinElevate)|1 (BuiltinRestrict)|2 (BuiltinDefault)|";

    public static bool IsValid(ControlPanelURMPolicy theValue)
    {
      // Wrapping the number in pipes stops partial matches: 1 becomes "|1|" and is found, but 12
      // becomes "|12|" and is not found, even though "1" and "2" both appear in the list.
      string theString = "|" + Convert.ToString((int)theValue) + "|";
      if (AllowedValues.IndexOf(theString) == -1)
      {
        return false;
      }
      return true;
    }

    public static string GetDescriptionOf(ControlPanelURMPolicy theValue)
    {
      // A value cast from an integer outside 0 to 2 fails this check and throws, so it is never
      // formatted.
      if (!IsValid(theValue))
      {
        throw new ArgumentOutOfRangeException("theValue",
          "The specified value does not exist in the enumeration and therefore has no description. ");
      }
      switch (theValue)
      {
        default:
      // Convert.ToString on an enum value gives the member name, so 1 yields "BuiltinRestrict".
      return Convert.ToString(theValue);
      }
    }
  }
}
