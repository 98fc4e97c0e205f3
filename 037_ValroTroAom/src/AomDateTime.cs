/*
 * Converts between DateTime values and the text layout yyyy-MM-dd HH:mm:ss.fff, or HH:mm:ss.fff
 * for a time alone. WriteDateTime reuses WriteTime, so ReadDateTime can pass everything after the
 * date to ReadTime(string). The readers treat "*" as the current UTC time, return UTC values, and
 * report any failure as a FormatException.
 */
namespace ValroTro.Aom
{
	/// <summary>The AomDateTime provides standard routines to deal the formatting, 
	/// parsing, serializing and deserializing of TimeDate and Time objects. Equivillant of AOMDateTime.</summary>
	public class AomDateTime
	{
		/// <summary>Method to Convert DateTime object to string.</summary>
		public static string Write(System.DateTime dt)
		{
			// D2 pads each field to at least two digits. For example, 9:05:03 and 7 ms on
			// 2024-03-07 gives "2024-03-07 09:05:03.007".
			return string.Format("{0:D2}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3}",
				dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
		}

		/// <summary>Method to Convert DateTime object to string.</summary>
		public static string WriteDateTime(System.DateTime dt)
		{
			return string.Format("{0:D2}-{1:D2}-{2:D2} {3}",
				dt.Year, dt.Month, dt.Day, WriteTime(dt) );
		}
	
		/// <summary>Method to Convert DateTime object to string.</summary>
		public static string WriteTime(System.DateTime dt)
		{
			// The format uses only arguments 3 to 6, so the date arguments are ignored.
			return string.Format("{3:D2}:{4:D2}:{5:D2}.{6:D3}",
				dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
		}

		/// <summary>Method to Convert DateTime object to string.</summary>
		public static System.DateTime ReadDateTime(string strDate)
		{
			if ( strDate == "*" )
			{
				return System.DateTime.Now.ToUniversalTime();
			}

			try
			{
				// Fields sit at fixed positions: year 0-3, dash 4, month 5-6, dash 7, day 8-9.
				// Months and days below ten therefore need a leading zero.
				int year = System.Convert.ToInt32(strDate.Substring(0, 4));

				if (strDate.Substring(4, 1).CompareTo("-") != 0)
					throw new System.FormatException();

				int month = System.Convert.ToInt32(strDate.Substring(5, 2));

				if (strDate.Substring(7, 1).CompareTo("-") != 0)
					throw new System.FormatException();

				int day = System.Convert.ToInt32(strDate.Substring(8, 2));
				
				System.DateTime date;
				// Text past position 10 must start with a space and is parsed as a time. A bare
				// date gets midnight.
				if (strDate.Length > 10)
				{
					if (strDate.Substring(10, 1).CompareTo(" ") != 0)
						throw new System.FormatException();

					date = ReadTime(strDate.Substring( 11 ) );
				}
				else
				{
					date = ReadTime("00:00:00.000");
				}

				return new System.DateTime(year, month, day, date.Hour, date.Minute, date.Second, date.Millisecond, System.DateTimeKind.Utc);
			}
			catch (System.Exception ex)
			{
				// Any failure, including a null or too-short string, is rethrown as a
				// FormatException with the cause kept as the inner exception.
				throw new System.FormatException("ERROR: strDate is not in the correct format", ex);
			}
		}

		/// <summary>Method to Convert DateTime object to string.</summary>
		public static System.DateTime ReadTime(System.DateTime dt)
		{
			// Keeps only the time of day, placed on 0001-01-01 as UTC, the same shape
			// ReadTime(string) returns.
			return new System.DateTime(1, 1, 1, dt.Hour, dt.Minute, dt.Second, dt.Millisecond, System.DateTimeKind.Utc);
		}

		/// <summary>Method to Convert DateTime object to string.</summary>
		public static System.DateTime ReadTime(string strTime)
		{
			try
			{
				if ( strTime == "*" )
				{
					System.DateTime now = System.DateTime.Now;
					System.DateTime utcTime = now.ToUniversalTime();
					return new System.DateTime(1, 1, 1, utcTime.Hour, utcTime.Minute, utcTime.Second, utcTime.Millisecond, System.DateTimeKind.Utc);
				}

				string strMillisecond = "0";
				string strSecond = "0";
			
				// Hour Component
				string strHour = strTime.Substring(0, 2);
				if ( strTime.Substring(2,1).CompareTo(":") != 0 )
					throw new System.FormatException();
	
				// Minute Component
				string strMinute = strTime.Substring(3, 2);

				// Seconds and milliseconds are optional. "12:30" gives 12:30:00.000, and
				// "12:30:45.250" gives 12:30:45 with 250 ms.
				if (strTime.Length > 5)
				{
					if ( strTime.Substring(5,1).CompareTo(":") != 0 )
										throw new System.FormatException();
					
					// Second Component
					strSecond = strTime.Substring(6, 2);
					
					if (strTime.Length > 9)
					{
						if ( strTime.Substring(8,1).CompareTo(".") != 0 )
										throw new System.FormatException();

						// Milliseconds are read only when the string is longer than nine
						// characters, and then exactly three digits are taken from position 9.
						strMillisecond = strTime.Substring(9, 3);
					}
				}

				// Out-of-range values such as hour 25 fail in the DateTime constructor and are
				// wrapped in the FormatException below.
				int hour = System.Convert.ToInt32(strHour);
				int minute = System.Convert.ToInt32(strMinute);
				int second = System.Convert.ToInt32(strSecond);
				int millisecond = System.Convert.ToInt32(strMillisecond);

				return new System.DateTime(1, 1, 1, hour, minute, second, millisecond, System.DateTimeKind.Utc);
			}
			catch (System.Exception ex)
			{
				throw new System.FormatException("ERROR: strTime is not in the correct format", ex);
			}
		}
	}
}
