namespace Seldavo.AM
{
  using System;
  /// <summary>Enumerant Type Helper Methods for ANACMessageFrequencyType</summary>
  public class ANACMessageFrequencyTypeHelpers
  {
    /// <summary>
    /// Values are wrapped in bars so a search for "|1|" cannot match inside a longer number such as
    /// "|12|".
    /// </summary>
    public static string AllowedValues = "|0|1|2|";
    public static string AllowedValuesDescription = "|0 (EveryConnectionAttempt)|1 (Once)|2 (UseDelayBetweenMessages)|";

    /// <summary>Method to check if given value of type ANACMessageFrequencyType is defined in the enumerant</summary>
    /// <param name="theValue">The value of type ANACMessageFrequencyType</param>
    /// <returns>True if the value is defined in the enumerant, false otherwise</returns>
    public static bool IsValid(ANACMessageFrequencyType theValue)
    {
      // Casting to int checks the numeric value, so an undefined value cast into the enum type is
      // rejected.
      string temp = "|" + Convert.ToString((int)theValue) + "|";
      if (AllowedValues.IndexOf(temp) == -1)
      {
        return false;
      }
      // return true if the value exists in the enumerant
      return true;
    }

    /// <summary>Method to get the description of the given value from the enumerant</summary>
    /// <param name="theValue">The value of type ANACMessageFrequencyType</param>
    /// <returns>Returns the description</returns>
    public static string GetDescriptionOf(ANACMessageFrequencyType theValue)
    {
      if (!IsValid(theValue))
      {
        // Throw an exception if invalid
        throw new System.ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
      }
      // Returns the enum member's name, for example "Once" for 1, rather than the text in
      // AllowedValuesDescription.
      return Convert.ToString(theValue);
    }
  }
}
