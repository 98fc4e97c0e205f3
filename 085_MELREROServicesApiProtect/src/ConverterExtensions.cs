/*
 * Turns a JSON object into a case-insensitive string dictionary and reads typed settings from it.
 * Each ParseValue overload and ParseEnumValue looks the key up through ReadValue and returns the
 * caller's default when the key is absent. When the text is present but does not parse, each one
 * falls back to a fixed value instead: zero, false, TimeSpan.Zero or the caller's invalidValue.
 */
namespace MELRERO.Services.Api.Protect
{
  using System;
  using System.Collections.Generic;
  using Newtonsoft.Json;
  using Newtonsoft.Json.Linq;

  internal static class ConverterExtensions
  {
    internal static IReadOnlyDictionary<string, string> ConvertToCaseInsensitiveDictionary(JsonReader reader)
    {
      JObject obj = JObject.Load(reader);
      var dictionary = obj.ToObject<Dictionary<string, string>>();
      // Copying with OrdinalIgnoreCase lets a later lookup of "Name" match a JSON key "name"; two
      // JSON keys differing only by case make this constructor throw ArgumentException.
      return new Dictionary<string, string>(dictionary, StringComparer.OrdinalIgnoreCase);
    }

    internal static T ParseEnumValue<T>(string name, T defaultValue, T invalidValue, IReadOnlyDictionary<string, string> caseInsensitiveDictionary) where T : struct
    {
      string text = ReadValue(caseInsensitiveDictionary, name);
      if (text == null)
      {
        return defaultValue;
      }
      T result;
      // Case is ignored, so "daily" matches a member named Daily, and Enum.TryParse also accepts
      // numeric text such as "3".
      if (!Enum.TryParse(text, true, out result))
      {
        return invalidValue;
      }
      return result;
    }

    internal static TimeSpan ParseValue(string name, TimeSpan defaultValue, IReadOnlyDictionary<string, string> caseInsensitiveDictionary)
    {
      string text = ReadValue(caseInsensitiveDictionary, name);
      if (text == null)
      {
        return defaultValue;
      }
      TimeSpan result;
      if (!TimeSpan.TryParse(text, out result))
      {
        // Unparseable text gives zero, not defaultValue.
        return TimeSpan.Zero;
      }
      return result;
    }

    internal static bool ParseValue(string name, bool defaultValue, IReadOnlyDictionary<string, string> caseInsensitiveDictionary)
    {
      string text = ReadValue(caseInsensitiveDictionary, name);
      if (text == null)
      {
        return defaultValue;
      }
      bool result;
      // Text such as "yes" fails to parse and yields false, whatever defaultValue is.
      return bool.TryParse(text, out result) && result;
    }

    internal static int ParseValue(string name, int defaultValue, IReadOnlyDictionary<string, string> caseInsensitiveDictionary)
    {
      string text = ReadValue(caseInsensitiveDictionary, name);
      if (text == null)
      {
        return defaultValue;
      }
      int result;
      if (!int.TryParse(text, out result))
      {
        return 0;
      }
      return result;
    }

    internal static short ParseValue(string name, short defaultValue, IReadOnlyDictionary<string, string> caseInsensitiveDictionary)
    {
      string text = ReadValue(caseInsensitiveDictionary, name);
      if (text == null)
      {
        return defaultValue;
      }
      short result;
      if (!short.TryParse(text, out result))
      {
        // Out-of-range text such as "40000" fails short parsing and gives 0.
        return 0;
      }
      return result;
    }

    internal static string ReadValue(IReadOnlyDictionary<string, string> caseInsensitiveDictionary, string name)
    {
      string result;
      if (!caseInsensitiveDictionary.TryGetValue(name, out result))
      {
        // A key present with a null value also returns null, so callers treat it like a missing
        // key.
        return null;
      }
      return result;
    }
  }
}
