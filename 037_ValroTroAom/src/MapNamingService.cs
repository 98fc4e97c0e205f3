using ValroTro.Aom.Schema;

namespace ValroTro.Aom
{
	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceSByte
	{
		/// <summary>Returns the next value.</summary>
		public static sbyte Next(sbyte v)
		{
			// Wraps silently at the type's maximum, for example 127 becomes -128; the same holds
			// for the other integer types below.
			return v = (sbyte)(v+1); 
		}
	}

	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceByte
	{
		/// <summary>Returns the next value.</summary>
		public static byte Next(byte v) 
		{
			return v = (byte)(v+1);
		}
	}

	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceInt16
	{
		/// <summary>Returns the next value.</summary>
		public static short Next(short v) 
		{
			return v = (short)(v+1);
		}
	}

	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceUInt16
	{
		/// <summary>Returns the next value.</summary>
		public static ushort Next(ushort v) 
		{
			return v = (ushort)(v+1);
		}
	}
	
	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceInt32
	{
		/// <summary>Returns the next value.</summary>
		public static int Next(int v) 
		{
			// Unchecked by default, so int.MaxValue wraps to int.MinValue unless the build enables
			// overflow checking.
			return v = v+1;
		}
	}

	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceUInt32
	{
		/// <summary>Returns the next value.</summary>
		public static uint Next(uint v) 
		{
			return v = v+1;
		}
	}
	
	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceInt64
	{
		/// <summary>Returns the next value.</summary>
		public static long Next(long v) 
		{
			return v = v+1;
		}
	}

	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceUInt64
	{
		/// <summary>Returns the next value.</summary>
		public static ulong Next(ulong v) 
		{
			return v = v+1;
		}
	}
	
	/// <summary>Behavior to generate the next sequential value within the specified pattern.</summary>
	public class AomMapNamingServiceString
	{
		/// <summary>Returns the next value matching the pattern.</summary>
		public static string Next(string v, string pattern) 
		{
			// The text before the first star is the prefix; all the rest, joined without stars, is
			// the suffix.
			string[] patternArray = pattern.Split('*'); // 0 -> prefix, 1 -> suffix
			if ( patternArray.Length == 1 )
			{
				// no star...!!! Pattern is not correct.
				throw new System.ArgumentOutOfRangeException("pattern","The pattern does not contain a '*' character for the naming service. ");
			}

			// An empty or null value starts the sequence at 1, for example pattern "Item*" gives
			// "Item1".
			if ( v == null || v.Length == 0 )
			{
				return string.Format("{0}{1}{2}", patternArray[0], 1, patternArray.Length > 1 ? string.Join("",patternArray,1,patternArray.Length - 1) : ""); 
			}

			// Throws ArgumentOutOfRangeException if v is shorter than the prefix.
			if ( string.Compare( v.Substring(0, patternArray[0].Length ), patternArray[0] ) != 0 )
			{
				// Pattern and value don't match...!!!
				throw new System.ArgumentOutOfRangeException("v","The pattern and the value passed in are not the equivalent. ");
			}

			{
				int starIndex = pattern.IndexOf('*');

				if ( starIndex != -1 )
				{
					string suffix = string.Join("", patternArray, 1, patternArray.Length - 1);
					// The number is whatever lies between the prefix and the suffix, for example
					// "Item7" with "Item*" gives "7" and the result "Item8".
					string strVal = v.Substring(patternArray[0].Length, v.Length - suffix.Length - patternArray[0].Length);

					//-- Increment currentVal
					ulong currentVal = System.Convert.ToUInt64(strVal);
					currentVal++;
	
					return string.Format("{0}{1}{2}", patternArray[0], currentVal, patternArray.Length > 1 ? string.Join("" ,patternArray,1,patternArray.Length - 1) : "" ); 
				}
			}

			return "";
		}
	}
	
	/// <summary>Behavior to generate a new unique GUID string.</summary>
	public class AomMapNamingServiceGuid
	{
		/// <summary>Returns a new GUID string.</summary>
		public static string Next()
		{
			string strValue;
			// The star asks for a newly generated GUID.
			Schema.GUID.CreateGUIDStringFromString("*", out strValue);
			return strValue;
		}
	}
}
