namespace UEM
{
    
    using System;
    
    /// <summary>
    /// Help methods to work with the EventType enumeration
    /// </summary>
    public class EventTypeHelpers
    {
        /// <summary>
        /// The AllowedValues string contains all the id's of the enumeration with | inbetween each id (e.g. |1|3|5|7|). Note that even though 
        /// the underlying values are Int32 (int) it is possible for the values to be negative (e.g. -4392020). It is also possible for the values
        /// to zero based meaing uninitialized fields are valid.
        /// </summary>
        public static string AllowedValues = "|0|1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20|21|22|23|24|25|26|27|28|29|30|";


        /// <summary>
        /// The AllowedValuesDescription string contains all the human readable descriptions of the enumeration.
        /// See the AllowedValues for information about the format and indexing order.
        /// </summary>
        public static string AllowedValuesDescription = "|0 (None)|1 (Product)|2 (Library)|3 (ReusableNodes)|4 (ReusableConditions)|5 (Computer)|6 (User)|7 (Events)|8 (ComputerStartup)|9 (ComputerShutdown)|10 (ComputerProcessStarted)|11 (ComputerProcessStopped)|12 (ComputerNetworkDisconnected)|13 (ComputerNetworkConnected)|14 (UserLogOn)|15 (UserLogOff)|16 (UserProcessStarted)|17 (UserProcessStopped)|18 (UserNetworkDisconnected)|19 (UserNetworkConnected)|20 (UserSessionDisconnected)|21 (UserSessionReconnected)|22 (UserSessionLocked)|23 (UserSessionUnlocked)|24 (AllConditions)|25 (ComputerConditions)|26 (UserPostLogOn)|27 (UserPreLogOff)|28 (UserLogOnParent)|29 (UserEarlyLogOn)|30 (ComputerNetworkAvailable)|";
 

        
        /// <summary>
        /// Returns true if the specified enumeration value is valid.
        /// </summary>
        /// <param name="theValue">The enumeration value to be checked.</param>
        public static bool IsValid(EventType theValue)
        {
            // The number is wrapped in pipes so that 1 cannot match inside |10| or |21|. For
            // example, 3 becomes "|3|".
            String formattedVal = "|" + Convert.ToString((Int32)theValue) + "|";
            // A value is valid exactly when it is listed. Here that is 0 through 30, so 0 passes
            // and -1 or 31 fail.
            if (AllowedValues.IndexOf(formattedVal) == -1)
            {
                return false;
            }
            return true;
        }
        
        
        /// <summary>
        /// Gets the description of the specifed EventType value.
        /// </summary>
        /// <param name="theValue">The enumeration value.</param>
		/// <returns>The description of the enumeration value.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public static string GetDescriptionOf(EventType theValue)
        {
            // Unlisted values throw here rather than producing text for an undefined member.
            if (!IsValid(theValue))
            {
                throw new ArgumentOutOfRangeException("theValue", "The specified value does not exist in the enumeration and therefore has no description. ");
            }                        

			// Returns the enum's own string form, not the entry from AllowedValuesDescription.
			return Convert.ToString(theValue);
        }
        
    }
} // UEM
